/*
 * Lets the user pick signalement entries from a list bound to the shared ViewModelActes and
 * records them for sending. The constructor fills the list and binds the page. The search field
 * and the two per-row buttons call back into the view model to refilter, add or remove entries in
 * viewSignalement. Validation either writes each selected entry at once or, when the first
 * selected entry asks for text, opens a popup whose callback does the writing. Both paths then
 * start the SENDSIGNAL background refresh and return to the home page.
 */
using GestAIDMobile.Service;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    public partial class FChxSignalement : ContentPage
    {
        readonly ViewModelActes _viewModel;
        string _plecode;
        private int count;

        public FChxSignalement(ViewModelActes viewmodel)
        {
            InitializeComponent();

            _viewModel = viewmodel;

            _viewModel.Remplisignlalement();

            this.BindingContext = _viewModel;
        }

        private void txtChanged(object sender, EventArgs e)
        {
            try
            {
                // Refilters with the current search text held in codesearch; any exception is
                // swallowed, so typing never throws out of this handler.
                _viewModel.Remplisignlalement_rech(_viewModel.codesearch);
            }
            catch { }
        }

        private void OnCustomersListviewItemTapped(object sender, EventArgs e)
        {
            // Each row button carries its item as BindingContext; the cast yields null for any
            // other type, and that null is passed on as is.
            ViewModelActes selectedItem = ((Button)sender).BindingContext as ViewModelActes;
            _viewModel.SelectItemSign(selectedItem);
        }

        private void OnCustomersListviewItemTappedchoix(object sender, EventArgs e)
        {
            ViewModelActes selectedItem = ((Button)sender).BindingContext as ViewModelActes;
            _viewModel.SelectItemdelSign(selectedItem);
        }

        private void RepeaterChild_OnChildAdded(object sender, ElementEventArgs e)
        {
            var viewCell = sender as ViewCell;
            // sender is expected to be a ViewCell; each added cell is fixed at 300 units high.
            viewCell.View.MinimumHeightRequest = 300;
            viewCell.View.HeightRequest = 300;           
        }

        public void OnBturgenceClicked(object sender, System.EventArgs args)
        {
        }

        public async void Onclickvalide(object sender, System.EventArgs args)
        {
            if (_viewModel.viewSignalement == null)
            {
                await DisplayAlert("Information", "Veuillez selectionner un signalement", "OK");
                return;
            };

            if (_viewModel.viewSignalement.Count == 0)
            {
                await DisplayAlert("Information", "Veuillez selectionner un signalement", "OK");
                return;
            }

            // Only the first selected entry's SIGBitSaisieTexte decides whether text is asked for,
            // and that one text then goes with every selected entry.
            if (_viewModel.viewSignalement[0].SIGBitSaisieTexte == true)
            {
                var popupPage = new MyPopupPage();
                popupPage.OnTextEntered += PopupPage_OnTextEntered;
                
                await Navigation.PushModalAsync(popupPage);
            }
            else
            {
                ClassDataBD _bd = MakeJob.Instance._bd;
                var telconfiglocal = _bd.GetTelConfig();

                foreach (var item in _viewModel.viewSignalement)
                {
                    // One row per selected entry, each with the aidant code from the phone config,
                    // the current PleCode and an empty comment.
                    _bd.insertsignalementtosend(telconfiglocal.CodeAidant, _viewModel.PleCode, item.SIGCode, item.SIGNivAlerte, "");                   
                }

                var varrBKGService = new GestAIDMobile.Droid.BKGservice();
                varrBKGService.doselectrefresh("SENDSIGNAL");

                await DisplayAlert("Information", "Signalement transmis", "OK");

                var viewmodel = new ViewModelHome();
                Application.Current.MainPage = new FormHome(viewmodel);
            }
        }

        private void PopupPage_OnTextEntered(object sender, string enteredText)
        {
            ClassDataBD _bd = MakeJob.Instance._bd;

            var telconfiglocal = _bd.GetTelConfig();


            // Tabs in the entered text become spaces before storage; an empty entry is stored as
            // an empty string.
            if (enteredText != "")
            {
                foreach (var item in _viewModel.viewSignalement)
                {                 
                    _bd.insertsignalementtosend(telconfiglocal.CodeAidant, _viewModel.PleCode, item.SIGCode, item.SIGNivAlerte, enteredText.Replace("\t"," "));

                }

            }
            else
            {
                foreach (var item in _viewModel.viewSignalement)
                {
           
                    _bd.insertsignalementtosend(telconfiglocal.CodeAidant, _viewModel.PleCode, item.SIGCode, item.SIGNivAlerte, "");

                }
            }

            var varrBKGService = new GestAIDMobile.Droid.BKGservice();
            varrBKGService.doselectrefresh("SENDSIGNAL");

            // The alert is not awaited, so the main page is replaced right after it is shown.
            DisplayAlert("Information", "Signalement transmis", "OK");

            var viewmodel = new ViewModelHome();
            Application.Current.MainPage = new FormHome(viewmodel);

        }


    }
}
