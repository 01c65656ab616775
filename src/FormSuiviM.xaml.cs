/*
 * Builds in code a questionnaire page that shows one follow-up question at a time from the view
 * model's listesuivi, with its answer choices in a picker. maspositiondanslederoule holds the
 * current position. The constructor shows the entry at index 0. Next and Retour move the position
 * by one within the list bounds. They rewrite the same label and picker in place and build no new
 * views. Valider pops the page from the modal stack and completes tcs.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Collections.Generic;
using Xamarin.Forms.Xaml;
using GestAIDMobile.Service;
using NLog;

namespace GestAIDMobile
{
    public partial class FormSuiviM : ContentPage
    {
        int currentQuestionIndex = 0;
        ViewModelSuiviM _vm;
        int maspositiondanslederoule;

        Dictionary<string, string> selectedAnswers = new Dictionary<string, string>();
        TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

        public FormSuiviM(ViewModelSuiviM VM)
        {
            InitializeComponent();
            _vm = VM;

            // Loads listesuivi. The constructor then reads index 0 directly, so the list needs at
            // least one entry here or the indexing throws.
            _vm.RempliSuivitodo();

            // Create the first question layout
            StackLayout firstQuestionLayout = new StackLayout
            {
                BackgroundColor = Color.Black
            };

            // Child 0 of the root layout; Next and Retour find the question label by this
            // position.
            Label option0 = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 24,
                Text = _vm.listesuivi[maspositiondanslederoule].DESCRIPTION
            };
            firstQuestionLayout.Children.Add(option0);

            // Child 1 of the root layout, holding the picker as its own child 0 and the caption
            // below it. The navigation handlers cast by these positions, so reordering children
            // breaks them.
            StackLayout secondQuestionLayout = new StackLayout
            {
                BackgroundColor = Color.Black
            };

            Picker picker = new Picker
            {
                Title = " Choisir une réponse dans la liste:"
            };
            // The picker is filled with the choices of the question at position 0. Next and
            // Previous reload it.
            for (int i =0;i< _vm.listesuivi[maspositiondanslederoule].listesuiviChoix.Count; i++)
                picker.Items.Add(_vm.listesuivi[maspositiondanslederoule].listesuiviChoix[i].DESCRIPTIONreponse);

            secondQuestionLayout.Children.Add(picker);
            secondQuestionLayout.IsVisible = true;

            Label option1 = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 24,
                Text = "Information complémentaire"
            };
            secondQuestionLayout.Children.Add(option1);

            firstQuestionLayout.Children.Add(secondQuestionLayout);


          

            Grid grid = new Grid
            {
                RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto }
            },
                ColumnDefinitions =
            {
                new ColumnDefinition { Width = new GridLength(100) },
                new ColumnDefinition { Width = new GridLength(100) }
            }
            };

            Button nextButton = new Button
            {
                Text = "Suivant",
                BackgroundColor = Color.FromHex("#98FB98"),
                CornerRadius = 10,
                HeightRequest = 60
            };
            nextButton.Clicked += NextButton_Clicked;

            Button backButton = new Button
            {
                Text = "Retour",
                BackgroundColor = Color.FromHex("#FFA07A"),
                CornerRadius = 10,
                HeightRequest = 60
            };
            backButton.Clicked += PreviousButton_Clicked;

            Button validButton = new Button
            {
                Text = "Valider",
                BackgroundColor = Color.FromHex("#ADD8E6"),
                CornerRadius = 10,
                HeightRequest = 60
            };
            validButton.Clicked += SubmitButton_Clicked;

            // Children.Add takes column then row, so Retour sits at column 0 row 1 and Suivant at
            // column 1 row 1. Valider goes to column 0 row 2, beyond the two declared rows, so the
            // grid adds that row itself.
            grid.Children.Add(backButton, 0, 1);
            grid.Children.Add(nextButton, 1, 1);
            grid.Children.Add(validButton, 0, 2);

            firstQuestionLayout.Children.Add(grid);

            // The root layout becomes the page content, which is how the handlers reach it again
            // through Content.
            Content = firstQuestionLayout;
        }

        void myPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        void NextButton_Clicked(object sender, EventArgs e)
        {
            // Stops at the last entry: with 3 questions, position 2 is the end and a tap leaves it
            // at 2.
            if (maspositiondanslederoule >= _vm.listesuivi.Count - 1)
                return;

            maspositiondanslederoule++;

            StackLayout currentLayout = Content as StackLayout;
            if (currentLayout != null)
            {
                View first = currentLayout.Children[0];
                // The label and every nested StackLayout stay shown.
                first.IsVisible = true;
                Label lblquestion = currentLayout.Children[0] as Label;
                if (lblquestion != null)
                {
                    lblquestion.Text = _vm.listesuivi[maspositiondanslederoule].DESCRIPTION;
                }

                // Cast by position: root child 1 is the nested layout and its child 0 is the
                // picker. Its items are cleared and refilled with the new question's choices.
                Picker mypicker = ((StackLayout)currentLayout.Children[1]).Children[0] as Picker;
                mypicker.Items.Clear();
                foreach (var choix in _vm.listesuivi[maspositiondanslederoule].listesuiviChoix)
                    mypicker.Items.Add(choix.DESCRIPTIONreponse);

                // Among the root's children only the nested layout is a StackLayout, so this loop
                // affects just that one; the grid is a Grid and is skipped.
                for (int i = 0; i < currentLayout.Children.Count; i++)
                {
                    StackLayout sl = currentLayout.Children[i] as StackLayout;
                    if (sl != null) sl.IsVisible = true;
                }
            }
        }

        void PreviousButton_Clicked(object sender, EventArgs e)
        {
            // Stops at the first entry, so the position never goes below 0.
            if (maspositiondanslederoule <= 0)
                return;

            maspositiondanslederoule--;

            StackLayout currentLayout = Content as StackLayout;
            if (currentLayout != null)
            {
                View first = currentLayout.Children[0];
                first.IsVisible = true;
                Label lblquestion = currentLayout.Children[0] as Label;
                if (lblquestion != null)
                {
                    lblquestion.Text = _vm.listesuivi[maspositiondanslederoule].DESCRIPTION;
                }

                // Same positional lookup as Next: the picker is reloaded with the choices of the
                // earlier question.
                Picker mypicker = ((StackLayout)currentLayout.Children[1]).Children[0] as Picker;
                mypicker.Items.Clear();
                foreach (var choix in _vm.listesuivi[maspositiondanslederoule].listesuiviChoix)
                    mypicker.Items.Add(choix.DESCRIPTIONreponse);

                for (int i = 0; i < currentLayout.Children.Count; i++)
                {
                    StackLayout sl = currentLayout.Children[i] as StackLayout;
                    if (sl != null) sl.IsVisible = true;
                }
            }
        }

        async void SubmitButton_Clicked(object sender, EventArgs e)
        {
            // Assumes this page was pushed modally; PopModalAsync removes the top modal page.
            await Navigation.PopModalAsync();


            // The result is set only after the modal page is popped; a second tap leaves it set.
            tcs.TrySetResult(true);
        }




    }

}
