/*
 * Fills the bindable fields of a detail sheet from the local database singleton
 * `MakeJob.Instance._bd`, using a code passed by the caller. Each setter raises a property-changed
 * notification, so any bound view refreshes as soon as a field is assigned. `rempliPConfiance`,
 * `rempliinfo` and `rempliinfoCompl` each read one record and copy its fields into these
 * properties. `chercheInfoCompl` reads no fields. It hands the database, a web service client
 * built from the stored configuration, the device id and the code to `docgetfichetech`. Every
 * method swallows failures, so a failed lookup leaves the properties with the values they already
 * had.
 */
using System;
using Xamarin.Forms;
using GestAIDMobile.Service;

namespace GestAIDMobile
{
    public class ViewModelFicheM : ViewModelBase
    {
        private string _infoAcces;
        private string _adresse;
        private string _infoCompl;
        private string _dateSynchro;
        private string _dateMAJ;
        private string _nompre;
        private string _tel1;
        private string _tel2;
        /// <summary>
        /// These flags follow `tel1` and `tel2`. They are true only when the matching number has
        /// text left after trailing spaces are trimmed.
        /// </summary>
        private bool _tel1visible;
        private bool _tel2visible;

        public string InfoAcces
        {
            get { return _infoAcces; }
            set
            {
                _infoAcces = value;
                RaisePropertyChanged(nameof(InfoAcces));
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

        public string InfoCompl
        {
            get { return _infoCompl; }
            set
            {
                _infoCompl = value;
                RaisePropertyChanged(nameof(InfoCompl));
            }
        }

        public string DateSynchro
        {
            get { return _dateSynchro; }
            set
            {
                _dateSynchro = value;
                RaisePropertyChanged(nameof(DateSynchro));
            }
        }

        public string DateMAJ
        {
            get { return _dateMAJ; }
            set
            {
                _dateMAJ = value;
                RaisePropertyChanged(nameof(DateMAJ));
            }
        }
        public string Nompre
        {
            get { return _nompre; }
            set
            {
                _nompre = value;
                RaisePropertyChanged(nameof(Nompre));
            }
        }

        public string tel1
        {
            get { return _tel1; }
            set
            {
                _tel1 = value;
                RaisePropertyChanged(nameof(tel1));
            }
        }

        public string tel2
        {
            get { return _tel2; }
            set
            {
                _tel2 = value;
                RaisePropertyChanged(nameof(tel2));
            }
        }

        public bool tel1visible
        {
            get { return _tel1visible; }
            set
            {
                _tel1visible = value;
                RaisePropertyChanged(nameof(tel1visible));
            }
        }

        public bool tel2visible
        {
            get { return _tel2visible; }
            set
            {
                _tel2visible = value;
                RaisePropertyChanged(nameof(tel2visible));
            }
        }

        /// <summary>
        /// Sets the name and, for each of the two numbers, both the text and a visibility flag. A
        /// number of "   " trims to "", so its flag is false. A null number makes `TrimEnd` throw,
        /// and the inner catch sets the flag to false while `tel1`/`tel2` stay null. If the record
        /// lookup fails or returns null, the outer catch shows a placeholder name and hides both
        /// numbers. The old `tel1`/`tel2` text is left in place.
        /// </summary>
        public void rempliPConfiance(string codeaide)
        {
            try
            {
                TELPLAIDEACCESS tELPLAIDEACCESS = MakeJob.Instance._bd.gettelplaideaccess(codeaide);
                Nompre = tELPLAIDEACCESS.PConfianceNomprenom;
                // Each number has its own try, so a null first number cannot hide the second one
                // or send control into the outer fallback.
                try
                {
                    tel1 = tELPLAIDEACCESS.TelPConfiance1;
                    if (tel1.TrimEnd() != "")
                    {
                        tel1visible = true;
                    }
                    else
                    {
                        tel1visible = false;
                    }
                }
                catch
                {
                    tel1visible = false;
                }
                try
                {
                    tel2 = tELPLAIDEACCESS.TelPConfiance2;
                    if (tel2.TrimEnd() != "")
                    {
                        tel2visible = true;
                    }
                    else
                    {
                        tel2visible = false;
                    }
                }
                catch
                {
                    tel2visible = false;
                }
            }
            catch
            {
                Nompre = "Aucune personne définie";
                tel1visible = false;
                tel2visible = false;
            }
        }

        /// <summary>
        /// Copies two fields of the same record into `Adresse` and `InfoAcces`. Any exception,
        /// including a null record, is ignored and both properties keep their earlier values.
        /// </summary>
        public void rempliinfo(string codeaide)
        {
            try
            {
                TELPLAIDEACCESS tELPLAIDEACCESS = MakeJob.Instance._bd.gettelplaideaccess(codeaide);
                Adresse = tELPLAIDEACCESS.FMindications;
                InfoAcces = tELPLAIDEACCESS.FMclescode;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Reads a second kind of record and prefixes both date values with a label. The steps run
        /// in order, so a failure after the first assignment leaves the earlier properties updated
        /// and the later ones unchanged.
        /// </summary>
        public void rempliinfoCompl(string codeaide)
        {
            try
            {
                TELPLAIDEINFO tELPLAIDEINFO = MakeJob.Instance._bd.gettelplaideInfo(codeaide);
                InfoCompl = tELPLAIDEINFO.FMinfotech;
                DateSynchro = "Derniere synchro: " + tELPLAIDEINFO.FMsynchro.ToString();
                DateMAJ = "Dernière MAJ de la fiche: " + tELPLAIDEINFO.FMdateMAJ.ToString();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Builds a service client whose URL comes from the stored configuration, gets the device
        /// id, and passes both to the worker together with the trimmed structure code, an empty
        /// string and the code. If `telws` is null, the `Url` assignment throws first and the catch
        /// ends the method.
        /// </summary>
        public void chercheInfoCompl(string codeaide)
        {
            try
            {
                ClassDataBD bd = MakeJob.Instance._bd;
                var telws = bd.gettelws();
                GestAIDMobile.Droid.webgestaid.Service1 ws = new GestAIDMobile.Droid.webgestaid.Service1();
                ws.Url = telws.WebService;
                GestAIDMobile.Droid.BKGservice worker = new GestAIDMobile.Droid.BKGservice();
                // `.Result` blocks the calling thread until the device-id task has finished.
                var monIMEI = worker.getID_android_phone().Result;
                if (telws != null)
                {
                    worker.docgetfichetech(bd, ws, telws.codestruct.TrimEnd(), monIMEI, "", codeaide);

                }
            }
            catch
            {
            }


        }
    }
}
