/*
 * Starts the app: registers itself with ActivityHandler, initializes ads, then shows a WebView
 * that loads the bundled HTML page once storage and network permissions are granted. If any of the
 * four permissions is missing, it asks for all of them and builds the view from
 * OnRequestPermissionsResult instead. The WebView's client routes special URLs into the native
 * bridge. Results coming back from other activities are passed to the billing plugin.
 */
using System.Linq;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Webkit;
using RalneRa.Services;
using RalneRa.Services.Ads;
using RalneRa.WebNativeBridge;
using Plugin.InAppBilling;

namespace RalneRa
{
	[Activity(
        Label = "CODE",
		Name = "com.ralnera.ide.MainActivity",
        MainLauncher = true,
        Theme = "@style/MyTheme",
        Icon = "@drawable/ic_launcher",
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MainActivity : Activity
    {
        /// <summary>
        /// Tags this activity's permission request so OnRequestPermissionsResult can tell it apart
        /// from other requests.
        /// </summary>
        readonly int permissionRequestCode = 214748364;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Must run before anything calls ActivityHandler.StartActivity, such as the bridge's
            // marketing methods.
            ActivityHandler.SetMainActivity(this);

            new AdMobAdapter().Initialize();
            CreateWebViewIfHavePermissions();
        }

        private void CreateWebViewIfHavePermissions()
        {
            if (
                ContextCompat.CheckSelfPermission(this, Manifest.Permission.WriteExternalStorage) == Permission.Granted &&
                ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadExternalStorage) == Permission.Granted &&
                ContextCompat.CheckSelfPermission(this, Manifest.Permission.AccessNetworkState) == Permission.Granted &&
                ContextCompat.CheckSelfPermission(this, Manifest.Permission.Internet) == Permission.Granted
                )
            {
                CreateWebViewDisplay();
            } else {
                // Asks for all four even if some are already granted; the answer arrives later in
                // OnRequestPermissionsResult.
                ActivityCompat.RequestPermissions(this, new string [] {
                    Manifest.Permission.WriteExternalStorage, Manifest.Permission.ReadExternalStorage, Manifest.Permission.AccessNetworkState, Manifest.Permission.Internet
                }, permissionRequestCode);
            }
        }

        private void CreateWebViewDisplay()
        {
            SetContentView(Resource.Layout.Main);
            var webView = FindViewById<WebView>(Resource.Id.webView);
            // JavaScript is required because bridge responses and log lines reach the page as
            // injected javascript: URLs.
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetBackgroundColor(Android.Graphics.Color.ParseColor("#2a2826"));
            // Long presses are blocked twice, by a listener that consumes them and by the flag, so
            // the WebView's default long-press handling does not run.
            webView.SetOnLongClickListener(new WebNativeBridge.LongClickDisabler());
            webView.LongClickable = false;
            webView.SetWebViewClient(new HybridWebViewClient(webView));

            var html = AssetReader.ReadAssetFile("content/index.html");

            // The base URL lets relative paths in index.html resolve against the bundled content
            // folder; the trailing null is the history URL.
            webView.LoadDataWithBaseURL("file:///android_asset/content/", html, "text/html", "UTF-8", null);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Every result is forwarded so that purchase flows started by the billing plugin can
            // complete.
            InAppBillingImplementation.HandleActivityResult(requestCode, resultCode, data);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode == permissionRequestCode)
            {
                // If any permission is denied, or the request is cancelled and the results are empty,
                // the screen stays blank; nothing asks again until the activity is recreated.
                if (grantResults.Length > 0 && grantResults.All(x => x == Permission.Granted))
                {
                    CreateWebViewDisplay();
                } else
                {
                    return;
                }
            } else
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }
    }
}
