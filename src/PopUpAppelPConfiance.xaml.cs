/*
 * Shows a popup that has the shared view model fill its numbers for the given code, binds to it,
 * and dials tel1 or tel2 through a platform phone-call service obtained from DependencyService;
 * another button closes it.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PopUpAppelPConfiance : PopupPage
	{
		public string aide;
        private ViewModelFicheM _viewmodel;
        public PopUpAppelPConfiance(ViewModelFicheM vm, string codeaide)
		{
            
            InitializeComponent();
			aide = codeaide;

            _viewmodel = vm;
            // The fill runs before BindingContext is set, so the bindings first read values
            // already loaded for this code.
            _viewmodel.rempliPConfiance(aide);

            BindingContext = _viewmodel;


        }

		void Button_Clicked(object sender, EventArgs e)
		{
            // Removes the topmost popup from the plugin's stack; the returned task is not awaited.
            Rg.Plugins.Popup.Services.PopupNavigation.PopAsync();

        }

        void Button_Clicked_tel1(object sender, EventArgs e)
        {
            try
            {

                appelleNum(_viewmodel.tel1);
            }
            catch { }
        }

        void Button_Clicked_tel2(object sender, EventArgs e)
        {
            try
            {
                appelleNum(_viewmodel.tel2);
            }
            catch { }
        }

        /// <summary>
        /// Any exception while resolving the service or dialling is caught here, so the popup stays
        /// open and shows nothing.
        /// </summary>
        private void appelleNum(string numero)
        {
            try
            {
                DependencyService.Get<IPhoneCall>().MakeQuickCall(numero);
            }
            catch
            {

            }
        }

    }
}
