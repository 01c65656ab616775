/*
 * Fetches one planning record for a given code through the web service configured in the local
 * database and formats it into the bindable Inter text. AIVisible and SLVisible are bindable flags
 * not set here, and every setter raises PropertyChanged under its property's name.
 */
using System;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class ViewModelPLInverse : ViewModelBase
    {
        private string _inter;
        public string Inter
        {
            get { return _inter; }
            set
            {
                _inter = value;
                RaisePropertyChanged("Inter");
            }
        }
        private bool _aivisible;
        public bool AIVisible
        {
            get { return _aivisible; }
            set
            {
                _aivisible = value;
                RaisePropertyChanged("AIVisible");
            }
        }
        private bool _slVisible;
        public bool SLVisible
        {
            get { return _slVisible; }
            set
            {
                _slVisible = value;
                RaisePropertyChanged("SLVisible");
            }
        }

        public void recherchePLIverse(string codeaide)
        {
            var BD = Service.MakeJob.Instance._bd;

            var ws = BD.gettelws();
            // When gettelws returns null nothing is fetched and Inter keeps its previous value.
            if (ws != null)
            {
                try
                {
                    Droid.webgestaid.Service1 webService = new Droid.webgestaid.Service1();
                    //utilisation de celui du Web dans les préférences
                    webService.Url = ws.WebService;
                    Droid.BKGservice BKGws = new Droid.BKGservice();
                    // Reading .Result blocks the calling thread until the phone ID task completes.
                    string codephone = BKGws.getID_android_phone().Result;
                    string codestruct = ws.codestruct.TrimEnd();
                    string unplaninverse = BKGws.getPLInverse(BD, webService, codestruct, codeaide, codephone);
                    // The reply must hold a start and an end timestamp separated by a tab.
                    string[] values = unplaninverse.Split('\t');
                    string ret;
                    try
                    {
                        string deb = values[0];
                        string fin = values[1];
                        // The first 10 characters of the start are kept, then characters 11 to 15
                        // of the start and of the end. For two timestamps whose characters 11–15
                        // are 08:30 and 10:00, this gives "<first ten chars> de 08:30 à 10:00".
                        ret = deb.Remove(10) + " de " + deb.Substring(11).Remove(5) + " à " + fin.Substring(11).Remove(5);
                    }
                    catch
                    {
                        // An empty or tab-less reply (a single field) or a value too short for
                        // Remove/Substring lands here instead of throwing.
                        ret = "Aucune information trouvée";
                    }

                    Inter = ret;

                }
                catch (Exception)
                {
                    // A failure while creating the service objects or calling them shows a network
                    // error in Inter.
                    Inter = "Erreur réseau";
                }
            }
        }
      
    }
}
