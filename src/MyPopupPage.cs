/*
 * Builds a popup where the user types free text in an editor and confirms it with a button.
 * Clicking it raises OnTextEntered with the editor text and then pops the modal stack, while the
 * back button only pops. Subscribers get the text from the event argument or the public MyEditor
 * field.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class MyPopupPage : PopupPage
    {
        public event EventHandler<string> OnTextEntered;
        public Editor MyEditor;


        private Button OkButton;
        private Label monlabel;

        public MyPopupPage()
        {
            monlabel = new Label
            {
                Text = "Saisie d'informations complémentaire",
                BackgroundColor = Color.Black,
                TextColor = Color.White
            };

            MyEditor = new Editor
            {
                BackgroundColor = Color.GhostWhite,
                HeightRequest = 200,
                TextColor = Color.Black,
                Text = ""
            };

            // The stack layout assigned at the end of the constructor replaces this content.
            Content = new ContentView
            {
                Content = MyEditor
            };

            OkButton = new Button
            {
                BackgroundColor = Color.Teal,
                Text = "Valider",
                TextColor = Color.White
            };

            OkButton.Clicked += OkButton_Clicked;
            var MyStackLayout = new StackLayout { BackgroundColor = Color.Black };
            MyStackLayout.Children.Add(monlabel );
            MyStackLayout.Children.Add(MyEditor);
            MyStackLayout.Children.Add(OkButton);
            this.Content = MyStackLayout;

        }

        void OkButton_Clicked(object sender, EventArgs e)
        {
            var result = MyEditor.Text;
            // Handlers run before the pop starts, while the popup is still shown.
            OnTextEntered?.Invoke(this, result);
            this.Navigation.PopModalAsync();
        }

        /// <summary>
        /// Pops the popup itself and returns true, so default back handling does not also run.
        /// </summary>
        protected override bool OnBackButtonPressed()
		{
			Navigation.PopModalAsync();
			return true;
		}

    }
}
