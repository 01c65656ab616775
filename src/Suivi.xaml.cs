/*
 * Shows one question of a follow-up questionnaire, bound to a SuiviViewModel given by the caller,
 * and turns taps on its choice list into an answer. A tap clears the marks on every choice of
 * CurrentQuestion, marks the tapped one and copies its text, code and id into the question. The
 * list selection is then cleared, so tapping the same choice again raises the event again. The
 * switch handler keeps at most one choice switched on among the items shown in LLISTEDECHOIX.
 */
using Xamarin.Forms;


namespace GestAIDMobile
{
    public partial class SuiviPage : ContentPage
    {
        public SuiviViewModel monview;

        public SuiviPage(SuiviViewModel _monview)
        {
            InitializeComponent();
            monview = _monview;
            BindingContext = monview;
        }
        void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return; //ItemSelected is called on deselection, which results in SelectedItem being set to null

            // Resetting every choice first leaves exactly one choice of the question marked green
            // after the tap.
            for (int i = 0; i < monview.CurrentQuestion.listesuiviChoix.Count; i++)
            {
                monview.CurrentQuestion.listesuiviChoix[i].Choix = false;
                monview.CurrentQuestion.listesuiviChoix[i].ColorChoix = "White";
            }
            ViewModelSuiviMQuestions selectedSuivi = e.SelectedItem as ViewModelSuiviMQuestions;
            monview.CurrentQuestion.DESCRIPTIONchoisi = selectedSuivi.DESCRIPTIONreponse;
            monview.CurrentQuestion.SUICODEchoisi = selectedSuivi.SUICODE;
            // ValiderCommand treats a question as answered only when this id is non-zero.
            monview.CurrentQuestion.SUICODEchoisiID = selectedSuivi.INTSUICODEQ;
            selectedSuivi.ColorChoix = "Green";
            selectedSuivi.Choix = true;

            ((ListView)sender).SelectedItem = null;
        }
        /// <summary>
        /// Reacts only when a switch is turned on. It compares each item with the switch's
        /// BindingContext, the item of that row, and turns off every other item. Turning a switch
        /// off changes nothing here.
        /// </summary>
        void OnToggled(object sender, ToggledEventArgs e)
        {
            var toggle = sender as Switch;

            if (toggle != null && e.Value)
            {
                foreach (ViewModelSuiviMQuestions aquestion in LLISTEDECHOIX.ItemsSource)
                {
                    if (aquestion != null)
                    {
                        if (!aquestion.Equals(toggle.BindingContext))
                            aquestion.Choix = false;
                    }
                }

            }

        }

    }



}
