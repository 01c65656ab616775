/*
 * Shows planning details for one IdAide and offers actions on them. Two constructors fill a shared
 * ViewModelInfoPlanning. One starts from planning values passed in. The other, used from the home
 * page, starts from an IdAide already set on the view model. Both then bind the view model to the
 * page. Both also build a three-dot PopupMenu bound to the view model's ListItems, and its options
 * open popups for that same IdAide. Other handlers open the address in a maps app, push a
 * FormFicheM, or show a list item's Observations.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GestAIDMobile;
using GestAIDMobile.Service;
using System.Net;
using Android.Content;
using Rg.Plugins.Popup.Services;
using Xam.Plugin;
using Rg.Plugins.Popup.Extensions;

namespace GestAIDMobile
{
    public partial class FormInfoPlanning : ContentPage
    {
        /// <summary>
        /// Every handler reads IdAide, IdNomPreAide or Adresse from this view model, so the
        /// constructors must fill them before the page is used.
        /// </summary>
        ViewModelInfoPlanning _viewmodel;
        public PopupMenu popup;

        //Inside planning
        public FormInfoPlanning(ViewModelInfoPlanning vm, string nompreAide, string HDeb, int dureeInter, DateTime dated)
        {
            // THIS PAGE DISPLAYS DATA FROM THE PLANNING
            InitializeComponent();
            _viewmodel = vm;
            // True on this path and false when the page is opened from home.
            vm.GIvisible = true;
            vm.rempliPopUp();

            popup = new PopupMenu() { BindingContext = vm }; //instancier le PopupMenu (menu avec trois petits points)
            popup.SetBinding(PopupMenu.ItemsSourceProperty, "ListItems"); //définir la source de données du PopupMenu
            popup.OnItemSelected += Popup_OnItemSelected; //méthode votre selection ("clique"

            _viewmodel.Horaires = HDeb;
            // The id is the first space-separated token: "X1 NOM PRENOM" gives IdAide "X1". A name
            // with no space becomes the id whole.
            string[] n = nompreAide.Split(' ');
            _viewmodel.IdAide = n[0];
            _viewmodel.IdNomPreAide = nompreAide;
            // The record is looked up through the MakeJob singleton's database. Its address parts
            // are joined with single spaces into the text later sent to the maps search.
            var tel = GestAIDMobile.Service.MakeJob.Instance._bd.cherchePlaide(_viewmodel.IdAide);
            _viewmodel.Adresse = tel.PleAd1 + " " + tel.PleCP + " " + tel.PleVill;
            string code = GestAIDMobile.Service.MakeJob.Instance._bd.GetTelConfig().TempCodeAidant;
            // The configured TempCodeAidant, the id and the planning date are handed to the view
            // model, and the acts are loaded after that.
            _viewmodel.RempliIDPlan(code, _viewmodel.IdAide,dated);

            _viewmodel.RempliActes();   

            GestAIDMobile.Droid.BKGservice bk = new GestAIDMobile.Droid.BKGservice();

            BindingContext = _viewmodel;

        }


        //Outside planning
        public FormInfoPlanning(ViewModelInfoPlanning vm)
        {
            // THIS PAGE OPENS FROM HOME
            InitializeComponent();
            _viewmodel = vm;
            vm.rempliPopUp();
            vm.GIvisible = false;
            popup = new PopupMenu() { BindingContext = vm }; //Instanciate PopupMenu control(the one with the three dots)
            popup.SetBinding(PopupMenu.ItemsSourceProperty, "ListItems"); //Set the PopupMenu datasource to the ListItems in the ViewModel
            popup.OnItemSelected += Popup_OnItemSelected; //method to make it work after selecting an option

            // The lookup below uses the IdAide the caller already put on the view model. IdAide is
            // then overwritten with the record's PLECode.
            ClassDataBD cdbd = GestAIDMobile.Service.MakeJob.Instance._bd;
            try
            {
                var tel = cdbd.cherchePlaide(_viewmodel.IdAide);
                _viewmodel.Adresse = tel.PleAd1 + " " + tel.PleCP + " " + tel.PleVill;
                string nompreAide = tel.PLENomPrenom;
                string[] n = nompreAide.Split(' ');
                _viewmodel.IdAide = tel.PLECode;
                _viewmodel.IdNomPreAide = nompreAide;
                string code = cdbd.GetTelConfig().TempCodeAidant;
            } catch(Exception)
            {
                // Any exception during the lookup triggers the back-button handling, and the
                // binding below still runs afterwards.
                OnBackButtonPressed();
            }
            
            BindingContext = _viewmodel;
        }


        public async void Btn_Iti_Click(object sender, EventArgs e)
        {
            //redirect to maps --------------
            var resp = await DisplayAlert("", "Lancer l'itinéraire?", "Oui", "Annuler");
            if (resp)
            {
                var addr = _viewmodel.Adresse;
                // Platforms not listed do nothing. On Android, "1 rue A 10000 B" becomes
                // "geo:0,0?q=1+rue+A+10000+B", because WebUtility.UrlEncode turns spaces into "+".
                switch (Device.OS)
                {
                    case TargetPlatform.iOS:
                        Device.OpenUri(new Uri(string.Format("http://maps.apple.com/?q={0}", WebUtility.UrlEncode(addr))));
                        break;
                    case TargetPlatform.Android:
                        Device.OpenUri(new Uri(string.Format("geo:0,0?q={0}", WebUtility.UrlEncode(addr))));
                        break;
                    case TargetPlatform.WinPhone:
                    case TargetPlatform.Windows:
                        // Here spaces become "%20" through Uri.EscapeDataString, unlike the "+"
                        // produced in the other branches.
                        Device.OpenUri(new Uri(string.Format("bingmaps:?where={0}", Uri.EscapeDataString(addr))));
                        break;
                }
            }
            
        }


        public void Btn_FM_Click(object sender, EventArgs e)
        {
            ViewModelFicheM vm = new ViewModelFicheM();
            // Opens FormFicheM modally with a fresh view model for the current IdAide.
            Navigation.PushModalAsync(new FormFicheM(vm, _viewmodel.IdAide));
        }


        /// <summary>
        /// Each tapped item is cast to ViewModelInfoPlanning, so the bound list must hold that
        /// type.
        /// </summary>
        public async void itemtapped(object sender, ItemTappedEventArgs e)
        {
            // DISPLAY MORE INFO
            await DisplayAlert("Observations", ((ViewModelInfoPlanning)e.Item).Observations, "Ok");
        }

        void ShowPopup_Clicked(object sender, System.EventArgs e)
        {
            // Anchors the menu to the tapped control. If no popup exists, nothing happens.
            popup?.ShowPopup(sender as View);
        }

        //Methode en réaction à la selection de l'option du PopupMenu 
        private async void Popup_OnItemSelected(string item)
        {
            // Options are matched by their exact French label, so a label changed in ListItems
            // must be changed here too. An unmatched label does nothing, and each match pushes an
            // animated popup page.
            if(item == "Planning bénéficiaire")
            {
                ViewModelPLInverse vm = new ViewModelPLInverse();
                await Navigation.PushPopupAsync(new FormPLinverse(vm, _viewmodel.IdAide), true);
            }

            if (item == "Appeler la personne de confiance")
            {
                ViewModelFicheM vm = new ViewModelFicheM();
                await Navigation.PushPopupAsync(new PopUpAppelPConfiance(vm, _viewmodel.IdAide), true);
            }

            if(item== "Pointage différé")
            {
                ViewModelPtgDiffere vm = new ViewModelPtgDiffere();
                await Navigation.PushPopupAsync(new FormPointageDiffere(vm, _viewmodel.IdAide, _viewmodel.IdNomPreAide), true);
            }

            if(item== "Message ciblé sur la prestation")
            {
                ViewModelPtgDiffere vm = new ViewModelPtgDiffere();
                // This option also reads Plan.DateDeb, so Plan must be set on the view model
                // before it is chosen.
                await Navigation.PushPopupAsync(new PopUpMsgCible(vm, _viewmodel.IdAide, _viewmodel.Plan.DateDeb, _viewmodel.IdNomPreAide), true);
            }

        }
    }
}
