using System;
using System.Runtime.Serialization;

namespace RalneRa.WebNativeBridge.Exceptions
{
    [Serializable]
    public class FileSystemException : Exception
    {
        public FileSystemException() { }
        
        /// <summary>
        /// The message is a string.Format pattern with args; a message given without args is taken
        /// as it is, so braces in a name stay text.
        /// </summary>
        public FileSystemException(string formattedMessage, params object[] args)
            : base(args.Length == 0 ? formattedMessage : string.Format(formattedMessage, args)) { }

        /// <summary>
        /// Same formatting rule as above, with the original exception kept as InnerException.
        /// </summary>
        public FileSystemException(string formattedMessage, Exception inner, params object[] args)
            : base(args.Length == 0 ? formattedMessage : string.Format(formattedMessage, args), inner) {}

        protected FileSystemException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
