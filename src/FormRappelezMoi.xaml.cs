/*
 * Page that lists callback reasons. The constructor fills the list on the given view model and
 * binds it. Tapping a reason asks for confirmation, stores a callback message through the shared
 * MakeJob database, tries to send it, then returns to the home page.
 */
using GestAIDMobile.Service;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormRappelezMoi : ContentPage
    {
        ViewModelRappel _viewmodel;

        public FormRappelezMoi(ViewModelRappel viewM)
        {
            InitializeComponent();

            _viewmodel = viewM;
            // Filled before binding, so the reasons are in place when the page first appears.
            _viewmodel.rempliListeRappel();
            BindingContext = _viewmodel;
        }

        public async void itemTapped(object sender, ItemTappedEventArgs e)
        {
            bool Result = await DisplayAlert("Confirmer", "Voulez-vous envoyer une demande de rappel pour \"" + ((TELMotifRappel)e.Item).SujetDesc + "\"  à la structure?", "Oui", "Annuler");
            if (Result == true)
            {
                TelConfig telConfig = MakeJob.Instance._bd.GetTelConfig();
                Service.MakeJob.Instance._bd.insertmessage(DateTime.Now, "E", "Rappelez moi ! Motif : " + ((TELMotifRappel)e.Item).SujetDesc, true, ((TELMotifRappel)e.Item).ID, false, null, true, telConfig.TempCodeAidant);

                await DisplayAlert("Information", "Demande de rappel envoyée le " + DateTime.Now.ToShortDateString() + " à " + DateTime.Now.ToShortTimeString(), "OK");
                try
                {
                    // A send failure is ignored; insertmessage has already written the message,
                    // and the user is sent home either way.
                    MakeJob.Instance.SendMessage();
                }
                catch (Exception)
                {
                }

                ViewModelHome vmhome = new ViewModelHome();
                Application.Current.MainPage = new FormHome(vmhome);
            }
        }
    }
}
