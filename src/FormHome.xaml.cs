/*
 * Drives the home screen of the mobile app. It shows a clock and unread counters from the view
 * model, and opens the other pages as modal screens. It also runs the distress (DATI) alert and
 * the manual synchronisation. The constructor fills the view model before binding it and starts
 * two timers: one keeps the clock current and one periodically reloads the message, planning and
 * unsent-clocking counters. Most data access goes through the shared MakeJob.Instance._bd store
 * and BKGservice.doselectrefresh, which takes a step keyword such as "FRESH" or "SENDMESS".
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading;
using GestAIDMobile.Service;
using GestAIDMobile.Droid;
using System.Timers;
using Plugin.Vibrate;
using GestAIDMobile.Interface;
using Xam.Plugin;
using Xamarin.Essentials;
using System.IO;

namespace GestAIDMobile
{
	public partial class FormHome : ContentPage
    {
        /// <summary>
        /// Class-wide NLog logger; each button handler logs the page it opens, and the sync steps
        /// log their exceptions here.
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

       /// <summary>
       /// The view model passed to the constructor; it is the page's BindingContext and is shared
       /// by every handler and both timers.
       /// </summary>
       private ViewModelHome _viewmodel;
        /// <summary>
        /// Builds the page around an already created view model, which must not be null because it
        /// is used before being stored.
        /// </summary>
        public FormHome(ViewModelHome vm)
        {
            InitializeComponent();
            vm.RempliNomAidant();
            // The alert is not awaited, so construction continues and the page still opens with
            // that name shown.
            if (vm.NomAidant == "REDEMARRAGE REQUIS")
            {
              DisplayAlert("Erreur", "Aidant non trouvé (aidant non actif)", "OK");
            }
            this._viewmodel = vm;

            // Counters are filled before BindingContext is set, so the first render already shows
            // them.
            _viewmodel.RempliNbMsg();
            _viewmodel.RempliNbModifPlan();
            _viewmodel.Heure = DateTime.Now.ToShortTimeString();
            // Clock timer: fires every 1000 ms on a timer thread and rewrites Heure.
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.Elapsed += timer_Tick;
            timer.Enabled = true;
            BindingContext = _viewmodel;
            // Counter timer: 200000 ms, so the counters are reloaded about every 200 seconds in
            // addition to the explicit refreshes after sync and navigation.
            System.Timers.Timer timer2 = new System.Timers.Timer();
            timer2.Interval = 200000;
            timer2.Elapsed += majcpt;
            timer2.Start();
            // Asks for location permission at startup; the task it returns is kept in a local and
            // not awaited.
            PermissionService permissions = new PermissionService();

                var resultlocation =  permissions.GetLocationPermission();
        }
        /// <summary>
        /// Elapsed handler of the one-second timer; only the short time string is updated, so the
        /// displayed value changes once a minute.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            _viewmodel.Heure = DateTime.Now.ToShortTimeString();
            
        }
        /// <summary>
        /// Elapsed adapter for the 200-second timer, forwarding to majcompteurs.
        /// </summary>
        public void majcpt(object sender, ElapsedEventArgs e)
        {
            majcompteurs();
        }    
        /// <summary>
        /// Reloads the three counters on the view model; called by the timer, after a forced sync,
        /// and when the message or planning page is opened.
        /// </summary>
        public void majcompteurs()
        {
         
            _viewmodel.RempliNbMsg();
            _viewmodel.RempliNbModifPlan();
            _viewmodel.rempliNbPtgNonEnvoyes();

        
    }

        /// <summary>
        /// Opens the report page with whichever reader the phone configuration selects.
        /// </summary>
        private async void BTN_Signalement_Click(object sender, EventArgs e)
        {
            Logger.Info("Ouverture page signalement");
            // NFCouQR equal to "N" selects the NFC page; any other value, including an unexpected
            // one, falls through to the QR page.
            if (MakeJob.Instance._bd.GetTelConfig().NFCouQR == "N")
            {
                await Navigation.PushModalAsync(new FormNFC("F",true));
            }
            else
            {
                await Navigation.PushModalAsync(new FormQR("F", true));
            }
        }

         /// <summary>
         /// Distress flow: confirm, record a message with position, push pending messages, then
         /// dial the distress contact.
         /// </summary>
         private async void Btn_DATI_Click(object sender, EventArgs e)
        {
            Logger.Info("Ouverture page DATI");
            // ShowCustomDialog resolves to true only when the confirm button is pressed; NON or
            // nothing leaves the method without side effects.
            if (await ShowCustomDialog() == true)
            {
                string ca = _viewmodel.Placode;
                string nom = _viewmodel.NomAidant;
                DateTime dateheure = DateTime.Now;
                // Both coordinates start at 9999 and stay there if geolocation throws, so the
                // stored message still goes out, for example as "Position GPS(latitude-longitude):
                // 9999-9999".
                Double lati = 9999;
                Double longi = 9999;

                try
                {
                    Geolocalisation location = new Geolocalisation();
                    await location.GetGeolocalisationAsync();
                    lati = location.latitude;
                    longi = location.longitude;

                }catch { }
                // The message is stored locally first so that the SENDMESS step below has
                // something to send even if the network fails now.
                MakeJob.Instance._bd.insertmessage(dateheure, "E", "Au secours ! Message de detresse envoyé par " + nom + ", code aidant: " + ca + ". " 
                                                   + "Position GPS(latitude-longitude): " + lati.ToString() + "-" + longi.ToString(), false, 0, false, "",false,ca);
                // Contact used for the call; if this returns null, reading Telephone1 throws
                // inside the call's try and the failure alert is shown.
                TELCONTACT	c = MakeJob.Instance._bd.getDetresse();

                // Each of the three steps has its own catch, so a failed send still goes on to the
                // call, and a failed location still goes on to the send; a failed call is told.
                try
                {
                    BKGservice bkg = new BKGservice();
                    bkg.doselectrefresh("SENDMESS");
                }
                catch { }
                try
                {
                    var phoneDialer = Xamarin.Forms.DependencyService.Get<IPhoneCall>();
                    // The dialer comes from the platform-specific IPhoneCall implementation
                    // registered with DependencyService.
                    phoneDialer.MakeQuickCall(c.Telephone1);
                }
                catch
                {
                    await DisplayAlert("Alerte", "L'appel de détresse n'a pas pu être passé", "OK");
                }
            }

        }

        /// <summary>
        /// Returning true consumes the hardware back button, so the home page cannot be left that
        /// way.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        /// <summary>
        /// Opens the structure call page with a fresh ViewModelUrgence; the push is not awaited.
        /// </summary>
        private void BTN_AppelStruct_Click(object sender, EventArgs e)
        {
            Logger.Info("Ouverture page appel structure");
            ViewModelUrgence vm = new ViewModelUrgence();
            Navigation.PushModalAsync(new FormStructure(vm));
        }

        /// <summary>
        /// Opens the call-me-back page with a new ViewModelRappel.
        /// </summary>
        private async void BTN_RappelezMoi_Click(object sender, EventArgs e)
        {
            Logger.Info("Ouverture page rappelez-moi");
            ViewModelRappel vm = new ViewModelRappel();
            await Navigation.PushModalAsync(new FormRappelezMoi(vm));
        }

        /// <summary>
        /// Opens the emergency call page; it uses the same view model type as the structure and
        /// directory pages, each time a new instance.
        /// </summary>
        private void BTN_Urgence_Click(object sender, EventArgs e)
        {
            Logger.Info("Ouverture page appel d'urgence");
            ViewModelUrgence vm = new ViewModelUrgence();
            Navigation.PushModalAsync(new FormUrgence(vm));
        }

        /// <summary>
        /// Manual full sync: locks the UI, runs the sync steps on a background task, then reports
        /// any error codes and restores the UI.
        /// </summary>
        private async void Btn_ForceSyncro_Click(object sender, EventArgs e)
        {
                Logger.Info("Début du forcer synchro");
                // fail and listErrors are captured by the background lambda and read after it is
                // awaited; the list collects one two-digit code per failed step.
                bool fail = false;
                List<string> listErrors = new List<string>();

                var activityIndicator = this.FindByName<ActivityIndicator>("AI");
                var progress = this.FindByName<ProgressBar>("progress");
                // Hides the sync button, shows the progress widgets and disables every other
                // button so no page can be opened during the sync.
                Device.BeginInvokeOnMainThread(() =>
                {
                BTN_ForceSynchro.IsVisible = false; progress.IsVisible = true; activityIndicator.IsVisible = true; activityIndicator.IsRunning = true;
                BTN_AppelRepertoire.IsEnabled = false;BTN_DATI.IsEnabled = false; BTN_AppelStruct.IsEnabled = false; BTN_APropos.IsEnabled = false;BTN_Enregistrement.IsEnabled = false;
                BTN_Messagerie.IsEnabled = false; BTN_Planning.IsEnabled = false; BTN_RappelezMoi.IsEnabled = false; BTN_Urgence.IsEnabled = false; BTN_SIGNALEMENT.IsEnabled = false;
                });

                // Steps run in a fixed order and each has its own catch, so one failing step
                // records its code and the next one still runs.
                await Task.Run( async () => {

                try {

                    BKGservice task = new BKGservice();
                    // Reachability is tested once up front; without network no step runs and only
                    // the "Réseau instable" alert is shown.
                    if(await DependencyService.Get<IWebService>().TestreachAsync())
                    {
                    try {
                        task.doselectrefresh("FRESH");
                        // dofirstconf runs only when TestIf_RaZ returns 1, right after the FRESH
                        // refresh.
                        if (task.TestIf_RaZ() == 1)
                        {
                            task.dofirstconf();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "Erreur insertion BDD");
                        fail = true;
                        listErrors.Add("00");
                    }
                        // CLEARPLAN runs before the increase calls begin, so the first two steps
                        // share one progress tick.
                        try {
                            task.doselectrefresh("CLEARPLAN");
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur insertion BDD");
                            fail = true;
                            listErrors.Add("01");
                        }
                    // Each increase adds 0.1 to the progress bar; with eleven calls in all the bar
                    // reaches about 1.0 after the tenth.
                    await increase();
                        try {
                            task.doselectrefresh("SYNCSALARIE");
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur insertion BDD");
                            fail = true;
                            listErrors.Add("02");
                        }

                    await increase();

                        try {
                            task.doselectrefresh("SENDMESS");
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur insertion BDD");
                            fail = true;
                            listErrors.Add("03");
                        }
                    await increase();

                        try {
                            task.doselectrefresh("SENPOINTAGE");
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur insertion BDD");
                            fail = true;
                            listErrors.Add("04");
                        }

                    await increase();

                        try {
                            task.doselectrefresh("SYNCACTES");
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur insertion BDD");
                            fail = true;
                            listErrors.Add("05");
                        }

                    await increase();
                        try {
                            task.doselectrefresh("SYNCLIENT");
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur insertion BDD");
                            fail = true;
                            listErrors.Add("06");
                        }

                    await increase();
                        try {
                            task.doselectrefresh("SYNCMOTIFS");
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur insertion BDD");
                            fail = true;
                            listErrors.Add("07");
                        }

                    await increase();
                        try {
                            task.doselectrefresh("SYNCONTACT");
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur insertion BDD");
                            fail = true;
                            listErrors.Add("08");
                        }

                    // Three ticks in a row with no step between them, moving the bar forward by
                    // 0.3 before GETMESS.
                    await increase();
                    await increase();
                    await increase();

                        try {
                            task.doselectrefresh("GETMESS");
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur insertion BDD");
                            fail = true;
                            listErrors.Add("09");
                        }
                    await increase();
                               
             
                    // A 500 ms vibration and a sound mark the end of a sync that reached the
                    // network, even if some steps failed.
                    CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(500));
                        DependencyService.Get<IAudio>().PlayMp3File("lezap.mp3"); }
                        else
                        {
                            // The alert is sent to the main thread because this code runs inside
                            // Task.Run.
                            Logger.Error("Forcer synchro pas de réseau");
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                DisplayAlert("Anomalie", "Réseau instable, réessayez ultérieurement", "OK");
                });
                        }
                // The aidant name is reloaded whether or not the network was reachable.
                _viewmodel.RempliNomAidant();
                task = null;
                }
                 catch (Exception)
                {
                    fail = true;
                }

            });

            // Builds the codes string by wrapping each entry in braces, e.g. failures at CLEARPLAN
            // and SYNCACTES give "{01}{05}"; an exception outside the steps sets fail with an
            // empty list, giving "(Code erreur )".
            if (fail)
            {
                string codes = "";
                foreach (string s in listErrors)
                {
                    codes = codes + "{" + s + "}";
                }
                await DisplayAlert("Erreur de synchro", "Une erreur de synchronisation est survenue pour l'un des éléments synchronisés. (Code erreur " + codes + ")", "OK");
            }
           
            // Runs after the awaited task on the handler's context, undoing every UI change made
            // at the start and resetting progress to 0 for the next sync.
            BTN_ForceSynchro.IsVisible = true;
            activityIndicator = this.FindByName<ActivityIndicator>("AI");
            progress = this.FindByName<ProgressBar>("progress");
            progress.IsVisible = false;
            progress.Progress = 0;
            BTN_AppelRepertoire.IsEnabled = true; BTN_AppelStruct.IsEnabled = true; BTN_APropos.IsEnabled = true; BTN_Enregistrement.IsEnabled = true;
            BTN_Messagerie.IsEnabled = true; BTN_DATI.IsEnabled = true; BTN_Planning.IsEnabled = true; BTN_RappelezMoi.IsEnabled = true; BTN_Urgence.IsEnabled = true; BTN_SIGNALEMENT.IsEnabled = true;
            activityIndicator.IsVisible = false; activityIndicator.IsRunning = false;
            // Counters are reloaded last so they reflect what the sync sent and received.
            majcompteurs();
            Logger.Info("Fin de forcer synchro");

        }

        /// <summary>
        /// Adds one tenth to the progress bar found by name "progress"; awaited between sync steps.
        /// </summary>
        private async Task increase()
        {
            await Task.Run(() => { this.FindByName<ProgressBar>("progress").Progress += 0.1;});
        }

        /// <summary>
        /// Opens the inbox, making sure it holds at least one message, then fetches new messages in
        /// the background and scrolls the page.
        /// </summary>
        private async void BTN_Messagerie_Click(object sender, EventArgs e)
        {
            Logger.Info("Ouverture page messagerie");
            try
            {
                var vmMessagerie = new ViewModelMessagerie();
                FormMessagerie formmess = new FormMessagerie();
                // This lambda is queued on the main thread and not awaited, so the Task.Run below
                // may start before the page is pushed.
                Device.BeginInvokeOnMainThread(async () => { 
                    // With no messages for this Placode, a local "Bienvenue !" message is inserted
                    // so the inbox is never empty.
                    if (MakeJob.Instance._bd.comptemess(_viewmodel.Placode) == 0)
                    { 
                        MakeJob.Instance._bd.insertmessage(DateTime.Now, "R", "Bienvenue !", false, 0, true, "GESTAID", false,_viewmodel.Placode);
                    }
                    vmMessagerie.RempliMessages();

                    formmess = new FormMessagerie(vmMessagerie);

                    // Resetting PreviousNbMsg and deleting the "message" notification before
                    // reloading counters clears the unread badge once the inbox is shown.
                    _viewmodel.PreviousNbMsg = 0;
                    await Navigation.PushModalAsync(formmess);
                    MakeJob.Instance._bd.delNotif("message");
                    majcompteurs();
                    });

                  // After a one-second wait, fetches messages from the server and refills the same
                  // view model the opened page is bound to.
                  await Task.Run(() => { 
                      Thread.Sleep(1000);
                      MakeJob.Instance.GetMessage(); vmMessagerie.RempliMessages();
                    
                });
                // scroll is called on the instance formmess holds at this point; any exception it
                // throws is ignored, as is any in the whole handler.
                try
                {
                    formmess.scroll();
                }
                catch (Exception)
                {
                 
                }
            }
            catch (Exception)
            {
              
            }
        }
        
        
        /// <summary>
        /// Clears the planning notification and the PreviousPlan counter before opening the
        /// planning page for the current Placode.
        /// </summary>
        private void BTN_Planning_Click(object sender, EventArgs e)
        {
                Logger.Info("Ouverture page planning");
                ViewModelPlanning vm = new ViewModelPlanning();
                MakeJob.Instance._bd.delNotif("planning");
            _viewmodel.PreviousPlan = 0;
                majcompteurs();
                Navigation.PushModalAsync(new FormPlanning(vm, _viewmodel.Placode));
           
            

        }
        /// <summary>
        /// Reads logfile.txt from the personal folder and writes it to the console, then opens the
        /// directory page; a missing file makes ReadAllText throw before navigation.
        /// </summary>
        private void BTN_Repertoire_Click(object sender, EventArgs e)
        {
            Logger.Info("Ouverture page repertoire");
            string text = File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "logfile.txt"));

            Console.Write(text);
            ViewModelUrgence vm = new ViewModelUrgence();
            Navigation.PushModalAsync(new FormRepertoire(vm));
        }
        /// <summary>
        /// Opens FormSuiviM with a new view model and does not log.
        /// </summary>
        private void BTN_TEST_Clic(object sender, EventArgs e)
        {
            ViewModelSuiviM vm = new ViewModelSuiviM();
            Navigation.PushModalAsync(new FormSuiviM(vm));
            
        }
        /// <summary>
        /// Opens the about page with a new view model.
        /// </summary>
        private void BTN_Apropos_Click(object sender, EventArgs e)
        {
            Logger.Info("Ouverture page a propos");
            ViewModelApropos vm = new ViewModelApropos();
            Navigation.PushModalAsync(new FormAPropos(vm));
        }
        /// <summary>
        /// Starts a recording: checks location when required, then opens the start/end page or the
        /// end-only NFC/QR page.
        /// </summary>
        private async void BTN_Realisation_Click(object sender, EventArgs e)
        {
            // The button stays disabled until the opened page disappears or the location check
            // fails, which stops a double tap from pushing two pages.
            BTN_Enregistrement.IsEnabled = false;
            Logger.Info("Ouverture page realisation");

            TelConfig telconf = new TelConfig();
            telconf = MakeJob.Instance._bd.GetTelConfig();
            // Only when LocalisationGPS is 3 must both the permission and the device GPS be on;
            // otherwise no location check is made.
            if (telconf.LocalisationGPS == 3)
            {
                PermissionService permissions = new PermissionService();
                bool resultlocation = await permissions.GetLocationPermission();
                bool gpsturnedon = DependencyService.Get<IGpsDependencyService>().IsGpsTurnedOn();
                if ((resultlocation == false) || (gpsturnedon == false))
                {
                    await DisplayAlert("Accès refusé", "Vous devez activer votre localisation pour efféctuer une réalisation", "OK");
                    BTN_Enregistrement.IsEnabled = true;
                    return;
                }

            }

            // FinUniquement false opens FormDebFinInter; true skips it and goes straight to the
            // NFC or QR page chosen by NFCouQR.
            if (telconf.FinUniquement == false)
            {
                var formdebfinint = new FormDebFinInter(new ViewModelActes(), _viewmodel.NomAidant);
                // The button is re-enabled through Disappearing rather than after the push,
                // because PushModalAsync completes as soon as the page is shown.
                formdebfinint.Disappearing += (sender2, e2) => { BTN_Enregistrement.IsEnabled = true; };

                await Navigation.PushModalAsync(formdebfinint);
            }
            else
            {
                if (telconf.NFCouQR == "N") 
                {
                    var FN = new FormNFC("F");
                    FN.Disappearing += (sender2, e2) => { BTN_Enregistrement.IsEnabled = true; };
                    await Navigation.PushModalAsync(FN);
                }
                else
                {
                    var FQ = new FormQR("F");
                    FQ.Disappearing += (sender2, e2) => { BTN_Enregistrement.IsEnabled = true; };
                    await Navigation.PushModalAsync(FQ);
                }
            }

        }

        /// <summary>
        /// Shows a full-screen modal confirmation and returns true for the confirm button, false
        /// for NON.
        /// </summary>
        private async Task<bool> ShowCustomDialog()
        {
            var layout = new StackLayout
            {
                Padding = new Thickness(0, 40, 0, 0),
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.Black,
                Children =
        {
            new Label
            {
                Text = "\n\n Attention!! \n Confirmez-vous l’envoi de la demande de détresse du Dispositif d’Alarme du Travailleur Isolé(DATI) Conformément aux articles L 230 - 2 et R 237 - 10 du code du travail ? \n\n",
                BackgroundColor = Color.Black,
                    TextColor = Color.White,
                    FontSize = 24,
                    HorizontalTextAlignment = TextAlignment.Center
            }
        }
            };

            // The returned task stays pending until one of the buttons completes this source.
            var tcs = new TaskCompletionSource<bool>();

            var btnNO = new Button { Text = "NON",
                BackgroundColor = Color.FromHex("#f2f2f2"),
                TextColor = Color.Red,
                HeightRequest = 100,
                BorderRadius = 0
            };

            btnNO.Clicked += (sender, args) =>
            {
                // TrySetResult succeeds only on the first press, so repeated taps cannot pop the
                // modal twice or change the answer.
                if (tcs.TrySetResult(false))
                    Navigation.PopModalAsync();
            };

            var btnOK = new Button { Text = "OUI JE VEUX FAIRE UN APPEL DE DETRESSE",
                BackgroundColor = Color.FromHex("#009688"),
                TextColor = Color.White,
                BorderRadius = 0
            };

            btnOK.Clicked += async (sender, args) =>
            {
                // The confirm path awaits the pop, so the dialog is gone before the distress flow
                // continues.
                if (tcs.TrySetResult(true))
                    await Navigation.PopModalAsync();
            };

            // NON sits above the confirm button, separated by a 10-unit black spacer.
            var layout2 = new StackLayout{
                BackgroundColor = Color.Black,
                Orientation = StackOrientation.Vertical,
                WidthRequest = double.MaxValue,
                Children = { btnNO ,
                    new BoxView{ HeightRequest=10,BackgroundColor=Color.Black},
                    btnOK }
            };
            layout.Children.Add(layout2);
            layout.BackgroundColor = Color.Black;
            var page = new ContentPage { Content = layout ,BackgroundColor = Color.Black};
            btnOK.Unfocus();
            // The content page is wrapped in a NavigationPage and pushed modally; both buttons
            // close it with PopModalAsync.
            await Navigation.PushModalAsync(new NavigationPage(page));
            // Awaiting the source instead of the push makes the caller wait for the user's choice.
            return await tcs.Task;
        }
    }
}
