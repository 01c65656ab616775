/*
 * Reads the device's position when its button is tapped by asking Xamarin.Essentials for a
 * medium-accuracy fix. Any exception from the request, such as a timeout or a refused permission,
 * is caught and reported to the user as a GPS alert.
 */
using Android.Content;
using Android.OS;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GestAIDMobile.Droid;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;
using Geolocation = Xamarin.Essentials.Geolocation;

namespace GestAIDMobile
{
    public partial class FORMLOCA : ContentPage
    {
        public FORMLOCA()
        {
            InitializeComponent();
        }

        private async void btn_click(object sender, EventArgs e)
        {
            try
            {
                // The request stops waiting after two seconds, so a slow fix ends in the alert
                // below.
                var request = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.Parse("00:00:02"));
                var location = await Geolocation.GetLocationAsync(request);
                var Lat = location.Latitude;
                var Long = location.Longitude;
            }
            catch
            {
                await DisplayAlert("Alerte", "Impossible de récuperer les données GPS", "OK");
                
            }

        }

    }
}
