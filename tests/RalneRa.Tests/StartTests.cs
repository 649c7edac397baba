/*
 * Tests how the app starts and how the bridge answers. The first test runs the Example program's
 * entry point, feeds it a bridge URL on standard input and reads the answer from standard output.
 * The others check plain navigation, calls that get no answer, and error answers. The last test
 * runs the page's own script in a Jint engine, passing navigations to the web view and the scripts
 * it evaluates back to the page.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android;
using Android.Content.PM;
using Android.Support.V4.Content;
using Android.Webkit;
using Jint;
using Plugin.CurrentActivity;
using RalneRa.Services;
using Xunit;

namespace RalneRa.Tests
{
    public class StartTests
    {
        [Fact]
        public void ExampleStartsTheAppAndAnswersTypedBridgeUrls()
        {
            // The Example entry point launches the app itself, so the host is only reset here and
            // not started.
            AppHost.Reset();
            var stdin = Console.In;
            var stdout = Console.Out;
            var output = new StringWriter();
            // Standard input carries one bridge URL with a call id and the URL-encoded script
            // "1+2".
            Console.SetIn(new StringReader("http://methodcall.api/CompilationMethods.RunScriptFile?callid=6f1c2b4e-0a57-4c1b-9a0e-2d7f5e3c1a90&script=1%2B2\n"));
            Console.SetOut(output);
            try
            {
                // The entry point takes a string array, so an empty array is passed as its single
                // argument.
                Assembly.Load("Example").EntryPoint.Invoke(null, new object[] { Array.Empty<string>() });
            }
            finally
            {
                // Console input and output are restored even if the entry point throws, so later
                // tests use the real console.
                Console.SetIn(stdin);
                Console.SetOut(stdout);
            }

            var activity = Assert.IsType<MainActivity>(CrossCurrentActivity.Current.Activity);
            Assert.Same(activity, ActivityHandler.MainActivity);
            // The storage write permission is already granted once the app has started.
            Assert.Equal(Permission.Granted, ContextCompat.CheckSelfPermission(activity, Manifest.Permission.WriteExternalStorage));
            Assert.True(Monetization.interstitialAd.IsLoaded);

            var webView = activity.FindViewById<WebView>(Resource.Id.webView);
            Assert.True(webView.Settings.JavaScriptEnabled && webView.Settings.DomStorageEnabled);
            Assert.Equal("HybridWebViewClient", webView.WebViewClient.GetType().Name);
            // A handler consumes the long press, yet the view reports itself as not
            // long-clickable.
            Assert.True(webView.PerformLongClick());
            Assert.False(webView.LongClickable);
            Assert.Equal("file:///android_asset/content/", webView.Url);
            Assert.Contains("window.carrierApp", webView.LoadedData);
            // The answer to the call is written to standard output as a receiveResponse call that
            // carries the same call id and the result 3.
            Assert.Contains("receiveResponse('6f1c2b4e-0a57-4c1b-9a0e-2d7f5e3c1a90', {\"payload\":\"3\"", output.ToString());
        }

        [Fact]
        public void OtherUrlsLoadAndUnknownCallsGetNoAnswer()
        {
            var webView = AppHost.Start();

            // A URL that is not a bridge call simply loads, and no script is evaluated.
            webView.Navigate("https://example.org/page");
            Assert.Equal("https://example.org/page", webView.Url);
            Assert.Empty(webView.EvaluatedScripts);

            // Call answers null both for an unknown method on a known class and for an unknown
            // class.
            Assert.Null(webView.Call("CompilationMethods.Compile"));
            Assert.Null(webView.Call("NoSuchMethods.RunScriptFile", "script", "1"));
        }

        [Fact]
        public void FailingCallGetsAnErrorAnswer()
        {
            var webView = AppHost.Start();

            // The parameter is missing, so the call fails outside the method's own error handling.
            var error = webView.Call("ProjectMethods.GetProject").Error();

            // The error text carries an apology followed by the name of the missing parameter.
            Assert.StartsWith("Uh... Sorry", error);
            Assert.Contains("projectName", error);
        }

        [Fact]
        public void PageRunsScriptsThroughTheAppAndShowsResultsLogsAndPasteState()
        {
            var webView = AppHost.Start();
            // The engine stands in for the page. getElementById creates each element the first
            // time it is asked for, so the page script can attach handlers and the test can read
            // them back.
            var page = new Jint.Engine();
            page.Execute(@"var window = this; var location = {}; var elements = {};
                var document = {
                    getElementById: function (id) { return elements[id] || (elements[id] = { children: [], appendChild: function (c) { this.children.push(c); } }); },
                    createElement: function () { return {}; }
                };");
            var handled = 0;
            // The page sends a call by setting location.href. This delivers that URL to the web
            // view, then runs only the scripts added since the last delivery, which handled keeps
            // count of.
            void DeliverNavigation()
            {
                webView.Navigate(page.Evaluate("location.href").AsString());
                foreach (var script in webView.EvaluatedScripts.Skip(handled).ToList())
                    page.Execute(script);
                handled = webView.EvaluatedScripts.Count;
            }

            // Singleline lets the pattern match a script that spans several lines.
            page.Execute(Regex.Match(webView.LoadedData, "<script>(.*)</script>", RegexOptions.Singleline).Groups[1].Value);
            DeliverNavigation();
            // The clipboard is empty at start, so the startup script disables paste.
            Assert.True(page.Evaluate("elements.paste.disabled").AsBoolean());

            page.Execute("elements.script.value = 'console.log(1 + 2)'; elements.run.onclick();");
            DeliverNavigation();
            // The run result shows the logged line and also appends it to the console element.
            Assert.Equal("LOG: 3", page.Evaluate("elements.result.textContent").AsString());
            Assert.Equal("LOG: 3", page.Evaluate("elements.console.children[0].textContent").AsString());

            page.Execute("elements.script.value = 'x + 1'; elements.run.onclick();");
            DeliverNavigation();
            // A script that throws is shown with the error class and the engine's message.
            Assert.Equal("error", page.Evaluate("elements.result.className").AsString());
            Assert.Equal("x is not defined", page.Evaluate("elements.result.textContent").AsString());

            page.Execute("elements.copy.onclick();");
            DeliverNavigation();
            // Copying fills the clipboard, and the state script that follows enables paste.
            Assert.False(page.Evaluate("elements.paste.disabled").AsBoolean());
        }
    }
}
