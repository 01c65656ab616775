/*
 * Drives a home screen from the local database singleton. It resolves which helper code is active
 * and shows that helper's name. It also builds the message and planning labels with their counts
 * and shows or hides the number of unsent pointage entries. The message and planning methods
 * compare the stored notification count with `PreviousNbMsg` or `PreviousPlan` and vibrate and
 * play a sound when the count has risen. Each call saves the new count at the end, so the alert
 * depends on these methods being called repeatedly, each call comparing against the previous one.
 */
using System;
using Xamarin.Forms;
using GestAIDMobile.Service;


namespace GestAIDMobile
{
    public class ViewModelHome : ViewModelBase
    {
        private string _placode;
        private bool _Signalement;
        private string _nbPtgNonEnvoyes;
        private bool _ptgvisible; 
        private string _nbMsg;
        private string _nomAidant;
        private string _heure;
        private string _nbPlan;
        /// <summary>
        /// Both start at 0, so the first refresh that finds a non-zero count counts as a rise and
        /// triggers the alert.
        /// </summary>
        private int _previousNbMsg;
        private int _previousPlan;


        public string Placode
        {
            get { return _placode; }
            set
            {
                _placode = value;
                RaisePropertyChanged(nameof(Placode));
            }
        }


        public bool Signalement
        {
            get { return _Signalement; }
            set
            {
                _Signalement = value;
                RaisePropertyChanged(nameof(Signalement));
            }
        }

        public string NbPtgNonEnvoyes
        {
            get { return _nbPtgNonEnvoyes; }
            set
            {
                _nbPtgNonEnvoyes = value;
                RaisePropertyChanged(nameof(NbPtgNonEnvoyes));
            }
        }

        public bool ptgvisible
        {
            get { return _ptgvisible; }
            set
            {
                _ptgvisible = value;
                RaisePropertyChanged(nameof(ptgvisible));
            }
        }

        public string NbMsg
        {
            get { return _nbMsg; }
            set
            {
                _nbMsg = value;
                RaisePropertyChanged(nameof(NbMsg));
            }
        }

        public string NomAidant
        {
            get { return _nomAidant; }
            set
            {
                _nomAidant = value;
                RaisePropertyChanged(nameof(NomAidant));
            }
        }

        public string Heure
        {
            get { return _heure; }
            set
            {
                _heure = value;
                RaisePropertyChanged(nameof(Heure));
            }
        }

        public string NbPlan
        {
            get { return _nbPlan; }
            set
            {
                _nbPlan = value;
                RaisePropertyChanged(nameof(NbPlan));
            }
        }
        /// <summary>
        /// Prefers the temporary helper code. When that code is "", it falls back to the configured
        /// code and writes it back as the temporary one, so later calls find it directly. A null
        /// temporary code does not equal "" and is used as it is. On any exception the same steps
        /// run once more after a pause. If they fail again, the name shows "REDEMARRAGE REQUIS".
        /// </summary>
        public void RempliNomAidant()
        {
            try
            {
                TelConfig telConfig = MakeJob.Instance._bd.GetTelConfig();
                Placode = telConfig.TempCodeAidant;
                if (Placode == "")
                {
                    Placode = telConfig.CodeAidant;
                    MakeJob.Instance._bd.updateTempCodeAidant(telConfig.CodeAidant);
                }
                TELPLAIDANT tELPLAIDANT = MakeJob.Instance._bd.getAidantByPlacode(Placode);
                NomAidant = tELPLAIDANT.PLANomPrenom;
            }
            catch (Exception ex)
            {
                try
                {
                    // Blocks the calling thread for 3 seconds before the single retry.
                    System.Threading.Tasks.Task.Delay(3000).Wait();
                    TelConfig telConfig = MakeJob.Instance._bd.GetTelConfig();
                    Placode = telConfig.TempCodeAidant;
                    if (Placode == "")
                    {
                        Placode = telConfig.CodeAidant;
                        MakeJob.Instance._bd.updateTempCodeAidant(telConfig.CodeAidant);
                    }
                    TELPLAIDANT tELPLAIDANT = MakeJob.Instance._bd.getAidantByPlacode(Placode);
                    NomAidant = tELPLAIDANT.PLANomPrenom;
                }
                catch
                {
                    NomAidant = "REDEMARRAGE REQUIS";
                }
            }

        }
        

