/*
 * Sets up each test's app and talks to it as the page would. Start resets the shared folder and
 * static state, creates the application and launches the main activity. Call then drives the app's
 * bridge by navigating the web view to a methodcall.api URL and reading back the receiveResponse
 * script the app evaluated for that call id. Payload and Error unwrap that answer and fail the
 * test when isError is not what the caller expects.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Runtime;
using Android.Webkit;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RalneRa;
using RalneRa.Services;
using Xunit;

// FilesAndDirs resolves its paths against the current folder and keeps the last project name.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalneRa.Tests
{
    /// <summary>
    /// Starts the app as the example does, in one temporary folder for the whole run, emptied
    /// before each start.
    /// </summary>
    static class AppHost
    {
        /// <summary>
        /// Static and readonly, so it is made once per test process and every test shares the same
        /// folder.
        /// </summary>
        static readonly string root = Directory.CreateTempSubdirectory("ralnera-tests").FullName;

        public static string AppDataPath => Path.Combine(root, "appdata");

        public static void Reset()
        {
            // Must come before the deletes below, so that ProjectsFolderPath resolves inside root.
            Directory.SetCurrentDirectory(root);
            // On Unix, .NET takes ApplicationData from XDG_CONFIG_HOME, so the application's data
            // and cache folders land under AppDataPath and are wiped with it.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppDataPath);
            if (Directory.Exists(AppDataPath))
                Directory.Delete(AppDataPath, true);
            // Only project subfolders are deleted; loose files directly in the projects folder
            // stay.
            foreach (var dir in Directory.GetDirectories(FilesAndDirs.ProjectsFolderPath))
                Directory.Delete(dir, true);
            FilesAndDirs.LastProjectName = string.Empty;
        }

        public static WebView Start()
        {
            Reset();
            new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
            return Activity.Launch<MainActivity>().FindViewById<WebView>(Resource.Id.webView);
        }

        public static string ProjectPath(params string[] parts)
        {
            return Path.Combine(FilesAndDirs.ProjectsFolderPath, Path.Combine(parts));
        }

        /// <summary>
        /// Navigates to a bridge URL as the page does; gives the answer, or null when none came.
        /// </summary>
        public static JObject Call(this WebView webView, string method, params string[] parameterNamesAndValues)
        {
            var callId = Guid.NewGuid().ToString();
            var url = $"http://methodcall.api/{method}?callid={callId}";
            // Arguments come as name, value pairs: ("script", "a b") adds "&script=a%20b". Values
            // are escaped and names are not.
            for (var i = 0; i < parameterNamesAndValues.Length; i += 2)
                url += $"&{parameterNamesAndValues[i]}={Uri.EscapeDataString(parameterNamesAndValues[i + 1])}";
            webView.Navigate(url);

            // An answer looks like "window.carrierApp._bridge.receiveResponse('<id>', {...});".
            // Cutting this prefix and the trailing ");" leaves the JSON object.
            var prefix = $"window.carrierApp._bridge.receiveResponse('{callId}', ";
            var answer = webView.EvaluatedScripts.LastOrDefault(s => s.StartsWith(prefix));
            // DateParseHandling.None keeps date-like strings as plain text, so Payload compares
            // exactly what the app sent.
            return answer == null ? null : JsonConvert.DeserializeObject<JObject>(answer.Substring(prefix.Length, answer.Length - prefix.Length - ");".Length),
                new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
        }

        public static string Payload(this JObject answer)
        {
            Assert.False((bool)answer["isError"], (string)answer["errorMessage"]);
            // A string payload is returned as is, and any other payload becomes compact JSON, e.g.
            // {"a":1}.
            return answer["payload"].Type == JTokenType.String ? (string)answer["payload"] : answer["payload"].ToString(Formatting.None);
        }

        public static string Error(this JObject answer)
        {
            Assert.True((bool)answer["isError"]);
            return (string)answer["errorMessage"];
        }
    }
}
