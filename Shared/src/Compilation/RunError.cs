/*
 * Describes a run failure; Exists is true when there is a non-empty message or a cause exception.
 */
using System;

namespace Shared.Compilation
{
    class RunError
    {
        public String Message { get; set; }

        public Boolean Exists
        {
            get
            {
                return !String.IsNullOrEmpty(Message) || CauseException != null;
            }
        }

        public Exception CauseException { get; set; }
    }
}
