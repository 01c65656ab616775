// Stands in for Xamarin.Essentials (whose netstandard build only throws): permissions already
// granted, the GPS fix from the DEVICE_LOCATION setting, the system version.
using System;
using System.Globalization;
using System.Threading.Tasks;
using Android.Content.PM;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown = 0,
        Granted = 3,
    }

    public static class Permissions
    {
        // The phone's user granted every permission the manifest asks for.
        public abstract class BasePermission
        {
            public Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);

            public Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
        }

        public class LocationWhenInUse : BasePermission
        {
        }

        public class Phone : BasePermission
        {
        }
    }

    public enum GeolocationAccuracy
    {
        Default = 0,
        Medium = 3,
    }

    public class GeolocationRequest
    {
        // The fix here is exact and at once: accuracy and timeout change nothing.
        public GeolocationRequest(GeolocationAccuracy accuracy)
        {
        }

        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            Timeout = timeout;
        }

        public TimeSpan Timeout { get; set; }
    }

    public class Location
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public static class Geolocation
    {
        // The fix is DEVICE_LOCATION ("lat,long"); without it there is no fix: null, as on a phone.
        public static Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            var setting = Environment.GetEnvironmentVariable("DEVICE_LOCATION");
            if (string.IsNullOrEmpty(setting))
                return Task.FromResult<Location>(null);
            var parts = setting.Split(',');
            return Task.FromResult(new Location
            {
                Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture),
                Longitude = double.Parse(parts[1], CultureInfo.InvariantCulture),
            });
        }
    }

    public static class DeviceInfo
    {
        // Android 10, the system of SDK level 29 (Android.OS.Build.VERSION.SdkInt).
        public static Version Version { get; } = new Version(10, 0);
    }

    public static class Platform
    {
        // Permissions are granted without asking: no answer to pass on.
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
