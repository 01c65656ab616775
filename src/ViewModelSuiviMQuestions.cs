/*
 * Represents one answer option of a follow-up question, filled by ViewModelSuiviM with its code,
 * short description, order, colour text and integer id. ColorChoix and Choix hold the option's
 * display colour name and its selected state. Each setter raises PropertyChanged under its own
 * property name on every assignment.
 */
using GestAIDMobile.Service;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class ViewModelSuiviMQuestions : ViewModelBase
    {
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

        private string _DESCRIPTIONreponse;
        public string DESCRIPTIONreponse
        {
            get { return _DESCRIPTIONreponse; }
            set
            {
                _DESCRIPTIONreponse = value;
                RaisePropertyChanged("DESCRIPTIONreponse");
            }
        }

        private string _ColorChoix;
        public string ColorChoix
        {
            get { return _ColorChoix; }
            set
            {
                _ColorChoix = value;
                RaisePropertyChanged("ColorChoix");
            }
        }

        /// <summary>
        /// Stays false when built; nothing in the builder sets it.
        /// </summary>
        private bool _Choix;
        public bool Choix
        {
            get { return _Choix; }
            set
            {
                _Choix = value;
                RaisePropertyChanged("Choix");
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


        /// <summary>
        /// A text value copied unchanged from the answer row.
        /// </summary>
        private string _AlCouleur;
        public string AlCouleur
        {
            get { return _AlCouleur; }
            set
            {
                _AlCouleur = value;
                RaisePropertyChanged("AlCouleur");
            }
        }

        /// <summary>
        /// Holds the integer ID_SUICODE of the answer row, while SUICODE holds its string code.
        /// </summary>
        private int _INTSUICODEQ;
        public int INTSUICODEQ
        {
            get { return _INTSUICODEQ; }
            set
            {
                _INTSUICODEQ = value;
                RaisePropertyChanged("INTSUICODEQ");
            }
        }
    }
}
