/*
 * Shows a popup with results for one aide code. The constructor stores the code and view model,
 * starts the load without awaiting it, and binds to the view model. The close button pops the
 * popup.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormPLinverse : PopupPage
    {
        private ActivityIndicator ai;
        private StackLayout sl;
        string codeaide;
        ViewModelPLInverse _vm = new ViewModelPLInverse();
        public FormPLinverse(ViewModelPLInverse vm, string codeaide)
        {
            InitializeComponent();
            this.codeaide = codeaide;
            this._vm = vm;
            this.lanceChargement();
            this.BindingContext = this._vm;
        }

        public async void lanceChargement()
        {
            Device.BeginInvokeOnMainThread(() => { _vm.AIVisible = true; _vm.SLVisible = false; });
            // Task.Run keeps the search off the main thread. AIVisible and SLVisible show the
            // activity indicator while it runs and switch to the result layout once it returns.
            await Task.Run(() => { _vm.recherchePLIverse(codeaide); });
            _vm.AIVisible = false;
            _vm.SLVisible = true;
        }

        // FERMER LA FENETRE DE PLINVERSE //
        private void btn_fermer_click(object sender, EventArgs e)
        {
            PopupNavigation.PopAsync(true);
        }
    }
}
