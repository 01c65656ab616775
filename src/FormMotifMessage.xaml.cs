/*
 * Lets the user pick a reason for a message typed earlier and then sends it. Building the page
 * fills the view model's list of reasons. Tapping a reason asks for confirmation. If confirmed,
 * the message is stored locally with that reason, the background service is asked to send and
 * fetch messages, and the app returns home.
 */
using GestAIDMobile.Service;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    public partial class FormMotifMessage : ContentPage
    {
        ViewModelRappel _viewmodel;
        string _txtmsg;
        public FormMotifMessage(ViewModelRappel vm, string txtmsg)
        {
            InitializeComponent();
            _txtmsg = txtmsg;
             _viewmodel = vm;
            _viewmodel.rempliListeMsg();
            BindingContext = _viewmodel;
        }

        public async void itemTapped(object sender, ItemTappedEventArgs e)
        {
            // Tapped items are cast to TELMotifRappel.
            bool answer = await DisplayAlert("Confirmer", "Envoyer le message avec le motif: \"" + ((TELMotifRappel)e.Item).SujetDesc + "\"", "Envoyer", "Annuler");
            if (answer)
            {
                // The stored text is "Motif : ", then the reason, a newline and the typed text.
                // The reason's ID and the config's TempCodeAidant are recorded with it.
                var c = MakeJob.Instance._bd.GetTelConfig();
                //ajouter message
                MakeJob.Instance._bd.insertmessage(DateTime.Now, "E", "Motif : "+((TELMotifRappel)e.Item).SujetDesc + Environment.NewLine + _txtmsg, false, ((TELMotifRappel)e.Item).ID, false, null, true, c.TempCodeAidant);
                await DisplayAlert("Information", "Message envoyé !", "OK");
                // Refresh errors are ignored because the message is already stored.
                try
                {
                    GestAIDMobile.Droid.BKGservice bk= new Droid.BKGservice();
                    bk.doselectrefresh("SENDMESS");
                    bk.doselectrefresh("GETMESS");
                }
                catch (Exception)
                {
                }
                //revenir a l'accueil
                ViewModelHome vm = new ViewModelHome();
                // Replacing MainPage discards the whole current navigation stack.
                Application.Current.MainPage = new FormHome(vm);
            }

        }
    }
}
