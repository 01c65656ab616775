// Stands in for Plugin.Vibrate (package not served here): vibrates through the Android
// stand-in's Vibrator.
using System;
using Android.Content;
using Android.OS;

namespace Plugin.Vibrate
{
    public interface IVibrate
    {
        void Vibration(TimeSpan? duration);
    }

    public static class CrossVibrate
    {
        public static IVibrate Current { get; } = new VibrateImplementation();
    }

    internal class VibrateImplementation : IVibrate
    {
        public void Vibration(TimeSpan? duration)
        {
            try
            {
                using (var vibreur = (Vibrator)Android.App.Application.Context.GetSystemService(Context.VibratorService))
                    vibreur.Vibrate((long)(duration?.TotalMilliseconds ?? 500));
            }
            catch (Exception)
            {
            }
        }
    }
}
