/*
 * Runs user scripts through one shared path: it trims the input, creates a fresh RunResult, calls
 * the subclass's RunScript, then passes every feedback entry to the logger callback and picks one
 * text to show. Subclasses report script output through Alert and Log, which add to the current
 * RunResult, so those calls must happen during RunScript. Failures arrive as CodeRunException;
 * they are stored on the result and rethrown to the caller. Several files can be joined and run as
 * one script.
 */
using Shared.Compilation;
using Shared.Compilation.FeedbackEntries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Shared.Compilation
{
    public abstract class ScriptRunner
    {
        public static String EmptyScriptMessage { get; private set; } = "Empty script file(s). Write some code to run! :)";
        public static String TimeoutMessage { get; private set; } = "Code running timed out. Do you have an infinite loop?";
        public static String StackOverflowMessage { get; private set; } = "Stack overflow error. Do you have functions calling themselves infinitely?";
        public static String UnknownErrorMessage { get; private set; } = "Unknown code running error. Please check your JavaScript code again.";
        public static String NoResultsMessage { get; private set; } = "There is no result to show. You may use \"console.log(message)\" function to display results.";

        public TimeSpan Timeout { get; set; } = TimeSpan.FromMilliseconds(5000); //default

        private Action<String> LoggerAction;

        /// <summary>
        /// Holds the result of the current or latest run; it is replaced on each non-empty
        /// evaluation.
        /// </summary>
        private RunResult runResult;

        public ScriptRunner(Action<String> LoggerAction)
        {
            this.LoggerAction = LoggerAction;
        }

        protected abstract String RunScript(String script);

        public String EvaluateScriptFile(String script)
        {
            // Trimming comes before the empty check, so input made only of whitespace returns
            // EmptyScriptMessage without running.
            script = script.Trim();

            if (String.IsNullOrEmpty(script))
            {
                return EmptyScriptMessage;
            }

            runResult = new RunResult();

            try
            {
                String runScriptResult = RunScript(script);
                runResult.CloseWithJsEvalResult(runScriptResult);
            }
            catch (CodeRunException ex)
            {
                runResult.AddErrorFromException(ex);
                // Rethrowing skips LogAllFeedbacks, so entries collected before the failure never
                // reach the logger.
                throw;
            }

            LogAllFeedbacks();

            return EvaluateResult(runResult);
        }

        public String EvaluateMultipleScriptFiles(List<String> scriptList)
        {
            // Capacity is the total length plus two characters per file, which covers each
            // appended newline.
            StringBuilder sb = new StringBuilder(scriptList.Sum(content => content.Length) + scriptList.Count * 2);
            foreach (String contents in scriptList)
            {
                sb.Append(contents);
                sb.Append("\n");
            }

            return EvaluateScriptFile(sb.ToString());
        }

        protected void Alert(String message)
        {
            runResult.FeedbackEntries.Add(new AlertEntry(message));
        }

        protected void Log(String message)
        {
            runResult.FeedbackEntries.Add(new LogEntry(message));
        }

        /// <summary>
        /// Order of choice: the first alert, then the script's final value unless it is empty or
        /// "undefined", then the last log, then NoResultsMessage. For example, a script ending in
        /// console.log(1); console.log(2) gives "LOG: 2".
        /// </summary>
        private String EvaluateResult(RunResult runResult)
        {
            FeedbackEntry alert = runResult.FeedbackEntries.FirstOrDefault(e => e is AlertEntry);
            if (alert != null)
            {
                return alert.DisplayableText;
            }

            if (!String.IsNullOrEmpty(runResult.DisplayableResult) && runResult.DisplayableResult != "undefined")
            {
                return runResult.DisplayableResult;
            }

            FeedbackEntry log = runResult.FeedbackEntries.LastOrDefault(e => e is LogEntry);
            if (log != null)
            {
                return log.DisplayableText;
            }

            return NoResultsMessage;
        }

        private void LogAllFeedbacks()
        {
            foreach (FeedbackEntry fe in runResult.FeedbackEntries)
            {
                this.LoggerAction.Invoke(fe.DisplayableText);
            }
        }
    }
}
