/*
 * List cell whose layout and bindings come entirely from its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingViewCell : ViewCell
    {
		public OutgoingViewCell ()
		{
			InitializeComponent ();
		}
	}
}
