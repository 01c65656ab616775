/*
 * Shows a modal page of follow-up items still to be done, filled from the passed view model before
 * binding. PageClosedTask completes when OK is tapped, after which the main page is replaced by a
 * fresh home page, which is also what the back button does.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    public partial class FormSuiviaRealiser : ContentPage
    {

        ViewModelSuiviarealiser _viewmodel;

        public Task PageClosedTask { get; set; }
        public FormSuiviaRealiser(ViewModelSuiviarealiser vm, string plecode)
        {
            InitializeComponent();
            _viewmodel = vm;


            var completionSource = new TaskCompletionSource<bool>();
            PageClosedTask = completionSource.Task;

            Btn_OK.Command = new Command(async () =>
            {
                await Navigation.PopModalAsync();
                // Completion is signalled only after the pop finishes, and the home page
                // replacement follows it.
                completionSource.SetResult(true);
                var FormM = new FormHome(new ViewModelHome());
                Application.Current.MainPage = FormM;

            });

           string mootel = Service.MakeJob.Instance._bd.GetTelConfig().NFCouQR;


            // Filling happens before BindingContext is set, and any exception it throws leaves the
            // constructor.
            _viewmodel.RempliSuivitodo();
            BindingContext = _viewmodel;
        }


        protected override bool OnBackButtonPressed()
        {
            var FormM = new FormHome(new ViewModelHome());
            Application.Current.MainPage = FormM;

            return true;
        }


        public void itemtapped(object sender, ItemTappedEventArgs e)
        {
        }

    }
}
