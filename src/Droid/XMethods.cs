/*
 * Android implementation of MainActivity.IMethods that shows a short toast and vibrates the
 * device. Unlike the XMethods nested in MainActivity, ShowToast here does not vibrate, and a
 * negative duration is raised to 0 instead of being replaced by 500 ms.
 */
using System;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;

namespace GestAIDMobile.Droid
{
    public class XMethods : MainActivity.IMethods
    {
        public void ShowToast(string toastString)
        {
            Toast.MakeText(Application.Context,toastString , ToastLength.Short).Show();
        }

        public void Vibration(int milliseconds = 500)
        {
            using (var v = (Vibrator)Application.Context.GetSystemService(Context.VibratorService))
            {
                // HasVibrator is only available from API level 11, so older devices go straight to
                // vibrating without the check.
                if ((int)Android.OS.Build.VERSION.SdkInt >= 11)
                {
                    if (!v.HasVibrator)
                    {
                        Console.WriteLine("Android device does not have vibrator.");
                        return;
                    }
                }

                if (milliseconds < 0)
                {
                    milliseconds = 0;
                }

                try
                {
                    v.Vibrate(milliseconds);
                }
                catch (Java.Lang.Exception)
                {

                }
            }

        }
    }
}
