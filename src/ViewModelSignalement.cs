/*
 * Declares an internal view model with no members beyond its base.
 */
using Xamarin.Forms;

namespace GestAIDMobile
{
    class ViewModelSignalement : ViewModelBase
    {
        
    }
}
