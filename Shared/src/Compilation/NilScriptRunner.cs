/*
 * Runs JavaScript through the NiL.JS engine for the ScriptRunner base and turns engine failures
 * into CodeRunException. RunModule builds a module, exposes alert, log and console.log as host
 * callbacks that add to the base class's feedback list, then runs it under the base Timeout.
 * StringifyObject turns both callback arguments and the script's final value into display text.
 */
using NiL.JS;
using NiL.JS.Core;
using NiL.JS.Expressions;
using NiL.JS.Statements;
using System;
using System.Collections.Generic;

namespace Shared.Compilation
{
    public class NilScriptRunner : ScriptRunner
    {
        public NilScriptRunner(Action<string> LoggerAction) : base(LoggerAction) { }

        protected override string RunScript(string script)
        {
            try
            {
                return RunModule(script);
            }
            catch (TimeoutException timeoutEx)
            {
                throw new CodeRunException(TimeoutMessage, timeoutEx);
            }
            catch (JSException jsEx)
            {
                // Compares against this exact engine message; any other wording falls through to
                // the generic branch below.
                if (jsEx.Message == "RangeError: Stack Overflow")
                {
                    throw new CodeRunException(StackOverflowMessage, jsEx);
                }
                else if (jsEx.Message.StartsWith("ReferenceError") && jsEx.Message.EndsWith("is not defined"))
                {
                    // Drops the prefix, so the user sees "x is not defined" instead of
                    // "ReferenceError: x is not defined".
                    throw new CodeRunException(jsEx.Message.Substring("ReferenceError: ".Length), jsEx);
                }
                else
                {
                    throw new CodeRunException(jsEx.Message, jsEx);
                }
            }
            catch (Exception ex)
            {
                // Any non-JavaScript failure gets the generic message, and the original is kept as
                // the inner exception.
                throw new CodeRunException(UnknownErrorMessage, ex);
            }
        }

        private string RunModule(string script)
        {
            Module module = new Module(script, null, Options.SuppressUselessExpressionsElimination);

            //adding general functions
            Action<object> alertAction = obj => { Alert(StringifyObject(obj)); };
            // Alert and Log add to the base runResult, so these callbacks only work while
            // EvaluateScriptFile is running.
            module.Context.DefineVariable("alert").Assign(JSValue.Marshal(alertAction));

            Action<object> logAction = obj => { Log(StringifyObject(obj)); };
            module.Context.DefineVariable("log").Assign(JSValue.Marshal(logAction));
            // A global console object whose log points to the same callback, so console.log(x) and
            // log(x) behave the same.
            module.Context.Eval("console = { log: log }");

            // Timeout is given in whole milliseconds, so the default of 5000 ms passes 5000.
            var result = module.Run(Convert.ToInt32(Timeout.TotalMilliseconds));

            return StringifyObject(result);
        }

        private string StringifyObject(object obj)
        {
            //handle undefined & null variables
            if (obj is JSValue)
            {
                JSValue jsv = (obj as JSValue);
                // A JavaScript null gives "null"; otherwise a missing underlying value is shown as
                // "undefined".
                if (jsv.IsNull)
                {
                    return "null";
                }
                else if (jsv.Value == null)
                {
                    return "undefined";
                }
                else if (jsv.Value is String)
                {
                    return (jsv.Value as String);
                }
                else if (jsv.Value is NiL.JS.Core.Functions.MethodProxy)
                {
                    // Host callbacks such as alert get a placeholder instead of their .NET text.
                    return "[native function]";
                }
                else if (jsv.Value is NiL.JS.BaseLibrary.Function)
                {
                    return jsv.Value.ToString();
                }
                else
                {
                    // Other values are serialized by JSON.stringify in a fresh context, so an
                    // object with a=1 comes back as {"a":1}.
                    Context c = new Context();
                    c.DefineVariable("__res").Assign(jsv);
                    return (c.Eval("JSON.stringify(__res)").Value as String);
                }
            }
            else if (obj is String)
            {
                return (obj as String);
            }
            return obj.ToString();
        }
    }
}
