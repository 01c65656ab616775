/*
 * Declares a view model with no state; the constructor taking a code and a date does nothing with
 * them.
 */
using System;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using GestAIDMobile;
using String = System.String;
using GestAIDMobile.Service;

namespace GestAIDMobile.ViewModel
{
    public class ViewModelFormSuiviM : ViewModelBase
    {

        public ViewModelFormSuiviM() { }

        public ViewModelFormSuiviM(string plecode, DateTime datehptg)
        {
        }
    }
}
