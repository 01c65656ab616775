/*
 * Adds the Default theme dictionary to the application's merged resources; the themeName argument
 * is not read.
 */
using Xamarin.Forms;

namespace GestAIDMobile.Interface
{
    public class ThemeManager
    {
        public static void ChangeTheme(string themeName)
        {
            Application.Current.Resources.MergedDictionaries.Add(new Themes.Default());
            
        } 
    }
}
