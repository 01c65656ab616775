/*
 * Xamarin.Forms resource dictionary whose entries are loaded from its XAML markup.
 */
using Xamarin.Forms;

namespace GestAIDMobile.Themes
{
    public partial class Default : ResourceDictionary
    {
        public Default()
        {
            // Loads the XAML-defined resources; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
