/*
 * Tests the app's script bridge methods, each test starting a fresh app through AppHost.
 * RunScriptFile is checked for logs, alerts, values, script errors and an endless loop.
 * RunAllScriptFiles is checked for the order in which the last project's files run.
 */
using System.IO;
using RalneRa.Services;
using Shared.Compilation;
using Xunit;

namespace RalneRa.Tests
{
    public class CompilationTests
    {
        [Fact]
        public void RunScriptFileAnswersTheLogAndSendsItToThePageConsole()
        {
            var webView = AppHost.Start();

            Assert.Equal("LOG: 3", webView.Call("CompilationMethods.RunScriptFile", "script", "console.log(1+2)").Payload());
            // The log is also pushed to the page console as a script, besides being the payload.
            Assert.Contains("window.carrierApp.consoleWriteLog(\"LOG: 3\");", webView.EvaluatedScripts);
        }

        /// <summary>
        /// The cases show the precedence. An alert wins over the value (5 is not shown), and a
        /// value wins over logs. A function shows its source, and a native one shows "[native
        /// function]". No value gives the no-result hint, and a whitespace-only script gives the
        /// empty-script message.
        /// </summary>
        [Theory]
        [InlineData("alert('hi'); 5", "ALERT: hi")]
        [InlineData("({a:1})", "{\"a\":1}")]
        [InlineData("'text'", "text")]
        [InlineData("null", "null")]
        [InlineData("(function g(a){ return a })", "function g(a){ return a }")]
        [InlineData("console.log", "[native function]")]
        [InlineData("var a = 1;", "There is no result to show. You may use \"console.log(message)\" function to display results.")]
        [InlineData(" \n ", "Empty script file(s). Write some code to run! :)")]
        public void RunScriptFileShowsTheAlertElseTheValueElseTheLastLog(string script, string expected)
        {
            Assert.Equal(expected, AppHost.Start().Call("CompilationMethods.RunScriptFile", "script", script).Payload());
        }

        [Theory]
        [InlineData("x + 1", "x is not defined")]
        [InlineData("function f(){return f()} f()", "Stack overflow error. Do you have functions calling themselves infinitely?")]
        [InlineData("x = {a:1}}", "SyntaxError: Unexpected token '}' (<anonymous>:1:10)")]
        public void RunScriptFileAnswersScriptErrors(string script, string expected)
        {
            Assert.Equal(expected, AppHost.Start().Call("CompilationMethods.RunScriptFile", "script", script).Error());
        }

        [Fact]
        public void RunScriptFileStopsAnEndlessLoop()
        {
            // An endless loop must end in the runner's timeout error rather than hang the test.
            Assert.Equal(ScriptRunner.TimeoutMessage, AppHost.Start().Call("CompilationMethods.RunScriptFile", "script", "while(true){}").Error());
        }

        [Fact]
        public void RunAllScriptFilesRunsTheLastProjectNestedFoldersFirstByName()
        {
            var webView = AppHost.Start();
            Directory.CreateDirectory(AppHost.ProjectPath("p", "a", "c"));
            Directory.CreateDirectory(AppHost.ProjectPath("p", "b"));
            File.WriteAllText(AppHost.ProjectPath("p", "main.js"), "o += 'm'; o");
            File.WriteAllText(AppHost.ProjectPath("p", "b", "1.js"), "o += 'b1';");
            File.WriteAllText(AppHost.ProjectPath("p", "a", "2.js"), "o += 'a2';");
            // 2.js is written before 1.js, so creation order alone cannot give the expected
            // result.
            File.WriteAllText(AppHost.ProjectPath("p", "a", "1.js"), "o += 'a1';");
            File.WriteAllText(AppHost.ProjectPath("p", "a", "c", "x.js"), "var o = 'c';");
            // Without this, RunAllScriptFiles would not pick project p, since Reset clears the
            // last project name.
            FilesAndDirs.LastProjectName = "p";

            // The trace gives the order: a/c/x.js first declares o = 'c', then a/1.js and a/2.js,
            // then b/1.js, and main.js last. So "ca1a2b1m" means deeper folders run before their
            // parent's files, and names are taken in order.
            Assert.Equal("ca1a2b1m", webView.Call("CompilationMethods.RunAllScriptFiles").Payload());
        }
    }
}
