/*
 * Keeps a local SQLite store, reached through ClassDataBD, in step with a remote web service for
 * one device, identified by an identifier fetched once at construction. Most Get methods take a
 * reply in which records are split by '\r' and fields by '\t', read a one-letter action code from
 * a fixed column, and insert ("A"), update ("M") or delete ("S") local rows. Send methods push
 * pending local rows and mark each one only after the service confirms it. DoFirstConfig stores
 * the structure code with insertws before the service calls that read it back through gettelws().
 * Calls that pass _codeAidant need it loaded first by SetCodeAidant, DoFirstConfig or
 * GetRefreshSansAidant.
 */
using Android;
using GestAIDMobile.Droid;
using GestAIDMobile.Interface;
using GestAIDMobile.ViewModel;
using NLog;
using Rg.Plugins.Popup.Services;
using SQLite;
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GestAIDMobile.Service
{
    /// <summary>
    /// Every method works on the single Instance, so _codeAidant is shared by all callers.
    /// </summary>
    public sealed class MakeJob
    {
        private readonly IWebService _webService;
        private readonly string _imei;
        private string _codeStructure;
        /// <summary>
        /// Null until SetCodeAidant, SetCodeAidantPourProcedure, GetRefreshSansAidant or
        /// DoFirstConfig assigns it. GetMessage is the only method that loads it on demand.
        /// </summary>
        private string _codeAidant;
        public readonly ClassDataBD _bd;
        /// <summary>
        /// Created by the static initializer, so the constructor runs once, on first use of the
        /// class.
        /// </summary>
        public static MakeJob Instance { get; } = new MakeJob();

        /// <summary>
        /// Runs during type initialization, so a failure in the service lookup or in the identifier
        /// call surfaces as a TypeInitializationException. The identifier is then cached in _imei
        /// for every later request.
        /// </summary>
        private MakeJob()
        {
            _webService = DependencyService.Get<IWebService>();
            _imei = DependencyService.Get<IWebService>().GetIndentifier();
            _bd = new ClassDataBD();
        }
        
        /// <summary>
        /// Local client rows are deleted before the server reinitialisation and before GetClient
        /// runs, so the rows GetClient inserts go into an emptied table.
        /// </summary>
        public  void ReinitialisationBeneficiaire()
        {
            _bd.delClients();
           
                _webService.Reinitmyclient(_bd.gettelws().codestruct, _imei);
            
            GetClient();
        }
        /// <summary>
        /// Record layout: 0 code, 1 name, 3 to 7 address lines, postcode and town, 8 action code;
        /// field 2 is not read. A record whose first field is non-empty but which has fewer than
        /// nine fields throws IndexOutOfRangeException.
        /// </summary>
        public  void GetClient()
        {
            var retour = _webService.Getclient(_bd.gettelws().codestruct, _imei);
            // Splitting "a\t...\r\nb\t...\r\n" on '\r' gives "a\t...", "\nb\t..." and "\n". The
            // leading '\n' of each later record stays in field 0, which is why every stored field
            // has "\n" removed.
            var table = retour.Split('\r');
            foreach (var plaid in table)
            {
                var row = plaid.Split('\t');
                // Skips the empty or "\n" element left after the final '\r', since TrimEnd also
                // removes the newline.
                if (row[0].TrimEnd() != "" )
                {
                    // Action codes other than A, M and S are ignored.
                    switch (row[8].TrimEnd())
                    {
                        case "A":
                            {
                                var t = new TELPLAIDE();
                                t.PLECode = row[0].TrimEnd().Replace("\n", "");
                                t.PLENomPrenom = row[1].TrimEnd().Replace("\n", "");
                                t.PleAd1 = row[3].TrimEnd().Replace("\n", "");
                                t.PleAd2 = row[4].TrimEnd().Replace("\n", "");
                                t.PleAd3 = row[5].TrimEnd().Replace("\n", "");
                                t.PleCP = row[6].TrimEnd().Replace("\n", "");
                                t.PleVill = row[7].TrimEnd().Replace("\n", "");
                                _bd.database.Insert(t);
                                break;
                            }
                        case "M":
                            {
                                // updatetelclient takes the name first and the code second, the
                                // reverse of their column order.
                                _bd.updatetelclient(row[1].TrimEnd().Replace("\n", ""), row[0].TrimEnd().Replace("\n", ""), row[3].TrimEnd().Replace("\n", ""), row[4].TrimEnd().Replace("\n", ""), row[5].TrimEnd().Replace("\n", ""), row[6].TrimEnd().Replace("\n", ""), row[7].TrimEnd().Replace("\n", ""));
                                break;
                            }
                        case "S":
                            {
                                _bd.supprunclient(row[0].TrimEnd().Replace("\n", ""));
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// A pointage is marked sent only when Sendpts2 returns 1. Any other result leaves it
        /// pending, so the next call retries it.
        /// </summary>
        public void SendPointage()
        {
            var lstPoitnage = _bd.GetPointagetosend();
            if (lstPoitnage.Count() != 0)
            {
                foreach (TELPointage telpointage in lstPoitnage)
                {
                    // The date is sent as text in the current culture's format. Latitude and
                    // longitude go through ToString and then decimal.Parse, both under the current
                    // culture.
                    if (_webService.Sendpts2(_bd.gettelws().codestruct, _imei, telpointage.Placode, telpointage.Plecode, telpointage.dateheure.ToString(), telpointage.type, telpointage.listeActes, decimal.Parse(telpointage.latitude.ToString()), decimal.Parse(telpointage.longitude.ToString())) == 1)
                    {
                        _bd.updatepointage(telpointage.ID);
                    }
                }
            }
        }
        public void SendMessage()
        {
            // ToList loads the pending messages once, before updatemessage changes their state
            // during the loop.
            var malis = _bd.getMsgtosend().ToList();
            if (malis.Count() != 0)
            {
                foreach (TELMsg tEmessage in malis)
                {
                    // Confirmation depends on an exact match with this reply text. Any other
                    // wording, or an exception from the call, leaves the message unmarked. The
                    // fourth argument is always an empty string.
                    if (_webService.Sendmessage2(_bd.gettelws().codestruct, _imei, _codeAidant, "", tEmessage.TXTMessage, tEmessage.TypeRappel, tEmessage.MotifRappel) == "Message(s) envoyé(s)")
                    {
                        _bd.updatemessage(tEmessage.ID);
                    }
                }
            }
        }
        /// <summary>
        /// Record layout: 0 code, 1 description, 2 flag, 3 action code. The description has only
        /// trailing whitespace trimmed.
        /// </summary>
        public void GetActes()
        {
           
            var retour = _webService.Getactes2(_bd.gettelws().codestruct, _imei,_codeAidant);
            var table = retour.Split('\r');
            foreach (var acte in table)
            {
                var row = acte.Split('\t');
                if (row[0].TrimEnd() != "")
                {
                    switch (row[3].TrimEnd())
                    {
                        case "A":
                            {
                                var t = new TELACTE();
                                t.Actecode = row[0].TrimEnd().Replace("\n", "");
                                t.ActeDesc = row[1].TrimEnd();
                                // On insert, both flags become true only when field 2 is exactly
                                // "1"; "0", "true" or an empty value make both false.
                                if (row[2].TrimEnd() == "1")
                                {
                                    t.ActSaiMesure = true;
                                    t.ActSaiQte = true;
                                }
                                else
                                {
                                    t.ActSaiMesure = false;
                                    t.ActSaiQte = false;
                                }
                                _bd.database.Insert(t);
                                break;
                            }
                        case "M":
                            {
                                // On update, both flags come from rtbool on field 2, not from the
                                // "1" comparison used on insert.
                                _bd.updatetelacte(row[0].TrimEnd().Replace("\n", ""), row[1].TrimEnd(), _bd.rtbool(row[2].TrimEnd()), _bd.rtbool(row[2].TrimEnd()));
                                break;
                            }
                        case "S":
                            {
                                _bd.supprunacte(row[0].TrimEnd().Replace("\n", ""));
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Record layout: 0 and 1 name parts, 2 code, 4 action code; field 3 is not read.
        /// </summary>
        public void GetSalarie()
        {
            
            var retour = _webService.Getsalarie(_bd.gettelws().codestruct, _imei);
            var table = retour.Split('\r');
            foreach (var acte in table)
            {
                var row = acte.Split('\t');
                if (row[0].TrimEnd() != "")
                {
                    switch (row[4].TrimEnd())
                    {
                        case "A":
                            {
                                var t = new TELPLAIDANT();
                                // The two name parts are joined with one space: "X" and "Y" give
                                // "X Y".
                                t.PLANomPrenom = row[0].TrimEnd().Replace("\n", "") + " " + row[1].TrimEnd().Replace("\n", "");
                                t.PLACode = row[2].TrimEnd();
                                _bd.database.Insert(t);
                                break;
                            }
                        case "M":
                            {
                                _bd.updatetelsalarie(row[0].TrimEnd().Replace("\n", "") + " " + row[1].TrimEnd().Replace("\n", ""), row[2].TrimEnd());
                                break;
                            }
                        case "S":
                            {
                                // Deletion is keyed on the code in field 2 alone.
                                _bd.supprunplaidant(row[2].TrimEnd());
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Config is one tab-separated line; fields 0 to 27 are read by position, so a shorter
        /// reply throws IndexOutOfRange. The follow-up and report flags sit at 26 and 27 here but
        /// at 25 and 26 in DoFirstConfig.
        /// </summary>
        public  void GetConfig()
        {
            // A blank or whitespace-only reply leaves the stored configuration and the web service
            // row unchanged.
            var config = _webService.Getconfigsalarie(_bd.gettelws().codestruct, _imei,_codeAidant);
            if (config.Trim() != "")
            {
            // Unlike DoFirstConfig, the fields are not cleaned, so a field that ends the line
            // keeps any trailing "\n" unless it is trimmed below.
            var tabconfig = config.Split('\t');
            var nomws = "";
            var bitsuivi = false;
                var bitsignalement = false;
            if (tabconfig[26] != null) { bitsuivi = _bd.rtbool(tabconfig[26]);}
                if (tabconfig[27] != null) { bitsignalement = _bd.rtbool(tabconfig[27]);}
            // Field 14 holds the web service name. A blank field leaves nomws as "", which
            // updatetelws still receives.
            if (tabconfig[14] != null) { if ((tabconfig[14].Replace("\n", "").TrimEnd()) != "") { nomws = tabconfig[14].Replace("\n", "").TrimEnd(); } }
            
            {
                // When field 25 reads "true", updatetelwshttp runs both before and after
                // updatetelws, so its update is the last one applied.
                if (tabconfig[25] != null) { if ((tabconfig[25].Replace("\n", "").TrimEnd()) == "true") { _bd.updatetelwshttp(nomws); } }
                _bd.updatetelws(nomws);
                if (tabconfig[25] != null) { if ((tabconfig[25].Replace("\n", "").TrimEnd()) == "true") { _bd.updatetelwshttp(nomws); } } }
                // Every branch below runs the same delconf and insertTelConfig pair. The caregiver
                // argument is _codeAidant, not field 14, which holds the web service name. Field
                // 24 is not read. int.Parse on fields 5, 7, 9, 10, 15, 16 and 18 throws
                // FormatException on non-numeric text, after delconf has already removed the old
                // row.
                if (!string.IsNullOrEmpty(_codeAidant))
                {
                    if (_codeAidant.TrimEnd() != tabconfig[0].TrimEnd())
                    {
                        if (tabconfig[0].TrimEnd() == "")
                        {
                            //on a changé de mode , repasse de perso à la fonction en cours
                            //on restore mais sans l'id sale
                            _bd.delconf();
                            _bd.insertTelConfig(tabconfig[0], _bd.rtbool(tabconfig[1]), tabconfig[2], _bd.rtbool(tabconfig[3]), _bd.rtbool(tabconfig[4]), int.Parse(tabconfig[5]), _bd.rtbool(tabconfig[6]), int.Parse(tabconfig[7]), _bd.rtbool(tabconfig[8]), int.Parse(tabconfig[9]), int.Parse(tabconfig[10]), _bd.rtbool(tabconfig[11]), _bd.rtbool(tabconfig[12]), _bd.rtbool(tabconfig[13]), _codeAidant, int.Parse(tabconfig[15]), int.Parse(tabconfig[16]), _bd.rtbool(tabconfig[17]), int.Parse(tabconfig[18]), _bd.rtbool(tabconfig[19]), _bd.rtbool(tabconfig[20]), _bd.rtbool(tabconfig[21]), _bd.rtbool(tabconfig[22]), _bd.rtbool(tabconfig[23]), _bd.rtbool(tabconfig[25]),bitsuivi,bitsignalement);

                        }
                        else
                        {
                            _bd.delconf();
                            _bd.insertTelConfig(tabconfig[0], _bd.rtbool(tabconfig[1]), tabconfig[2], _bd.rtbool(tabconfig[3]), _bd.rtbool(tabconfig[4]), int.Parse(tabconfig[5]), _bd.rtbool(tabconfig[6]), int.Parse(tabconfig[7]), _bd.rtbool(tabconfig[8]), int.Parse(tabconfig[9]), int.Parse(tabconfig[10]), _bd.rtbool(tabconfig[11]), _bd.rtbool(tabconfig[12]), _bd.rtbool(tabconfig[13]), _codeAidant, int.Parse(tabconfig[15]), int.Parse(tabconfig[16]), _bd.rtbool(tabconfig[17]), int.Parse(tabconfig[18]), _bd.rtbool(tabconfig[19]), _bd.rtbool(tabconfig[20]), _bd.rtbool(tabconfig[21]), _bd.rtbool(tabconfig[22]), _bd.rtbool(tabconfig[23]), _bd.rtbool(tabconfig[25]), bitsuivi, bitsignalement);

                        }
                    }
                    else
                    {
                        _bd.delconf();
                        _bd.insertTelConfig(tabconfig[0], _bd.rtbool(tabconfig[1]), tabconfig[2], _bd.rtbool(tabconfig[3]), _bd.rtbool(tabconfig[4]), int.Parse(tabconfig[5]), _bd.rtbool(tabconfig[6]), int.Parse(tabconfig[7]), _bd.rtbool(tabconfig[8]), int.Parse(tabconfig[9]), int.Parse(tabconfig[10]), _bd.rtbool(tabconfig[11]), _bd.rtbool(tabconfig[12]), _bd.rtbool(tabconfig[13]), _codeAidant, int.Parse(tabconfig[15]), int.Parse(tabconfig[16]), _bd.rtbool(tabconfig[17]), int.Parse(tabconfig[18]), _bd.rtbool(tabconfig[19]), _bd.rtbool(tabconfig[20]), _bd.rtbool(tabconfig[21]), _bd.rtbool(tabconfig[22]), _bd.rtbool(tabconfig[23]), _bd.rtbool(tabconfig[25]), bitsuivi, bitsignalement);

                    }
                }
                else
                {
                    _bd.delconf();
                    _bd.insertTelConfig(tabconfig[0], _bd.rtbool(tabconfig[1]), tabconfig[2], _bd.rtbool(tabconfig[3]), _bd.rtbool(tabconfig[4]), int.Parse(tabconfig[5]), _bd.rtbool(tabconfig[6]), int.Parse(tabconfig[7]), _bd.rtbool(tabconfig[8]), int.Parse(tabconfig[9]), int.Parse(tabconfig[10]), _bd.rtbool(tabconfig[11]), _bd.rtbool(tabconfig[12]), _bd.rtbool(tabconfig[13]), _codeAidant, int.Parse(tabconfig[15]), int.Parse(tabconfig[16]), _bd.rtbool(tabconfig[17]), int.Parse(tabconfig[18]), _bd.rtbool(tabconfig[19]), _bd.rtbool(tabconfig[20]), _bd.rtbool(tabconfig[21]), _bd.rtbool(tabconfig[22]), _bd.rtbool(tabconfig[23]), _bd.rtbool(tabconfig[25]), bitsuivi, bitsignalement);

                }
            }
        }

        /// <summary>
        /// Throws NullReferenceException if GetTelConfig returns null, a case GetRefreshSansAidant
        /// checks for.
        /// </summary>
        internal void SetCodeAidant()
        {
            var Config = _bd.GetTelConfig();
            _codeAidant = Config.CodeAidant;
        }

        /// <summary>
        /// Public counterpart of SetCodeAidant with the same effect.
        /// </summary>
        public void SetCodeAidantPourProcedure()
        {
            var Config = _bd.GetTelConfig();

            _codeAidant = Config.CodeAidant;
        }



        /// <summary>
        /// Record layout: 0 name, 1 and 2 phone numbers, 4 action code, 5 contact type, 6
        /// beneficiary code; field 3 is not read.
        /// </summary>
        public void GetContact()
        {
            var retour = _webService.Getcontact(_bd.gettelws().codestruct, _imei, _codeAidant);
            var table = retour.Split('\r');
            foreach (var acte in table)
            {
                var row = acte.Split('\t');
                if (row[0].TrimEnd() != "")
                {
                    switch (row[4].TrimEnd())
                    {
                        case "A":
                            {
                                var t = new TELCONTACT();
                                t.NomPrenomContact = row[0].TrimEnd().Replace("\n", "");
                                t.Telephone1 = row[1].TrimEnd().Replace("\n", "");
                                t.Telephone2 = row[2].TrimEnd().Replace("\n", "");
                                t.TypeContact = row[5].TrimEnd().Replace("\n", "");
                                t.Plecode = row[6].TrimEnd().Replace("\n", "");
                                // FirstLetter is the first character of the name with '*' and '\n'
                                // removed: "*Abc" gives "A". A name made only of '*' and
                                // whitespace leaves an empty string, and Substring then throws
                                // ArgumentOutOfRangeException.
                                t.FirstLetter = row[0].Replace("*", "").Replace("\n", "").TrimEnd().Substring(0, 1);
                                _bd.database.Insert(t);
                                break;
                            }
                        case "M":
                            {
                                _bd.updatetelcontact(row[0].TrimEnd().Replace("\n", ""),row[1].TrimEnd().Replace("\n", ""),row[2].TrimEnd().Replace("\n", ""),row[5].TrimEnd().Replace("\n", ""),row[6].TrimEnd().Replace("\n", ""));
                                break;
                                
                            }
                        case "S":
                            {
                                // A contact is deleted by name and beneficiary code together,
                                // because the name alone is not used as the key.
                                _bd.suppruncontact(row[0].TrimEnd(),row[6].TrimEnd().Replace("\n", "")) ;
                                break;
                            }
                    }
                }
            }
        }


        /// <summary>
        /// Record layout: 0 numeric id, 1 numeric order, 2 type, 3 subject, 4 action code. The id
        /// from the server is stored as the row's ID, and int.Parse throws on a non-numeric id or
        /// order.
        /// </summary>
        public void GetMotif()
        {
            
            var retour = _webService.Getsmotifs2(_bd.gettelws().codestruct, _imei,_codeAidant);
            var table = retour.Split('\r');
            foreach (var acte in table)
            {
                var row = acte.Split('\t');
                if (row[0].TrimEnd() != "")
                {
                    switch (row[4].TrimEnd())
                    {
                        case "A":
                            {
                                var t = new TELMotifRappel();
                                t.ID = int.Parse(row[0].TrimEnd().Replace("\n", ""));
                                t.OrdreMotif = int.Parse(row[1].TrimEnd().Replace("\n", ""));
                                t.TypeMotif = row[2].TrimEnd().Replace("\n", "");
                                t.SujetDesc = row[3].TrimEnd().Replace("\n", "");
                                _bd.database.Insert(t);
                                break;
                            }
                        case "M":
                            {
                                // updatetelmotifs receives the subject (field 3) before the type
                                // (field 2).
                                _bd.updatetelmotifs(int.Parse(row[0].TrimEnd().Replace("\n", "")), int.Parse(row[1].TrimEnd().Replace("\n", "")), row[3].TrimEnd().Replace("\n", ""), row[2].TrimEnd().Replace("\n", ""));
                                break;
                            }
                        case "S":
                            {
                                // Deletion passes the id as text, not as the parsed int.
                                _bd.supprunmotif(row[0].TrimEnd().Replace("\n", ""));
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Record layout: 0 aide code, 1 technical info, 2 action code, 3 phone number. There is no
        /// S branch, so deletions sent by the server are ignored.
        /// </summary>
        public void GetFicheTechnique(string client)
        {
    
            var retour = _webService.Myplanfmissionmodal(_bd.gettelws().codestruct, _imei, _codeAidant,client);
            var table = retour.Split('\r');
            foreach (var acte in table)
            {
                var row = acte.Split('\t');
                if (row[0].TrimEnd() != "")
                {
                    switch (row[2].TrimEnd())
                    {
                        case "A":
                            {
                                var t = new TELPLAIDEINFO();
                                t.FMinfotech = row[1].TrimEnd().Replace("\n", "");
                                // Both timestamps take the device's local time at insertion, not
                                // any time sent by the server.
                                t.FMdateMAJ = DateTime.Now;
                                t.FMsynchro = DateTime.Now;
                                t.FMaide = row[0].TrimEnd().Replace("\n", "");
                                t.FMTelPConfiance = row[3].TrimEnd().Replace("\n", "");
                                _bd.database.Insert(t);
                                break;
                            }
                        case "M":
                            {
                                _bd.updatetelplaideinfo(row[0].TrimEnd().Replace("\n", ""), row[1].TrimEnd().Replace("\n", ""),row[3].TrimEnd().Replace("\n", ""));
                                break;
                            }

                    }
                }
                else
                {
                    // Runs once for each element whose first field is blank. An empty reply splits
                    // into one "" element and gives one call. A reply "X\tinfo\tA\t0\r" inserts
                    // one row and then makes one call for the empty tail.
                    _bd.updatetelplaideinfodemande(client);
                }
            }
            
        }


        /// <summary>
        /// Record layout: 0 aide code, 1 key code, 2 indications, 3 action code, 4 contact name, 5
        /// and 6 contact phone numbers. The update argument order is 0, 2, 1, 4, 5, 6.
        /// </summary>
        public void GetPlanMission()
        {

            var retour = _webService.Myplanfmission(_bd.gettelws().codestruct, _imei, _codeAidant);
            var table = retour.Split('\r');
            foreach (var acte in table)
            {
                var row = acte.Split('\t');
                if (row[0].TrimEnd() != "")
                {
                    switch (row[3].TrimEnd())
                    {
                        case "A":
                            {
                                var t = new TELPLAIDEACCESS();
                                t.FMaide = row[0].TrimEnd().Replace("\n", "");
                                t.FMclescode = row[1].TrimEnd().Replace("\n","");
                                t.FMindications = row[2].TrimEnd().Replace("\n", "");
                                t.PConfianceNomprenom = row[4].TrimEnd().Replace("\n","");
                                t.TelPConfiance1 = row[5].TrimEnd().Replace("\n","");
                                t.TelPConfiance2 = row[6].TrimEnd().Replace("\n","");
                                _bd.database.Insert(t);
                                break;
                            }
                        case "M":
                            {
                                _bd.updatetelaideaccess(row[0].TrimEnd().Replace("\n", ""), row[2].TrimEnd().Replace("\n", ""),row[1].TrimEnd().Replace("\n",""),row[4].TrimEnd().Replace("\n",""),row[5].TrimEnd().Replace("\n",""),row[6].TrimEnd().Replace("\n",""));
                                break;
                            }
                        case "S":
                            {
                                // Deletion records are accepted and ignored.
                                break;
                            }
                    }
                }
            }

        }
        /// <summary>
        /// Makes two passes. The first reads the deletions reply and counts its S records for a
        /// "planning" notification. The second reads the full planning reply. Both use field 0 for
        /// the beneficiary, field 5 for the start time, field 6 for the duration in minutes and
        /// field 8 for the action code.
        /// </summary>
        public void GetPlanning()
        {
            var retour = _webService.Myplansuppr(_bd.gettelws().codestruct, _imei, _codeAidant);
            var table = retour.Split('\r');
            int NbPlanningsupp = 0;
            bool sonne = false;
            foreach (var plan in table)
            {
                
                var row = plan.Split('\t');
                if (row[0].TrimEnd() != "")
                {
                    switch (row[8].TrimEnd())
                    {
                        case "A":
                            {
                                var t = new TELPLANNING();
                                t.Plecode = row[0].TrimEnd().Replace("\n", "");
                                t.Placode = _codeAidant;
                                // DateTime.Parse uses the current culture. tickJour is midnight of
                                // the start day. A start of 09:00 with field 6 equal to "45" gives
                                // tickdatedeb at 09:00 and tickdatefin at 09:45.
                                t.DateDeb = DateTime.Parse(row[5].TrimEnd());
                                t.tickJour = t.DateDeb.Date.Ticks;
                                t.tickdatefin = DateTime.Parse(row[5]).AddMinutes(int.Parse(row[6])).Ticks;
                                t.tickdatedeb = DateTime.Parse(row[5].TrimEnd()).Ticks;
                                t.DureePrest = int.Parse(row[6].TrimEnd());
                                _bd.database.Insert(t);
                                break;
                            }
                        case "M":
                            {
                                break;
                            }
                        case "S":
                            {
                                NbPlanningsupp++;
                                // The sound flag is set if any deleted slot starts within the next
                                // eight days, including slots already in the past. Three S
                                // records, one of them due in three days, give nbNotif 3 and sonne
                                // true.
                                if (DateTime.Parse(row[5].TrimEnd()) < DateTime.Now.AddDays(8))
                                {
                                    sonne = true;
                                }
                                _bd.supprunplan(_codeAidant, row[0].TrimEnd().Replace("\n", ""), DateTime.Parse(row[5].TrimEnd()));
                                break;
                            }
                    }
                }
            }
            if (NbPlanningsupp != 0)
            {
                // The "planning" notification is created on the first deletion batch and updated
                // on later ones.
                if (_bd.GetSaveNotification("planning") == null)
                {
                    SaveNotifications _notifications = new SaveNotifications();
                    _notifications.nbNotif = NbPlanningsupp;
                    _notifications.sonne = sonne;
                    _notifications.type = "planning";
                    _bd.database.Insert(_notifications);
                }
                else
                {
                    _bd.updateNotif(NbPlanningsupp, "planning", sonne);
                }
            }
            
            var retourplan = _webService.Myplan(_bd.gettelws().codestruct, _imei, _codeAidant);
            var table1 = retourplan.Split('\r');
            foreach (var plan in table1)
            {
                var row = plan.Split('\t');
                if (row[0].TrimEnd() != "")
                {
                    switch (row[8].TrimEnd())
                    {
                        case "A":
                            {
                                var t = new TELPLANNING();
                                t.Plecode = row[0].TrimEnd().Replace("\n", "");
                                t.Placode = _codeAidant;
                                t.DateDeb = DateTime.Parse(row[5].TrimEnd());
                                t.tickJour = t.DateDeb.Date.Ticks;
                                t.tickdatefin = DateTime.Parse(row[5]).AddMinutes(int.Parse(row[6])).Ticks;
                                t.tickdatedeb = DateTime.Parse(row[5].TrimEnd()).Ticks;
                                t.DureePrest = int.Parse(row[6].TrimEnd());
                                // A tenth field, when present, gives the colour; otherwise "0" is
                                // stored. First-pass inserts above leave Couleur unset.
                                if (row.Count() > 9)
                                {
                                    t.Couleur = row[9];
                                }
                                else
                                {
                                    t.Couleur = "0";
                                }
                                _bd.database.Insert(t);
                                break;
                            }
                        case "M":
                            {
                                
                                break;
                            }
                        case "S":
                            {
                                // A slot is deleted by caregiver code, beneficiary code and start
                                // time together.
                                _bd.supprunplan(_codeAidant, row[0].TrimEnd().Replace("\n", ""), DateTime.Parse(row[5].TrimEnd()));
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Record layout: 0 beneficiary code, 1 slot start time, 2 act number, 4 action code, 5
        /// duration, 6 observations. Only A is acted on.
        /// </summary>
        public void GetPlanningTache()
        {
            var retour = _webService.Myplanact(_bd.gettelws().codestruct, _imei,_codeAidant);
            var table = retour.Split('\r');
            foreach (var plan in table)
            {
                var row = plan.Split('\t');
                if (row[0].TrimEnd() != "")
                {
                    switch (row[4].TrimEnd())
                    {
                        case "A":
                            {
                                // The task is attached to an existing planning slot, found by
                                // caregiver, beneficiary and start time. If GetPlanning has not
                                // stored that slot and the lookup returns null, reading IDPLAN
                                // throws NullReferenceException.
                                var idplan = _bd.GetPlanPourInterClientunique(_codeAidant,row[0].TrimEnd().Replace("\n",""),DateTime.Parse(row[1].TrimEnd())).IDPLAN;
                                var t = new TELPLANACTE();
                                t.IDPLAN = idplan;
                                t.DureeTache = 0;
                                t.Numacte = row[2].TrimEnd().Replace("\n", "");
                                t.Observations = row[6].TrimEnd().Replace("\n", "");
                                t.DureeTache = int.Parse(row[5].TrimEnd().Replace("\n", ""));
                                _bd.database.Insert(t);
                                break;
                            }
                        case "M":
                            {
                                break;
                            }
                        case "S":
                            {
                                break;
                            }
                    }
                }
            }
        }
        
        
        public void DoFirstConfig(string codeStructure, string urlWebService)
        {
            // Stored only here; the other methods read the structure code from gettelws() instead.
            _codeStructure = codeStructure;
            // Every '$' is removed from the URL before storing it: "ab$c" is stored as "abc".
            _bd.insertws(codeStructure, urlWebService.Replace("$", ""),"");
            try
            {
                // Any exception from Nettspec is swallowed, and delall runs in finally in every
                // case, so local data is wiped even when the server call fails.
                _webService.Nettspec(codeStructure, _imei);
            }
            catch (Exception)
            {
            }
            finally
            {
                _bd.delall();
            }
            // Requested with an empty caregiver code, since none is known yet.
            var config = _webService.Getconfigsalarie(_bd.gettelws().codestruct, _imei,"");
            if(config.Trim() !="")
            {
             // Every field has '\n' removed and trailing whitespace trimmed, so a flag at the end
             // of the line still compares equal to "true".
             var tabconfig = config.Split('\t').Select(p => p.Replace("\n", "").TrimEnd()).ToArray();
            var nomws = "";
            if (tabconfig[14] != null)
            {
                if (tabconfig[14] != "")
                {
                    nomws = tabconfig[14];
                }
            }
            var bitsuivi = false;
            var bitsignalement = false;
            // Here the flags sit at positions 25 and 26 and the http flag at 24, one position
            // earlier than in GetConfig.
            if (tabconfig[25] != null) { bitsuivi = _bd.rtbool(tabconfig[25]); }
            if (tabconfig[26] != null) { bitsignalement = _bd.rtbool(tabconfig[26]); }
               
            _bd.updatetelws(nomws);
            if (tabconfig[24] != null)
            {
                if ((tabconfig[24].Replace("\n", "").TrimEnd()) == "true")
                {
                    _bd.updatetelwshttp(nomws);
                }
            }
            _bd.delconf();
            // The caregiver slot is stored as "". A blank reply skips this block entirely: no
            // configuration row is written and _codeAidant is left as it was.
            _bd.insertTelConfig(tabconfig[0], _bd.rtbool(tabconfig[1]), tabconfig[2], _bd.rtbool(tabconfig[3]), _bd.rtbool(tabconfig[4]), int.Parse(tabconfig[5]), _bd.rtbool(tabconfig[6]), int.Parse(tabconfig[7]), _bd.rtbool(tabconfig[8]), int.Parse(tabconfig[9]), int.Parse(tabconfig[10]), _bd.rtbool(tabconfig[11]), _bd.rtbool(tabconfig[12]), _bd.rtbool(tabconfig[13]), "", int.Parse(tabconfig[15]), int.Parse(tabconfig[16]), _bd.rtbool(tabconfig[17]), int.Parse(tabconfig[18]), _bd.rtbool(tabconfig[19]), _bd.rtbool(tabconfig[20]), _bd.rtbool(tabconfig[21]), _bd.rtbool(tabconfig[22]), _bd.rtbool(tabconfig[23]), _bd.rtbool(tabconfig[24]),bitsuivi,bitsignalement);
            // Reloads _codeAidant from the row just stored.
            SetCodeAidant();
            }
        }

        /// <summary>
        /// Does nothing until a web service row exists. GetConfig still runs when no configuration
        /// row is stored.
        /// </summary>
        public void GetRefreshSansAidant()
        {
            if (_bd.gettelws() != null)
            {
                var Config = _bd.GetTelConfig();
                if (Config != null)
                {
                        // CodeAidant wins when it is not blank. Otherwise a non-blank
                        // TempCodeAidant is used. If both are blank, _codeAidant keeps its
                        // previous value. CodeAidant "  " with TempCodeAidant "T1" gives "T1".
                        if (Config.CodeAidant.TrimEnd() == "")
                        {
                            if (Config.TempCodeAidant.TrimEnd() != "")
                            {
                                _codeAidant = Config.TempCodeAidant;
                            }
                        }
                        else
                        {
                            _codeAidant = Config.CodeAidant;
                        }
                }

                GetConfig();
            }
        }

        public void GetMessage()
        {
            // Loads the caregiver code only when it has never been set; a blank value already
            // loaded is kept.
            if (_codeAidant == null)
            { SetCodeAidant(); }
            var retour = _webService.Getmessage2(_bd.gettelws().codestruct, _imei, _codeAidant);
            var table = retour.Split('\r');
            int NbMessages = 0;
            foreach (var acte in table)
            {
                // Record layout: 0 text, 2 date, 3 back-office user; field 1 is not read. There is
                // no action code, so every non-empty record is inserted as a new received, unread
                // message.
                var row = acte.Split('\t');
                if (row[0].TrimEnd() != "")
                {
                    var t = new TELMsg();
                    t.TXTMessage = row[0].TrimEnd().Replace("\n", "");
                    t.Lu = false;
                    t.Sens = "R";
                    t.UserBO = row[3].TrimEnd();
                    t.Emis = true;
                    t.placode = _codeAidant;
                    t.DateMSG = DateTime.Parse(row[2].TrimEnd());
                    t.tickDateMsg = t.DateMSG.Ticks;
                    t.TypeRappel = false;
                    _bd.database.Insert(t);
                    NbMessages++;
                }
            }
            // The notification is written only when at least one message arrived.
            if (NbMessages != 0)
            {
                savenotifmessage(NbMessages);
            }

        }
        public void savenotifmessage(int nbmess)
        {
            // A new "message" row sets only the count and type, while the update path passes true
            // for the sound flag.
            if (_bd.GetSaveNotification("message") == null)
            {
                SaveNotifications _notifications = new SaveNotifications();
                _notifications.nbNotif = nbmess;
                _notifications.type = "message";
                _bd.database.Insert(_notifications);
            }
            else
            {
                _bd.updateNotif(nbmess, "message", true);
            }
        }

        public void clearPlanningEtPlanActe()
        {
            // The server reset runs before the local delete. If it throws, local planning and act
            // rows are kept.
            _webService.Reinitmyplan(_bd.gettelws().codestruct, _imei );
            _bd.delPlanningETplanacte();
        }
        public string getPLInverse() {
            // Returns the service reply as is, without parsing it.
            return _webService.Getplinverse(_bd.gettelws().codestruct, _imei, _codeAidant);
        }
        public string Inscription(string codeStructure, string monId)
        {
            // Uses the structure code passed in, not the stored one, so it can run before
            // DoFirstConfig.
            return _webService.Inscription(codeStructure, monId);
        }
    }
}
