/*
 * Builds a questionnaire for one planning id. RempliSuivitodo reads the follow-up codes linked to
 * Monidplan, creates one ViewModelSuiviM per question row found for each code, and gives each
 * question a listesuiviChoix of ViewModelSuiviMQuestions answer options loaded by that question's
 * SUICODE. The chosen answer is held in SUICODEchoisi, SUICODEchoisiID and DESCRIPTIONchoisi;
 * Commentairequestion is a free bindable value. The same class serves as the page model owning
 * listesuivi and as each question inside it, so Monidplan must be set on the page instance before
 * the call.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GestAIDMobile.Service;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class ViewModelSuiviM : ViewModelBase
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

        private ObservableCollection<ViewModelSuiviM> _listesuivi;
        public ObservableCollection<ViewModelSuiviM> listesuivi
        {
            get { return _listesuivi; }
            set
            {
                _listesuivi = value;
                RaisePropertyChanged("listesuivi");
            }
        }

        private ObservableCollection<ViewModelSuiviMQuestions> _listesuiviChoix;
        public ObservableCollection<ViewModelSuiviMQuestions> listesuiviChoix
        {
            get { return _listesuiviChoix; }
            set
            {
                _listesuiviChoix = value;
                RaisePropertyChanged("listesuiviChoix");
            }
        }

        private string _Commentairequestion;
        public string Commentairequestion
        {
            get { return _Commentairequestion; }
            set
            {
                _Commentairequestion = value;
                RaisePropertyChanged("Commentairequestion");
            }
        }

        private string _Plecode;
        public string PLecode
        {
            get { return _Plecode; }
            set
            {
                _Plecode = value;
                RaisePropertyChanged("PLecode");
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


        private string _SUICODEchoisi;
        public string SUICODEchoisi
        {
            get { return _SUICODEchoisi; }
            set
            {
                _SUICODEchoisi = value;
                RaisePropertyChanged("SUICODEchoisi");
            }
        }

        private int _SUICODEchoisiID;
        public int SUICODEchoisiID
        {
            get { return _SUICODEchoisiID; }
            set
            {
                _SUICODEchoisiID = value;
                RaisePropertyChanged("SUICODEchoisiID");
            }
        }

        private string _DESCRIPTIONchoisi;
        public string DESCRIPTIONchoisi
        {
            get { return _DESCRIPTIONchoisi; }
            set
            {
                _DESCRIPTIONchoisi = value;
                RaisePropertyChanged("DESCRIPTIONchoisi");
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

            // Replaced on every call, so a Monidplan with no linked follow-up gives an empty list.
            listesuivi = new ObservableCollection<ViewModelSuiviM>();



            var les = BD.getsuivipourunidplan(Monidplan);
            if (les != null && les.Any())
            {
                foreach (var lesuivi in les)
                {

                    var lesChoix = BD.getlesuivipourunID(lesuivi.SUICODE);
                    foreach (var toto in lesChoix)
                    {
                        var maVM = new ViewModelSuiviM();
                        // PLecode comes from the outer follow-up row, not from the question row.
                        maVM.PLecode = lesuivi.plecode;


                        maVM.DESCRIPTION = toto.DESCRIPTION;
                        maVM.SUICODE = toto.SUICODE;
                        // ORDRE is taken from the question row and drives the sort below.
                        maVM.ORDRE = toto.ORDRE;
                        //initialise pour l'instant
                        maVM.SUICODEchoisi = "";
                        maVM.SUICODEchoisiID = 0;

                        //créer le sous viewmodèle des choix
                        maVM.listesuiviChoix = new ObservableCollection<ViewModelSuiviMQuestions>();
                        //on va chercher la table suivi question qui est spécifique à chaque question
                        var lesChoixQ = BD.getlesuivilistechoixunID(toto.SUICODE);
                        // Each option copies AlCouleur, the short description as
                        // DESCRIPTIONreponse, ORDRE, SUICODE and the integer ID_SUICODE as
                        // INTSUICODEQ. Options are added in query order and are not sorted by
                        // their ORDRE.
                        foreach (var toto2 in lesChoixQ)
                        {

                            var sunViewModel = new ViewModelSuiviMQuestions();
                            sunViewModel.AlCouleur = toto2.AlCouleur;
                            sunViewModel.DESCRIPTIONreponse = toto2.DESCCOURT;
                            sunViewModel.ORDRE = toto2.ORDRE;
                            sunViewModel.SUICODE = toto2.SUICODE;
                            sunViewModel.INTSUICODEQ = toto2.ID_SUICODE;

                            // Every option starts as "White" with Choix left false, meaning
                            // nothing is selected yet.
                            sunViewModel.ColorChoix = "White";


                            maVM.listesuiviChoix.Add(sunViewModel);
                            //Fin sous viewmodèle
                        }

                        listesuivi.Add(maVM);



                    }



                    // The sort runs inside the outer loop, so listesuivi is rebuilt once per
                    // follow-up code. Each pass covers everything added so far, so the final list
                    // is ordered by ORDRE across all codes, and equal values keep insertion order
                    // because OrderBy is stable.
                    listesuivi = new ObservableCollection<ViewModelSuiviM>(listesuivi.OrderBy(s => s.ORDRE));

                }
            }
        }
    }
}
