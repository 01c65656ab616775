/*
 * Shows a popup where the user asks for a deferred start or end clock-in and gives a reason. The
 * constructor passes the direction string to the view model's rempliDebfin, keeps the code and
 * name, and binds the page to the view model. On send, Debfin picks start or end and the user
 * confirms. A message is then stored in the local database, a background send is started, and the
 * popup closes.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopUpDdePtg : PopupPage
    {
        ViewModelPtgDiffere _viewmodel;
        string _plecode;
        string _nompreaide;
        public PopUpDdePtg(string DouF, ViewModelPtgDiffere vmp, string plecode, string plenompre)
        {
            InitializeComponent();
            _viewmodel = vmp;
            // Called before BindingContext is set. The send handler later reads Debfin to choose
            // the request type.
            _viewmodel.rempliDebfin(DouF);
            _plecode = plecode;
            _nompreaide = plenompre;
            BindingContext = _viewmodel;
        }
        private void Btn_Fermer_click(System.Object sender, System.EventArgs e)
        {
            PopupNavigation.PopAsync();
        }

        private async void Btn_Envoyer_click(System.Object sender, System.EventArgs e)
        {
            var message = _viewmodel.Envoimsg;
            // TrimEnd removes trailing whitespace only, so a reason of just spaces counts as
            // empty; Envoimsg starts as "", so an untouched box counts as empty too.
            if (message.TrimEnd() != "")
            {
                // Any Debfin other than this exact text is sent as an end request.
                if (_viewmodel.Debfin == "Pointage de début")
                {
                    if (await DisplayAlert("Confirmation", "Voulez-vous envoyer une demande de pointage de DEBUT ?", "Oui", "Annuler"))
                    {
                        ClassDataBD _bd = Service.MakeJob.Instance._bd;
                        TelConfig tel = new TelConfig();
                        tel = _bd.GetTelConfig();
                        // The body is "###", the code, the current time and D, separated by
                        // semicolons. Semicolons are removed from the reason so it cannot add
                        // fields; for example, "retard; bus" becomes "retard bus".
                        _bd.insertmessage(DateTime.Now, "E", "###" + _plecode + ";" + DateTime.Now.ToString() + ";D" + ";" + " Demande de pointage différé chez " + _nompreaide.Trim() + " envoyé avec motif suivant : " + message.Replace(";", ""), false, 0, false, "", false, tel.TempCodeAidant);

                        // Any error from the background service is swallowed, so the stored
                        // message is kept and the popup still closes.
                        try
                        {
                            Droid.BKGservice service = new Droid.BKGservice();
                            service.doselectrefresh("SENDMESS");
                        }
                        catch { }
                        await PopupNavigation.PopAsync();
                    }
                }
                else
                {
                    if (await DisplayAlert("Confirmation", "Voulez-vous envoyer une demande de pointage de FIN ?", "Oui", "Annuler"))
                    {
                        ClassDataBD _bd = Service.MakeJob.Instance._bd;
                        TelConfig tel = new TelConfig();
                        tel = _bd.GetTelConfig();
                        // Same body as the start path, with F instead of D.
                        _bd.insertmessage(DateTime.Now, "E", "###" + _plecode + ";" + DateTime.Now.ToString() + ";F" + ";" + " Demande de pointage différé chez " + _nompreaide.Trim() + " envoyé avec motif suivant : " + message.Replace(";", ""), false, 0, false, "", false, tel.TempCodeAidant);

                        try
                        {
                            Droid.BKGservice service = new Droid.BKGservice();
                            service.doselectrefresh("SENDMESS");
                        }
                        catch { }
                        await PopupNavigation.PopAsync();
                    }
                }
            }
            else
            {
                // The popup stays open so a reason can be typed.
                await DisplayAlert("", "Vous devez indiquer la raison de la demande de pointage", "Ok");
            }
        }

    }
}
