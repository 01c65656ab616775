/*
 * Backs a planning detail screen. `RempliIDPlan` loads one planning entry for a helper code, a
 * beneficiary code and a date into `Plan`. `RempliActes` then reads `Plan.IDPLAN` to list that
 * entry's tasks, so it must run after `Plan` holds a record, or it throws. `rempliPopUp` builds a
 * list of menu entries from flags in the stored configuration. The task rows in `Actes` are
 * themselves instances of this class, using only `ActenumETnom`, `Duree` and `Observations`.
 */
using GestAIDMobile.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace GestAIDMobile
{
    public class ViewModelInfoPlanning : ViewModelBase
    {
        private string _idNomPreAide;
        private string _idAide;
        private string _adresse;
        private string _horaires;
        private ObservableCollection<ViewModelInfoPlanning> _actes;
        private string _actenumETnom;
        private string _duree;
        private TELPLANNING _plan;
        private string _observations;
        private IList<string> _listItems;

        public string IdNomPreAide
        {
            get { return _idNomPreAide; }
            set
            {
                _idNomPreAide = value;
                RaisePropertyChanged(nameof(IdNomPreAide));
            }
        }

        public string IdAide
        {
            get { return _idAide; }
            set
            {
                _idAide = value;
                RaisePropertyChanged(nameof(IdAide));
            }
        }
        public string Adresse
        {
            get { return _adresse; }
            set
            {
                _adresse = value;
                RaisePropertyChanged(nameof(Adresse));
            }
        }

        public string Horaires
        {
            get { return _horaires; }
            set
            {
                _horaires = value;
                RaisePropertyChanged(nameof(Horaires));
            }
        }
        /// <summary>
        /// This is an auto-property and raises no change notification. A bound view sees a new
        /// value only when it reads the property again.
        /// </summary>
        public Boolean GIvisible { get; set; }
        public ObservableCollection<ViewModelInfoPlanning> Actes
        {
            get { return _actes; }
            set
            {
                _actes = value;
                RaisePropertyChanged(nameof(Actes));
            }
        }
        public string ActenumETnom
        {
            get { return _actenumETnom; }
            set
            {
                _actenumETnom = value;
                RaisePropertyChanged(nameof(ActenumETnom));
            }
        }
        public string Duree
        {
            get { return _duree; }
            set
            {
                _duree = value;
                RaisePropertyChanged(nameof(Duree));
            }
        }
        public TELPLANNING Plan
        {
            get { return _plan; }
            set
            {
                _plan = value;
                RaisePropertyChanged(nameof(Plan));
            }
        }

        public string Observations
        {
            get { return _observations; }
            set
            {
                _observations = value;
                RaisePropertyChanged(nameof(Observations));
            }
        }

        public IList<string> ListItems
        {
            get { return _listItems; }
            set
            {
                _listItems = value;
                RaisePropertyChanged(nameof(ListItems));
            }
        }
        /// <summary>
        /// Has no exception handling. A null result is stored in `Plan` as it is, which makes a
        /// later `RempliActes` call fail.
        /// </summary>
        public void RempliIDPlan(string placode, string plecode, DateTime dated)
        {
            TELPLANNING tELPLANNING = MakeJob.Instance._bd.GetPlanPourInterClientunique(placode, plecode, dated);
            Plan = tELPLANNING;
        }

        /// <summary>
        /// When at least one of the four flags is set, this makes a new list and adds entries in a
        /// fixed order: planning, deferred pointage, call, targeted message. With only `PtgDiffere`
        /// and `MessageCible` set, the list is "Pointage différé", then "Message ciblé sur la
        /// prestation". When no flag is set, only `GIvisible` changes and `ListItems` keeps its
        /// earlier list.
        /// </summary>
        public void rempliPopUp()
        {
            TelConfig telConfig = MakeJob.Instance._bd.GetTelConfig();
            if (telConfig.AppelPConfiance || telConfig.PlanningBenef || telConfig.PtgDiffere || telConfig.MessageCible)
            {
                GIvisible = true;
                ListItems = new List<string> { };
                if (telConfig.PlanningBenef)
                {
                    ListItems.Add("Planning bénéficiaire");
                }
                if (telConfig.PtgDiffere)
                {

                    ListItems.Add("Pointage différé");
                }
                if (telConfig.AppelPConfiance)
                {
                    ListItems.Add("Appeler la personne de confiance");
                }
                if (telConfig.MessageCible)
                {
                    try
                    {
                        ListItems.Add("Message ciblé sur la prestation");
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                GIvisible = false;
            }
        }
        /// <summary>
        /// Replaces `Actes` and adds one row per task of the current plan. Each row holds "number -
        /// description", the duration and the observations copied from the task record.
        /// </summary>
        public void RempliActes()
        {
            ClassDataBD bd = MakeJob.Instance._bd;
            Actes = new ObservableCollection<ViewModelInfoPlanning>();
            // `Plan` must already be set by `RempliIDPlan`. A null `Plan` throws here, because
            // this method has no catch.
            var res = bd.GetActesPourInter(Plan.IDPLAN);
            if (res != null && res.Any())
            {
                foreach (TELPLANACTE t in res)
                {
                    ViewModelInfoPlanning vml = new ViewModelInfoPlanning();
                    // A task number with no matching record gets the lookup's placeholder description.
                    vml.ActenumETnom=t.Numacte + " - " + bd.GetActeByCodeActe(t.Numacte).ActeDesc;
                    // A task of 45 minutes shows "Durée : 45 min".
                    vml.Duree="Durée : " + t.DureeTache.ToString() + " min";
                    vml.Observations = t.Observations;
                    Actes.Add(vml);
                }
            }
        }
    }
}
