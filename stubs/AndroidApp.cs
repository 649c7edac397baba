// Stand-in for the Android host (Android.App, Android.OS, Android.Runtime, Android.Manifest, the
// Android support library with its file provider, and Java.Lang): it does the system's part
// plainly. The app's Android files (manifest, layouts, resources, assets) are read from the build
// output, where the app project copies them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Name { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public bool Debuggable { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public class Application : Android.Content.Context
    {
        internal readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks>();
        internal readonly ClipboardManager clipboard = new ClipboardManager();

        /// <summary>
        /// The new application becomes Application.Context, and its data folder is made.
        /// </summary>
        public Application(IntPtr handle, JniHandleOwnership transfer)
        {
            Context = this;
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify));
        }

        public static Android.Content.Context Context { get; private set; }

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lifecycleCallbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lifecycleCallbacks.Remove(callback);
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public class Activity : Android.Content.Context
    {
        private readonly List<View> views = new List<View>();

        /// <summary>
        /// Host side: what Android does to start an activity. It is created, then every registered
        /// lifecycle callback hears that it was created, started and resumed.
        /// </summary>
        public static T Launch<T>() where T : Activity, new()
        {
            var activity = new T();
            activity.OnCreate(null);
            foreach (var callback in ((Application)Application.Context).lifecycleCallbacks.ToList())
            {
                callback.OnActivityCreated(activity, null);
                callback.OnActivityStarted(activity);
                callback.OnActivityResumed(activity);
            }
            return activity;
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        /// <summary>
        /// Inflates the layout file that the app's Resource.Layout names with this id; each WebView
        /// in it gets the id that Resource.Id gives its "@+id/" name.
        /// </summary>
        public void SetContentView(int layoutResID)
        {
            var layoutName = GetResourceType("Layout").GetFields().First(f => (int)f.GetValue(null) == layoutResID).Name;
            var layout = XDocument.Load(AppFilePath("Resources", "layout", layoutName + ".axml"));
            views.Clear();
            foreach (var element in layout.Descendants("WebView"))
            {
                var idName = ((string)element.Attribute(AndroidXmlNamespace + "id")).Substring("@+id/".Length);
                views.Add(new WebView(this) { Id = (int)GetResourceType("Id").GetField(idName).GetValue(null) });
            }
        }

        public T FindViewById<T>(int id) where T : View
        {
            return views.OfType<T>().FirstOrDefault(v => v.Id == id);
        }

        private Type GetResourceType(string kind)
        {
            return GetType().Assembly.GetType(GetType().Namespace + ".Resource+" + kind);
        }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public interface IParcelable
    {
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
            public const string Internet = "android.permission.INTERNET";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        internal static readonly HashSet<string> GrantedPermissions = new HashSet<string>();

        /// <summary>
        /// Granted only for a permission granted earlier in this run.
        /// </summary>
        public static Permission CheckSelfPermission(Android.Content.Context context, string permission)
        {
            return GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
        }
    }

    public class FileProvider : Java.Lang.Object
    {
        /// <summary>
        /// content://authority/name/path for a file under a cache-path root of the paths resource
        /// that the app's manifest gives the provider with this authority; a file under no such
        /// root throws, as on Android.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Android.Content.Context context, string authority, Java.IO.File file)
        {
            var android = Android.Content.Context.AndroidXmlNamespace;
            var manifest = XDocument.Load(Android.Content.Context.AppFilePath("Properties", "AndroidManifest.xml"));
            var provider = manifest.Descendants("provider").Single(p => (string)p.Attribute(android + "authorities") == authority);
            var pathsName = ((string)provider.Element("meta-data").Attribute(android + "resource")).Substring("@xml/".Length);
            var paths = XDocument.Load(Android.Content.Context.AppFilePath("Resources", "xml", pathsName + ".xml"));
            foreach (var root in paths.Root.Elements("cache-path"))
            {
                var relativePath = Path.GetRelativePath(Path.Combine(context.CacheDir.AbsolutePath, (string)root.Attribute("path")), file.AbsolutePath);
                if (!relativePath.StartsWith("..") && !Path.IsPathRooted(relativePath))
                    return Android.Net.Uri.Parse($"content://{authority}/{(string)root.Attribute("name")}/{relativePath.Replace(Path.DirectorySeparatorChar, '/')}");
            }
            throw new ArgumentException("Failed to find configured root that contains " + file.AbsolutePath);
        }
    }
}

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        /// <summary>
        /// Grants the permissions that the app's AndroidManifest.xml declares, denies the others,
        /// and hands the answer to the activity.
        /// </summary>
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
        {
            var manifest = XDocument.Load(Android.Content.Context.AppFilePath("Properties", "AndroidManifest.xml"));
            var declared = manifest.Descendants("uses-permission").Select(e => (string)e.Attribute(Android.Content.Context.AndroidXmlNamespace + "name")).ToList();
            var results = permissions.Select(p => declared.Contains(p) ? Permission.Granted : Permission.Denied).ToArray();
            Android.Support.V4.Content.ContextCompat.GrantedPermissions.UnionWith(permissions.Where(declared.Contains));
            activity.OnRequestPermissionsResult(requestCode, permissions, results);
        }
    }
}

namespace Java.Lang
{
    public class Object
    {
    }
}

// Imported by the app; nothing in them is used.
namespace Android.Widget
{
    internal static class NamespaceMarker
    {
    }
}

namespace Android.Text
{
    internal static class NamespaceMarker
    {
    }
}

namespace Android.Views.InputMethods
{
    internal static class NamespaceMarker
    {
    }
}
