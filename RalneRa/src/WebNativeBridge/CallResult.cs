/*
 * Wraps every bridge response in one JSON shape with payload, errorMessage and isError fields. A
 * response counts as an error exactly when ErrorMessage is non-empty.
 */
using System;
using Newtonsoft.Json;

namespace RalneRa.WebNativeBridge
{
    public class CallResult
    {
        public static CallResult FromSuccessfulCall()
        {
            // Meant for calls with no data to return; the page then receives the string OK as the
            // payload.
            return new CallResult("OK");
        }

        public static CallResult FromSuccessfulCall(object payload)
        {
            return new CallResult(payload);
        }

        public static CallResult FromErrorMessage(string errorMessage, object payload)
        {
            return new CallResult(errorMessage, payload);
        }

        public static CallResult FromException(Exception ex)
        {
            return new CallResult(ex);
        }

        private CallResult(object payload)
        {
            Payload = payload;
        }

        private CallResult(string errorMessage, object payload)
        {
            Payload = payload;
            ErrorMessage = errorMessage;
        }

        private CallResult(Exception exception)
        {
            // Unexpected exceptions pass on only their message; the payload is the fixed string
            // exception, not the stack trace.
            Payload = "exception";
            ErrorMessage = "Uh... Sorry, but something really wrong happenned :( Error details were sent to the dev team. - " + exception.Message;
        }

        [JsonProperty("payload")]
        public object Payload { get; set; }
        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }
        [JsonProperty("isError")]
        public bool IsError => !String.IsNullOrEmpty(ErrorMessage);
        public override string ToString() { return ErrorMessage; }
    }
}
