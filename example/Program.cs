// The start: plays the Android system's part and no more. It creates the application, launches
// the main activity, then hands each line of standard input to the web view as a navigation made
// by the page, until the input ends. The stand-in host prints what the app evaluates in the page
// and the activities it starts.
using System;
using Android.App;
using Android.Runtime;
using Android.Webkit;
using RalneRa;

new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
var webView = Activity.Launch<MainActivity>().FindViewById<WebView>(Resource.Id.webView);

string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim().Length > 0)
    {
        webView.Navigate(line.Trim());
    }
}
