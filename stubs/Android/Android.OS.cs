// Stands in for Android.OS of Mono.Android: bundles, binders, the vibrator and the system version.
using System;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public interface IBinder
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    public class Vibrator : Java.Lang.Object
    {
        public bool HasVibrator => true;

        public void Vibrate(long milliseconds)
        {
            Console.WriteLine("[vibration] " + milliseconds + " ms");
        }
    }

    public enum BuildVersionCodes
    {
        Q = 29,
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
        }
    }
}
