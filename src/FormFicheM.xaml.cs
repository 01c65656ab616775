using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    /// <summary>
    /// Page d'affichage de la fiche aidé.
    /// </summary>
    public partial class FormFicheM : ContentPage
    {
        private ViewModelFicheM _viewmodel;
        private string _aide;
        /// <summary>
        /// Constructeur du la page où il existe deux cas possibles :
        /// Si on a déjà les infos complémentaire, on les remplit dans le viewmodel
        /// Pas besoin de faire de recherche
        /// </summary>
        public FormFicheM(ViewModelFicheM vm, string aide)
        {
            InitializeComponent();
            _viewmodel = vm;
            _aide = aide;
            _viewmodel.rempliinfo(_aide);
            try
            {
                _viewmodel.rempliinfoCompl(_aide);
            }
            catch (Exception)
            {

            }

            BindingContext = _viewmodel;
        }

        /// <summary>
        /// Touche bouton "Informations compléementaire"
        /// Le bouton est désactivé le temps de la recherche,
        /// on affiche un accivity indicator à la place.
        /// On cherche sur le serveur plutot qu'avec une hypothétique mauvaise version de la base.
        /// Ensuite on rempli le viewmodel des infos complémentaires et on les affiche.
        /// </summary>
        private async void Btn_InfoComplementaires_Click(object sender, EventArgs e)
        {
            // The button is hidden and the indicator shown while the server lookup runs, so it
            // cannot be started twice.
            Device.BeginInvokeOnMainThread(() =>
            {
                (sender as Button).IsVisible = false;
                ActivityIndicator ai = this.FindByName<ActivityIndicator>("AI");
                ai.IsVisible = true;
                ai.IsRunning = true;
            });
            // The lookup and refill run off the UI thread; any exception is swallowed, and the
            // button comes back either way.
            await System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    _viewmodel.chercheInfoCompl(_aide);
                    _viewmodel.rempliinfoCompl(_aide);
                }
                catch (Exception)
                {
                }
            });
            (sender as Button).IsVisible = true;
            // After the await the code resumes on the UI thread, so these controls are updated
            // there.
            ActivityIndicator ai2 = this.FindByName<ActivityIndicator>("AI");
            ai2.IsVisible = false;
            ai2.IsRunning = false;
        }
    }
}
