/*
 * Tests the clipboard calls that the page makes through the web view bridge. Text copied is read
 * back by paste, and each clipboard change sends the page a script that sets whether paste is
 * enabled.
 */
using Xunit;

namespace RalneRa.Tests
{
    public class EnvironmentTests
    {
        [Fact]
        public void CopyToClipboardPutsTheTextThatPasteFromClipboardAnswers()
        {
            var webView = AppHost.Start();

            // The ampersand and question mark have meaning in a URL query, so this text checks
            // that the bridge call carries them unchanged.
            webView.Call("EnvironmentMethods.CopyToClipboard", "text", "var x = 'a&b?';").Payload();

            Assert.Equal("var x = 'a&b?';", webView.Call("EnvironmentMethods.PasteFromClipboard").Payload());
        }

        [Fact]
        public void PasteFromAnEmptyClipboardAnswersEmptyText()
        {
            // A fresh host starts with an empty clipboard, and paste answers empty text rather
            // than null.
            Assert.Equal("", AppHost.Start().Call("EnvironmentMethods.PasteFromClipboard").Payload());
        }

        [Fact]
        public void PasteEnabledStateIsSetAtOnceAndOnEveryClipboardChange()
        {
            var webView = AppHost.Start();

            webView.Call("EnvironmentMethods.InitPasteEnabledStateOnStartup").Payload();
            Assert.Equal("window.carrierApp.setPasteEnabledState(false);", webView.EvaluatedScripts[0]);

            webView.Call("EnvironmentMethods.CopyToClipboard", "text", "x").Payload();
            // The index counts every script the web view has evaluated so far. It therefore
            // depends on how many scripts the two earlier calls produced, and it shifts if that
            // number changes.
            Assert.Equal("window.carrierApp.setPasteEnabledState(true);", webView.EvaluatedScripts[2]);
        }
    }
}
