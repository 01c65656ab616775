/*
 * Shows a modal page of follow-up data for one plan and client, using the view model the caller
 * passes in. The constructor stores the plan id and client on it, fills it and binds it.
 * PageClosedTask lets the caller await dismissal through OK, while the back button instead resets
 * the app to a new home page.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Threading.Tasks;

namespace GestAIDMobile
{
    public partial class FormSuiviComm : ContentPage
    {
        ViewModelSuiviComm _viewmodel;

        public Task PageClosedTask { get; set; }
        public FormSuiviComm(ViewModelSuiviComm vm, string plecode,  int idplan, string monclient)
        {
            InitializeComponent();
            _viewmodel = vm;
            _viewmodel.Monidplan = idplan;
            _viewmodel.client = monclient;
            string mootel = Service.MakeJob.Instance._bd.GetTelConfig().NFCouQR;

            try
            {
                // This runs after Monidplan and client are set, and any exception it throws is
                // discarded, so the page still opens.
                _viewmodel.RempliSuivicomm();
            }
            catch { }
           


            var completionSource = new TaskCompletionSource<bool>();
            PageClosedTask = completionSource.Task;

            Btn_OK.Command = new Command(async () =>
            {
                await Navigation.PopModalAsync();
                // The task completes only after the pop has finished, so an awaiting caller
                // resumes with this page already removed.
                completionSource.SetResult(true);
            });


            
            
            BindingContext = _viewmodel;
        }


        protected override bool OnBackButtonPressed()
        {
            var FormM = new FormHome(new ViewModelHome());
            Application.Current.MainPage = FormM;

            // Returning true stops the default back navigation from also running after the main
            // page swap.
            return true;
        }

      

        public void itemtapped(object sender, ItemTappedEventArgs e)
        {
        }

    }
}
