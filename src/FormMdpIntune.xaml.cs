/*
 * Popup with two buttons: one closes it, the other asks the platform's INativePages service to
 * start the portal app and then closes it.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormMdpIntune : PopupPage
    {
        public FormMdpIntune()
        {
            InitializeComponent();
        }

        private void Btn_Fermer_click(System.Object sender, System.EventArgs e)
        {
            // Not awaited, so the handler returns before the popup has finished closing.
            PopupNavigation.PopAsync();
        }

        /// <summary>
        /// Opens the device-management portal app, then closes the popup.
        /// </summary>
        private async void Btn_Portail_click(System.Object sender, System.EventArgs e)
        {
            DependencyService.Get<INativePages>().StartAc();
            await PopupNavigation.PopAsync();
        }
    }
}
