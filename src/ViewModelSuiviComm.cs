/*
 * Builds, for one planning id, a flat list of follow-up entries, each with a code, a description
 * and a comment. RempliSuivicomm reads the follow-up codes linked to Monidplan, fetches the
 * comment rows for each code and the client, and looks up each row's description by its code.
 * Monidplan and client must be set before the call; every entry is a new ViewModelSuiviComm added
 * to listesuivi.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GestAIDMobile.Service;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class ViewModelSuiviComm : ViewModelBase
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

        private string _client;
        public string client
        {
            get { return _client; }
            set
            {
                _client = value;
                RaisePropertyChanged("client");
            }
        }

        private ObservableCollection<ViewModelSuiviComm> _listesuivi;
        public ObservableCollection<ViewModelSuiviComm> listesuivi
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


        private string _COMMENTAIRE;
        public string COMMENTAIRE
        {
            get { return _COMMENTAIRE; }
            set
            {
                _COMMENTAIRE = value;
                RaisePropertyChanged("COMMENTAIRE");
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

        public void RempliSuivicomm()
        {
            var BD = MakeJob.Instance._bd;
            // Numbers entries in creation order from 1 across all codes, so three comment rows
            // spread over two codes get ORDRE 1, 2 and 3.
            int lesfaits = 1;
            listesuivi = new ObservableCollection<ViewModelSuiviComm>();


            var les = BD.getsuivipourunidplan(Monidplan);
            // When no follow-up is linked, listesuivi stays the empty collection created above.
            if (les != null && les.Any())
            {
                foreach (var lesuivi in les)
                {

                    // Reads the backing field _client, which holds the same value as the client
                    // property.
                    var lesChoix = BD.getlesuivicompourunID(lesuivi.SUICODE, _client);
                    foreach (var toto in lesChoix)
                    {
                        var maVM = new ViewModelSuiviComm();

                        var DescrSuivi = BD.getlesuivipourunID(toto.SUICODE);
                        // "NA" stays when no description row exists; with several rows the last
                        // one read wins.
                        maVM.DESCRIPTION = "NA";
                        foreach (var toto2 in DescrSuivi)
                        {

                            maVM.DESCRIPTION = toto2.DESCRIPTION;

                        }
   

                        maVM.COMMENTAIRE = toto.COMMENTAIRE;
                        maVM.SUICODE = toto.SUICODE;
                        maVM.ORDRE = lesfaits;
                        lesfaits++;


                        listesuivi.Add(maVM);



                    }

                }

                // A new sorted copy replaces listesuivi and raises PropertyChanged again; OrderBy
                // is stable, so ties keep insertion order.
                listesuivi = new ObservableCollection<ViewModelSuiviComm>(listesuivi.OrderBy(s => s.ORDRE));
            }
        }
    }
}
