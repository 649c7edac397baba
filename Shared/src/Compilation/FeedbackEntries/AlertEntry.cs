/*
 * Feedback entry for a script's alert call; its displayed text puts ALERT before the message.
 */
namespace Shared.Compilation.FeedbackEntries
{
    class AlertEntry : FeedbackEntry
    {
        public AlertEntry(string message) : base(message)
        {
        }

        public override string DisplayableText
        {
            get
            {
                return "ALERT: " + Message;
            }
        }
    }
}
