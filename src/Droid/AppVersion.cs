/*
 * Registers with Xamarin.Forms' DependencyService an Android IAppVersion that reads the installed
 * package's version code.
 */
[assembly: Xamarin.Forms.Dependency(typeof(GestAIDMobile.Droid.AppVersion))]
namespace GestAIDMobile.Droid
{
    public class AppVersion : IAppVersion
    {
        /// <summary>
        /// The manifest's versionCode.
        /// </summary>
        public string GetVersionNumber()
        {
            var context = Android.App.Application.Context;
            // Flags 0 asks for no extra package details.
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionCode.ToString();
        }
    }
}
