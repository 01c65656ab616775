/*
 * Acts both as the model of a day's planning and as the model of each entry in it. RempliPlanning
 * fills Date, Jour and the day and month hour totals, then rebuilds Vmp with one child
 * ViewModelPlanning per stored planning row, carrying its colour, time range, duration and contact
 * details. rempliHeuresTotal refreshes only the monthly total, always for the current month. All
 * data comes from the database held by MakeJob.Instance; LESDATES and tickdatedeb are bindable but
 * not set here.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using GestAIDMobile.Service;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class ViewModelPlanning : ViewModelBase
    {
        private int  _iDPLAN;
        public int IDPLAN
        {
            get { return _iDPLAN; }
            set
            {
                _iDPLAN = value;
                RaisePropertyChanged("IDPLAN");
            }
        }


        private string _placode;
        public string Placode
        {
            get { return _placode; }
            set
            {
                _placode = value;
                RaisePropertyChanged("Placode");
            }
        }

        private string _plecode;


        public string Plecode
        {
            get { return _plecode; }
            set
            {
                _plecode = value;
                RaisePropertyChanged("Plecode");
            }
        }

        private DateTime _dateDeb;
        public DateTime DateDeb
        {
            get { return _dateDeb; }
            set
            {
                _dateDeb = value;
                RaisePropertyChanged("DateDeb");
            }
        }

        private DateTime _tickdatedeb;
        public DateTime tickdatedeb
        {
            get { return _tickdatedeb; }
            set
            {
                _tickdatedeb = value;
                RaisePropertyChanged("tickdatedeb");
            }
        }

        

        public int _dureePrest;
        public int DureePrest
        {
            get { return _dureePrest; }
            set
            {
                _dureePrest = value;
                RaisePropertyChanged("DureePrest");
            }
        }

        private string _caction;
        public string Caction
        {
            get { return _caction; }
            set
            {
                _caction = value;
                RaisePropertyChanged("Caction");
            }
        }

        private ObservableCollection<ViewModelPlanning> _vmp;
        public ObservableCollection<ViewModelPlanning> Vmp
        {
            get { return _vmp; }
            set
            {
                _vmp = value;
                RaisePropertyChanged("Vmp");
            }
        }

        private string _duree;
        public string Duree
        {
            get { return _duree; }
            set
            {
                _duree = value;
                RaisePropertyChanged("Duree");
            }
        }

        private string _jour;
        public string Jour
        {
            get { return _jour; }
            set
            {
                _jour = value;
                RaisePropertyChanged("Jour");
            }
        }

        private string _hDeb;
        public string HDeb
        {
            get { return _hDeb; }
            set
            {
                _hDeb = value;
                RaisePropertyChanged("HDeb");
            }
        }

        private string _nomPrenomAide;
        public string NomPrenomAide
        {
            get { return _nomPrenomAide; }
            set
            {
                _nomPrenomAide = value;
                RaisePropertyChanged("NomPrenomAide");
            }
        }

        private string _pleAd;
        public string PleAd
        {
            get { return _pleAd; }
            set
            {
                _pleAd = value;
                RaisePropertyChanged("PleAd");
            }
        }

        private string _pleCPVille;
        public string PleCPVille
        {
            get { return _pleCPVille; }
            set
            {
                _pleCPVille = value;
                RaisePropertyChanged("PleCPVille");
            }
        }

        private Color _bckColor;
        public Color BckColor
        {
            get { return _bckColor; }
            set
            {
                _bckColor = value;
                RaisePropertyChanged("BckColor");
            }
        }

        private DateTime _date;
        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                RaisePropertyChanged("Date");
            }
        }


        private Color _BleuGris ;
        public Color BleuGris
        {
            get { return _BleuGris; }
            set
            {
                _BleuGris = value;
                RaisePropertyChanged("BleuGris");
            }
        }

        private bool _clevisible;
        public bool Clevisible
        {
            get { return _clevisible; }
            set
            {
                _clevisible = value;
                RaisePropertyChanged("Clevisible");
            }
        }

        private long _tickJour;
        public long TickJour
        {
            get { return _tickJour; }
            set
            {
                _tickJour = value;
                RaisePropertyChanged("TickJour");
            }
        }


        private string _heuresTotal;
        public string HeuresTotal
        {
            get { return _heuresTotal; }
            set
            {
                _heuresTotal = value;
                RaisePropertyChanged("HeuresTotal");
            }
        }

        private string _heuresTotalMois;
        public string HeuresTotalMois
        {
            get { return _heuresTotalMois; }
            set
            {
                _heuresTotalMois = value;
                RaisePropertyChanged("HeuresTotalMois");
            }
        }



        private ObservableCollection<XamForms.Controls.SpecialDate> _lESDATES;
        public ObservableCollection<XamForms.Controls.SpecialDate> LESDATES
        {
            get { return _lESDATES; }
            set
            {
                _lESDATES = value;
                RaisePropertyChanged("LESDATES");

            }
        }
        public void rempliHeuresTotal(DateTime date, string placode)
        {
            var BD = MakeJob.Instance._bd;
            // The date argument is overwritten with the current time, so whatever is passed the
            // total is for the current month.
            date = DateTime.Now;
            try
            {
                // The placeholder is assigned first so that, if the database call throws, the
                // swallowed exception leaves "0 h" displayed rather than an older total.
                HeuresTotalMois = "Total mois : 0 h";
                // The stored value is divided by 60 as a double, so 150 gives 2.5 h, printed with
                // the current culture's decimal separator. The month name is always French.
                HeuresTotalMois = "Total mois (" + date.ToString("MMMM", new CultureInfo("fr-FR")).ToString() + ") : " + ((double)BD.GetTimePlanMonthly(placode, date) / 60).ToString()  + " h";
            }
            catch { }
        }
        public void RempliPlanning(DateTime date, string placode)
        {

            Date = date;
            // Puts the short date and the day name on two lines, both in the current culture.
            Jour = date.ToShortDateString() + "\n" + date.ToString("dddd");
            BleuGris = Color.FromRgb(112, 146, 190);

            var BD = MakeJob.Instance._bd;
            try
            {
                HeuresTotal = "Total journée : 0 h";
                // Same placeholder-then-value pattern as the monthly total; the division is in
                // double, so 90 gives 1.5 h.
                HeuresTotal = "Total journée : " + ((double)BD.GetTimePlanDaily(placode, Date) / 60).ToString() + " h";
            }
            catch { }
            try
            {
                HeuresTotalMois = "Total mois : 0 h";
                // Unlike rempliHeuresTotal, this uses the displayed Date and omits the month name
                // from the label.
                HeuresTotalMois = "Total mois : " + ((double)BD.GetTimePlanMonthly(placode, Date) / 60).ToString() + " h";
            }
            catch { }

            // Vmp is replaced on every call, so entries from a previously shown day vanish even
            // when the new day has no rows.
            Vmp = new ObservableCollection<ViewModelPlanning>();

            var les = BD.getPlanning(placode, Date);
            // A null or empty result from getPlanning leaves Vmp empty.
            if (les != null && les.Any())
            {
                foreach (var lePlan in les)
                {
                    var maVM = new ViewModelPlanning
                    {
                        IDPLAN = lePlan.IDPLAN,
                        Plecode = lePlan.Plecode,
                        DateDeb = lePlan.DateDeb
                    };

                    maVM.TickJour = lePlan.tickJour;

                    // Null, "0" and "" map to transparent; "1", "2" and "3", after trailing spaces
                    // are trimmed, map to three fixed hex colours. Any other value, including "0 "
                    // because that test is not trimmed, leaves BckColor unassigned.
                    if (lePlan.Couleur == null) maVM.BckColor = Color.Transparent;
                    else if (lePlan.Couleur == "0") maVM.BckColor = Color.Transparent;
                    else if (lePlan.Couleur == "") maVM.BckColor = Color.Transparent;
                    else if (lePlan.Couleur.TrimEnd() == "1") maVM.BckColor = Color.FromHex("#DB2525");
                    else if (lePlan.Couleur.TrimEnd() == "2") maVM.BckColor = Color.FromHex("#FE8801");
                    else if (lePlan.Couleur.TrimEnd() == "3") maVM.BckColor = Color.FromHex("#0184F6");


                    // The end time is the start plus DureePrest minutes, for example 08:30 plus 45
                    // gives 09:15.
                    var finprestEntelephone = lePlan.DateDeb.AddMinutes(lePlan.DureePrest);
                    // Clevisible mirrors what getclescode returns for this entry's code.
                    if (BD.getclescode(maVM.Plecode))
                        maVM.Clevisible = true;
                    else maVM.Clevisible = false;
                    // TimeOfDay.ToString() yields hh:mm:ss, so its first five characters are
                    // hh:mm, giving "08:30 - 09:15". An end past midnight wraps, so 23:30 plus 60
                    // minutes shows "23:30 - 00:30".
                    maVM.HDeb = lePlan.DateDeb.TimeOfDay.ToString().Substring(0, 5) + " - " +
                                finprestEntelephone.TimeOfDay.ToString().Substring(0, 5);
                    maVM.Duree = "Durée: " + lePlan.DureePrest.ToString() + " mn";


                    try
                    {
                        // If the lookup or reading its result throws, the entry shows its bare
                        // code and the address fields stay null.
                        var contact = BD.chercheContact(maVM.Plecode);
                        maVM.NomPrenomAide = contact.PLECode + " - " + contact.PLENomPrenom;
                        maVM.PleAd = contact.PleAd1 + " " + contact.PleAd2 + " " + contact.PleAd3;
                        maVM.PleCPVille = contact.PleCP + " " + contact.PleVill;
                    }
                    catch
                    {
                        maVM.NomPrenomAide = maVM.Plecode;
                    }

                    // Entries are added in the order getPlanning returns them; nothing sorts Vmp.
                    Vmp.Add(maVM);
                }
            }
        }

        }
}
