// Stand-in for the Android host's views (Android.Views, Android.Webkit, Android.Graphics). The web
// view runs no page: it keeps what it is given, records and prints the scripts the app evaluates in
// the page, and has a host-side Navigate for the page's navigations.
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        private IOnLongClickListener longClickListener;

        public int Id { get; set; }

        public bool LongClickable { get; set; }

        public void SetOnLongClickListener(IOnLongClickListener listener)
        {
            longClickListener = listener;
            LongClickable = true;
        }

        public bool PerformLongClick()
        {
            return longClickListener != null && longClickListener.OnLongClick(this);
        }

        public void SetBackgroundColor(Color color)
        {
        }

        public interface IOnLongClickListener
        {
            bool OnLongClick(View v);
        }
    }
}

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        public WebView(Context context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public WebViewClient WebViewClient { get; private set; }

        public string Url { get; private set; }

        /// <summary>
        /// Host side: the page given to LoadDataWithBaseURL.
        /// </summary>
        public string LoadedData { get; private set; }

        /// <summary>
        /// Host side: every script the app evaluated in the page through a javascript: URL.
        /// </summary>
        public List<string> EvaluatedScripts { get; } = new List<string>();

        public void SetWebViewClient(WebViewClient client)
        {
            WebViewClient = client;
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Url = baseUrl;
            LoadedData = data;
        }

        public void LoadUrl(string url)
        {
            Console.WriteLine("loadUrl: " + url);
            if (url.StartsWith("javascript:"))
            {
                EvaluatedScripts.Add(url.Substring("javascript:".Length));
            }
            else
            {
                Url = url;
            }
        }

        /// <summary>
        /// Host side: a navigation made by the page. The client may take it; else it is loaded.
        /// </summary>
        public void Navigate(string url)
        {
            if (WebViewClient == null || !WebViewClient.ShouldOverrideUrlLoading(this, new WebResourceRequest(Android.Net.Uri.Parse(url))))
            {
                LoadUrl(url);
            }
        }

        private class WebResourceRequest : IWebResourceRequest
        {
            public WebResourceRequest(Android.Net.Uri url)
            {
                Url = url;
            }

            public Android.Net.Uri Url { get; }
        }
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
    }

    public interface IWebResourceRequest
    {
        Android.Net.Uri Url { get; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }

        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            return ShouldOverrideUrlLoading(view, request.Url.ToString());
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        /// <summary>
        /// "#RRGGBB" (opaque) or "#AARRGGBB".
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            if (!colorString.StartsWith("#") || (colorString.Length != 7 && colorString.Length != 9))
            {
                throw new ArgumentException("Unknown color: " + colorString);
            }
            var value = uint.Parse(colorString.Substring(1), NumberStyles.HexNumber);
            return new Color((int)(colorString.Length == 7 ? value | 0xFF000000 : value));
        }
    }
}
