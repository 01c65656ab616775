// Stands in for Rg.Plugins.Popup (package not served here): popup pages shown over the current
// page by the device screen.
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        // Runs before Forms.Init: nothing to set up.
        public static void Init(Context context, Bundle bundle)
        {
        }
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public ScaleAnimation Animation { get; set; }
    }
}

namespace Rg.Plugins.Popup.Animations
{
    public enum MoveAnimationOptions
    {
        Center
    }

    // Plain data: the XAML sets it, nothing animates.
    public class ScaleAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; }
        public MoveAnimationOptions PositionOut { get; set; }
        public double ScaleIn { get; set; }
        public double ScaleOut { get; set; }
        public uint DurationIn { get; set; }
        public uint DurationOut { get; set; }
        public Easing EasingIn { get; set; }
        public Easing EasingOut { get; set; }
        public bool HasBackgroundAnimation { get; set; }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation navigation, PopupPage page, bool animate = true)
        {
            if (Device.IsInvokeRequired)
                Device.BeginInvokeOnMainThread(() => DeviceScreen.PushPopup(page));
            else
                DeviceScreen.PushPopup(page);
            return Task.CompletedTask;
        }
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        // Closes the popup on top when called.
        public static Task PopAsync(bool animate = true)
        {
            DeviceScreen.PopPopup();
            return Task.CompletedTask;
        }
    }
}
