/*
 * List cell that can delete its message from the shared database and opens web links from its
 * WebView outside the app.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GestAIDMobile.Service;

namespace GestAIDMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IncomingViewCell : ViewCell
    {
        public IncomingViewCell()
        {
           
            InitializeComponent();
        }

        public void OnDelete(object sender, EventArgs e)
        {
            ClassDataBD bd = MakeJob.Instance._bd;
            bd.delMsg(((TELMsg)sender).ID);
        }

        void OnWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            try
            {
                // Only http and https links leave the WebView: Device.OpenUri opens them and the
                // in-cell navigation is cancelled. Other URLs load in place, and errors are
                // ignored.
                if (e.Url.StartsWith("https://") || e.Url.StartsWith("http://"))
                {
                    Device.OpenUri(new Uri(e.Url));
                    e.Cancel = true;
                }
            }
            catch {; }
        }
    }
}
