/*
 * Keeps a static reference to the main activity so code outside activities can launch intents;
 * SetMainActivity must run before StartActivity, as MainActivity.OnCreate does.
 */
using Android.App;
using Android.Content;

namespace RalneRa
{
    public static class ActivityHandler
    {
        private static MainActivity activity;
        public static void SetMainActivity(MainActivity mainActivity)
        {
            activity = mainActivity;
        }

        public static void StartActivity(Intent intent)
        {
            activity.StartActivity(intent);
        }

        public static MainActivity MainActivity => activity;

        private static int requestCode = 10;
    }
}
