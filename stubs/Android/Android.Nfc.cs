// Stands in for Android.Nfc and Android.Nfc.Tech of Mono.Android: the NFC adapter with foreground
// dispatch, and a tag that the device screen holds to the phone (DispatchTag).
using Android.App;
using Android.Content;

namespace Android.Nfc
{
    public class NfcManager : Java.Lang.Object
    {
        public NfcAdapter DefaultAdapter { get; } = new NfcAdapter();
    }

    public class NfcAdapter : Java.Lang.Object
    {
        public const string ActionTechDiscovered = "android.nfc.action.TECH_DISCOVERED";
        public const string ExtraTag = "android.nfc.extra.TAG";

        static volatile Activity foregroundActivity;

        public void EnableForegroundDispatch(Activity activity, PendingIntent intent, IntentFilter[] filters, string[][] techLists)
        {
            foregroundActivity = activity;
        }

        public void DisableForegroundDispatch(Activity activity)
        {
            if (foregroundActivity == activity)
                foregroundActivity = null;
        }

        // A tag held to the phone: delivered to the activity that enabled foreground dispatch.
        public static bool DispatchTag(Tag tag)
        {
            var activity = foregroundActivity;
            if (activity == null)
                return false;
            activity.PerformNewIntent(new Intent(ActionTechDiscovered).PutExtra(ExtraTag, tag));
            return true;
        }
    }

    public class Tag : Java.Lang.Object
    {
        public Tag(byte[] ndefMessage)
        {
            NdefMessage = ndefMessage;
        }

        // The raw NDEF message on the tag; null for a tag without NDEF.
        public byte[] NdefMessage { get; }
    }
}

namespace Android.Nfc.Tech
{
    public class Ndef : Java.Lang.Object
    {
    }

    public class MifareClassic : Java.Lang.Object
    {
    }
}
