using Android.Gms.Ads;
using System;

namespace RalneRa.Services.Ads
{
    class InterstitialAdListener : AdListener
    {
        InterstitialAd interstitial;
        Func<AdRequest> adRequestBuilder;

        // pass the same interstitial and builder method to this listener instance
        public InterstitialAdListener(InterstitialAd interstitial, Func<AdRequest> adRequestBuilder)
        {
            this.interstitial = interstitial;
            this.adRequestBuilder = adRequestBuilder;
        }

        /// <summary>
        /// Reloading on close keeps an ad available, because ShowAd only shows one when IsLoaded is
        /// true.
        /// </summary>
        public override void OnAdClosed()
        {
            base.OnAdClosed();

            // after closed, request a new ad!
            interstitial.LoadAd(adRequestBuilder());
        }
    }
}
