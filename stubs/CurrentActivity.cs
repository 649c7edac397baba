// Stand-in for the Plugin.CurrentActivity package: holds the activity that the app's lifecycle
// callbacks last reported.
using Android.App;

namespace Plugin.CurrentActivity
{
    public static class CrossCurrentActivity
    {
        public static CurrentActivityImplementation Current { get; } = new CurrentActivityImplementation();
    }

    public class CurrentActivityImplementation
    {
        public Activity Activity { get; set; }
    }
}
