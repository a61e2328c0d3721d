// Stand-in for Mono.Android, which runs only on an Android device: the screen and the namespaces
// that the app's Android part uses, its activities and its main thread.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;

namespace Android.Content
{
    public class Context
    {
        /// <summary>The device's screen, set by whoever creates the Context.</summary>
        public Resources Resources { get; } = new Resources();
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int HeightPixels { get; set; }

        public float Density { get; set; }
    }
}

namespace Android.Runtime
{
    internal static class NamespaceMarker
    {
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    /// <summary>The main thread: work posted to it waits until Android's part lets the loop turn.</summary>
    public static class MainLoop
    {
        private static readonly Queue<Action> Work = new Queue<Action>();

        public static void Post(Action action) => Work.Enqueue(action);

        /// <summary>Runs the work queued before this turn began.</summary>
        public static void Turn()
        {
            for (int count = Work.Count; count > 0; count--)
            {
                Work.Dequeue()();
            }
        }

        internal static void Clear() => Work.Clear();
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        public bool IsFinishing { get; private set; }

        /// <summary>Android's part: starts the activity in a new process on a screen of this size.</summary>
        public static TActivity Launch<TActivity>(int heightPixels, float density) where TActivity : Activity, new()
        {
            MainLoop.Clear();
            var activity = new TActivity();
            activity.Resources.DisplayMetrics.HeightPixels = heightPixels;
            activity.Resources.DisplayMetrics.Density = density;
            activity.OnCreate(null);
            return activity;
        }

        public virtual void OnBackPressed() => Finish();

        public void Finish() => IsFinishing = true;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }
    }
}
