/*
 * Fills the display strings of an information screen: the device identifier, the battery level,
 * the app version and the name of the structure read from the local store. All values are computed
 * in one call to rempliIMEI, and each property raises a change notification when it is assigned.
 */
using GestAIDMobile.Service;
using System;
using System.Linq;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class ViewModelApropos : ViewModelBase
    {
        private string _iMEI;
        private string _bat;
        private string _mastruct;
        private string _version;

        public string IMEI
        {
            get { return _iMEI; }
            set
            {
                _iMEI = value;
                RaisePropertyChanged("IMEI");
            }
        }

        public string bat
        {
            get { return _bat; }
            set
            {
                _bat = value;
                RaisePropertyChanged("bat");
            }
        }

        public string mastruct
        {
            get { return _mastruct; }
            set
            {
                _mastruct = value;
                RaisePropertyChanged("mastruct");
            }
        }

        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
                RaisePropertyChanged("Version");
            }
        }

        /// <summary>
        /// Only the store lookup sits inside the try, so a failure while reading the identifier,
        /// battery or version propagates to the caller. The version number is prefixed with "5.",
        /// so "12" gives "Version  :   5.12".
        /// </summary>
        public void rempliIMEI()
        {
            var imei = Xamarin.Forms.DependencyService.Get<IWebService>().GetIndentifier();
            IMEI = "IMEI: " + imei;
            var battery = new XLabs.Platform.Device.Battery();
            bat = "Niveau batterie :" + battery.Level.ToString().TrimEnd() + "%";
            var ver = DependencyService.Get<IAppVersion>().GetVersionNumber();
            Version = "Version  :   5." + ver;
            try
            {
                var unmaterielws = MakeJob.Instance._bd.gettelws();
                if (unmaterielws != null)
                {
                    mastruct = unmaterielws.NomStruct;
                    // The check is case-sensitive and appends " - SSL" to the identifier text
                    // already set. If WebService is null, the catch runs and resets mastruct to ""
                    // even though it was just assigned.
                    if (unmaterielws.WebService.Contains("https"))
                    {
                        IMEI += " - SSL";
                    }
                }

            }
            catch (Exception)
            {

                mastruct = "";
            }

            

        }
    }
}
