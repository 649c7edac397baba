/*
 * Wraps the Android system clipboard: copies and pastes plain text, and tells one registered
 * callback whether the clipboard holds text, both at registration and on each later clipboard
 * change.
 */
using System;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Views.InputMethods;

namespace RalneRa.Services
{
	class CopyPasteManager
	{
		public void RegisterChangeEvent(Action<bool> changePasteEnabledState)
		{
			this.changePasteEnabledState = changePasteEnabledState;

			GetClipboardManager().PrimaryClipChanged += OnPrimaryClipChanged;

			// Runs once right away so the caller learns the current paste state without waiting
			// for a change.
			OnPrimaryClipChanged(null, EventArgs.Empty);
		}

		private void OnPrimaryClipChanged(object sender, EventArgs e)
		{
			changePasteEnabledState(GetClipboardManager().HasText);
		}

		public void CopyToClipboard(string text)
		{
			GetClipboardManager().PrimaryClip = ClipData.NewPlainText("CODE script", text);
		}

		public string PasteFromClipboard()
		{
			var clipboardManager = GetClipboardManager();
			
			// Returns an empty string rather than null when the clipboard has no text.
			return clipboardManager.HasText ? clipboardManager.Text : string.Empty;
		}

		private Android.Content.ClipboardManager GetClipboardManager()
		{
			return  (Android.Content.ClipboardManager)ActivityHandler.MainActivity.ApplicationContext.GetSystemService("clipboard");

		}

		private Action<bool> changePasteEnabledState;
	}
}
