// Stands in for Android.Locations of Mono.Android: the location service, whose GPS provider is on
// when the phone has a fix (setting DEVICE_LOCATION), as in the Xamarin.Essentials stand-in.
using System;

namespace Android.Locations
{
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";

        public bool IsProviderEnabled(string provider)
        {
            return provider == GpsProvider && !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DEVICE_LOCATION"));
        }
    }
}
