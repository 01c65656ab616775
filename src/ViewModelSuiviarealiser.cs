/*
 * Lists, for one planning id, follow-up items with their code, description and order.
 * RempliSuivitodo reads the codes linked to Monidplan, adds one ViewModelSuiviarealiser per row
 * found for each code, and sorts the list by ORDRE. Monidplan must be set before the call, and the
 * same class serves as page model and as each item.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GestAIDMobile.Service;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class ViewModelSuiviarealiser : ViewModelBase
    {
        private int _Monidplan;
        public int Monidplan
        {
            get { return _Monidplan; }
            set
            {
                _Monidplan = value;
                RaisePropertyChanged("Monidplan");
            }
        }

        private ObservableCollection<ViewModelSuiviarealiser> _listesuivi;
        public ObservableCollection<ViewModelSuiviarealiser> listesuivi
        {
            get { return _listesuivi; }
            set
            {
                _listesuivi = value;
                RaisePropertyChanged("listesuivi");
            }
        }

        private string _SUICODE;
        public string SUICODE
        {
            get { return _SUICODE; }
            set
            {
                _SUICODE = value;
                RaisePropertyChanged("SUICODE");
            }
        }

        private string _DESCRIPTION;
        public string DESCRIPTION
        {
            get { return _DESCRIPTION; }
            set
            {
                _DESCRIPTION = value;
                RaisePropertyChanged("DESCRIPTION");
            }
        }

        private int _ORDRE;
        public int ORDRE
        {
            get { return _ORDRE; }
            set
            {
                _ORDRE = value;
                RaisePropertyChanged("ORDRE");
            }
        }
        public void RempliSuivitodo()
        {
            var BD = MakeJob.Instance._bd;

            // Replaced on every call, so an unset or unknown Monidplan gives an empty list rather
            // than the previous one.
            listesuivi = new ObservableCollection<ViewModelSuiviarealiser>();

            

            var les = BD.getsuivipourunidplan(Monidplan);
            if (les != null && les.Any())
            {
                foreach (var lesuivi in les)
                {

                    var lesChoix = BD.getlesuivipourunID(lesuivi.SUICODE);
                    foreach (var toto in lesChoix)
                    {
                        var maVM = new ViewModelSuiviarealiser();
                        maVM.DESCRIPTION = toto.DESCRIPTION;
                        maVM.SUICODE = toto.SUICODE;
                        // ORDRE is copied from the row and drives the sort below.
                        maVM.ORDRE = toto.ORDRE;


                        listesuivi.Add(maVM);

                    }

                    // Runs once per follow-up code, each time sorting everything gathered so far.
                    // If code A gives orders 3 and 1 and code B gives 2, the list reads 1, 3 after
                    // A and 1, 2, 3 after B; ties keep insertion order.
                    listesuivi = new ObservableCollection<ViewModelSuiviarealiser>(listesuivi.OrderBy(s => s.ORDRE));
                }
            }
        }
    }
}
