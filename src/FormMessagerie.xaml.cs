using GestAIDMobile.Service;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormMessagerie : ContentPage
    {
        ViewModelMessagerie _viewmodel;

        public FormMessagerie()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model is already filled by the caller; opening the page marks every message
        /// read.
        /// </summary>
        public FormMessagerie(ViewModelMessagerie vm)
        {
            InitializeComponent();
            _viewmodel = vm;
            MakeJob.Instance._bd.updatemessagetousalu("");
            BindingContext = _viewmodel;
        }

        /// <summary>
        /// Shows the newest message, the last row of the list; does nothing while it is empty.
        /// </summary>
        public void scroll()
        {
            var dernier = _viewmodel?.Vmm?.LastOrDefault();
            if (dernier != null)
                listemessages.ScrollTo(dernier, ScrollToPosition.End, false);
        }

        private async void BTN_Envoyer_Click(object sender, EventArgs e)
        {
            string message = _viewmodel?.EnvoieMessage;
            if (string.IsNullOrWhiteSpace(message))
            {
                await DisplayAlert("", "Vous devez saisir un message", "Ok");
                return;
            }
            TelConfig tel = MakeJob.Instance._bd.GetTelConfig();
            if (tel.MotifMsg)
            {
                // The reason page stores and sends the message, then returns home.
                await Navigation.PushModalAsync(new FormMotifMessage(new ViewModelRappel(), message));
                return;
            }
            MakeJob.Instance._bd.insertmessage(DateTime.Now, "E", message, false, 0, false, null, true, tel.TempCodeAidant);
            try
            {
                Droid.BKGservice service = new Droid.BKGservice();
                service.doselectrefresh("SENDMESS");
            }
            catch { }
            _viewmodel.EnvoieMessage = "";
            // Once filled, RempliMessages only adds received messages, so the list is reloaded
            // whole to show the one just sent.
            _viewmodel.Vmm = null;
            _viewmodel.RempliMessages();
            scroll();
        }
    }

    /// <summary>
    /// Received messages ("R") use IncomingViewCell, sent ones OutgoingViewCell.
    /// </summary>
    public class SelecteurMessage : DataTemplateSelector
    {
        readonly DataTemplate recu = new DataTemplate(typeof(IncomingViewCell));
        readonly DataTemplate envoye = new DataTemplate(typeof(OutgoingViewCell));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return ((ViewModelMessagerie)item).Sens == "R" ? recu : envoye;
        }
    }
}
