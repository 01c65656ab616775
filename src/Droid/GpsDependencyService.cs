using Android.Content;
using Android.Locations;

[assembly: Xamarin.Forms.Dependency(typeof(GestAIDMobile.Droid.GpsDependencyService))]
namespace GestAIDMobile.Droid
{
    public class GpsDependencyService : IGpsDependencyService
    {
        /// <summary>
        /// Asks Android's location service whether the GPS provider is on.
        /// </summary>
        public bool IsGpsTurnedOn()
        {
            LocationManager locationManager = (LocationManager)Android.App.Application.Context.GetSystemService(Context.LocationService);
            return locationManager.IsProviderEnabled(LocationManager.GpsProvider);
        }
    }
}
