/*
 * Base for script feedback: it holds the raw message, and each subclass decides how that message
 * is displayed.
 */
using Shared.Compilation.FeedbackEntries;

namespace Shared.Compilation
{
    abstract class FeedbackEntry
    {
        public FeedbackEntry(string message)
        {
            Message = message;
        }

        public string Message { get; protected set; }

        public abstract string DisplayableText { get; }
    }
}
