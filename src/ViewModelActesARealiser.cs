/*
 * Lists the acts planned for one intervention. RempliIDPlan has to run first to load the plan with
 * the "D" flag. RempliActes then reads the acts of that plan and, for each one, builds another
 * instance of this class that only carries display strings. These rows are collected in Vma. Actes
 * is exposed for binding, but the shown methods do not fill it.
 */
using GestAIDMobile.Service;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace GestAIDMobile
{
    /// <summary>
    /// Used both as the page model that owns Plan and Vma, and as the type of each row in Vma.
    /// </summary>
    public class ViewModelActesARealiser : ViewModelBase
    {
        private TELPLANNING _plan;
        private ObservableCollection<TELPLANACTE> _actes;
        private ObservableCollection<ViewModelActesARealiser> _vma;
        private string _actenumETnom;
        private string _duree;
        private string _numacte;
        private string _observations;
        public TELPLANNING Plan
        {
            get { return _plan; }
            set
            {
                _plan = value;
                RaisePropertyChanged("Plan");
            }
        }

        public ObservableCollection<TELPLANACTE> Actes
        {
            get { return _actes; }
            set
            {
                _actes = value;
                RaisePropertyChanged("Actes");
            }
        }

        public ObservableCollection<ViewModelActesARealiser> Vma
        {
            get { return _vma; }
            set
            {
                _vma = value;
                RaisePropertyChanged("Vma");
            }
        }

        public string ActenumETnom
        {
            get { return _actenumETnom; }
            set
            {
                _actenumETnom = value;
                RaisePropertyChanged("ActenumETnom");
            }
        }

        public string Duree
        {
            get { return _duree; }
            set
            {
                _duree = value;
                RaisePropertyChanged("Duree");
            }
        }
        public string Numacte
        {
            get { return _numacte; }
            set
            {
                _numacte = value;
                RaisePropertyChanged("Numacte");
            }
        }
        public string Observations
        {
            get { return _observations; }
            set
            {
                _observations = value;
                RaisePropertyChanged("Observations");
            }
        }
        public ViewModelActesARealiser()
        {
            
        }

        /// <summary>
        /// Whatever the lookup returns, null included, becomes Plan.
        /// </summary>
        public void RempliIDPlan(string placode, string plecode, DateTime dated)
        {
            var p = MakeJob.Instance._bd.GetPlanPourInterClient(placode, plecode, dated, "D");

            Plan = p;
        }

        /// <summary>
        /// Needs Plan to be non-null, since it reads Plan.IDPLAN. Vma is replaced on every call and
        /// stays empty when the plan has no acts.
        /// </summary>
        public void RempliActes()
        {
            var classbs = MakeJob.Instance._bd;
            Vma = new ObservableCollection<ViewModelActesARealiser>();
            var lst = classbs.GetActesPourInter(Plan.IDPLAN);
            if (lst != null && lst.Any())
            {
                foreach (var myacte in lst)
                {
                    var vmaar = new ViewModelActesARealiser();
                    // A task code missing from the catalogue gets the lookup's placeholder description.
                    var acteL = classbs.GetActeByCodeActe(myacte.Numacte);
                    vmaar.Numacte = myacte.Numacte;
                    vmaar.Observations = myacte.Observations;
                    // Joins the code and the description with " - ": code "X1" and description
                    // "Desc" give "X1 - Desc".
                    vmaar.ActenumETnom = myacte.Numacte + " - " + acteL.ActeDesc;
                    // A DureeTache of 30 gives "Durée: 30min".
                    vmaar.Duree = "Durée: "+myacte.DureeTache.ToString() + "min";
                    Vma.Add(vmaar);
                }
            }
        }
    }
}
