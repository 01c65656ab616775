/*
 * Shows the planning of one day through a shared ViewModelPlanning. The constructor loads the
 * first date, and the arrow buttons step one day at a time. Tapping an entry marks it with
 * updatePlan and opens its details modally. The back button swaps in the home page when this page
 * is the root.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    public partial class FormPlanning : ContentPage
    {
        private ViewModelPlanning _viewmodel;
        private DateTime _date;
        private string _placode;
        private ListView LV;
        private Android.Widget.TextView _dateDisplay;

        public FormPlanning(ViewModelPlanning vm, string placode)
        {
            InitializeComponent();
            this._viewmodel = vm;
            // An unset Date (DateTime's default, 1 January of year 1) is replaced by today's date
            // before the first load.
            if (this._viewmodel.Date == DateTime.Parse("01/01/0001"))
            {
                this._viewmodel.Date = DateTime.Now.Date;
            }
            this._viewmodel.Placode = placode;
            this._viewmodel.RempliPlanning(this._viewmodel.Date, placode);
            this.BindingContext = this._viewmodel;
        }

        public async void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // If the item is not a ViewModelPlanning, or Duree has no second token, the exception
            // is caught and nothing opens.
            try
            {
                LV = this.FindByName<ListView>("listview");
                LV.SelectedItem = null;

                // The duration is the second space-separated token of Duree's text, so "x 45"
                // gives 45.
                int _duree = Convert.ToInt32((e.Item as ViewModelPlanning).Duree.ToString().Split(' ')[1]);
                string _nomPrenomAide = (e.Item as ViewModelPlanning).NomPrenomAide;
                string _Hdeb = (e.Item as ViewModelPlanning).HDeb;
                DateTime _DateDeb = (e.Item as ViewModelPlanning).DateDeb;
                int _Idplan = (e.Item as ViewModelPlanning).IDPLAN;
                (e.Item as ViewModelPlanning).BckColor = Color.Transparent;
                Service.MakeJob.Instance._bd.updatePlan(_Idplan);
                ViewModelInfoPlanning _vm = new ViewModelInfoPlanning();
                await Navigation.PushModalAsync(new FormInfoPlanning(_vm, _nomPrenomAide, _Hdeb, _duree,_DateDeb));
            }
            catch (Exception)
            {
            }
        }

        public void BTN_Back(object sender, EventArgs e)
        {
            // The reload uses TempCodeAidant from the stored TelConfig, not the placode passed to
            // the constructor.
            _viewmodel.Date = _viewmodel.Date.AddDays(-1);
            TelConfig _conf = Service.MakeJob.Instance._bd.GetTelConfig();
            _viewmodel.RempliPlanning(_viewmodel.Date, _conf.TempCodeAidant);
        }

        public void BTN_Next(object sender, EventArgs e)
        {
            _viewmodel.Date = _viewmodel.Date.AddDays(1);
            TelConfig _conf = Service.MakeJob.Instance._bd.GetTelConfig();
            _viewmodel.RempliPlanning(_viewmodel.Date, _conf.TempCodeAidant);
        }

        public async void BTN_Date_Click(object sender, EventArgs e)
        {
            try
            {
                // The calendar receives this page's own view model instance.
                await Navigation.PushModalAsync(new FormCalendrier(_viewmodel));
            }
            catch (Exception)
            {
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // At the root, back replaces the page with a new home page. Otherwise the base handler
            // runs, and true is returned either way.
            if (Application.Current.MainPage == this)
            {
                ViewModelHome _vm = new ViewModelHome();
                Application.Current.MainPage = new FormHome(_vm);
            }
            else
            {
                base.OnBackButtonPressed();
            }
            return true;
        }
    }
}
