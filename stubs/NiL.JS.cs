// Replacement for the NiL.JS script engine (not served here): the members NilScriptRunner calls,
// handing the real work on to Jint.
using System;
using System.Linq;
using System.Threading;
using Jint;
using Jint.Native;
using Jint.Runtime;
using Jint.Runtime.Interop;
using NiL.JS.Core;

namespace NiL.JS
{
    public enum Options
    {
        SuppressUselessExpressionsElimination = 1
    }

    public class Module
    {
        private readonly string code;
        private readonly CancellationTokenSource cancellation = new CancellationTokenSource();

        /// <summary>
        /// messageCallback and options are ignored in this stub, unlike NiL.JS, which sends
        /// compiler messages to the callback and applies the options when it compiles the code.
        /// </summary>
        public Module(string code, object messageCallback, Options options)
        {
            this.code = code;
            Context = new Context(cancellation.Token);
        }

        public Context Context { get; }

        /// <summary>
        /// Runs the code and returns its completion value; throws TimeoutException past timeLimit
        /// milliseconds.
        /// </summary>
        public JSValue Run(int timeLimit)
        {
            cancellation.CancelAfter(timeLimit);
            try
            {
                return Context.Eval(code);
            }
            catch (ExecutionCanceledException ex)
            {
                throw new TimeoutException($"Script ran longer than {timeLimit} ms.", ex);
            }
        }
    }
}

namespace NiL.JS.Core
{
    public class Context
    {
        private readonly Engine engine;

        public Context() : this(CancellationToken.None)
        {
        }

        internal Context(CancellationToken cancellationToken)
        {
            engine = new Engine(options =>
            {
                options.CancellationToken(cancellationToken);
                // Runaway recursion becomes a script error instead of ending the process.
                options.Constraints.StackOverflowGuard = true;
                options.RetainFunctionSourceText = true;
            });
        }

        public JSValue DefineVariable(string name)
        {
            return new JSValue(engine, null, value => engine.SetValue(name, value));
        }

        public JSValue Eval(string code)
        {
            try
            {
                return new JSValue(engine, engine.Evaluate(code), null);
            }
            catch (JavaScriptException ex)
            {
                var message = TypeConverter.ToString(ex.Error);
                throw new JSException(message == "RangeError: Maximum call stack size exceeded" ? "RangeError: Stack Overflow" : message, ex);
            }
        }
    }

    public class JSValue
    {
        private readonly Engine engine;
        private readonly JsValue value;
        private readonly Action<JsValue> assign;
        private readonly object marshalled;

        internal JSValue(Engine engine, JsValue value, Action<JsValue> assign)
        {
            this.engine = engine;
            this.value = value;
            this.assign = assign;
        }

        private JSValue(object marshalled)
        {
            this.marshalled = marshalled;
        }

        /// <summary>
        /// Wraps a .NET value; a delegate becomes a script function that passes its arguments on
        /// as JSValues.
        /// </summary>
        public static JSValue Marshal(object value)
        {
            return new JSValue(value);
        }

        public void Assign(JSValue value)
        {
            assign(value.ToJint(engine));
        }

        public bool IsNull => value != null && value.IsNull();

        public object Value
        {
            get
            {
                switch (value)
                {
                    case null:
                    case JsUndefined:
                        return null;
                    case JsString text:
                        return text.ToString();
                    case ClrFunction:
                        return new Functions.MethodProxy();
                    case Jint.Native.Function.Function function:
                        return new BaseLibrary.Function(TypeConverter.ToString(function));
                    default:
                        return value.ToObject();
                }
            }
        }

        private JsValue ToJint(Engine target)
        {
            if (marshalled is Delegate method)
            {
                var parameterCount = method.Method.GetParameters().Length;
                return new ClrFunction(target, method.Method.Name, (thisValue, arguments) =>
                {
                    var passed = Enumerable.Range(0, parameterCount)
                        .Select(i => (object)new JSValue(target, i < arguments.Length ? arguments[i] : JsValue.Undefined, null))
                        .ToArray();
                    var result = method.DynamicInvoke(passed);
                    return result == null ? JsValue.Undefined : JsValue.FromObject(target, result);
                });
            }

            return marshalled != null ? JsValue.FromObject(target, marshalled) : value;
        }
    }

    /// <summary>
    /// A script error; the message is "ErrorName: message".
    /// </summary>
    public class JSException : Exception
    {
        public JSException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}

namespace NiL.JS.Core.Functions
{
    /// <summary>
    /// The value of a script function that calls .NET code.
    /// </summary>
    public class MethodProxy
    {
    }
}

namespace NiL.JS.BaseLibrary
{
    /// <summary>
    /// The value of a function written in script; ToString gives its source.
    /// </summary>
    public class Function
    {
        private readonly string source;

        public Function(string source)
        {
            this.source = source;
        }

        public override string ToString()
        {
            return source;
        }
    }
}

// Imported by NilScriptRunner; nothing in them is used.
namespace NiL.JS.Expressions
{
    internal static class NamespaceMarker
    {
    }
}

namespace NiL.JS.Statements
{
    internal static class NamespaceMarker
    {
    }
}
