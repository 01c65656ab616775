/*
 * One type plays two roles. An instance built with a plan code and date acts as the screen model:
 * it owns the catalogue lists (Actes, Signalements) and the user's picks (ViewActe,
 * viewSignalement). Instances built without arguments are rows that only carry the act fields or
 * the SIG fields plus a colour. Each fill method reads records from MakeJob.Instance._bd, wraps
 * each one in a new row and replaces the whole collection. The selection methods then move or copy
 * rows between a catalogue list and a picked list. getTpsEcoule computes the time passed since the
 * last start record.
 */
using GestAIDMobile.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace GestAIDMobile
{
    /// <summary>
    /// Rows made by the fill methods use the parameterless constructor, so their own collections
    /// stay null.
    /// </summary>
    public class ViewModelActes : ViewModelBase
    {
        public ViewModelActes()
        {
            
        }


        /// <summary>
        /// Sets only the flag; every collection stays null until a fill or select method creates
        /// it.
        /// </summary>
        public ViewModelActes(bool signalement)
        {
            _signalement = signalement;
        }

        private int _iD;

        private bool _enabled;
        private string _heure;
        private string _nomprenomaidant;
        private string _codesearch;
        private string _pleCode;
        private DateTime _dateheure;
        private TELPLANNING _plan;
        private Color _textColor;
        private string _acteCode;
        private string _acteDesc;
        private bool _actSaiQte;
        private bool _actSaiMesure;
        private string _nbSaiQte;
        private string _tpsEcoule;
        private bool _tpsvisible;
        private string _SIGCode;
        private int _SIGOrdre;
        private int _SIGNivAlerte;
        private string _SIGDesCourt;
        private bool _SIGBitSaisieTexte;
        private string _SIGAICOLOR;
        /// <summary>
        /// _actes and _signalements hold the lists that items are picked from; _viewActe and
        /// _viewSignalement hold what has been picked.
        /// </summary>
        private ObservableCollection<ViewModelActes> _viewActe;
        private ObservableCollection<ViewModelActes> _viewSignalement;
        private ObservableCollection<ViewModelActes> _actes;
        private ObservableCollection<ViewModelActes> _signalements;
        private ObservableCollection<TELACTE> _choixactes;
        private IList<string> _listItems;
        private bool _signalement;

        /// <summary>
        /// Start time read from the last start record by getTpsEcoule; it keeps its last value when
        /// no record is found.
        /// </summary>
        public DateTime tpsecouleDATETIME;

        /// <summary>
        /// Creates ViewActe, Actes, Choixactes and ListItems up front, but not Signalements or
        /// viewSignalement. Those come from Remplisignlalement and SelectItemSign.
        /// </summary>
        public ViewModelActes(string plecode,DateTime datehptg)
        {
            PleCode = plecode;
            Dateheure = datehptg;
            _viewActe = new ObservableCollection<ViewModelActes>();
            _actes = new ObservableCollection<ViewModelActes>();
            _choixactes = new ObservableCollection<TELACTE>();
            _listItems = new List<string>();
        }

        /// <summary>
        /// Replaces Actes with a new collection on every call, so the setter's notification rebinds
        /// the view. A null or empty result from the store leaves Actes empty rather than null.
        /// </summary>
        public void RempliActe()
        {
            var lst= MakeJob.Instance._bd.Getactes();
            Actes = new ObservableCollection<ViewModelActes>();
            if (lst != null && lst.Any())
            {
                foreach (var myacte in lst)
                {
                        var monactes = new ViewModelActes();
                    monactes.ActeCode = myacte.Actecode;
                    monactes.ActeDesc = myacte.ActeDesc;
                    monactes.ActSaiQte = myacte.ActSaiQte;
                    monactes.ActSaiMesure = myacte.ActSaiMesure;
                    Actes.Add(monactes);
                }
            }
        }

        /// <summary>
        /// The SIG properties are filled from CLSignalement records by the two signalement fill
        /// methods.
        /// </summary>
        public bool SIGBitSaisieTexte
        {
            get { return _SIGBitSaisieTexte; }
            set { _SIGBitSaisieTexte = value;
                RaisePropertyChanged("SIGBitSaisieTexte");
            }
        }

        public string SIGDesCourt
        {
            get { return _SIGDesCourt; }
            set { _SIGDesCourt = value;
                RaisePropertyChanged("SIGDesCourt");
            }
        }

        public int SIGNivAlerte
        {
            get { return _SIGNivAlerte; }
            set
            {
                _SIGNivAlerte = value;
                RaisePropertyChanged("SIGNivAlerte");
            }
        }

        public string SIGCode
        {
            get { return _SIGCode; }
            set
            {
                _SIGCode = value;
                RaisePropertyChanged("SIGCode");
            }
        }

        public int SIGOrdre
        {
            get { return _SIGOrdre; }
            set
            {
                _SIGOrdre = value;
                RaisePropertyChanged("SIGOrdre");
            }
        }

        public string SIGAICOLOR
        {
            get { return _SIGAICOLOR; }
            set
            {
                _SIGAICOLOR = value;
                RaisePropertyChanged("SIGAICOLOR");
            }
        }


        /// <summary>
        /// Reads the result as a non-generic IList and casts each element to CLSignalement, so any
        /// other element type throws InvalidCastException. The colour is written to the field
        /// directly, so setting it raises no change notification.
        /// </summary>
        public void Remplisignlalement()
        {
            var lst = MakeJob.Instance._bd.Getsignalements();
            Signalements = new ObservableCollection<ViewModelActes>();
            if (lst != null && lst.Any())
            {
                var v = (System.Collections.IList)lst;
                for (var i=0; i < v.Count; i++)
                {
                    var monsignalement = (CLSignalement)v[i];
                    var signalements = new ViewModelActes();
                    signalements.SIGCode = monsignalement.SIGCode;
                    signalements.SIGDesCourt = monsignalement.SIGDesCourt;
                    signalements.SIGNivAlerte = monsignalement.SIGNivAlerte;
                    signalements.SIGOrdre = monsignalement.SIGOrdre;
                    signalements.SIGBitSaisieTexte = monsignalement.SIGBitSaisieTexte;
                    signalements._SIGAICOLOR = monsignalement.AlCouleur;
                    Signalements.Add(signalements);
                }
            }
        }

        public int ID
        {
            get { return _iD; }
            set { _iD = value;
                RaisePropertyChanged("ID");
            }
        }

        /// <summary>
        /// Passes the literal "F"; ViewModelActesARealiser.RempliIDPlan makes the same call with
        /// "D". The result, even null, replaces Plan.
        /// </summary>
        public void RempliIDPlan(string placode, string plecode, DateTime dated)
        {
            var p = MakeJob.Instance._bd.GetPlanPourInterClient(placode, plecode, dated, "F");

            Plan = p;
        }

        /// <summary>
        /// Needs Plan to be set, since it reads Plan.IDPLAN. Each planned act is resolved to its
        /// catalogue record by Numacte and shown in green. ViewActe is replaced, so items added
        /// earlier by SelectItem are dropped.
        /// </summary>
        public void rempliChoixActe()
        {
            var lst = MakeJob.Instance._bd.GetActesPourInter(Plan.IDPLAN);
            ViewActe = new ObservableCollection<ViewModelActes>();
            foreach (var planacte in lst)
            {
                var myacte = MakeJob.Instance._bd.GetActeByCodeActe(planacte.Numacte);
                var monactes = new ViewModelActes();
                monactes.ActeCode = myacte.Actecode;
                monactes.ActeDesc = myacte.ActeDesc;
                monactes.ActSaiQte = myacte.ActSaiQte;
                monactes.ActSaiMesure = myacte.ActSaiMesure;
                monactes.TextColor = Color.Green;
                ViewActe.Add(monactes);
            }
        }

        public ObservableCollection<ViewModelActes> ViewActe
        {
            get { return _viewActe; }
            set
            {
                _viewActe = value;
                RaisePropertyChanged("ViewActe");
            }
        }

        /// <summary>
        /// Each setter passes its own property name to RaisePropertyChanged, here in lower case;
        /// the string has to change whenever the property is renamed.
        /// </summary>
        public ObservableCollection<ViewModelActes> viewSignalement
        {
            get { return _viewSignalement; }
            set
            {
                _viewSignalement = value;
                RaisePropertyChanged("viewSignalement");
            }
        }

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value;
                RaisePropertyChanged("enabled");
            }
        }

        public string Heure
        {
            get { return _heure; }
            set
            {
                _heure = value;
                RaisePropertyChanged("Heure");
            }
        }
        public string Nomprenomaidant
        {
            get { return _nomprenomaidant; }
            set { _nomprenomaidant = value;
                RaisePropertyChanged("Nomprenomaidant");
            }
        }

        public string codesearch
        {
            get { return _codesearch; }
            set
            {
                _codesearch = value;
                RaisePropertyChanged("codesearch");
            }
        }

        public string PleCode
        {
            get { return _pleCode; }
            set
            {
                _pleCode = value;
                RaisePropertyChanged("PleCode");
            }
        }

        public DateTime Dateheure
        {
            get { return _dateheure; }
            set
            {
                _dateheure = value;
                RaisePropertyChanged("Dateheure");
            }
        }

        /// <summary>
        /// Works like Remplisignlalement, but the store filters the list by codecherche first; the
        /// same cast rules apply.
        /// </summary>
        public void Remplisignlalement_rech(string codecherche)
        {
            var lst = MakeJob.Instance._bd.Getsignalement_rech(codecherche);
            Signalements = new ObservableCollection<ViewModelActes>();
            if (lst != null && lst.Any())
            {
                var v = (System.Collections.IList)lst;
                for (var i = 0; i < v.Count; i++)
                {
                    var monsignalement = (CLSignalement)v[i];
                    var signalements = new ViewModelActes();
                    signalements.SIGCode = monsignalement.SIGCode;
                    signalements.SIGDesCourt = monsignalement.SIGDesCourt;
                    signalements.SIGNivAlerte = monsignalement.SIGNivAlerte;
                    signalements.SIGOrdre = monsignalement.SIGOrdre;
                    signalements.SIGBitSaisieTexte = monsignalement.SIGBitSaisieTexte;
                    signalements._SIGAICOLOR = monsignalement.AlCouleur;
                    Signalements.Add(signalements);
                }
            }
        }

        /// <summary>
        /// Reverses SelectItemSign. The item is appended to the end of Signalements, not put back
        /// at its old position, and keeps its orange colour.
        /// </summary>
        internal void SelectItemdelSign(ViewModelActes item)
        {
            viewSignalement.Remove(item);
            _signalements.Add(item);
        }
        /// <summary>
        /// Unlike the signalement case, the removed act is not put back into Actes, because
        /// SelectItem never took it out.
        /// </summary>
        internal void SelectItemdel(ViewModelActes item)
        {
            ViewActe.Remove(item);
        }

        /// <summary>
        /// Actes is replaced before the query runs, so if the query throws, the list shown is
        /// already empty.
        /// </summary>
        public void RempliActe(string codecherche)
        {
            Actes = new ObservableCollection<ViewModelActes>();
            var lst = MakeJob.Instance._bd.Getactes(codecherche);
            if (lst != null && lst.Any())
            {
                foreach (var myacte in lst)
                 {
                    var monactes = new ViewModelActes();
                    monactes.ActeCode = myacte.Actecode;
                    monactes.ActeDesc = myacte.ActeDesc;
                    monactes.ActSaiQte = myacte.ActSaiQte;
                    monactes.ActSaiMesure = myacte.ActSaiMesure;
                    Actes.Add(monactes);
                }
            }
        }

        public ObservableCollection<ViewModelActes> Actes
        {
            get { return _actes; }
            set
            {
                _actes = value;
                RaisePropertyChanged("Actes");
            }
        }

        public ObservableCollection<ViewModelActes> Signalements
        {
            get { return _signalements; }
            set
            {
                _signalements = value;
                RaisePropertyChanged("Signalements");
            }
        }

        public ObservableCollection<TELACTE> Choixactes
        {
            get { return _choixactes; }
            set
            {
                _choixactes = value;
                RaisePropertyChanged("Choixactes");
            }
        }

        public TELPLANNING Plan
        {
            get { return _plan; }
            set
            {
                _plan = value;
                RaisePropertyChanged("Plan");
            }
        }

        /// <summary>
        /// Set to green for acts loaded from the plan by rempliChoixActe, and to orange for items
        /// the user picked through SelectItem or SelectItemSign.
        /// </summary>
        public Color TextColor
        {
            get
            {
                return _textColor;
            }
            set
            {
                _textColor = value;
                RaisePropertyChanged("TextColor");
            }
        }

        public bool signalement
        {
            get { return _signalement; }
            set
            {
                _signalement = value;
                RaisePropertyChanged("signalement");
            }
        }

        public string ActeCode
        {
            get { return _acteCode; }
            set
            {
                _acteCode = value;
                RaisePropertyChanged("ActeCode");
            }
        }

        public string ActeDesc
        {
            get { return _acteDesc; }
            set
            {
                _acteDesc = value;
              RaisePropertyChanged("ActeDesc");
            }
        }

        public bool ActSaiQte
        {
            get { return _actSaiQte; }
            set
            {
                _actSaiQte = value;
                RaisePropertyChanged("ActSaiQte");
            }
        }

        public bool ActSaiMesure
        {
            get { return _actSaiMesure; }
            set
            {
                _actSaiMesure = value;
                RaisePropertyChanged("ActSaiMesure");
            }
        }

        public string NbSaiQte
        {
            get { return _nbSaiQte; }
            set
            {
                _nbSaiQte = value;
               RaisePropertyChanged("NbSaiQte");
            }
        }

        public string TpsEcoule
        {
            get { return _tpsEcoule; }
            set
            {
                _tpsEcoule = value;
               RaisePropertyChanged("TpsEcoule");
            }
        }
        public bool TpsVisible
        {
            get { return _tpsvisible; }
            set
            {
                _tpsvisible = value;
                RaisePropertyChanged("TpsVisible");
            }
        }
        public IList<string> ListItems
        {
            get { return _listItems; }
            set
            {
                _listItems = value;
                RaisePropertyChanged("ListItems");
            }
        }

        /// <summary>
        /// Subtracts the start ticks from the current time and shows only the time of day of the
        /// result. From 08:15:00 to 10:40:30 it shows 02:25:30, and 26 hours show as 02:00:00. A
        /// start later than now throws ArgumentOutOfRangeException from AddTicks.
        /// </summary>
        public void getTpsEcoule()
        {
            var p = MakeJob.Instance._bd.getLastPtgDebut();
            if (p != null)
            {
                TpsVisible = true;
                tpsecouleDATETIME = p.dateheure;
                DateTime d = DateTime.Now;
                d = d.AddTicks(-tpsecouleDATETIME.Ticks);

                TpsEcoule = d.ToLongTimeString();
            }
            else
            {
                TpsVisible = false;
            }
        }

        /// <summary>
        /// Creates ViewActe if needed and appends the item in orange. The item stays in Actes, and
        /// duplicates are not checked.
        /// </summary>
        public void SelectItem(ViewModelActes item)
        {
            if (ViewActe == null)
            {
                ViewActe = new ObservableCollection<ViewModelActes>();
            }
            item.TextColor = Color.Orange;
            ViewActe.Add(item);
        }

        /// <summary>
        /// Allows one picked signalement at a time: while viewSignalement holds an item, the call
        /// does nothing. The item is moved out of Signalements, so Signalements must be filled
        /// first.
        /// </summary>
        public void SelectItemSign(ViewModelActes item)
        {
            if (viewSignalement == null)
            {
                viewSignalement = new ObservableCollection<ViewModelActes>();
            }
            if (viewSignalement.Count == 0)
            {
                item.TextColor = Color.Orange;
                viewSignalement.Add(item);
                _signalements.Remove(item);
            }
        }

        /// <summary>
        /// Replaces ListItems with a list holding one fixed entry.
        /// </summary>
        public void RempliPopup()
        {
            ListItems = new List<string>();
            ListItems.Add("Historique des réalisations");
        }

        /// <summary>
        /// Goes through the enabled property, so bound views get the change notification.
        /// </summary>
        public void desactiveBTNs()
        {
            enabled = false;
        }
    }

}
