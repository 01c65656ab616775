using Android.App;
using Android.Content;
using GestAIDMobile;
using GestAIDMobile.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(NativePages))]
namespace GestAIDMobile.Droid
{
    public class NativePages : INativePages
    {
        public NativePages()
        {
        }

        /// <summary>
        /// Opens the Intune Company Portal app through its launch intent from the package manager;
        /// does nothing when the app is not installed.
        /// </summary>
        public void StartAc()
        {
            Intent launchIntent = Android.App.Application.Context.PackageManager.GetLaunchIntentForPackage("com.microsoft.windowsintune.companyportal");

            if (launchIntent != null)
                Forms.Context.StartActivity(launchIntent);
        }

        public void StartActivityInAndroid()
        {
        }
    }
}
