using Android.Content;

[assembly: Xamarin.Forms.Dependency(typeof(GestAIDMobile.Droid.PhoneCall))]
namespace GestAIDMobile.Droid
{
    public class PhoneCall : IPhoneCall
    {
        /// <summary>
        /// Starts the call straight away through a tel: call intent.
        /// </summary>
        public void MakeQuickCall(string numero)
        {
            var intent = new Intent(Intent.ActionCall, Android.Net.Uri.Parse("tel:" + numero));
            intent.AddFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(intent);
        }
    }
}
