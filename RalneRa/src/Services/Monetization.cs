/*
 * Keeps the app install time and the last ad-display time in monetization.json under the
 * ApplicationData folder, shows the shared interstitial ad, and runs the premium in-app purchase.
 * FillFromFile should be called first: it either loads both timestamps or, on first run, stamps
 * the install time and writes the file. ShowAd and CreateMonetizationFile rewrite the whole file
 * from ToString, so every write stores both timestamps together.
 */
using Android.Gms.Ads;
using RalneRa.Services.Ads;
using Newtonsoft.Json;
using Plugin.InAppBilling;
using System;
using System.IO;
using System.Threading.Tasks;

namespace RalneRa.Services
{
    public class Monetization
    {
        [JsonProperty("appInstallTime")]
        public string AppInstallTime { get; set; }

        [JsonProperty("lastTimeOfShowAd")]
        public string LastTimeOfShowAd { get; set; }

        /// <summary>
        /// Set by AdMobAdapter.Initialize; ShowAd reads it without a null check, so Initialize must
        /// run before ShowAd.
        /// </summary>
        public static InterstitialAd interstitialAd;

        public Monetization FillFromFile()
        {
            string filePath = GetFilePath();
            if (!File.Exists(filePath))
            {
                CreateMonetizationFile();
                return this;
            }

            string json = File.ReadAllText(filePath);
            Monetization monetization = JsonConvert.DeserializeObject<Monetization>(json);

            this.AppInstallTime = monetization.AppInstallTime;
            this.LastTimeOfShowAd = monetization.LastTimeOfShowAd;

            return this;
        }

        public bool ShowAd()
        {
            if (interstitialAd.IsLoaded)
            {
                // Recorded in UTC with a trailing Z and persisted only when an ad is loaded;
                // returning false leaves the stored time unchanged.
                LastTimeOfShowAd = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
                File.WriteAllText(GetFilePath(), this.ToString());
                interstitialAd.Show();
                return true;
            }

            return false;
        }

        public async Task<bool> BuyPremium()
        {
            if (!CrossInAppBilling.IsSupported)
                return false;

            string productId = "code_ide_premium_94c6c014_46ed_4254_b2af_1d0afbead779";
            string payload = "c08502bb-2147-4996-9fe3-d299ccfe109f";

            var billing = CrossInAppBilling.Current;

            try
            {
                var connected = await billing.ConnectAsync();

                // Returning here still runs the finally block, so DisconnectAsync is awaited on
                // every exit from the try block.
                if (!connected)
                    return false;

                var purchase = await billing.PurchaseAsync(productId, Plugin.InAppBilling.Abstractions.ItemType.InAppPurchase, payload, null);

                // A non-null purchase is the only success; a null result and either caught
                // exception all fall through to return false.
                if (purchase != null)
                    return true;
            }
            catch (Plugin.InAppBilling.Abstractions.InAppBillingPurchaseException ex)
            {
                Console.WriteLine("Purchase Error: " + ex);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Purchse Connecting Issue: " + ex);
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return false;
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }

        private void CreateMonetizationFile()
        {
            this.AppInstallTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");

            File.WriteAllText(GetFilePath(), this.ToString());
        }

        private string GetFilePath()
        {
            // should be same with C# AppData dir (because it is synchronized)
            var appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            return Path.Combine(appDataDir, "monetization.json");
        }
    }
}
