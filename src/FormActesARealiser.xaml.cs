/*
 * Modal page listing the acts to carry out for one plan. The constructor reads the stored
 * TelConfig, sets the plan from its TempCodeAidant, plecode and the current time, loads the acts,
 * and binds. Each of these two steps swallows its own failure, so the page still opens.
 * PageClosedTask completes with true once OK has popped the modal, so a caller can await the page
 * closing.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    public partial class FormActesARealiser : ContentPage
    {
        public Task PageClosedTask { get; set; }
        ViewModelActesARealiser _viewmodel;


        public FormActesARealiser(ViewModelActesARealiser vm, string plecode)
        {
            InitializeComponent();
            _viewmodel = vm;
            
            TelConfig telconfig = Service.MakeJob.Instance._bd.GetTelConfig();
            try
                {
                // A null telconfig throws here and is caught, leaving the plan unset while
                // RempliActes still runs.
                _viewmodel.RempliIDPlan(telconfig.TempCodeAidant, plecode,DateTime.Now);
                }
            catch
                    {
                }

            var tcs = new TaskCompletionSource<bool>();
            PageClosedTask = tcs.Task;

            Command OKCommand = new Command(async () =>
            {
                await Navigation.PopModalAsync();
                tcs.SetResult(true);
            });
            Btn_OK.Command = OKCommand;

            try
            {
                _viewmodel.RempliActes();

            }
            catch
            {

            }
            BindingContext = _viewmodel;

        }
        protected override bool OnBackButtonPressed()
        {
            ViewModelHome VM = new ViewModelHome();

            // Back does not pop the modal; it replaces the whole main page with a fresh FormHome.
            Application.Current.MainPage = new FormHome(VM);

            return true;
        }
        public void itemtapped(object sender, ItemTappedEventArgs e)
        {
            // Each tapped list item is cast to ViewModelActesARealiser, and its Observations text
            // is shown.
            DisplayAlert("Observations", ((ViewModelActesARealiser)e.Item).Observations, "OK");
        }
    }

}
