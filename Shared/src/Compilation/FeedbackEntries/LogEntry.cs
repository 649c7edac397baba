/*
 * Feedback entry for a script's log call; its displayed text puts LOG before the message.
 */
namespace Shared.Compilation.FeedbackEntries
{
    class LogEntry : FeedbackEntry
    {
        public LogEntry(string message) : base(message)
        {
        }

        public override string DisplayableText
        {
            get
            {
                return "LOG: " + Message;
            }
        }
    }
}
