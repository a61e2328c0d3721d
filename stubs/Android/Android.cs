// Stand-in for Mono.Android, which runs only on an Android device: the screen and the namespaces
// that the app's Android part uses.
using Android.Content.Res;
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
