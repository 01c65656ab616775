/*
 * Popup page that calls remplihistoptg on the supplied view model, then makes that view model the
 * binding source for its XAML.
 */
using Rg.Plugins.Popup.Pages;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupHistoPtg : PopupPage
    {
        ViewmodelHistoptg _viewmodel;
        public PopupHistoPtg(ViewmodelHistoptg vm)
        {
            InitializeComponent();
            _viewmodel = vm;
            // Runs before BindingContext is set, so bindings first read the state this call
            // leaves.
            _viewmodel.remplihistoptg();
            BindingContext = _viewmodel;
        }
    }
}
