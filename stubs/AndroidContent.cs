// Stand-in for the Android host's content services (Android.Content, Android.Content.PM,
// Android.Content.Res, Android.Net, Java.IO): intents, the clipboard, the app's assets and cache
// folder, done plainly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Uri = Android.Net.Uri;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        internal static readonly XNamespace AndroidXmlNamespace = "http://schemas.android.com/apk/res/android";

        /// <summary>
        /// Host side: every intent started so far, in order.
        /// </summary>
        public static readonly List<Intent> StartedIntents = new List<Intent>();

        public Context ApplicationContext => Android.App.Application.Context;

        public AssetManager Assets { get; } = new AssetManager();

        /// <summary>
        /// The app's cache folder, in its data folder; made if missing.
        /// </summary>
        public Java.IO.File CacheDir => new Java.IO.File(Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "cache")).FullName);

        public object GetSystemService(string name)
        {
            // Only "clipboard" gives a service in this stub; any other name gives null, whereas
            // Android returns its other system services, such as the connectivity service.
            return name == "clipboard" ? ((Android.App.Application)ApplicationContext).clipboard : null;
        }

        /// <summary>
        /// Records and prints the intent. No store app is here, so a market: address throws.
        /// </summary>
        public void StartActivity(Intent intent)
        {
            // Android throws ActivityNotFoundException for any intent that no installed activity
            // handles. This stub throws only for the market scheme and accepts every other intent.
            if (intent.Data?.Scheme == "market")
            {
                throw new ActivityNotFoundException($"No Activity found to handle {intent}");
            }
            StartedIntents.Add(intent);
            Console.WriteLine("startActivity: " + Regex.Replace(intent.ToString(), @"\p{Cc}", m => $"\\u{(int)m.Value[0]:x4}"));
        }

        internal static string AppFilePath(params string[] parts)
        {
            return Path.Combine(AppContext.BaseDirectory, Path.Combine(parts));
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 1
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent()
        {
        }

        public Intent(string action, Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; private set; }
        public Uri Data { get; private set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent().SetAction(ActionChooser);
            chooser.extras[ExtraIntent] = target;
            chooser.extras[ExtraTitle] = title;
            return chooser;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, Android.OS.IParcelable value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras.GetValueOrDefault(name) as string;
        }

        public object GetParcelableExtra(string name)
        {
            return extras.GetValueOrDefault(name);
        }

        public override string ToString()
        {
            var parts = new List<string> { "act=" + Action };
            if (Data != null) parts.Add("dat=" + Data);
            if (Type != null) parts.Add("typ=" + Type);
            if (Flags != 0) parts.Add("flg=" + Flags);
            // Android's Intent.toString shows flags in hex and only "(has extras)". This stub
            // lists flags by name and every extra with its value.
            if (extras.Count > 0) parts.Add("extras={" + string.Join(", ", extras.Select(e => e.Key + "=" + e.Value)) + "}");
            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    public class ClipData : Java.Lang.Object
    {
        private ClipData(string text)
        {
            Text = text;
        }

        internal string Text { get; }

        public static ClipData NewPlainText(string label, string text)
        {
            // The label is dropped in this stub; Android keeps it in the clip's description.
            return new ClipData(text);
        }
    }

    public class ClipboardManager : Java.Lang.Object
    {
        private ClipData primaryClip;

        public event EventHandler PrimaryClipChanged;

        public ClipData PrimaryClip
        {
            get => primaryClip;
            set
            {
                primaryClip = value;
                PrimaryClipChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool HasText => primaryClip?.Text != null;

        public string Text => primaryClip?.Text;
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        /// <summary>
        /// Opens the app's asset file; a missing one throws.
        /// </summary>
        public Stream Open(string fileName)
        {
            return File.OpenRead(Android.Content.Context.AppFilePath("Assets", fileName));
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public string Scheme => text.Contains(':') ? text.Substring(0, text.IndexOf(':')) : null;

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        internal File(string pathname)
        {
            AbsolutePath = Path.GetFullPath(pathname);
        }

        public File(File parent, string child) : this(Path.Combine(parent.AbsolutePath, child))
        {
        }

        public string AbsolutePath { get; }
    }
}
