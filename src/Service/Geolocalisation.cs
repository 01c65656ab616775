/*
 * Reads the device position into the two public fields, gated by the stored phone configuration.
 * Callers await GetGeolocalisationAsync and then read latitude and longitude, which stay 0 until
 * the first call ends.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace GestAIDMobile.Service
{
    class Geolocalisation
    {
        public double latitude;
        public double longitude;

        public Geolocalisation()
        { }

        public async Task GetGeolocalisationAsync()
        {
            // A zero GPS setting skips the lookup and stores 999 in both fields, outside the ±90
            // range any real latitude has.
            if (MakeJob.Instance._bd.GetTelConfig().LocalisationGPS != 0 )
            {
                try
                {
                    var location =
                        await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Default)
                        {
                            Timeout = TimeSpan.FromSeconds(10)
                        });

                    this.latitude = location.Latitude;
                    this.longitude = location.Longitude;
                }
                catch (Exception)
                {
                    // Any exception from the lookup or from reading its result leaves 0,0 instead
                    // of a position.
                    this.latitude = 0;
                    this.longitude = 0;
                }
            }
            else
            {
                this.latitude = 999;
                this.longitude = 999;

            }
        }
    }
}
