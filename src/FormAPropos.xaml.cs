/*
 * Shows an about page bound to the view model after asking the view model to fill its IMEI, and
 * opens a FormMdpIntune popup when the image is double-tapped. The button handler hides itself,
 * shows the activity indicator, runs MakeJob.Instance.ReinitialisationBeneficiaire on a worker
 * thread, and restores both controls afterwards. While that indicator is visible, the back button
 * is consumed, so the page cannot be left during the reset.
 */
using GestAIDMobile.Service;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    public partial class FormAPropos : ContentPage
    {
        ViewModelApropos _vm;

        public FormAPropos(ViewModelApropos VM)
        {
            InitializeComponent();
            Title = "A Propos";
            _vm = VM;
            // The view model is filled before it becomes the BindingContext, so bindings read the
            // IMEI on their first pass.
            _vm.rempliIMEI();

            var img = this.FindByName<Image>("monimage");
            TapGestureRecognizer TGR = new TapGestureRecognizer();
            TGR.NumberOfTapsRequired = 2;
            TGR.Tapped += (sender, args) => {
                FormMdpIntune CurrentPopup = new FormMdpIntune();
                Navigation.PushPopupAsync(CurrentPopup, true);
            };
            img.GestureRecognizers.Add(TGR);
            BindingContext = _vm;
        }

        private async void button_Click(object sender, EventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() => {
                    ((Button)sender).IsVisible = false;
                    var AI = this.FindByName<ActivityIndicator>("AI");
                    AI.IsVisible = true;
                    AI.IsRunning = true;
                });

                await Task.Run(() =>
                {
                    MakeJob.Instance.ReinitialisationBeneficiaire();
                });

                
            }
            catch { }
            ((Button)sender).IsVisible = true;
            var AI2 = this.FindByName<ActivityIndicator>("AI");
            AI2.IsVisible = false; AI2.IsRunning = false;
        }
        protected override bool OnBackButtonPressed()
        {
            var AI = this.FindByName<ActivityIndicator>("AI");
            if(!AI.IsVisible)
            {
                return base.OnBackButtonPressed();
            }
            // Returning true consumes the back press while the indicator shows.
            return true;
        }
    }
}
