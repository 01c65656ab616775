/*
 * Holds three bindable strings. rempliDebfin turns a one-letter code into the label shown in
 * Debfin, and Envoimsg starts as an empty string rather than null.
 */
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class ViewModelPtgDiffere : ViewModelBase
    {
        private string _debfin;
        public string Debfin
        {
            get { return _debfin; }
            set
            {
                _debfin = value;
                RaisePropertyChanged("Debfin");
            }
        }
        private string _heure;
        public string Heure
        {
            get { return _heure; }
            set
            {
                _heure = value;
                RaisePropertyChanged("Heure");
            }
        }

        private string _envoiemsg = "";
        public string Envoimsg
        {
            get { return _envoiemsg; }
            set
            {
                _envoiemsg = value;
                RaisePropertyChanged("Envoimsg");
            }
        }

        public void rempliDebfin(string df)
        {
            // Only exactly "D" selects the start label; anything else, including null or a
            // lowercase "d", gives the end label.
            if (df == "D")
            {
                Debfin = "Pointage de début";
            }
            else
            {
                Debfin = "Pointage de fin";
            }


        }
      
    }
}
