/*
 * End-of-visit page in which every listed act is recorded by its code alone. Validation disables
 * the button and the view model's buttons, then reads the aidant and the name synchronously. It
 * queues the confirmation and the home-page switch on the main thread. A background task then
 * builds the act string, gets the location, stores the entry with insertPTG and asks BKGservice to
 * refresh.
 */
using GestAIDMobile.Service;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormRealisationAS : ContentPage
    {
        ViewModelActes _viewModel;
        string _plecode;

        public FormRealisationAS(ViewModelActes viewmodel, string plecode)
        {
            InitializeComponent();
            _viewModel = viewmodel;
            _viewModel.RempliActe();
            // Sets enabled on the view model before binding; as in FormRealisation, the plan is
            // loaded only when AffacteFin is set.
            _viewModel.enabled = true;
            _plecode = plecode;
            try
            {
                TelConfig telConfig = MakeJob.Instance._bd.GetTelConfig();
                if (telConfig.AffacteFin)
                {
                    _viewModel.RempliIDPlan(telConfig.TempCodeAidant, _plecode, DateTime.Now);
                    _viewModel.rempliChoixActe();
                }
            }
            catch (Exception)
            {
            }
            BindingContext = _viewModel;
        }

        public async void Onclickvalide(Object sender, EventArgs args)
        {
            string nomaide;
            ((Button)sender).IsEnabled = false;
            _viewModel.desactiveBTNs();

            TelConfig telConfig = MakeJob.Instance._bd.GetTelConfig();
            TELPLAIDANT aidant = MakeJob.Instance._bd.getAidantByPlacode(telConfig.TempCodeAidant);

            TELPLAIDE pl = MakeJob.Instance._bd.cherchePlaide(_plecode);
            try
            {
                nomaide = pl.PLENomPrenom;
            }
            catch
            {
                // Falls back to the raw code when the lookup gives null and reading its name
                // throws.
                nomaide = _plecode;
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                DisplayAlert("Info", "Fin de prestation enregistrée à " + _viewModel.Dateheure.ToShortTimeString() + " pour " + aidant.PLANomPrenom + " chez " + nomaide, "OK");
                ViewModelHome vmHome = new ViewModelHome();
                Application.Current.MainPage = new FormHome(vmHome);
            });

            await Task.Run(async () =>
            {
                string listedesactes = "";

                try
                {
                    foreach (ViewModelActes i in _viewModel.ViewActe)
                    {
                        // No quantities here: each act adds only its trimmed code and "#".
                        listedesactes = listedesactes + i.ActeCode.TrimEnd() + "#";
                    }
                }
                catch (Exception)
                {
                }
                // The sender's label picks the partial variant, so "A1#B2#" becomes "A1#B2#P".
                if (((Button)sender).Text == "Partiel")
                    listedesactes = listedesactes + "P";

                Geolocalisation geoloca = new Geolocalisation();
                await geoloca.GetGeolocalisationAsync();

                MakeJob.Instance._bd.insertPTG(telConfig.TempCodeAidant.Trim(), _viewModel.PleCode.Trim(), "F", _viewModel.Dateheure, listedesactes, false, geoloca.latitude, geoloca.longitude);
                try
                {
                    Droid.BKGservice ss = new Droid.BKGservice();
                    ss.doselectrefresh("SENPOINTAGE");
                }
                catch (Exception)
                {
                }
            });
        }
    }
}
