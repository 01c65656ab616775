/*
 * First-run loading page. The constructor shows the device ID from BKGservice and reads any stored
 * TelConfig. The load button runs setup on a worker thread: dofirstconf, a fresh read of
 * TelConfig, then a fixed series of doselectrefresh passes. Back on the page, a missing config
 * brings up an error and re-enables the button. Otherwise, old history and plans are purged and
 * the app opens FormHome or FormHomeSansAidant, depending on whether a CodeAidant is set.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingForm : ContentPage
    {
        ViewModelLoading _viewmodel;
        TelConfig telConfig;
        public LoadingForm(ViewModelLoading vm)
        {
            InitializeComponent();
            _viewmodel = vm;
            BindingContext = _viewmodel;
            Droid.BKGservice Serv;
            Serv = new Droid.BKGservice();
            // Reading Result blocks the UI thread until the ID is returned.
            string monid = Serv.getID_android_phone().Result;
            vm.MonID = "Mon ID : " + monid;            
            // This value may be null; setup overwrites it unless dofirstconf throws first.
            telConfig = Service.MakeJob.Instance._bd.GetTelConfig();
        }
        private async void BTN_Charger(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                activityIndicator.IsRunning = true;
                BTN_Chargement.IsEnabled = false;
            });
            // setup writes the telConfig field from the worker thread; it is only read again
            // below, after this await completes.
            await Task.Run(() =>
            {
                try
                {
                    setup();
                }
                catch (Exception)
                {
                }
            });
            if (telConfig == null)
            {
                await DisplayAlert("Erreur", "Echec de la récupération de la configuration, votre organisation n'a pas encore traité votre demande.", "OK");
                activityIndicator.IsRunning = false;
                BTN_Chargement.IsEnabled = true;
            }
            else
            {
                // History is trimmed using MessHisto and PlNbAvant, then plans older than now are
                // dropped using MessHisto.
                Service.MakeJob.Instance._bd.delhisto(telConfig.MessHisto, telConfig.PlNbAvant);
                Service.MakeJob.Instance._bd.delOldPlan(DateTime.Now, telConfig.MessHisto);
                // TrimEnd makes a whitespace-only code count as empty, so such a device goes to
                // the page without an aidant.
                if (telConfig.CodeAidant.TrimEnd() != "")
                {
                    ViewModelHome VM = new ViewModelHome();
                    Navigation.PushModalAsync(new FormHome(VM));
                   
                }
                else
                {
                    ViewModelHomeSansAidant VM = new ViewModelHomeSansAidant();
                    Navigation.PushModalAsync(new FormHomeSansAidant(VM));
                }
            }
        }

        private void setup()
        {
            Droid.BKGservice Serv;
            Serv = new Droid.BKGservice();
            try
            {
               
                Serv.dofirstconf();
                telConfig = Service.MakeJob.Instance._bd.GetTelConfig();
                if (telConfig == null)
                {
                    // Without a config, none of the sync passes run, and the caller shows the
                    // error.
                    return;
                }
                try { 
                // Each pass has its own try, so a failing pass does not stop the later ones; they
                // always run in this order: SYNCLIENT, CLEARPLAN, SYNCSALARIE, SYNCACTES,
                // SYNCMOTIFS, SYNCONTACT.
                Serv.doselectrefresh("SYNCLIENT");
                    }
                catch (Exception ex) { }
                try { 
                Serv.doselectrefresh("CLEARPLAN");
                }
                catch (Exception ex) { };
                
                  try { 
                Serv.doselectrefresh("SYNCSALARIE");}
                catch (Exception ex) { };
                try { 
                Serv.doselectrefresh("SYNCACTES");
                }
                catch (Exception ex) { }
                try { 
                Serv.doselectrefresh("SYNCMOTIFS");
                }
                catch (Exception ex) { }
               try {
                    Serv.doselectrefresh("SYNCONTACT");
                }
                catch (Exception ex) { }

            }
            catch (Exception ex)
            {

            }

        }
    }
}
