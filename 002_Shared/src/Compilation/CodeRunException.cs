using System;

namespace Shared.Compilation
{
    public class CodeRunException : Exception
    {
        public CodeRunException() : base() { }

        public CodeRunException(string formattedMessage, params object[] args) : base(String.Format(formattedMessage, args)) { }

        public CodeRunException(string formattedMessage, Exception inner, params object[] args) : base(String.Format(formattedMessage, args), inner) { }
    }
}
