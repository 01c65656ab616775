/*
 * Sets up the phone for first use from either an NFC tag or a scanned QR code, both holding
 * separated text fields where the first is kept as the structure code and the fifth as the web
 * service address. The constructor loads the phone ID and turns on the NFC button when the NFC
 * device reports it is available. Pressing that button subscribes the tag handlers; they are
 * unsubscribed on back press or after a tag is accepted. Both paths replace the stored Telws data
 * and call MakeJob.Instance.Inscription with the structure code and phone ID. The QR path then
 * runs DoFirstConfig and a series of Get calls, and picks the next page from TelConfig.CodeAidant.
 */
using Plugin.Vibrate;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Mobile;
using Poz1.NFCForms.Abstract;
using NdefLibrary.Ndef;
using GestAIDMobile.Service;
using GestAIDMobile.Droid;

namespace GestAIDMobile
{
    public partial class FormPremiereSynchro : ContentPage
    {
        /// <summary>
        /// Comes from DependencyService; its events are hooked up only in Nfc_Button_OnClicked, so
        /// the handlers below do nothing until that button is pressed.
        /// </summary>
        readonly INfcForms device;
        private StackLayout welcomePanel = null;
        public String idphone;
        private ObservableCollection<String> macollection = new ObservableCollection<String>();
        private Switch IsWriteable;
        /// <summary>
        /// Of the three switches, this is the only one created here; the connect and disconnect
        /// handlers toggle it.
        /// </summary>
        private Switch IsConnected = new Switch();
        private Switch IsNDEFSupported;

        private ViewModelProgressBar _viewmodel = null;
        public FormPremiereSynchro(ViewModelProgressBar vm)
        {
            InitializeComponent();

            _viewmodel = vm;
            _viewmodel.initAI();
            _viewmodel.Text = "Veuillez selectionner le mode de scan pour paramétrer le mobile";
            BKGservice service = new BKGservice();
            // Result blocks until the ID task finishes, so idphone is set before any scan can be
            // handled.
            string temp = service.getID_android_phone().Result;
            _viewmodel.MonID = "Mon ID : "+ temp;
            idphone = temp;
            device = DependencyService.Get<INfcForms>();

            // Any exception while reading IsAvailable disables the NFC button; a false value
            // leaves the button in the state InitializeComponent gave it.
            try
            {
                var isActive = device.
                IsAvailable;
                if (isActive)
                {
                    Button_NFC.IsEnabled = true;
                }
            }
            catch (Exception)
            {
                Button_NFC.IsEnabled = false;
            }

            BindingContext = _viewmodel;
        }

        protected override bool OnBackButtonPressed()
        {
            // Removing the handlers stops later tags from starting a registration once the page is
            // left; removing a handler that was never added does nothing. Returning true marks the
            // back press as handled.
            device.NewTag -= HandleNewTag;
            device.TagConnected -= device_TagConnected;
            device.TagDisconnected -= device_TagDisconnected;
            base.OnBackButtonPressed();
            Button_NFC.IsEnabled = true;
            return true;
        }
        private void device_TagDisconnected(object sender, NfcFormsTag e)
        {
            IsConnected.IsToggled = false;
        }


        private void device_TagConnected(object sender, NfcFormsTag e)
        {
            _viewmodel.lanceAI();
            
            IsConnected.IsToggled = true;
        }
        /// <summary>
        /// Keeps only text records, each prefixed with "Text: ", and skips every other record type;
        /// a message with no text record gives an empty collection.
        /// </summary>
        private ObservableCollection<String> readNDEFMEssage(NdefMessage message)
        {
            ObservableCollection<String> myCollection = new ObservableCollection<String>();
            foreach (NdefRecord record in message)
            {
                if (record.CheckSpecializedType(false) == typeof(NdefTextRecord))
                {
                    NdefTextRecord textRecord = new NdefTextRecord(record);
                    myCollection.Add("Text: " + textRecord.Text);
                }
            }
            return myCollection;
        }


        public async void HandleNewTag(object sender, NfcFormsTag e)
        {
            _viewmodel.lanceAI();

            if (e.IsNdefSupported)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    _viewmodel.lanceAI();

                    _viewmodel.Text = "Chargement des données, veuillez patienter...";
                    
                });

                CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(700));

                macollection = readNDEFMEssage(e.NdefMessage);

                // The first record must split into more than four parts. With "Text: A#B#C#D#E"
                // the text does not start with "$$$", so it splits on '#' into five parts and is
                // accepted. Text starting with "$$$" is split on '8' instead.
                if (macollection.Count != 0 && macollection[0].Split(macollection[0].Replace("Text: ", "").StartsWith("$$$") ? '8' : '#').Length > 4)
                {
                    String[] temp = macollection[0].Split('#');
                    string codeStructure="";
                    string url="";
                    
                    if (macollection[0].Replace("Text: ", "").StartsWith("$$$"))
                    {
                         // In the "$$$" form, the first field loses its "Text: " and "$$$"
                         // prefixes before crypt.decrypte is applied, and the fifth field is
                         // passed to decrypte unchanged.
                         temp = macollection[0].Split('8');
                       cryptage crypt = new cryptage();
                        codeStructure = crypt.decrypte(temp[0].Replace("Text: ", "").Replace("$$$", ""));
                        url = crypt.decrypte(temp[4]);
                    }
                    else
                    {
                        codeStructure = temp[0].Replace("Text: ", "");
                        url = temp[4];
                    }
                    ClassDataBD _bd = MakeJob.Instance._bd;
                    // delTelWS runs before the new Telws row is inserted, so earlier settings are
                    // cleared first.
                    _bd.delTelWS();
                    Telws tel = new Telws();
                    tel.codestruct = codeStructure;
                    tel.WebService = url;

                    _bd.database.Insert(tel);
                 MakeJob.Instance.Inscription(codeStructure, idphone);
                                     await DisplayAlert("Inscription", "Une demande d'accès à été envoyée à l'organisation.", "Ok");
                                     ViewModelLoading vm = new ViewModelLoading();
                                     // The handlers are removed before the main page is replaced,
                                     // so no further tag reaches this page.
                                     device.NewTag -= HandleNewTag;
                                     device.TagConnected -= device_TagConnected;
                                     device.TagDisconnected -= device_TagDisconnected;
                                     Application.Current.MainPage = new LoadingForm(vm);
                }
                else
                {
                    // Reached when the tag has no text record or too few fields, for example
                    // "Text: A#B".
                    await DisplayAlert("Information", "La puce NFC n'est pas paramétrée", "OK");
                }

            }

        }

        public async void HandleNewQrCode(string qrCode)
        {

            CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(700));

            Device.BeginInvokeOnMainThread(() =>
            {
                _viewmodel.lanceAI();

                _viewmodel.Text = "Chargement des données, veuillez patienter...";
            });

            // Each field loses its trailing whitespace. For "S1#x#y#z#W " this gives codeStructure
            // "S1" and url "W". Index 4 needs at least five fields.
            string[] lesPartiesduQR_code = (qrCode.Split('#').Select(p => p.TrimEnd()).ToArray());
            string codeStructure = lesPartiesduQR_code[0];
            string url = lesPartiesduQR_code[4];
            ClassDataBD _bd = MakeJob.Instance._bd;
            _bd.delTelWS();
            Telws tel = new Telws();
            tel.codestruct = codeStructure;
            tel.WebService = url;

        _bd.database.Insert(tel);
            BKGservice service = new BKGservice();
            // If Inscription or DoFirstConfig fails, the method stops after the alert, and the new
            // Telws row stays stored.
            try {
                MakeJob.Instance.Inscription(codeStructure, idphone);
                MakeJob.Instance.DoFirstConfig(codeStructure, url);
            }
            catch (Exception exc)
            {
                await DisplayAlert("Erreur", "Erreur lors de la première configuration (Peut être due à une erreur d'encodage de la puce)", "OK");
                return;
            }
            // Read after DoFirstConfig. Its CodeAidant chooses the next page.
            TelConfig tc = MakeJob.Instance._bd.GetTelConfig();

            try
            {
                // The Get calls run one after another on a background thread. The page awaits
                // them, and any exception they throw reaches the catch below.
                await Task.Run(() =>
                {
                    MakeJob.Instance.GetSalarie();
                    MakeJob.Instance.GetActes();
                    MakeJob.Instance.GetClient();
                    MakeJob.Instance.GetMotif();
                    MakeJob.Instance.GetContact();
                    MakeJob.Instance.GetPlanning();
                    MakeJob.Instance.GetPlanMission();
                    MakeJob.Instance.GetPlanningTache();
                    MakeJob.Instance.GetMessage();
                });

                // A null or empty CodeAidant pushes the modal FormHomeSansAidant. Otherwise
                // FormHome becomes the main page.
                if (string.IsNullOrEmpty(tc.CodeAidant))
                {
                    ViewModelHomeSansAidant vmSansAidant = new ViewModelHomeSansAidant();
                    await Navigation.PushModalAsync(new FormHomeSansAidant(vmSansAidant));
                    return;
                }
                ViewModelHome vm = new ViewModelHome();
                Application.Current.MainPage = new FormHome(vm);

            }
            catch (Exception exc)
            {
                MakeJob.Instance.Inscription(codeStructure, idphone);
                await DisplayAlert("Attention", "La récupération de TelConfig n'a pas abouti (INSCRIPTION IMEI LANCEE)", "Quitter");

                ViewModelProgressBar vm = new ViewModelProgressBar();
                Application.Current.MainPage = new FormPremiereSynchro(vm);

            }
        }

        private void Nfc_Button_OnClicked(object sender, EventArgs e)
        {
            // Every click adds the handlers again. Disabling the button keeps them from being
            // added twice until OnBackButtonPressed turns it back on.
            device.NewTag += HandleNewTag;
            device.TagConnected += device_TagConnected;
            device.TagDisconnected += device_TagDisconnected;
            Button_NFC.IsEnabled = false;
        }

        private async void Qr_Button_OnClicked(object sender, EventArgs e)
        {
            var scanner = new MobileBarcodeScanner();
            var resQrCode = await scanner.Scan();
            // A null result, as when the scan is cancelled, ends the method with no message.
            if (resQrCode == null)
            {
                return;

            }
            QrCode qrCodeResult = new QrCode(resQrCode.Text);
            bool isQrCodeValid = qrCodeResult.CheckQrCodeValidity();
            if (isQrCodeValid)
            {
                // Runs only for codes that pass CheckQrCodeValidity. Invalid codes get an alert
                // and no registration.
                HandleNewQrCode(resQrCode.Text);
            }
            else
            {
                DisplayAlert("QR CODE INVALIDE ", "Veuillez scanner un QR code valide", "Ok");
            }

        }

    }
}
