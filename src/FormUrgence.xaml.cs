/*
 * Page listing emergency numbers filled by ViewModelUrgence.RempliUrgence. Tapping a number button
 * asks the user to confirm, then dials the button's text through the IPhoneCall dependency
 * service.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GestAIDMobile.Service;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormUrgence : ContentPage
    {
        ViewModelUrgence _viewModel;

        public FormUrgence(ViewModelUrgence vmUrgence)
        {
            InitializeComponent();

            vmUrgence.RempliUrgence();

            _viewModel = vmUrgence;
            BindingContext = _viewModel;
        }

        async void BTN_NumUrgence_Click(object sender, System.EventArgs e)
        {
            string num = ((Button)sender).Text;
            try
            {
                // Empty button text means there is nothing to dial, so the user is only alerted.
                if (num == "")
                {
                    await DisplayAlert("Alert", "Specify the number to start the call.", "OK");
                }
                else
                {
                    var Result = await DisplayAlert("", "Confirmer l'appel", "Oui", "Annuler");
                    if (Result == true)
                    {
                        // MakeQuickCall receives the text exactly as it is shown on the button.
                        DependencyService.Get<IPhoneCall>().MakeQuickCall(num);
                    }
                }
            }
            catch (Exception ex)
            {

                throw (ex);
            }
        }

    }
}
