/*
 * Records a care worker's start or end of a visit from a scanned QR code, or opens a report screen
 * from one. Which of these modes applies is fixed by the constructor used. Scan_Button_OnClicked
 * scans and validates the code. HandleNewPointage then extracts the beneficiary code and picks the
 * confirmations, follow-up screens and action screens to show, based on the phone configuration
 * loaded at construction and the worker's last recorded pointage. When a start or end is recorded
 * here, it is stored locally with the scan time and a location fix. The phone clock is then
 * checked against network time, and sending of pointages and messages is triggered. A start may
 * also schedule a single vibration and sound shortly before the planned visit ends.
 */
using Plugin.Vibrate;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using GestAIDMobile.Service;
using NLog;
using Xamarin.Forms;
using Yort.Ntp;
using ZXing.Mobile;

namespace GestAIDMobile
{
    public partial class FormQR : ContentPage
    {
        /// <summary>
        /// Label text that also acts as the mode switch: HandleNewPointage treats exactly "Début"
        /// as a start and any other value as an end. The report constructor never sets "Début", but
        /// _signalement routes that mode before this field is read.
        /// </summary>
        string DebFin;
        /// <summary>
        /// Plain auto-property with no change notification, so it must be set before BindingContext
        /// is assigned for any binding to see its value.
        /// </summary>
        public Color TextColor { get; set; }
        /// <summary>
        /// Phone configuration, read once in each non-empty constructor. It supplies the worker
        /// code and the flags (suivi, AffacteDebut, AffacteFin, Partiel, FinUniquement,
        /// DelaiFinInter) that choose every path below.
        /// </summary>
        private TelConfig tc;
        /// <summary>
        /// True only through the two-argument constructor; a scan then opens the report screen and
        /// records no pointage.
        /// </summary>
        private bool _signalement;
        /// <summary>
        /// Start plan found for the scanned beneficiary at scan time. It is null when none matches,
        /// and each null check below then skips the follow-up screens.
        /// </summary>
        public TELPLANNING Plan;
        /// <summary>
        /// Follow-up items for Plan. The field is not reset per scan, so it stays null, or keeps an
        /// earlier scan's value, when Plan is null.
        /// </summary>
        private IEnumerable<CLMobiSuiviToDo> rtsuivi;

        /// <summary>
        /// Leaves the page without components and without tc; HandleNewPointage needs tc, which
        /// only the other constructors set.
        /// </summary>
        public FormQR()
        {
        }

        /// <summary>
        /// "D" gives a start page in green. Any other value, null included, gives an end page in
        /// orange.
        /// </summary>
        public FormQR(string debutOuFin)
        {
            InitializeComponent();
            if (debutOuFin == "D")
            {
                DebFin = "Début";
                TextColor = Color.Green;
            }
            else
            {
                DebFin = "Fin";
                TextColor = Color.FromHex("#FE6F01");
            }

            lab.Text = DebFin;
            tc = MakeJob.Instance._bd.GetTelConfig();
            BindingContext = this;
        }

        /// <summary>
        /// Report mode: both branches show the same label text, and "D" only changes the colour and
        /// centres the label.
        /// </summary>
        public FormQR(string debutOuFin, bool signalement)
        {
            InitializeComponent();
            _signalement = signalement;

            if (debutOuFin == "D")
            {
                DebFin = "Mon signalement concerne";
                TextColor = Color.Green;
                lab.HorizontalTextAlignment = TextAlignment.Center;
            }
            else
            {
                DebFin = "Mon signalement concerne";
                TextColor = Color.FromHex("#FE6F01");
            }

            lab.Text = DebFin;
            tc = MakeJob.Instance._bd.GetTelConfig();
            BindingContext = this;
        }

