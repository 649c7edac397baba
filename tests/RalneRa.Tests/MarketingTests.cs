/*
 * Tests the marketing calls that the page reaches through the bridge: opening links and the store,
 * sharing, ads, monetization data and premium purchase. Most checks read the Android intents the
 * calls start, through Context.StartedIntents, or the monetization.json file in the app data
 * folder. Monetization.interstitialAd and CrossInAppBilling.Current.Purchase are static. Tests
 * that change them must put them back, or they will leak into other tests.
 */
using System.IO;
using System.Linq;
using Android.Content;
using Android.Gms.Ads;
using Newtonsoft.Json.Linq;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using RalneRa.Services;
using Xunit;

namespace RalneRa.Tests
{
    public class MarketingTests
    {
        [Fact]
        public void OpenWebsiteStartsAViewIntent()
        {
            // The query in this URL must reach the intent's data unchanged.
            AppHost.Start().Call("MarketingMethods.OpenWebsite", "url", "https://example.org/a?b=c").Payload();

            // StartedIntents records every intent started, so Last is the one this call started.
            var intent = Context.StartedIntents.Last();
            Assert.Equal(Intent.ActionView, intent.Action);
            Assert.Equal("https://example.org/a?b=c", intent.Data.ToString());
        }

        [Fact]
        public void OpenPlayStoreFallsBackToTheWebPageWithoutAStoreApp()
        {
            AppHost.Start().Call("MarketingMethods.OpenPlayStore").Payload();

            // No store app is present here, so the call opens the store's web page for the app's
            // package id instead.
            Assert.Equal("https://play.google.com/store/apps/details?id=com.ralnera.ide", Context.StartedIntents.Last().Data.ToString());
        }

        [Fact]
        public void ShareScriptAndShareAppStartAChooserWithASendIntent()
        {
            var webView = AppHost.Start();

            webView.Call("MarketingMethods.ShareScript", "script", "console.log('a & b')").Payload();
            var chooser = Context.StartedIntents.Last();
            Assert.Equal(Intent.ActionChooser, chooser.Action);
            // A chooser holds its target intent in the ExtraIntent extra, so the send intent has
            // to be read from there.
            var send = (Intent)chooser.GetParcelableExtra(Intent.ExtraIntent);
            Assert.Equal(Intent.ActionSend, send.Action);
            Assert.Equal("console.log('a & b')", send.GetStringExtra(Intent.ExtraText));

            webView.Call("MarketingMethods.ShareApp").Payload();
            send = (Intent)Context.StartedIntents.Last().GetParcelableExtra(Intent.ExtraIntent);
            // ShareApp sends an image with a subject, not plain text.
            Assert.Equal("image/png", send.Type);
            Assert.Equal("An Android app for you", send.GetStringExtra(Intent.ExtraSubject));
            // Receiving apps read the logo through the content URI of the app's file provider.
            Assert.Equal("content://com.ralnera.ide.fileprovider/shared/logo_512x512.png", send.GetParcelableExtra(Intent.ExtraStream).ToString());
            // The logo asset is copied byte for byte into the cache folder, which is where the
            // content URI above points.
            Assert.Equal(File.ReadAllBytes(Path.Combine(System.AppContext.BaseDirectory, "Assets", "content", "images", "logo_512x512.png")),
                File.ReadAllBytes(Path.Combine(Android.App.Application.Context.CacheDir.AbsolutePath, "logo_512x512.png")));
        }

        [Fact]
        public void GetMonetizationDataKeepsTheInstallTimeAcrossStarts()
        {
            var webView = AppHost.Start();
            // On the first start the install time is already set and no ad has been shown yet.
            var data = JObject.Parse(webView.Call("MarketingMethods.GetMonetizationData").Payload());
            Assert.NotNull((string)data["appInstallTime"]);
            Assert.Null((string)data["lastTimeOfShowAd"]);

            // A stored install time replaces the one set earlier. Launching a new activity then
            // reads the file the way a later app start would.
            File.WriteAllText(Path.Combine(AppHost.AppDataPath, "monetization.json"), @"{""appInstallTime"":""2020-01-02T03:04:05Z""}");
            webView = Android.App.Activity.Launch<MainActivity>().FindViewById<Android.Webkit.WebView>(Resource.Id.webView);

            // The stored time comes back exactly as written, and the missing ad time is written
            // out as an explicit null.
            Assert.Equal(@"{""appInstallTime"":""2020-01-02T03:04:05Z"",""lastTimeOfShowAd"":null}", webView.Call("MarketingMethods.GetMonetizationData").Payload());
        }

        [Fact]
        public void ShowAdvertisementShowsALoadedAdAndSavesTheTime()
        {
            var webView = AppHost.Start();

            // The ad loaded at start is shown, the call answers true, and the time it was shown is
            // saved.
            Assert.Equal("true", webView.Call("MarketingMethods.ShowAdvertisement").Payload());
            Assert.NotNull((string)JObject.Parse(File.ReadAllText(Path.Combine(AppHost.AppDataPath, "monetization.json")))["lastTimeOfShowAd"]);
            // Closing the ad asks for the next one.
            Assert.True(Monetization.interstitialAd.IsLoaded);

            // A newly built ad has not been loaded, so the next call answers false.
            Monetization.interstitialAd = new InterstitialAd(null);
            Assert.Equal("false", webView.Call("MarketingMethods.ShowAdvertisement").Payload());
        }

        [Fact]
        public void BuyPremiumIsTrueOnlyWhenTheStoreGivesAPurchase()
        {
            var webView = AppHost.Start();

            Assert.Equal("false", webView.Call("MarketingMethods.BuyPremium").Payload());

            // Setting a purchase makes the store answer with it. The finally block clears it again
            // because this value is static and shared with other tests.
            CrossInAppBilling.Current.Purchase = new InAppBillingPurchase();
            try
            {
                Assert.Equal("true", webView.Call("MarketingMethods.BuyPremium").Payload());
            }
            finally
            {
                CrossInAppBilling.Current.Purchase = null;
            }
        }
    }
}
