/*
 * Loads TELMotifRappel entries from the shared database into ListeSujet. The two fill methods run
 * different queries, getTypeRappel or getMotifMsg, and each replaces the whole collection, so the
 * last one called decides what is bound.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class ViewModelRappel : ViewModelBase
    {
        
        private ObservableCollection<TELMotifRappel> _listeSujet;
        public ObservableCollection<TELMotifRappel> ListeSujet
        {
            get { return _listeSujet; }
            set
            {
                _listeSujet = value;
                RaisePropertyChanged("ListeSujet");
            }
        }

        //rempli liste dessujet du message rappel
        public void rempliListeRappel()
        {
            var BD = Service.MakeJob.Instance._bd;
            var ApRappel = BD.getTypeRappel();
            // The ObservableCollection constructor throws ArgumentNullException if the query
            // returns null.
            ListeSujet = new ObservableCollection<TELMotifRappel>(ApRappel);
        }

        //rempli liste dessujet du message libre
        public void rempliListeMsg()
        {
            var BD = Service.MakeJob.Instance._bd;
            var ApRappel = BD.getMotifMsg();
            ListeSujet = new ObservableCollection<TELMotifRappel>(ApRappel);
        }

    }
}
