/*
 * A popup that shows the current time through its view model, then swaps itself for a PopUpDdePtg
 * popup: "D" from one button, "F" from the other, each carrying the code and name given at
 * construction.
 */
using System;

namespace GestAIDMobile {
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Rg.Plugins.Popup.Pages;

    using System.Runtime.CompilerServices;

    using Rg.Plugins.Popup.Services;
    using Plugin.Vibrate;
    using Rg.Plugins.Popup.Extensions;
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormPointageDiffere : PopupPage {
        
        private ViewModelPtgDiffere _viewmodel;
        /// <summary>
        /// Held only to be passed on to the next popup.
        /// </summary>
        private string _plecode;
        private string _nompreaide;

        public FormPointageDiffere(ViewModelPtgDiffere vm, string plecode , string plenompre)
        {
            this.InitializeComponent();
            _viewmodel =  vm ;
            // Set before the binding context, so the bound view shows the current time when the
            // popup opens.
            _viewmodel.Heure = System.DateTime.Now.ToShortTimeString();
            _plecode = plecode;
            _nompreaide = plenompre;
            this.BindingContext =   _viewmodel ;
        }

        void BTN_Deb_Click(object sender, EventArgs e)
        {
            // Not awaited, so the next popup is pushed without waiting for this one to close.
            PopupNavigation.PopAsync();

            // The next popup gets a fresh view model, not the one bound here.
            ViewModelPtgDiffere vmppto = new ViewModelPtgDiffere();
            Navigation.PushPopupAsync(new PopUpDdePtg("D",vmppto,_plecode, _nompreaide));
        }


        void BTN_Fin_Click(object sender, EventArgs e)
        {
            PopupNavigation.PopAsync();

            ViewModelPtgDiffere vmppto = new ViewModelPtgDiffere();
            Navigation.PushPopupAsync(new PopUpDdePtg("F", vmppto, _plecode, _nompreaide));
        }
    }
}
