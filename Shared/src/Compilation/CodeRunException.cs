using System;

namespace Shared.Compilation
{
    public class CodeRunException : Exception
    {
        public CodeRunException() : base() { }

        /// <summary>
        /// Args are formatted into the message only when at least one is given.
        /// </summary>
        public CodeRunException(string formattedMessage, params object[] args) : base(Format(formattedMessage, args)) { }

        /// <summary>
        /// Keeps the caught exception as InnerException so the original cause survives.
        /// </summary>
        public CodeRunException(string formattedMessage, Exception inner, params object[] args) : base(Format(formattedMessage, args), inner) { }

        // A message given without args is taken as it is, so braces in a script error stay text.
        private static string Format(string formattedMessage, object[] args)
        {
            return args.Length == 0 ? formattedMessage : String.Format(formattedMessage, args);
        }
    }
}
