// Stands in for Xam.Plugin.PopupMenu (package not served here): the items are offered as an
// action sheet on the page shown.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Xam.Plugin
{
    public delegate void ItemSelectedEventHandler(string item);

    public class PopupMenu : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IList<string>), typeof(PopupMenu));

        public IList<string> ItemsSource
        {
            get => (IList<string>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public event ItemSelectedEventHandler OnItemSelected;

        // The anchor only places the menu on a phone; the action sheet needs none.
        public async void ShowPopup(View anchor)
        {
            try
            {
                Page page = Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() ?? Application.Current.MainPage;
                string choix = await page.DisplayActionSheet(null, "Annuler", null, ItemsSource?.ToArray() ?? new string[0]);
                if (choix != null && choix != "Annuler")
                    Device.BeginInvokeOnMainThread(() => OnItemSelected?.Invoke(choix));
            }
            catch (Exception)
            {
            }
        }
    }
}
