/*
 * Page showing structure phone numbers loaded by ViewModelUrgence.RempliStructure. Each number is
 * a button whose text is the number itself. Tapping it asks for confirmation, then places the call
 * through the platform IPhoneCall service.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GestAIDMobile.Service;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormStructure : ContentPage
    {
        ViewModelUrgence _viewmodel;

        public FormStructure(ViewModelUrgence vm)
        {
            InitializeComponent();
            _viewmodel = vm;

            _viewmodel.RempliStructure();

            BindingContext = _viewmodel;
        }

        async void BTN_Num_Click(object sender, System.EventArgs e)
        {
            string num = ((Button)sender).Text;
            try
            {
                // Empty button text means no number is recorded, so only an alert is shown.
                if (num == "")
                {
                    await DisplayAlert("Alerte", "Pas de numéro enregistré", "OK");
                }
                else
                {
                    var Result = await DisplayAlert("", "Confirmer l'appel", "Oui", "Annuler");
                    if (Result == true)
                    {
                        DependencyService.Get<IPhoneCall>().MakeQuickCall(num);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is rethrown to the caller of the event handler.
                throw (ex);
            }
        }
    }
}
