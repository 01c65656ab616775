/*
 * Drives a questionnaire that belongs to one plan. The plan constructor loads the questions
 * through ViewModelSuiviM.RempliSuivitodo, copies them into Questions and shows the first one.
 * SuivantCommand and PrecCommand move indexval by one step and set CurrentQuestion to match. The
 * page writes each answer into CurrentQuestion. ValiderCommand refuses to save until every
 * question has a non-zero SUICODEchoisiID. It then stores one row per question under the helper's
 * code, asks the background service to process "SENDSUIVI" and closes the modal page.
 */
using GestAIDMobile.Service;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class SuiviViewModel : ObservableObject
    {
        #region Public Variables

        public int mondiplan;
        #endregion

        #region Private Variables

        ObservableCollection<ViewModelSuiviM> _questions;
        /// <summary>
        /// Position of CurrentQuestion in Questions. Only the constructor and the two navigation
        /// commands change it, and they always keep it in step with CurrentQuestion.
        /// </summary>
        public int indexval;
        ViewModelSuiviM _currentQuestion;

        #endregion

        #region Commands

        public ICommand ToggledCommand { get; private set; }

        #endregion

        #region Public Properties

        public ObservableCollection<ViewModelSuiviM> Questions
        {
            get { return _questions; }
            set
            {
                _questions = value;
                RaisePropertyChanged("Questions");
            }
        }


        /// <summary>
        /// Only this constructor assigns ToggledCommand. It leaves Questions null, so
        /// SuivantCommand's try/catch absorbs the null access, and PrecCommand does nothing while
        /// indexval is 0.
        /// </summary>
        public SuiviViewModel()
        {
            this.ToggledCommand = new Command<SuiviViewModel>(this.OnToggled);
        }
        private void OnToggled(SuiviViewModel item)
        {
        }
        public ViewModelSuiviM CurrentQuestion
        {
            get { return _currentQuestion; }
            set
            {
                _currentQuestion = value;
                RaisePropertyChanged("CurrentQuestion");

            }
        }

        ViewModelSuiviM _QetR;
        /// <summary>
        /// Questions is created before the try, so it is never null afterwards. If loading fails,
        /// or the list is empty (Questions[0] throws), the empty catch leaves CurrentQuestion null
        /// and the page shows no question.
        /// </summary>
        public SuiviViewModel(int _planID)
        {
            Questions = new ObservableCollection<ViewModelSuiviM>();

            try
            {
                _QetR = new ViewModelSuiviM();
                _QetR.Monidplan = _planID;
                _QetR.RempliSuivitodo();
                indexval = 0;
                foreach (ViewModelSuiviM p in _QetR.listesuivi)
                {
                    Questions.Add(p);
                }
                
                CurrentQuestion = Questions[indexval];
            }
            catch { }
        }
        #endregion

        #region Command
        /// <summary>
        /// Each read of the property builds a new Command. It moves forward only while a next item
        /// exists. With 3 questions and indexval 2, the check 3 &lt;= 2 fails and nothing changes.
        /// </summary>
        public ICommand SuivantCommand
        {
            get
            {
                return new Command(() =>
                {
                    try
                    {
                        if (indexval + 1 <= Questions.Count - 1)
                        {
                            int tmp = indexval + 1;
                            indexval++;
                            if (tmp <= Questions.Count - 1)
                                CurrentQuestion = Questions[tmp];
                        }
                    }
                    catch { }
                }
                );
            }
        }

        /// <summary>
        /// It moves back only when indexval is at least 1, so from the first question it does
        /// nothing.
        /// </summary>
        public ICommand PrecCommand
        {
            get
            {
                return new Command(() =>
                 {
                     if (indexval - 1 >= 0)
                     {
                         int tmp = indexval - 1;
                         if (tmp < 0) { tmp = 0; }
                         indexval--;
                         CurrentQuestion = Questions[tmp];
                     }
                 }
                );
            }
        }

        /// <summary>
        /// Picks the helper code: CodeAidant if it is not blank after trimming, otherwise
        /// TempCodeAidant if it is not blank, otherwise an empty string, which is also the result
        /// when there is no config. The chosen value is used untrimmed: "" with "A12 " gives "A12
        /// ".
        /// </summary>
        public ICommand ValiderCommand
        {
            get
            {
                return new Command(() =>
                {
                    var mabase = MakeJob.Instance._bd;
                    var codestruct = mabase.gettelws().codestruct.TrimEnd();
                    TelConfig tb = mabase.GetTelConfig();
                    string codeaidant = "";
                    if (tb != null)
                    {
                        if (tb.CodeAidant.TrimEnd() == "")
                        {
                            if (tb.TempCodeAidant.TrimEnd() != "")
                                codeaidant = tb.TempCodeAidant;
                        }
                        else
                            codeaidant = tb.CodeAidant;
                    }
                    // A single unanswered question cancels the whole save: no row is written and
                    // the page stays open.
                    foreach (ViewModelSuiviM p in Questions)
                    {
                        if (p.SUICODEchoisiID == 0)
                        {
                            //retour si une question n'est pas repondue
                            return;
                        }
                    }
                    foreach (ViewModelSuiviM p in Questions)
                    {
                        if (p.SUICODEchoisiID != 0)
                        {
                            mabase.insertsuivitosend(codeaidant, p.PLecode, p.SUICODE, 0, p.Commentairequestion, p.SUICODEchoisi.ToString(), p.SUICODEchoisiID);
                        }
                    }
                    // This runs after all rows are inserted, so the "SENDSUIVI" request can see
                    // them. PopModalAsync is not awaited and assumes this page was pushed modally.
                    var ws = new Droid.BKGservice();
                    ws.doselectrefresh("SENDSUIVI");
                    //fermer la fenêtre
                    Application.Current.MainPage.Navigation.PopModalAsync();
                }
                );
            }
        }
        #endregion

        #region Private Methods



        #endregion


    }
}