        /// <summary>
        /// Looks up the plan of type "D" for this worker, beneficiary and time, and overwrites
        /// Plan, possibly with null.
        /// </summary>
        public void RempliIDPlan(string placode, string plecode, DateTime dated)
        {
            var plan = MakeJob.Instance._bd.GetPlanPourInterClient(placode, plecode, dated, "D");
            Plan = plan;
        }

        /// <summary>
        /// Returns only after the pushed page completes its PageClosedTask. This lets the caller
        /// wait for the page to close rather than just for the push.
        /// </summary>
        async Task OpenFormSuiviComm(string plecode, int idplan,string monclient)
        {

            // Plan must already be filled, since its IDPLAN is read here.
            var page = new FormSuiviComm(new ViewModelSuiviComm(), plecode, Plan.IDPLAN,monclient);

            await Navigation.PushModalAsync(page);

            await page.PageClosedTask;
        }

        public async void HandleNewPointage(string qrCode)
        {

            // The haptic acknowledgement of the scan comes before any lookup, so the user feels it
            // even if a later step fails.
            CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(700));
            // Captured once, so the plan lookups, the confirmation text and the stored pointage
            // all use the scan time rather than the moment a dialog is answered.
            var DateHeurePtg = DateTime.Now;
            // The text needs at least one '#', otherwise indexing [1] throws before the try blocks
            // below.
            string[] tabqrcode = qrCode.Split('#');
            // Example: "X#ABC @ " gives part "ABC @ "; TrimEnd makes it "ABC @" and Replace makes
            // it "ABC ". The trailing space left behind is why the calls below use Trim().
            var editedText = tabqrcode[1].TrimEnd().Replace("@", "");

 

