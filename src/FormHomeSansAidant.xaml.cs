using GestAIDMobile.Service;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormHomeSansAidant : ContentPage
    {
        ViewModelHomeSansAidant _viewmodel;

        public FormHomeSansAidant(ViewModelHomeSansAidant vm)
        {
            InitializeComponent();
            _viewmodel = vm;
            _viewmodel.RempliAidant();
            BindingContext = _viewmodel;
        }

        /// <summary>
        /// Stores the tapped worker as the phone's current worker, then opens the home page for
        /// that worker.
        /// </summary>
        public void itemTapped(object sender, ItemTappedEventArgs e)
        {
            // The row reads "code - name": the code is what comes before the first " - ".
            string ligne = ((ViewModelHomeSansAidant)e.Item).CodeNomPrenom;
            MakeJob.Instance._bd.updateTempCodeAidant(ligne.Substring(0, ligne.IndexOf(" - ")));

            ViewModelHome vmhome = new ViewModelHome();
            Application.Current.MainPage = new FormHome(vmhome);
        }

        /// <summary>
        /// A worker must be chosen: the hardware back button does nothing.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
