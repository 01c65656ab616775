// Stands in for ZXing.Net.Mobile (package not served here): the device screen's camera gives an
// image file, which ZXing.Net decodes.
using System;
using System.Drawing;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        public static void Initialize(Android.App.Application app)
        {
        }

        // Null when the camera is cancelled or nothing in the image decodes.
        public async Task<Result> Scan()
        {
            try
            {
                string fichier = await DeviceScreen.OpenCamera();
                if (fichier == null)
                    return null;
                using (var image = new Bitmap(fichier))
                    return new BarcodeReader().Decode(image);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        public static void Init()
        {
        }
    }
}

namespace ZXing.Net.Mobile.Android
{
    public static class PermissionsHandler
    {
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults)
        {
        }
    }
}