        public int PreviousNbMsg
        {
            get { return _previousNbMsg; }
            set
            {
                _previousNbMsg = value;
                RaisePropertyChanged(nameof(PreviousNbMsg));
            }
        }

        public int PreviousPlan
        {
            get { return _previousPlan; }
            set
            {
                _previousPlan = value;
                RaisePropertyChanged(nameof(PreviousPlan));
            }
        }
        /// <summary>
        /// With no record or a count of 0, the label is plain "Messagerie". With a count of 3 it
        /// reads "Messagerie (3)". If the previous count was 2, the phone vibrates for 1 second and
        /// plays message.mp3. If it was already 3, or the count has dropped, there is no alert.
        /// </summary>
        public void RempliNbMsg()
        {
            try
            {
                SaveNotifications sn = MakeJob.Instance._bd.GetSaveNotification("message");

                if (sn == null)
                {
                    NbMsg = "Messagerie";
                }
                else
                {
                    if (sn.nbNotif == 0)
                    {
                        NbMsg = "Messagerie";
                    }
                    else
                    {
                        NbMsg = "Messagerie " + "(" + sn.nbNotif.ToString() + ")";
                        if (PreviousNbMsg < sn.nbNotif)
                        {
                            Plugin.Vibrate.CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(1000));
                            DependencyService.Get<IAudio>().PlayMp3File("message.mp3");
                        }
                    }
                }

                // When `sn` is null, reading `nbNotif` throws here and the empty catch keeps
                // `PreviousNbMsg` unchanged.
                try {
                    PreviousNbMsg = sn.nbNotif;
                }
                catch{}
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// This method has no exception handling, so a database error reaches the caller. When the
        /// count returns to 0, the old text is kept but hidden through `ptgvisible`.
        /// </summary>
        public void rempliNbPtgNonEnvoyes()
        {
            int nb = MakeJob.Instance._bd.getPtgNonEnvoyes();
            if (nb != 0)
            {
                NbPtgNonEnvoyes = nb.ToString() + " pointage(s) non transmis";
                ptgvisible = true;
            }
            else
            {
                ptgvisible = false;
            }
        }



        /// <summary>
        /// Builds the label in the same way as the messages method, for example "Planning (2)". The
        /// alert uses notif.mp3 and fires only when the record's `sonne` flag is set.
        /// `PreviousPlan` is updated either way, so a rise that happened while the flag was off is
        /// not announced later.
        /// </summary>
        public void RempliNbModifPlan()
        {
            try
            {
                SaveNotifications sn = MakeJob.Instance._bd.GetSaveNotification("planning");

                if (sn == null)
                {
                    NbPlan = "Planning";
                }
                else
                {
                    int nb = sn.nbNotif;
                    if (nb == 0)
                    {
                        NbPlan = "Planning";
                    }
                    else
                    {
                        NbPlan = "Planning " + "(" + nb.ToString() + ")";
                        if (PreviousPlan < sn.nbNotif)
                        {
                            var vibration = Plugin.Vibrate.CrossVibrate.Current;
                            if (sn.sonne)
                            {
                                vibration.Vibration(TimeSpan.FromMilliseconds(1000));
                                DependencyService.Get<IAudio>().PlayMp3File("notif.mp3");

                            }
                        }
                    }
                }
                // A null `sn` throws here and is caught, which leaves `PreviousPlan` as it was.
                try
                {
                    PreviousPlan = sn.nbNotif;
                }
                catch{
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
