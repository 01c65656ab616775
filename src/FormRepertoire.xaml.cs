/*
 * Shows a contact directory bound to the emergency view model. Construction fills and sorts the
 * list. Changing the search text refills the list from the view model's LaRecherche value, the
 * all-contacts button clears that value and refills everything, and tapping a row opens a modal
 * contact page. Each refill is followed by triContact, so the list stays sorted after every
 * change.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    public partial class FormRepertoire : ContentPage
    {
        ViewModelUrgence _viewModel;
        public FormRepertoire(ViewModelUrgence vm)
        {
            InitializeComponent();

            try
            {
               
                _viewModel = vm;                
                vm.RempliClients();
                vm.triContact();
                BindingContext = _viewModel;
            }
            catch
            {
                // If filling or sorting throws, the view model is stored but not bound, and this
                // alert is the only result.
                DisplayAlert("Erreur", "Erreur de récupération du répertoire", "OK");
            }
        }

        public void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The cast assumes every list item is a TELCONTACT, and any other item type throws
            // InvalidCastException.
            TELCONTACT lContact = (TELCONTACT)e.Item;

            Navigation.PushModalAsync(new FormContact(lContact));
        }

        public void txtChanged(object sender, EventArgs e)
        {          
            // The filter reads the view model's LaRecherche, not the event arguments.
            _viewModel.RempliClientRecherche(_viewModel.LaRecherche);
            _viewModel.triContact();
        }

        public void BTN_Composer(Object sender, EventArgs e)
        {
            

            Device.OpenUri(new Uri("tel:"));
        

        }
        public void BTN_TousLesContacts_Click(object sender, EventArgs e)
        {
            // Clearing the search first keeps the stored search text consistent with the full
            // list.
            _viewModel.LaRecherche = "";
            _viewModel.RempliClients();
            _viewModel.triContact();

        }
    }
}