            // Start and end modes share the plan, follow-up and last-pointage lookups; report mode
            // skips all of them.
            if (_signalement == false)
            {
                RempliIDPlan(tc.TempCodeAidant, editedText.Trim(), DateHeurePtg);
                if (Plan != null)
                {
                    rtsuivi = MakeJob.Instance._bd.getsuivipourunidplan(Plan.IDPLAN);
                }
                // Last pointage of this worker, for any beneficiary. Whether it is "D", "F" or
                // absent chooses the branch below.
                var ptg = MakeJob.Instance._bd.recupLastPtg(tc.TempCodeAidant);    
                if (DebFin == "Début")
                {                  
                    // Not covered by the try below. plaidant is also read later by the background
                    // inserts for PLACode.
                    var plaidant = MakeJob.Instance._bd.getAidantByPlacode(tc.TempCodeAidant);
                    var aidant = plaidant.PLANomPrenom;
                    if (tc.suivi)
                    {
                        if (Plan != null)
                        {
                            // Both follow-up screens are queued to the main thread in this order
                            // and neither is awaited, so the start flow below carries on at once.
                            if (rtsuivi.Count() != 0)
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    var suiviVM = new ViewModelSuiviarealiser();
                                    suiviVM.Monidplan = Plan.IDPLAN;
                                    await Navigation.PushModalAsync(new FormSuiviaRealiser(suiviVM, editedText.Trim()));
                                }
                                               );
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    await Navigation.PushModalAsync(new FormSuiviComm(new ViewModelSuiviComm(), editedText.Trim(), Plan.IDPLAN, editedText.Trim()));
                                }
                                );
                            }
                        }
                    }
                    // Any exception in the start paths ends here silently, including those from
                    // the awaited background tasks, so such a failure leaves no dialog and
                    // possibly no pointage.
                    try
                    {


                        // cas d'un pas de fin
                        if (ptg != null && ptg.type == "D")
                        {
                            // Two starts in a row: only Oui records the new start; Non just
                            // returns to the home page.
                            var re = await DisplayAlert("Information", "Vous avez enregistré 2 débuts, voulez-vous continuer ?", "Oui", "Non");
                            if (re)
                            {
                                // The screen work is queued to the main thread while the
                                // background task below stores the pointage. The confirmation
                                // alert is shown without waiting for its OK.
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    var aide = "";
                                    try
                                    {
                                        // A lookup that throws, for example on an unknown code,
                                        // falls back to showing the raw code in the message.
                                        aide = MakeJob.Instance._bd.cherchePlaide(editedText.Trim()).PLENomPrenom;
                                    }
                                    catch
                                    {
                                        aide = editedText.Trim();
                                    }
                                    DisplayAlert("Enregistrement", "Début de prestation enregistrée à " + DateHeurePtg.ToShortTimeString() + " pour " + aidant + " chez " + aide, "OK");
                                    if (tc.AffacteDebut)
                                    {
                                        Device.BeginInvokeOnMainThread(async () =>
                                        {
                                            var viewModelActes = new ViewModelActesARealiser();
                                            await Navigation.PushModalAsync(new FormActesARealiser(viewModelActes, editedText.Trim()));
                                        });
                                        // With follow-up items pending, the home page is not set
                                        // here, which leaves the follow-up screens in place.
                                        // rtsuivi is null when no plan was found.
                                        if (rtsuivi == null || rtsuivi.Count() == 0)
                                        {
                                            var viewModelHome = new ViewModelHome();
                                            Application.Current.MainPage = new FormHome(viewModelHome);
                                        }
                                    }
                                    else
                                    {
                                        var viewModel = new ViewModelHome();
                                        Application.Current.MainPage = new FormHome(viewModel);
                                    }
                                }
                                                               );
                                // Awaited, so failures of the insert or the sends reach the outer
                                // catch. The timer part has its own catch, so it cannot stop the
                                // insert.
                                await Task.Run(async () =>
                                {
                                    try
                                    {
                                        if (tc.FinUniquement == false)
                                        {
                                            if (tc.DelaiFinInter > 0)
                                            {
                                                // The timer fires DelaiFinInter minutes before the
                                                // planned duration ends. With DureePrest 60 and
                                                // DelaiFinInter 10: 3,600,000 − 600,000 = 3,000,000
                                                // ms, that is 50 minutes after the scan. A missing
                                                // plan throws on DureePrest, and the empty catch
                                                // still lets the pointage be stored.
                                                int millisecond = tc.DelaiFinInter * 60 * 1000;

                                                var planinterencoursrecupere = MakeJob.Instance._bd.GetPlanPourInterClient(tc.TempCodeAidant, editedText.Trim(), DateHeurePtg, "D");

                                                Device.StartTimer(TimeSpan.FromMilliseconds(planinterencoursrecupere.DureePrest * 60 * 1000 - millisecond), () => time());
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    // Stored as not yet sent (envoye false), with tickdateheure
                                    // mirroring dateheure. SendPointage is only called after this
                                    // insert and the clock check.
                                    var te = new TELPointage();

                                    var geoloc = new Geolocalisation();
                                    // The location fix is awaited before the insert, so a slow fix
                                    // delays storing the pointage.
                                    await geoloc.GetGeolocalisationAsync();
                                    te.latitude = geoloc.latitude;
                                    te.longitude = geoloc.longitude;
                                    te.Plecode = editedText.Trim();
                                    te.Placode = plaidant.PLACode.Trim();
                                    te.type = "D";
                                    te.dateheure = DateHeurePtg;
                                    te.tickdateheure = te.dateheure.Ticks;
                                    te.envoye = false;
                                    MakeJob.Instance._bd.database.Insert(te);

                                    // Runs after the insert, so a clock mismatch only adds
                                    // messages and never blocks the pointage.
                                    await CheckHeureDecalageTelephone(tc);

                                    MakeJob.Instance.SendPointage();
                                    MakeJob.Instance.SendMessage();
                                }


                                    );
                            }
                            else
                            {
                                // Non: nothing is recorded.
                                var viewModel = new ViewModelHome(); Application.Current.MainPage = new FormHome(viewModel);
                            }
                        }
                        else
                        {
                            // Normal case after an end. A non-null last pointage of any type other
                            // than "D" or "F" matches none of these branches, so nothing is
                            // recorded.
                            if (ptg != null && ptg.type == "F")
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    var aide = "";
                                    try
                                    {
                                        aide = MakeJob.Instance._bd.cherchePlaide(editedText.Trim()).PLENomPrenom;
                                    }
                                    catch
                                    {
                                        aide = editedText.Trim();
                                    }
                                    DisplayAlert("Enregistrement", "Début de prestation enregistrée à " + DateHeurePtg.ToShortTimeString() + " pour " + aidant + " chez " + aide, "OK");
                                    if (tc.AffacteDebut)
                                    {
                                        // With no follow-up pending, the actions screen shows as a
                                        // modal over a new home page (its OK pops a modal).
                                        // Otherwise it is pushed over the follow-up screens so
                                        // they stay reachable.
                                        if (rtsuivi == null || rtsuivi.Count() == 0)
                                        {
                                            var viewModelActes = new ViewModelActesARealiser();
                                            Application.Current.MainPage = new FormHome(new ViewModelHome());
                                            // Not awaited; the modal is pushed from this page's
                                            // Navigation after MainPage has already been replaced.
                                            Navigation.PushModalAsync(new FormActesARealiser(viewModelActes, editedText.Trim()));
                                        }
                                        else
                                        {
                                            Device.BeginInvokeOnMainThread(async () =>
                                            {
                                                var viewModelAReal = new ViewModelActesARealiser();
                                                await Navigation.PushModalAsync(new FormActesARealiser(viewModelAReal, editedText.Trim()));
                                            });
                                        }
                                    }
                                    else
                                    {
                                        var viewModel = new ViewModelHome();
                                        Application.Current.MainPage = new FormHome(viewModel);
                                    }
                                }

                                                               );
                                // Same timer, location, insert, clock check and send as the
                                // two-starts path above.
                                await Task.Run(async () =>
                                {
                                    try
                                    {
                                        if (tc.FinUniquement == false)
                                        {
                                            if (tc.DelaiFinInter > 0)
                                            {
                                                int millisecond = tc.DelaiFinInter * 60 * 1000;

                                                var planinterencoursrecupere = MakeJob.Instance._bd.GetPlanPourInterClient(tc.TempCodeAidant, editedText.Trim(), DateHeurePtg, "D");

                                                Device.StartTimer(TimeSpan.FromMilliseconds(planinterencoursrecupere.DureePrest * 60 * 1000 - millisecond), () => time());
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    var te = new TELPointage();


                                    var geoloc = new Geolocalisation();
                                    await geoloc.GetGeolocalisationAsync();
                                    te.latitude = geoloc.latitude;
                                    te.longitude = geoloc.longitude;
                                    te.Plecode = editedText.Trim();
                                    te.Placode = plaidant.PLACode.Trim();
                                    te.type = "D";
                                    te.dateheure = DateHeurePtg;
                                    te.tickdateheure = te.dateheure.Ticks;
                                    te.envoye = false;
                                    MakeJob.Instance._bd.database.Insert(te);

                                    await CheckHeureDecalageTelephone(tc);

                                    MakeJob.Instance.SendPointage();
                                    MakeJob.Instance.SendMessage();
                                }


                                    );


                            }
                            else if (ptg == null)
                            {
                                // First pointage ever for this worker: it records the start the
                                // same way as the other start paths.
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    var aide = "";
                                    try
                                    {
                                        aide = MakeJob.Instance._bd.cherchePlaide(editedText.Trim()).PLENomPrenom;
                                    }
                                    catch
                                    {
                                        aide = editedText.Trim();
                                    }
                                    DisplayAlert("Enregistrement", "Début de prestation enregistrée à " + DateHeurePtg.ToShortTimeString() + " pour " + aidant + " chez " + aide, "OK");
                                    if (tc.AffacteDebut)
                                    {
                                        Device.BeginInvokeOnMainThread(async () =>
                                        {
                                            var viewModel = new ViewModelActesARealiser();
                                            await Navigation.PushModalAsync(new FormActesARealiser(viewModel, editedText.Trim()));
                                        });
                                    }
                                    else
                                    {
                                        var viewModelAccueil = new ViewModelHome();
                                        Application.Current.MainPage = new FormHome(viewModelAccueil);
                                    }
                                }
                                                               );
                                // Runs on the calling thread right after the block above is
                                // queued, without waiting for it, so the home page is set here
                                // whatever that block does.
                                var viewModelHome = new ViewModelHome(); Application.Current.MainPage = new FormHome(viewModelHome);
                                await Task.Run(async () =>
                                {
                                    if (tc.FinUniquement == false)
                                    {
                                        if (tc.DelaiFinInter > 0)
                                        {
                                            int millisecond = tc.DelaiFinInter * 60 * 1000;

                                            var planinterencoursrecupere = MakeJob.Instance._bd.GetPlanPourInterClient(tc.TempCodeAidant, editedText.Trim(), DateHeurePtg, "D");

                                            // Unlike the other two start paths, a missing plan is
                                            // checked here instead of being caught. This task has
                                            // no try of its own, so any other failure reaches the
                                            // outer catch.
                                            if (planinterencoursrecupere != null)
                                            {
                                                Device.StartTimer(TimeSpan.FromMilliseconds(planinterencoursrecupere.DureePrest * 60 * 1000 - millisecond), () => time());
                                            }
                                        }
                                    }

                                    var te = new TELPointage();


                                    var geoloc = new Geolocalisation();
                                    await geoloc.GetGeolocalisationAsync();
                                    te.latitude = geoloc.latitude;
                                    te.longitude = geoloc.longitude;
                                    te.Plecode = editedText.Trim();
                                    te.Placode = plaidant.PLACode.Trim();
                                    te.type = "D";
                                    te.dateheure = DateHeurePtg;
                                    te.tickdateheure = te.dateheure.Ticks;
                                    te.envoye = false;
                                    MakeJob.Instance._bd.database.Insert(te);

                                    await CheckHeureDecalageTelephone(tc);

                                    MakeJob.Instance.SendPointage();
                                    MakeJob.Instance.SendMessage();
                                }


            );
                            }
                        }

                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // cas d une fin 
                    try
                    {
                        // End mode: each name falls back to its raw code when the lookup throws,
                        // so the messages always have text.
                        var aidant = "";
                        try
                        {
                            aidant = MakeJob.Instance._bd.getAidantByPlacode(tc.TempCodeAidant).PLANomPrenom;
                        }
                        catch
                        {
                            aidant = tc.TempCodeAidant;
                        }

                        var aide = "";
                        try
                        {
                            aide =MakeJob.Instance._bd.cherchePlaide(editedText.Trim()).PLENomPrenom;
                        }
                        catch
                        {
                            aide = editedText.Trim();
                        }
                        // An end with no start since the previous end: the user must confirm
                        // before going on.
                        if (ptg != null && ptg.type == "F")
                        {
                            var re = await DisplayAlert("Information", "Vous avez oublié d'enregistrer le début de l'intervention, voulez-vous continuer?", "Oui", "Non");
                            if (re)
                            {
                                // Built with the untrimmed code and the current time, not
                                // DateHeurePtg.
                                var viewMod = new ViewModelActes(editedText, DateTime.Now);
                                // When actions are due at the end, this method only opens the
                                // realisation screen (the AS variant when Partiel) and stores no
                                // pointage itself.
                                if (tc.AffacteFin)
                                {
                                    if (tc.Partiel)
                                    {
                                        await Navigation.PushModalAsync(new FormRealisationAS(viewMod, editedText.Trim()));
                                    }
                                    else
                                    {
                                        await Navigation.PushModalAsync(new FormRealisation(viewMod, editedText.Trim()));
                                    }
                                }
                                else
                                {
                                    // Without actions, the end is recorded here: message and home
                                    // page on the main thread, then the location fix, an insert of
                                    // type "F" at the scan time, the clock check and the sends.
                                    Device.BeginInvokeOnMainThread(() =>
                                    {
                                        Trace.WriteLine("Some text");
                                        DisplayAlert("Information", "Fin de prestation enregistrée pour " + aidant + " chez " + aide, "OK");
                                        var viewModel = new ViewModelHome();
                                        Application.Current.MainPage = new FormHome(viewModel);
                                    }
                                                                  );

                                    var geolocalisation = new Geolocalisation();
                                    await geolocalisation.GetGeolocalisationAsync();
                                    MakeJob.Instance._bd.insertPTG(tc.TempCodeAidant.Trim(), editedText.Trim(), "F", DateHeurePtg, "", false, geolocalisation.latitude, geolocalisation.longitude);
                                    await CheckHeureDecalageTelephone(tc);
                                    MakeJob.Instance.SendPointage();
                                    MakeJob.Instance.SendMessage();
                                }
                            }
                            else
                            {
                                // Non records nothing but still triggers the sends in the
                                // background.
                                Device.BeginInvokeOnMainThread(() => { var viewModel = new ViewModelHome(); Application.Current.MainPage = new FormHome(viewModel); });
                                await Task.Run(() =>
                                {
                                    MakeJob.Instance.SendPointage();
                                    MakeJob.Instance.SendMessage();
                                });
                            }
                        }
                        else
                        {
                            // The previous pointage was a start, of another type, or missing; a
                            // missing one skips the follow-up screen.
                            if (ptg != null && tc.suivi)
                            {
                                if (Plan != null)
                                {
                                    if (rtsuivi.Count() != 0)
                                    {
                                        Device.BeginInvokeOnMainThread(async () =>
                                        {
                                            var suiviVM = new SuiviViewModel(Plan.IDPLAN);
                                            suiviVM.mondiplan = Plan.IDPLAN;
                                            await Navigation.PushModalAsync(new SuiviPage(suiviVM));
                                        }
                                               );
                                    }
                                }
                            }

                            // Same choice of realisation screen or direct recording as in the
                            // forgotten-start path above.
                            var viewMod = new ViewModelActes(editedText, DateTime.Now);
                            if (tc.AffacteFin)
                            {
                                if (tc.Partiel)
                                {
                                    await Navigation.PushModalAsync(new FormRealisationAS(viewMod, editedText.Trim()));
                                }
                                else
                                {
                                    await Navigation.PushModalAsync(new FormRealisation(viewMod, editedText.Trim()));
                                }
                            }
                            else
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    if (ptg == null)
                                    {
                                        Trace.WriteLine("Some YTYYYY");
                                    }
                                    DisplayAlert("Information", "Fin de prestation enregistrée pour " + aidant + " chez " + aide, "OK");
                                    var viewModel = new ViewModelHome();
                                    Application.Current.MainPage = new FormHome(viewModel);
                                }
                                                              );

                                // The insert waits for the location fix, and the send waits for
                                // the insert and clock check.
                                var geolocalisation = new Geolocalisation();
                                await geolocalisation.GetGeolocalisationAsync();
                                MakeJob.Instance._bd.insertPTG(tc.TempCodeAidant.Trim(), editedText.Trim(), "F", DateHeurePtg, "", false, geolocalisation.latitude, geolocalisation.longitude);
                                await CheckHeureDecalageTelephone(tc);
                                MakeJob.Instance.SendPointage();
                                MakeJob.Instance.SendMessage();
                            }


                        }

                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                var aidant = MakeJob.Instance._bd.getAidantByPlacode(tc.TempCodeAidant).PLANomPrenom;

                // Report mode records no pointage; it only opens the report choice screen with the
                // trimmed beneficiary code.
                var signalementVM = new ViewModelActes(true);
                signalementVM.PleCode = editedText.Trim();
                await Navigation.PushModalAsync(new FChxSignalement(signalementVM));
            }
        }

        /// <summary>
        /// Compares the phone clock with network time. When they differ by more than five minutes,
        /// it stores an "E" message carrying both times and an "R" notice, both under the worker's
        /// code.
        /// </summary>
        private async Task CheckHeureDecalageTelephone(TelConfig tc)
        {
            // The check needs network access. A failed request is only logged, so the caller
            // still sends the pointage already inserted.
            RequestTimeResult response;
            try
            {
                NtpClient client = new NtpClient("fr.pool.ntp.org");
                response = await client.RequestTimeAsync();
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex, "Pointage check heure");
                return;
            }

            // NTP time is UTC; converting it to local time makes it comparable with DateTime.Now.
            DateTime mynewnowlocaltime = TimeZoneInfo.ConvertTimeFromUtc(response.NtpTime, TimeZoneInfo.Local);
            var datentp = mynewnowlocaltime;
            var datephone = DateTime.Now;
            // The window is ±5 minutes with strict comparisons. With network time 10:00, a phone
            // at exactly 10:05 passes, while 10:07 is flagged because 10:07 > 10:05.
            DateTime DateMaxServeur = mynewnowlocaltime.AddMinutes(5);
            DateTime DateMinServeur = mynewnowlocaltime.AddMinutes(-5);

            if (DateTime.Now > DateMaxServeur || DateTime.Now < DateMinServeur)
            {
                // Both rows go to the local store with different flag values. Sending them is left
                // to the caller's SendMessage, which follows this check.
                MakeJob.Instance._bd.insertmessage(DateTime.Now, "E", "L'heure du téléphone est décalée: Heure téléphone: " + datephone + "; Heure réseau: " + datentp, false, 0, false, "", true, tc.TempCodeAidant.Trim());
                MakeJob.Instance._bd.insertmessage(DateTime.Now, "R", "L'heure du téléphone est décalée: La Strucure en a été informée.", false, 0, false, "", false, tc.TempCodeAidant.Trim());

            }
        }


        /// <summary>
        /// System.Timers handler that runs at most once: it stops the timer and detaches itself
        /// before vibrating and playing the end-of-visit sound. The new delegate removes the
        /// attached one because delegates compare by target and method.
        /// </summary>
        void Time_Elapsed(System.Object sender, System.Timers.ElapsedEventArgs e)
        {
            ((System.Timers.Timer)sender).Stop();
            ((System.Timers.Timer)sender).Elapsed -= new System.Timers.ElapsedEventHandler(Time_Elapsed);
            CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(500));
            DependencyService.Get<IAudio>().PlayMp3File("petitfininter.mp3");
        }

        /// <summary>
        /// Device.StartTimer callback. Returning false stops the timer after its first tick, so
        /// each recorded start schedules at most one alert, which is marshalled to the main thread.
        /// </summary>
        bool time()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(500));
                DependencyService.Get<IAudio>().PlayMp3File("petitfininter.mp3");
            }
                          );
            return false;
        }
        private async void Scan_Button_OnClicked(object sender, EventArgs e)
        {
            var scanner = new MobileBarcodeScanner();
            // A null result, as when no code is read, does nothing.
            var result = await scanner.Scan();

            if (result != null)
            {
                var checkQr = new QrCode(result.Text);

                // Only text passing this check reaches HandleNewPointage, which splits it on '#'.
                if (checkQr.CheckQrCodeValidity())
                {
                    // async void and not awaited, so the click handler returns while the pointage
                    // flow is still running.
                    HandleNewPointage(result.Text);
                }
                else
                {
                    // Not awaited; nothing navigates away, so the page stays ready for another
                    // scan.
                    DisplayAlert("QR CODE INVALIDE ", "Veuillez scanner un QR code valide", "Ok");
                }
            }
        }
    }
}
