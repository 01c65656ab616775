using System;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using NLog;
using Rg.Plugins.Popup.Extensions;
using GestAIDMobile.Service;
using Xam.Plugin;


namespace GestAIDMobile
{
    /// <summary>
    /// Page d'affichage des boutons début et fin d'intervention
    /// </summary>
    public partial class FormDebFinInter : ContentPage
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();
        private ViewModelActes _viewmodel;

        public PopupMenu popup;
        /// <summary>
        /// Sets the helper name and current time, starts a 1-second timer for the clock and elapsed
        /// time, then binds the popup menu to ListItems.
        /// </summary>
        public FormDebFinInter(ViewModelActes vm, string nomprenomAidant)
        {
            InitializeComponent();
            _viewmodel = vm;
            _viewmodel.Nomprenomaidant = nomprenomAidant;
            _viewmodel.Heure = DateTime.Now.ToShortTimeString();
            // System.Timers.Timer fires on a pool thread, so timer_Tick runs off the UI thread.
            // It runs while the page is shown.
            timer = new Timer
            {
                Interval = 1000
            };
            timer.Elapsed += timer_Tick;
            timer.Enabled = true;

            // Must run before the timer's first tick, which reads tpsecouleDATETIME.
            _viewmodel.getTpsEcoule();

            _viewmodel.RempliPopup();
            popup = new PopupMenu
            {
                BindingContext = _viewmodel
            };
            popup.SetBinding(PopupMenu.ItemsSourceProperty, "ListItems");
            popup.OnItemSelected += Popup_OnItemSelected; ;
            BindingContext = _viewmodel;
        }

        #region gestion timer

        private Timer timer;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            timer.Enabled = true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            timer.Enabled = false;
        }

        /// <summary>
        /// A chaque tic du timer on met à jour l'heure courante
        /// et le tps ecoulé pour la réalisation.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            _viewmodel.Heure = DateTime.Now.ToShortTimeString();
            // Elapsed time is now minus the ticks of tpsecouleDATETIME, shown as a time of day;
            // e.g. now 10:05:30 minus a 00:05:00 value shows 10:00:30.
            _viewmodel.TpsEcoule = DateTime.Now.AddTicks(-_viewmodel.tpsecouleDATETIME.Ticks).ToLongTimeString();
        }
        #endregion
        #region gestion boutons d'action

        /// <summary>
        /// Bouton début aide-personnelle, ouverture de la page NFC
        /// </summary>
        private void BTN_Deb_Click(object sender, EventArgs e)
        {

            // Blocks a second tap while the scan page is open; the scan page's Disappearing
            // handler turns the button on again.
            BOUTONDEBUT.IsEnabled = false;
            // "N" sends the scan to NFC, any other value to QR; "D" and "F" tell the scan page
            // whether it records a start or an end.
            if (MakeJob.Instance._bd.GetTelConfig().NFCouQR == "N")
            {
                Logger.Info("Ouverture page scan NFC début");

                FormNFC form = new FormNFC("D");
                form.Disappearing += (sender2, e2) =>
                {
                    BOUTONDEBUT.IsEnabled = true;
                };

                Navigation.PushModalAsync(form);
            }
            else
            {
                FormQR formqr = new FormQR("D");
                formqr.Disappearing += (sender2, e2) =>
                {
                    BOUTONDEBUT.IsEnabled = true;
                };
                Navigation.PushModalAsync(formqr);
            }

        }

        /// <summary>
        /// Bouton fin aide-personnelle, ouverture de la page NFC.
        /// </summary>
        private void BTN_Fin_Click(object sender, EventArgs e)
        {
            BOUTONFIN.IsEnabled = false;
            if (MakeJob.Instance._bd.GetTelConfig().NFCouQR == "N")
            {
                Logger.Info("Ouverture page scan NFC Fin");

                FormNFC form = new FormNFC("F");
                form.Disappearing += (sender2, e2) =>
                {
                    BOUTONFIN.IsEnabled = true;
                };

                Navigation.PushModalAsync(form);
            }
            else
            {
                FormQR formqr = new FormQR("F");
                formqr.Disappearing += (sender2, e2) =>
                {
                    BOUTONFIN.IsEnabled = true;
                };
                Navigation.PushModalAsync(formqr);
            }

        }

        /// <summary>
        /// Menu de la page ouverture du pop-up.
        /// </summary>
        private void ShowPopup_Clicked(object sender, EventArgs e)
        {
            popup?.ShowPopup(sender as View);
        }

        /// <summary>
        /// Sélection d'un élément du pop-up.
        /// </summary>
        private async void Popup_OnItemSelected(string item)
        {
            // Only this menu entry is acted on; any other selection does nothing.
            if (item == "Historique des réalisations")
            {

                ViewmodelHistoptg _viewmodel2 = new ViewmodelHistoptg();
                await Navigation.PushPopupAsync(new PopupHistoPtg(_viewmodel2), true);
            }
        }

        #endregion
    }
}
