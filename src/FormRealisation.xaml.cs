/*
 * Page for closing a visit: it shows the acts held by a ViewModelActes, lets the user search and
 * pick acts, and records an end entry on validation. Validation queues a confirmation alert and a
 * switch to the home page on the main thread. A background task meanwhile gets the location,
 * builds the act string from ViewActe, stores it with insertPTG and asks BKGservice to refresh.
 * That background work keeps reading _viewModel after the page has been replaced.
 */
using GestAIDMobile.Service;
using NLog;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormRealisation : ContentPage
    {
        ViewModelActes _viewModel;

        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        string _plecode;

        private int count;

        public FormRealisation(ViewModelActes viewmodel, string plecode)
        {
            InitializeComponent();
            _viewModel = viewmodel;
            _viewModel.RempliActe();
            _plecode = plecode;
            try
            {
                TelConfig telConfig = MakeJob.Instance._bd.GetTelConfig();
                // With AffacteFin set, the plan for TempCodeAidant, this plecode and the current
                // time is loaded and its acts chosen. Any error, including while reading the
                // config, leaves only the full list.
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

        private void txtChanged(object sender, EventArgs e)
        {
            try
            {
                // Refilters on every text change using the bound codesearch value; errors are
                // ignored, so typing never throws from here.
                _viewModel.RempliActe(_viewModel.codesearch);
            }
            catch
            {
            }
        }

        void OnCustomersListviewItemTapped(object sender, EventArgs e)
        {
            var customer = (sender as Button).BindingContext as ViewModelActes;
            // The tapped button's BindingContext is the row's own ViewModelActes. Rows needing a
            // quantity open FormSaiQte modally without awaiting it, and the row is selected
            // straight away in every case.
            if (customer.ActSaiQte == true)
            {
                Navigation.PushModalAsync(new FormSaiQte(customer));
            }

            _viewModel.SelectItem(customer);
            return;
        }

        void OnCustomersListviewItemTappedchoix(object sender, EventArgs e)
        {
            var customer = (sender as Button).BindingContext as ViewModelActes;

            _viewModel.SelectItemdel(customer);

            return;
        }

        private void RepeaterChild_OnChildAdded(object sender, ElementEventArgs e)
        {
            // Gives the child view a decent size when used in a repeater
            ViewCell vc = sender as ViewCell;
            // Both minimum and requested height are set so the row keeps its 300 units.
            vc.View.MinimumHeightRequest = 300;
            vc.View.HeightRequest = 300;
        }

        public void OnBturgenceClicked(Object sender, EventArgs args)
        {
        }

        public async void Onclickvalide(Object sender, EventArgs args)
        {
            // The button is disabled before anything else, so a second tap cannot record the end
            // twice.
            string nomaide;
            ((Button)sender).IsEnabled = false;

            Device.BeginInvokeOnMainThread(() =>
            {
                TelConfig telConfig = MakeJob.Instance._bd.GetTelConfig();
                TELPLAIDANT aidant = MakeJob.Instance._bd.getAidantByPlacode(telConfig.TempCodeAidant);

                TELPLAIDE pl = MakeJob.Instance._bd.cherchePlaide(_plecode);
                try
                {
                    // If cherchePlaide returns null, reading the name throws and the raw code is
                    // shown instead.
                    nomaide = pl.PLENomPrenom;
                }
                catch
                {
                    nomaide = _plecode;
                }
                DisplayAlert("Info", "Fin de prestation enregistrée à " + _viewModel.Dateheure.ToShortTimeString() + " pour " + aidant.PLANomPrenom + " chez " + nomaide, "OK");
                ViewModelHome vmHome = new ViewModelHome();
                Application.Current.MainPage = new FormHome(vmHome);
            });

            await Task.Run(async () =>
            {
                string listedesactes = "";
                TelConfig telConfig = MakeJob.Instance._bd.GetTelConfig();

                Geolocalisation geoloca = new Geolocalisation();
                await geoloca.GetGeolocalisationAsync();

                try
                {
                    foreach (ViewModelActes i in _viewModel.ViewActe)
                    {
                        if (i.ActSaiQte != true)
                        {
                            // Each act adds its trimmed code and "#". Quantity acts also add the
                            // entered quantity, so act "A1" and quantity act "B2" with "3" give
                            // "A1#B23#".
                            listedesactes = listedesactes + i.ActeCode.TrimEnd() + "#";
                        }
                        else
                        {
                            listedesactes = listedesactes + i.ActeCode.TrimEnd() + (i.NbSaiQte ?? "").TrimEnd() + "#";
                        }
                    }
                }
                catch (Exception)
                {
                }
                // Runs even if building the act string stopped part way; it then holds only the
                // acts read before the error.
                MakeJob.Instance._bd.insertPTG(telConfig.TempCodeAidant.Trim(), _viewModel.PleCode.Trim(), "F", _viewModel.Dateheure, listedesactes, false, geoloca.latitude, geoloca.longitude);
                try
                {
                    Droid.BKGservice ss = new Droid.BKGservice();
                    ss.doselectrefresh("SENPOINTAGE");
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Pointage synchro après insertion");
                }
            });
        }
    }
}
