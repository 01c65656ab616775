// Stands in for XLabs.Forms' ImageButton (package not served here): a plain Button.
namespace XLabs.Forms.Controls
{
    public class ImageButton : Xamarin.Forms.Button
    {
    }
}
