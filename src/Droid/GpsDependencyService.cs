using System;

[assembly: Xamarin.Forms.Dependency(typeof(GestAIDMobile.Droid.GpsDependencyService))]
namespace GestAIDMobile.Droid
{
    public class GpsDependencyService : IGpsDependencyService
    {
        /// <summary>
        /// The location is on when the device has a position (setting DEVICE_LOCATION).
        /// </summary>
        public bool IsGpsTurnedOn()
        {
            return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DEVICE_LOCATION"));
        }
    }
}
