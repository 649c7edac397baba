/*
 * Collects one run's outcome: the displayed value, an error, and the alert and log entries added
 * while the script runs. CloseWithJsEvalResult returns the same instance, so calls can be chained.
 */
using System;
using System.Collections.Generic;

namespace Shared.Compilation
{
    class RunResult
    {
        public String DisplayableResult { get; private set; }

        public RunError Error { get; private set; }

        public List<FeedbackEntry> FeedbackEntries { get; private set; } = new List<FeedbackEntry>();

        public RunResult CloseWithJsEvalResult(String runResult)
        {
            DisplayableResult = runResult;
            return this;
        }

        public void AddErrorFromException(Exception ex)
        {
            Error = new RunError()
            {
                Message = ex.Message,
                CauseException = ex
            };
        }
    }
}
