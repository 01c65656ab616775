/*
 * Popup page that lets the user type a message about one prestation and queue it for sending. The
 * constructor keeps the view model and the prestation details; the view model becomes the binding
 * context, so the typed text arrives in Envoimsg. On send, the text is wrapped with the code and
 * start date, stored through MakeJob.Instance._bd, the popup closes, and
 * MakeJob.Instance.SendMessage then runs on a background thread. Closing stores nothing.
 */
using System;
using System.Threading.Tasks;
using GestAIDMobile.Service;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace GestAIDMobile
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PopUpMsgCible : PopupPage
    {
        private ViewModelPtgDiffere _viewmodel;
        private String _plecode;
        private DateTime _dateheuredebut;
        private String _nompreaide;

        /// <summary>
        /// plecode, dateheuredebut and plenompre are held only for building the message text in
        /// Btn_Envoyer_click.
        /// </summary>
        public PopUpMsgCible(ViewModelPtgDiffere vm, String plecode, DateTime dateheuredebut, String plenompre)
		{
			InitializeComponent ();

            _viewmodel = vm;
            _plecode = plecode;
            _dateheuredebut = dateheuredebut;
            _nompreaide = plenompre;

            // The XAML bindings read and write this shared view model, so its text outlives the
            // popup.
            this.BindingContext = _viewmodel;
        }

        async void Btn_Envoyer_click(Object sender, EventArgs e)
        {
            String ch = _viewmodel.Envoimsg;

            // Whitespace-only text counts as empty, like the untouched box (Envoimsg starts as "").
            if (ch.TrimEnd() != "")
            {
                TelConfig config = MakeJob.Instance._bd.GetTelConfig();
                // Semicolons in the user text become commas because ";" separates the fields of
                // this string; typing "a;b" for code P1 yields "$$$P1;<date>;Message ciblé …
                // :a,b".
                MakeJob.Instance._bd.insertmessage(DateTime.Now, "E", "$$$" + _plecode + ";" + _dateheuredebut.ToString() + ";Message ciblé sur prestation du " + _dateheuredebut.ToString() + " chez " + _nompreaide + " :" + ch.Replace(";", ","), false, 0, false, "", false, config.TempCodeAidant);

                // The alert is not awaited, so PopAsync is queued right after it on the UI thread.
                Device.BeginInvokeOnMainThread(() => {
                    DisplayAlert("", "Message envoyé", "Ok");
                    PopupNavigation.PopAsync();
                });
                // Any exception from SendMessage is caught and dropped here, so it never escapes
                // this async void handler.
                await Task.Run(() =>
                {
                    try
                    {
                        MakeJob.Instance.SendMessage();
                    }
                    catch
                    {
                    }
                });
            }
            else
            {
                await DisplayAlert("", "Message vide", "Ok");
            }
        }

        /// <summary>
        /// Closes without storing anything and does not clear Envoimsg in the view model.
        /// </summary>
        async void Btn_Fermer_click(Object sender, EventArgs e)
        {
            await PopupNavigation.PopAsync();
        }
    }
}
