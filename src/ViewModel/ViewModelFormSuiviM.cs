using System;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Util;
using Xamarin.Forms;
using Android.Webkit;
using Javax.Net.Ssl;
using GestAIDMobile;
using String = System.String;
using Dialog = Android.App.Dialog;
using GestAIDMobile.Service;

namespace GestAIDMobile.ViewModel
{
    /// <summary>
    /// Has no state. The constructor with arguments ignores them.
    /// </summary>
    public class ViewModelFormSuiviM : ViewModelBase
    {

        public ViewModelFormSuiviM() { }

        public ViewModelFormSuiviM(string plecode, DateTime datehptg)
        {
        }
    }
}
