/*
 * Connects the WebView page to native code. The page makes a call by navigating to a URL under the
 * method-call prefix. The URL is parsed into a CallCommand and offered to every registered method
 * group in turn. The result or error is serialized to JSON and returned by running receiveResponse
 * in the page with the call id. Log lines reach the page the same way, through javascript: URLs.
 */
using System;
using System.Collections.Generic;
using Android.Webkit;
using RalneRa.WebNativeBridge.Exceptions;
using RalneRa.WebNativeBridge.MethodGroups;
using Newtonsoft.Json;
using Shared.Compilation;
using System.Linq;
using System.Net;
using Android.Widget;

namespace RalneRa.WebNativeBridge
{
    public class Bridge
    {
        private readonly WebView webView;
        private readonly string methodCallUrlPrefix = "http://methodcall.api/";
        private readonly string callIdVariableName = "callid";
        /// <summary>
        /// Groups see each call in this order; the shown groups ignore calls whose group name
        /// differs from their own type name.
        /// </summary>
        public List<MethodGroup> MethodGroups = new List<MethodGroup>();

        public Bridge(WebView webView)
        {
            this.webView = webView;

            MethodGroups.Add(new CompilationMethods(Log));
            MethodGroups.Add(new UserMethods());
            MethodGroups.Add(new ProjectMethods());
            MethodGroups.Add(new MarketingMethods());
            MethodGroups.Add(new EnvironmentMethods(EvalJavaScript));
        }

        public bool UrlIsMethodCall(string url)
        {
            return url.StartsWith(methodCallUrlPrefix);
        }

        public async void HandleMethodCallRequest(string url)
        {
            var callCommand = ParseCallUrl(url);
            try
            {
                // Every group is awaited, not only the matching one; an exception from any group
                // ends the loop and is turned into an error response.
                foreach (var methodGroup in MethodGroups)
                    await methodGroup.HandleMethodCallRequest(callCommand, Respond);
            } catch (CodeRunException e)
            {
                Respond(callCommand, CallResult.FromErrorMessage(e.Message, e.ToString()));
            } catch (FileSystemException e)
            {
                Respond(callCommand, CallResult.FromErrorMessage(e.Message, e.ToString()));
            } catch (Exception exception)
            {
                Respond(callCommand, CallResult.FromException(exception));
            }
        }

        private void Respond(CallCommand callCommand, object response)
        {
            // Handlers pass raw values, so anything that is not already a CallResult, null
            // included, is wrapped as a success.
            if (!(response is CallResult))
                response = CallResult.FromSuccessfulCall(response);

            response = JsonConvert.SerializeObject(response, Formatting.None, new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Include,
                StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
            });

            // The JSON goes straight into the script as an object literal; the call id lets the
            // page match the answer to its pending request.
            EvalJavaScript($"window.carrierApp._bridge.receiveResponse('{callCommand.CallId}', {response});");
        }

        private void Log(string message)
        {
            // Serializing produces a quoted, escaped JavaScript string literal; a null message is
            // sent as an empty string.
            var messageLiteral = JsonConvert.SerializeObject(message ?? string.Empty, new JsonSerializerSettings()
            {
                StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
            });
            EvalJavaScript("window.carrierApp.consoleWriteLog(" + messageLiteral + ");");
        }

        private void EvalJavaScript(string script)
        {
            webView.LoadUrl("javascript:" + script);
        }

        public CallCommand ParseCallUrl(string url)
        {
            var callCommand = new CallCommand();
            var urlparts = url.Substring(methodCallUrlPrefix.Length).Split('?');
            var namespaceParts = urlparts[0].Split('.');
            callCommand.MethodGroupName = namespaceParts[0];
            callCommand.MethodName = namespaceParts[1];

            var qsPairs = urlparts[1]
                .Split('&')
                .Select(item => item.Split('='))
                .ToDictionary(elements => elements[0], elements => WebUtility.UrlDecode(elements[1]));

            if (!qsPairs.ContainsKey(callIdVariableName)) throw new Exception("WebNativeBridge method call does not have a callid in the parameters dictionary");

            callCommand.Parameters = qsPairs;
            callCommand.CallId = Guid.Parse(qsPairs[callIdVariableName]);

            return callCommand;
        }
    }
}
