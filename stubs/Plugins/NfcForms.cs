// Stands in for Poz1.NFCForms (package not served here): reads the tag the Android stand-in put
// in the intent and raises TagConnected then NewTag on the UI thread.
using System;
using Android.Content;
using Android.Nfc;
using NdefLibrary.Ndef;
using Poz1.NFCForms.Abstract;
using Xamarin.Forms;

namespace Poz1.NFCForms.Abstract
{
    public interface INfcForms
    {
        bool IsAvailable { get; }
        event EventHandler<NfcFormsTag> NewTag;
        event EventHandler<NfcFormsTag> TagConnected;
        event EventHandler<NfcFormsTag> TagDisconnected;
    }

    public class NfcFormsTag
    {
        public bool IsNdefSupported { get; set; }
        public NdefMessage NdefMessage { get; set; }
    }
}

namespace Poz1.NFCForms.Droid
{
    public class NfcForms : INfcForms
    {
        public bool IsAvailable => ((NfcManager)Android.App.Application.Context.GetSystemService(Context.NfcService)).DefaultAdapter != null;

        public event EventHandler<NfcFormsTag> NewTag;
        public event EventHandler<NfcFormsTag> TagConnected;
        // Never raised: the tag is not taken away.
        public event EventHandler<NfcFormsTag> TagDisconnected;

        public void OnNewIntent(object sender, Intent intent)
        {
            if (!(intent.GetParcelableExtra(NfcAdapter.ExtraTag) is Tag tag))
                return;
            var nfcTag = new NfcFormsTag
            {
                IsNdefSupported = tag.NdefMessage != null,
                NdefMessage = tag.NdefMessage == null ? null : NdefMessage.FromByteArray(tag.NdefMessage)
            };
            Device.BeginInvokeOnMainThread(() =>
            {
                TagConnected?.Invoke(this, nfcTag);
                NewTag?.Invoke(this, nfcTag);
            });
        }
    }
}
