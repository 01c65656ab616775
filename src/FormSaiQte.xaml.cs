/*
 * The validate button copies the entry's text into the view model's NbSaiQte and then runs the
 * back-button handler to leave the page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    public partial class FormSaiQte : ContentPage
    {
        ViewModelActes _viewmodel;
        Entry _entre;
        public Entry entre { get; set; }
        public FormSaiQte(ViewModelActes vma)
        {
            InitializeComponent();
            _viewmodel = vma;
        }

        void BTN_Valider_Click(object sender, EventArgs e)
        {
            entre = entry;            
            // The text is passed as a raw string, so it is not parsed or checked here.
            _viewmodel.NbSaiQte = entre.Text;
            
            OnBackButtonPressed();
        }
    }
}
