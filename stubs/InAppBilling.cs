// Stand-in for the Plugin.InAppBilling billing service. No store is reached and nothing is paid:
// PurchaseAsync gives no purchase unless a test sets Purchase itself.
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        public static bool IsSupported => true;

        public static InAppBillingImplementation Current { get; } = new InAppBillingImplementation();
    }

    public class InAppBillingImplementation
    {
        public static void HandleActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        /// <summary>
        /// What PurchaseAsync answers; null, unpaid, unless a test sets it.
        /// </summary>
        public InAppBillingPurchase Purchase { get; set; }

        public Task<bool> ConnectAsync()
        {
            return Task.FromResult(true);
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, object verifyPurchase)
        {
            return Task.FromResult(Purchase);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }
    }
}

namespace Plugin.InAppBilling.Abstractions
{
    public enum ItemType
    {
        InAppPurchase
    }

    public class InAppBillingPurchase
    {
    }

    public class InAppBillingPurchaseException : System.Exception
    {
    }
}
