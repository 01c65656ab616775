// Stands in for the Mono.Android members the app's own Android services call: Android.Net.Uri
// and the call intent (Intent(string, Uri), Intent.ActionCall).
namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string texte;

        Uri(string texte)
        {
            this.texte = texte;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return texte;
        }
    }
}

namespace Android.Content
{
    public partial class Intent
    {
        public const string ActionCall = "android.intent.action.CALL";

        public Intent(string action, Android.Net.Uri uri) : this(action)
        {
            DataString = uri?.ToString();
        }
    }
}
