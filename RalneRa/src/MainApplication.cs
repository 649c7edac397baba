/*
 * Tracks the current activity for the CurrentActivity plugin by registering itself for lifecycle
 * callbacks when the application starts. Created, started and resumed events each overwrite the
 * plugin's activity, so it holds whichever activity most recently reached one of those states.
 * Paused, stopped and destroyed events leave it unchanged.
 */
using Android.App;
using Android.Runtime;
using Plugin.CurrentActivity;
using System;

namespace RalneRa
{
    [Application(Debuggable = false)]
    public class MainApplication : Application, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// The Android runtime needs a constructor with this signature to create the managed
        /// instance for its Java peer.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            RegisterActivityLifecycleCallbacks(this);
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            UnregisterActivityLifecycleCallbacks(this);
        }

        //Event Handlers
        public void OnActivityCreated (Activity activity, Android.OS.Bundle savedInstanceState)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }
                        
        public void OnActivityDestroyed (Activity activity)
        {
        }

        public void OnActivityPaused (Activity activity)
        {
        }

        public void OnActivityResumed (Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState (Activity activity, Android.OS.Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }
                
        public void OnActivityStopped (Activity activity)
        {
        }
    }
}
