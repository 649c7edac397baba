/*
 * Gives the page clipboard copy and paste, and reports back whether pasting is possible. After
 * InitPasteEnabledStateOnStartup subscribes to clipboard changes, each change calls
 * setPasteEnabledState in the page through the bridge's script callback. Copy and init answer with
 * null, which Bridge wraps as a success with a null payload.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Webkit;
using RalneRa.Services;

namespace RalneRa.WebNativeBridge.MethodGroups
{
	class EnvironmentMethods : MethodGroup
	{
		private readonly Action<string> evalJavaScript;
		private readonly CopyPasteManager copyPasteManager;

		public EnvironmentMethods(Action<string> evalJavaScript)
		{
			this.evalJavaScript = evalJavaScript;
			copyPasteManager = new CopyPasteManager();
		}

		public void InitPasteEnabledStateOnStartup()
		{
			copyPasteManager.RegisterChangeEvent(SetPasteEnabledState);
		}

		public void CopyToClipboard(string text) {
            copyPasteManager.CopyToClipboard(text);
		}

		public string PasteFromClipboard()
		{
			return copyPasteManager.PasteFromClipboard();
        }
        
        public override async Task HandleMethodCallRequest(CallCommand callCommand, Action<CallCommand, object> respondMethod)
        {
            if (callCommand.MethodGroupName != this.GetType().Name)
                return;

            switch (callCommand.MethodName)
            {
                case "CopyToClipboard":
                    CopyToClipboard(callCommand.Parameters["text"]);
                    respondMethod(callCommand, null);
                    break;

                case "PasteFromClipboard":
                    respondMethod(callCommand, PasteFromClipboard());
                    break;

                case "InitPasteEnabledStateOnStartup":
                    InitPasteEnabledStateOnStartup();
                    respondMethod(callCommand, null);
                    break;

                default:
                    // Unknown method names get no response from this group.
                    return;
            }
        }

		private void SetPasteEnabledState(bool enabled)
		{
			// Lowercasing turns Boolean's True or False into the JavaScript literals true or
			// false.
			evalJavaScript("window.carrierApp.setPasteEnabledState(" + enabled.ToString().ToLower() + ");");
		}
	}
}
