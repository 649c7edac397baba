/*
 * Handles the page's outward actions: opening links and the store listing, sharing a script or the
 * app, and ad and premium-purchase requests. Every intent is started through ActivityHandler, so
 * the main activity must already be registered. Monetization data is read from file once, when the
 * group is created, and that one instance serves ads, purchases and data queries. Actions that
 * have no result answer with null, which Bridge wraps as a success.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Support.V4.Content;
using RalneRa.Services;
using RalneRa.Services.Ads;
using Android.Net;
using Uri = Android.Net.Uri;

namespace RalneRa.WebNativeBridge.MethodGroups
{
	public class MarketingMethods : MethodGroup
	{
        /// <summary>
        /// A field initializer, so the file is read when Bridge constructs this group, before any
        /// call arrives.
        /// </summary>
        Monetization monetization = new Monetization().FillFromFile();

        public async Task OpenWebsite(string url)
        {
            // The URL is not checked; if no app can open it, StartActivity throws and Bridge
            // returns an error response.
            var uri = Uri.Parse(url);
            ActivityHandler.StartActivity(new Intent(Intent.ActionView, uri));
        }

        public async Task OpenPlayStore()
        {
            var appPackageName = "com.ralnera.ide";

            // If no app handles market links, starting the intent throws, and the web address of
            // the same listing is opened instead.
            try
            {
                var uri = Uri.Parse("market://details?id=" + appPackageName);
                ActivityHandler.StartActivity(new Intent(Intent.ActionView, uri));
            } catch (Exception)
            {
                var uri = Uri.Parse("https://play.google.com/store/apps/details?id=" + appPackageName);
                ActivityHandler.StartActivity(new Intent(Intent.ActionView, uri));
            }
        }

		public async Task ShareScript(string script)
		{
            Intent sendIntent = new Intent();
            sendIntent.SetAction(Intent.ActionSend);
            sendIntent.PutExtra(Intent.ExtraText, script);
            sendIntent.SetType("text/plain");
            // The chooser asks for a target every time; the script travels as plain text in the
            // intent extra.
            ActivityHandler.StartActivity(Intent.CreateChooser(sendIntent, "Share script to..."));
        }

        public async Task ShareApp()
        {
            // Receiving apps can only read the logo through a content URI, so the asset is copied to
            // the cache folder that the app's file provider shares.
            var logoFile = new Java.IO.File(Application.Context.CacheDir, "logo_512x512.png");
            using (var asset = Application.Context.Assets.Open("content/images/logo_512x512.png"))
            using (var output = File.Create(logoFile.AbsolutePath))
                asset.CopyTo(output);
            // The authority must match the file provider declared for the app, or GetUriForFile
            // throws.
            var pictureUri = FileProvider.GetUriForFile(Application.Context, "com.ralnera.ide.fileprovider", logoFile);

            var shareIntent = new Intent();
            // Lets the chosen app read the content URI without holding a storage permission of its
            // own.
            shareIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
            shareIntent.SetAction(Intent.ActionSend);
            shareIntent.PutExtra(Intent.ExtraStream, pictureUri);
            shareIntent.PutExtra(Intent.ExtraSubject, "An Android app for you");
            shareIntent.PutExtra(Intent.ExtraText, "Check out this great app!\n\nhttps://play.google.com/store/apps/details?id=com.ralnera.ide");
            shareIntent.SetType("image/png");

            ActivityHandler.StartActivity(Intent.CreateChooser(shareIntent, "Share app recommendation to..."));
        }

        public async Task<Monetization> GetMonetizationData()
        {
            return monetization;
        }

        public async Task<bool> ShowAdvertisement()
        {
            return monetization.ShowAd();
        }

        public async Task<bool> BuyPremium()
        {
            // The only call here that really awaits; its Boolean result becomes the payload for
            // the page.
            return await monetization.BuyPremium();
        }

        public override async Task HandleMethodCallRequest(CallCommand callCommand, Action<CallCommand, object> respondMethod)
        {
            if (callCommand.MethodGroupName != this.GetType().Name)
                return;

            switch (callCommand.MethodName)
            {
                case "OpenWebsite":
                    await OpenWebsite(callCommand.Parameters["url"]);
                    respondMethod(callCommand, null);
                    break;

                case "OpenPlayStore":
                    await OpenPlayStore();
                    respondMethod(callCommand, null);
                    break;
                
                case "ShareScript":
                    await ShareScript(callCommand.Parameters["script"]);
                    respondMethod(callCommand, null);
                    break;

                case "ShareApp":
                    await ShareApp();
                    respondMethod(callCommand, null);
                    break;

                case "GetMonetizationData":
                    // Json.NET serializes the Monetization object's public members into the
                    // payload.
                    respondMethod(callCommand, await GetMonetizationData());
                    break;

                case "ShowAdvertisement":
                    respondMethod(callCommand, await ShowAdvertisement());
                    break;

                case "BuyPremium":
                    respondMethod(callCommand, await BuyPremium());
                    break;

                default:
                    return;
            }
        }
	}
}
