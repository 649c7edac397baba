/*
 * Intercepts WebView navigation: bridge URLs go to a Bridge built for this WebView, and every
 * other URL loads normally.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Webkit;

namespace RalneRa.WebNativeBridge
{
    class HybridWebViewClient : WebViewClient
    {
        Bridge bridge;

        public HybridWebViewClient(WebView webView)
        {
            this.bridge = new Bridge(webView);
        }

        public override bool ShouldOverrideUrlLoading(WebView webView, string url)
        {
            if (!bridge.UrlIsMethodCall(url))
                return false;

            // Not awaited; returning true cancels the navigation, and the answer arrives later
            // through an injected script.
            bridge.HandleMethodCallRequest(url);
            return true;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // Same check, for the request-based callback.
            if (!bridge.UrlIsMethodCall(request.Url.ToString()))
                return false;

            bridge.HandleMethodCallRequest(request.Url.ToString());
            return true;
        }
    }
}
