/*
 * Sets up AdMob and a single interstitial ad, loads its first ad, and hands it to
 * Monetization.interstitialAd, where Monetization.ShowAd later displays it.
 */
using Android.Gms.Ads;

namespace RalneRa.Services.Ads
{
    class AdMobAdapter
    {
        private readonly string appId = "ca-app-pub-0000000000000000~0000000000";
        private readonly string adUnitId = "ca-app-pub-0000000000000000/0000000000";

        public void Initialize()
        {
            MobileAds.Initialize(ActivityHandler.MainActivity.ApplicationContext, appId);

            var interstitial = new InterstitialAd(ActivityHandler.MainActivity.ApplicationContext)
            {
                AdUnitId = adUnitId
            };

            interstitial.LoadAd(BuildAdRequestWithTestDevices());
            // The builder is passed as a delegate, so the listener builds a fresh request with the
            // same test devices each time it reloads after the ad closes.
            interstitial.AdListener = new InterstitialAdListener(interstitial, BuildAdRequestWithTestDevices);

            Monetization.interstitialAd = interstitial;
        }

        private AdRequest BuildAdRequestWithTestDevices()
        {
            return new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID_1")
                                    .AddTestDevice("TEST_DEVICE_ID_2")
                                    .Build();
        }
    }
}
