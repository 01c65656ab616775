/*
 * Keeps a local database in step with a remote web service and sends locally queued records back
 * to it. Each download method asks the Service1 proxy for one string, splits it into rows on '\r'
 * and fields on '\t', and acts on a status field per row: "A" builds a new record, "M" updates the
 * matching local row and "S" deletes it. Each upload method reads pending rows from ClassDataBD,
 * sends them one at a time, and marks a row done only when the server reports success. The entry
 * points (dorefresh, doselectrefresh, dofirstconf, dorefreshPREMIEREAVECAIDANT) read the server
 * address and structure code from the Telws row, the device ID and the current codeaidantencours
 * from TelConfig, and then call the steps in a set order. All of them share the one database
 * instance held by MakeJob.Instance._bd, and OnHandleIntent runs the full refresh through
 * DoWorkAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.App;
using Xamarin.Essentials;
using Xamarin.Forms;
using NLog;
using GestAIDMobile.Service;

namespace GestAIDMobile.Droid
{
    /// <summary>
    /// The Service attribute registers the class as an Android service, and the intent filter lets
    /// it be started by that action string. As an IntentService it receives each intent on a worker
    /// thread, one at a time, and stops itself once the queue is empty.
    /// </summary>
    [Service]
    [IntentFilter(new String[] { "com.GestAIDMobile.Droid.BKGservice" })]
    public class BKGservice : IntentService
    {
        // One logger shared by every instance and every static path of the class; it records sync
        // start and end and every step failure.
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private static long INTERVAL = 2;
        public int fisrtpass;
        Context ctx;
        bool running;
        // Set each time OnBind runs, replacing the binder from the previous bind.
        private IBinder binder;
        
        // Android creates services through a public parameterless constructor, so this one must
        // stay even though it does nothing.
        public BKGservice()
        {
      
        }

        // Runs on the IntentService worker thread. The service counts the intent as handled once
        // this method returns, so the whole sync must finish before the service stops.
        protected override void OnHandleIntent(Intent intent)
        {
            try
            {
                // Wait blocks the worker thread until every refresh step is done. A failure inside
                // the task arrives wrapped in an AggregateException, which the catch logs without
                // rethrowing.
                DoWorkAsync().Wait();
           }
            catch (Exception ex)
            {
             
                Logger.Error(ex, "Erreur auto synchro");
            }
        }

        // Starts the launcher home activity first and then asks ActivityManager to kill the named
        // package's background processes, so the user is shown the home screen rather than a
        // screen that is about to vanish.
        public void KillApplication(string KillPackage)
        {
            //go to home screen of your app
            ActivityManager actvityManager = (ActivityManager)GetSystemService(ActivityService);
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            // NewTask is needed because the activity is started from a service context, which has
            // no task of its own to start it in.
            intent.SetFlags(ActivityFlags.NewTask);
            StartActivity(intent);

            //Kill your application
            actvityManager.KillBackgroundProcesses(KillPackage);
        }

        // Reads the configuration as one tab-separated line and replaces the single TelConfig row
        // with it. The reply needs at least 27 fields, at indexes 0 to 26. Field 14 goes only to
        // the web service name, and in insertTelConfig its slot is filled by codeaidantencours.
        // Fields 24 to 26 become the last three arguments.
        public void doconf(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            try
            {
                string retourconf = servi.getconfigsalarie(mastruct, idphone, codeaidantencours);
                // A reply that is empty or only whitespace leaves the stored configuration and the
                // web service name as they are.
                if (retourconf.Trim() != "")
                {
                    string[] valconf = retourconf.Split('\t');
                    string nomws = "";
                    // Newlines are removed and trailing whitespace trimmed. A blank field leaves
                    // nomws empty, and that empty name is still passed to updatetelws after the
                    // commit.
                    if (valconf[14] != null && valconf[14].Replace("\n", "").TrimEnd() != "")
                    {
                        nomws = valconf[14].Replace("\n", "").TrimEnd();
                    }
                    bool ishttp = false;
                    bool bitsuivi = false;
                    bool bitsignalement = false;
                    // Fields 25 and 26 are converted through bd.rtbool before the transaction
                    // opens, so a conversion failure here happens before anything is deleted.
                    if (valconf[25] != null)
                    {
                        bitsuivi = bd.rtbool(valconf[25]);
                    }
                    if (valconf[26] != null)
                    {
                        bitsignalement = bd.rtbool(valconf[26]);
                    }
                    // Field 24 switches to HTTP. "true" in any case enables it, and otherwise ishttp
                    // stays false.
                    if (valconf[24] != null && valconf[24].Replace("\n", "").TrimEnd().Equals("true", StringComparison.OrdinalIgnoreCase))
                    {
                        // The web service name is passed to updatetelwshttp only when field 24 is
                        // "true". After that, Boolean.Parse of the same trimmed text sets ishttp
                        // to true.
                        bd.updatetelwshttp(nomws);
                        ishttp = Boolean.Parse(valconf[24].Replace("\n", "").TrimEnd());
                    }

                    // The old configuration row is deleted and the new one parsed and inserted in
                    // one transaction. If an int.Parse in the insert throws, the old row stays.
                    bd.database.BeginTransaction();
                    bd.delconf();
                    // Fields 5, 7, 9, 10, 15, 16 and 18 go through int.Parse, and the other
                    // numbered fields go through bd.rtbool. For example, "12" in field 5 becomes
                    // 12, while "12a" throws FormatException and control goes straight to the
                    // catch.
                    bd.insertTelConfig(valconf[0], bd.rtbool(valconf[1]), valconf[2], bd.rtbool(valconf[3]), bd.rtbool(valconf[4]), int.Parse(valconf[5]), bd.rtbool(valconf[6]), int.Parse(valconf[7]), bd.rtbool(valconf[8]), int.Parse(valconf[9]), int.Parse(valconf[10]), bd.rtbool(valconf[11]), bd.rtbool(valconf[12]), bd.rtbool(valconf[13]), codeaidantencours, int.Parse(valconf[15]), int.Parse(valconf[16]), bd.rtbool(valconf[17]), int.Parse(valconf[18]), bd.rtbool(valconf[19]), bd.rtbool(valconf[20]), bd.rtbool(valconf[21]), bd.rtbool(valconf[22]), bd.rtbool(valconf[23]), ishttp, bitsuivi, bitsignalement);
                    bd.database.Commit();
                    // Runs outside the transaction, after the commit, so the web service name
                    // changes only once the new configuration row has been written.
                    bd.updatetelws(nomws);
                }
            }
            catch (Exception ex)
            {
                // Every failure ends here: the web call, an index past the last field, or a parse
                // error. It is logged and not rethrown, so dorefresh carries on with its later
                // steps.
                bd.database.Rollback();
                Logger.Error(ex, "Erreur synchro configuration");
            }
        }

        // Loads the rows handled by TELPLAIDANT. Fields 0 and 1 are joined with one space into
        // PLANomPrenom, field 2 is the code and field 4 is the status. Additions are buffered and
        // written in batches, while updates and deletions are applied as each row is read.
        public void dosala(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            string[] liste = servi.getsalarie(mastruct, idphone).Split('\r');
            List<TELPLAIDANT> lstsalariebulk = new List<TELPLAIDANT>();
            foreach (string l in liste)
            {
                // The try covers one row. A malformed row, such as one with fewer than five
                // fields, is skipped silently and the loop goes on.
                try
                {
                    string[] valsala = l.Split('\t');
                    // A first field that is empty, or that holds only a newline, skips the row.
                    // This covers the empty piece left after a trailing '\r'.
                    if (valsala[0].TrimEnd() != "")
                    {
                        // Status values other than A, M and S fall through the switch and change
                        // nothing.
                        switch (valsala[4].TrimEnd())
                        {
                            case "A":
                                TELPLAIDANT salarie = new TELPLAIDANT();
                                salarie.PLANomPrenom = valsala[0].TrimEnd().Replace("\n", "") + " " + valsala[1].TrimEnd().Replace("\n", "");
                                salarie.PLACode = valsala[2].TrimEnd();
                                lstsalariebulk.Add(salarie);
                                break;
                            case "M":
                                // The update is keyed on the code in field 2, with the same joined
                                // name as an addition would get.
                                bd.updatetelsalarie(valsala[0].TrimEnd().Replace("\n", "") + " " + valsala[1].TrimEnd().Replace("\n", ""), valsala[2].TrimEnd());
                                break;
                            case "S":
                                bd.supprunplaidant(valsala[2].TrimEnd());
                                break;
                        }
                    }
                }
                catch (Exception EX)
                {

                }
                // The count is checked after each row, and each row adds at most one record, so
                // the buffer never holds more than 100. For example, 250 additions are written at
                // 100, at 200 and then as the last 50 after the loop.
                if (lstsalariebulk.Count >= 100)
                {
                    bd.database.InsertAll(lstsalariebulk, true);
                    lstsalariebulk.Clear();
                }
            }
            // Writes whatever is left in the buffer, which may be fewer than 100 records or none.
            bd.database.InsertAll(lstsalariebulk, true);
        }

        // Loads the rows handled by TELPLAIDE, with the status in field 8. There is no try inside
        // the loop, so a row with fewer than nine fields throws out of the method. Updates and
        // deletions already applied then stay, and buffered additions are lost.
        private void doclient(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            string[] listeclient = servi.getclient(mastruct, idphone).Split('\r');
            List<TELPLAIDE> lstclientbulk = new List<TELPLAIDE>();
            foreach (string cl in listeclient)
            {
                string[] valcli = cl.Split('\t');
                if (valcli[0].TrimEnd() != "")
                {
                    switch (valcli[8].TrimEnd())
                    {
                        case "A":
                            TELPLAIDE client = new TELPLAIDE();
                            // Field 0 is the code and field 1 the name. Fields 3 to 7 fill PleAd1,
                            // PleAd2, PleAd3, PleCP and PleVill in that order.
                            client.PLECode = valcli[0].TrimEnd().Replace("\n", "");
                            client.PLENomPrenom = valcli[1].TrimEnd().Replace("\n", "");
                            client.PleAd1 = valcli[3].TrimEnd().Replace("\n", "");
                            client.PleAd2 = valcli[4].TrimEnd().Replace("\n", "");
                            client.PleAd3 = valcli[5].TrimEnd().Replace("\n", "");
                            client.PleCP = valcli[6].TrimEnd().Replace("\n", "");
                            client.PleVill = valcli[7].TrimEnd().Replace("\n", "");
                            lstclientbulk.Add(client);
                            break;
                        case "M":
                            // updatetelclient takes the name before the code, which is the reverse
                            // of the field order in the row.
                            bd.updatetelclient(valcli[1].TrimEnd().Replace("\n", ""), valcli[0].TrimEnd().Replace("\n", ""), valcli[3].TrimEnd().Replace("\n", ""), valcli[4].TrimEnd().Replace("\n", ""), valcli[5].TrimEnd().Replace("\n", ""), valcli[6].TrimEnd().Replace("\n", ""), valcli[7].TrimEnd().Replace("\n", ""));
                            break;
                        case "S":
                            // Rows linked to the code are removed through supprunacte before
                            // supprunclient removes the row itself.
                            bd.supprunacte(valcli[0].ToString().TrimEnd());
                            bd.supprunclient(valcli[0].TrimEnd().Replace("\n", ""));
                            break;
                    }
                }
            }
            // All additions are written in one InsertAll after the loop, with no batch limit.
            bd.database.InsertAll(lstclientbulk, true);
        }


        // Loads the rows handled by TELACTE, with the status in field 3. A failing row is skipped
        // on its own, and additions are written together at the end.
        public void doactes(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            string[] listeactes = servi.getactes2(mastruct, idphone, codeaidantencours).Split('\r');
            List<TELACTE> lstacte = new List<TELACTE>();
            foreach (string cl in listeactes)
            {
                string[] valcli = cl.Split('\t');
                if (valcli[0].TrimEnd() != "")
                {
                    try
                    {
                        switch (valcli[3].TrimEnd())
                        {
                            case "A":
                                TELACTE acte = new TELACTE();
                                acte.Actecode = valcli[0].TrimEnd().Replace("\n", "");
                                acte.ActeDesc = valcli[1].TrimEnd();
                                // Only the exact text "1" in field 2 sets both ActSaiMesure and
                                // ActSaiQte. Any other value, "0" or "true" included, clears both.
                                if (valcli[2].TrimEnd() == "1")
                                {
                                    acte.ActSaiMesure = true;
                                    acte.ActSaiQte = true;
                                }
                                else
                                {
                                    acte.ActSaiMesure = false;
                                    acte.ActSaiQte = false;
                                }
                                lstacte.Add(acte);
                                break;
                            case "M":
                                // An update sends bd.rtbool of field 2 for both flags, so the two
                                // flags are always set to the same value.
                                bd.updatetelacte(valcli[0].TrimEnd().Replace("\n", ""), valcli[1].TrimEnd(), bd.rtbool(valcli[2].TrimEnd()), bd.rtbool(valcli[2].TrimEnd()));
                                break;
                            case "S":
                                bd.supprunacte(valcli[0].TrimEnd().Replace("\n", ""));
                                break;
                        }
                    }
                    catch (Exception EX)
                    {

                    }
                }
            }
            bd.database.InsertAll(lstacte, true);
        }

        // Asks the server to run reinitmyplan for this device, then empties the local planning and
        // planning-task tables. CLEARPLAN calls it just before dogetplan, dogetplantache and
        // docgetplanmission, which fill those tables again.
        public void doclear(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            servi.reinitmyplan(mastruct, idphone);
            bd.delPlanningETplanacte();
        }

        // Loads the rows handled by TELCONTACT, with the status in field 4. Fields 0, 1 and 2 are
        // the name and two phone numbers, field 5 the type and field 6 the Plecode. A failing row
        // is skipped on its own.
        public void docontact(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            string[] listecontact = servi.getcontact(mastruct, idphone, codeaidantencours).Split('\r');
            List<TELCONTACT> lstcontact = new List<TELCONTACT>();
            foreach (string cl in listecontact)
            {
                string[] valcli = cl.Split('\t');
                if (valcli[0].TrimEnd() != "")
                {
                    try
                    {
                        switch (valcli[4].TrimEnd())
                        {
                            case "A":
                                TELCONTACT contact = new TELCONTACT();
                                contact.NomPrenomContact = valcli[0].TrimEnd().Replace("\n", "");
                                contact.Telephone1 = valcli[1].TrimEnd().Replace("\n", "");
                                contact.Telephone2 = valcli[2].TrimEnd().Replace("\n", "");
                                contact.TypeContact = valcli[5].TrimEnd().Replace("\n", "");
                                contact.Plecode = valcli[6].TrimEnd().Replace("\n", "");
                                // Asterisks and newlines are removed and the end trimmed, then the
                                // first character is kept; "*Martin" gives "M". A leading space is
                                // kept as the first letter. A field of only "*" gives an empty
                                // string, Substring throws, and the catch skips the row.
                                contact.FirstLetter = valcli[0].Replace("*", "").Replace("\n", "").TrimEnd().Substring(0, 1);
                                lstcontact.Add(contact);
                                break;
                            case "M":
                                bd.updatetelcontact(valcli[0].TrimEnd().Replace("\n", ""), valcli[1].TrimEnd().Replace("\n", ""), valcli[2].TrimEnd().Replace("\n", ""), valcli[5].TrimEnd().Replace("\n", ""), valcli[6].TrimEnd().Replace("\n", ""));
                                break;
                            case "S":
                                // A deletion is keyed on the pair of name and Plecode, not on a
                                // single code.
                                bd.suppruncontact(valcli[0].TrimEnd(), valcli[6].TrimEnd().Replace("\n", ""));
                                break;
                        }
                    }
                    catch (Exception EX)
                    {

                    }
                }
            }
            bd.database.InsertAll(lstcontact, true);
        }

        // Loads the rows handled by TELMotifRappel, with the status in field 4. Fields 0 and 1
        // must be integers; a non-numeric ID or order skips the row through the catch.
        public void docgetmotif(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            string[] listemotif = servi.getsmotifs2(mastruct, idphone, codeaidantencours).Split('\r');
            List<TELMotifRappel> lstmotif = new List<TELMotifRappel>();
            foreach (string motif in listemotif)
            {
                string[] valmotif = motif.Split('\t');
                if (valmotif[0].TrimEnd() != "")
                {
                    try
                    {
                        switch (valmotif[4].TrimEnd())
                        {
                            case "A":
                                TELMotifRappel motifdesc = new TELMotifRappel();
                                motifdesc.ID = int.Parse(valmotif[0].TrimEnd().Replace("\n", ""));
                                motifdesc.OrdreMotif = int.Parse(valmotif[1].TrimEnd().Replace("\n", ""));
                                motifdesc.TypeMotif = valmotif[2].TrimEnd().Replace("\n", "");
                                motifdesc.SujetDesc = valmotif[3].TrimEnd().Replace("\n", "");
                                lstmotif.Add(motifdesc);
                                break;
                            case "M":
                                // The update passes ID, order, field 3 and then field 2. That is
                                // the reverse of how an addition maps fields 2 and 3 to TypeMotif
                                // and SujetDesc.
                                bd.updatetelmotifs(int.Parse(valmotif[0].TrimEnd().Replace("\n", "")),int.Parse(valmotif[1].TrimEnd().Replace("\n", "")),valmotif[3].TrimEnd().Replace("\n", ""),valmotif[2].TrimEnd().Replace("\n", ""));
                                break;
                            case "S":
                                // A deletion passes the ID as text, not as the parsed integer.
                                bd.supprunmotif(valmotif[0].TrimEnd().Replace("\n", ""));
                                break;
                        }
                    }
                    catch (Exception EX)
                    {

                    }
                }
            }
            bd.database.InsertAll(lstmotif, true);
        }

        // Fetches the mission sheet rows for one client, with the status in field 2. Only A and M
        // rows change data, and a row with an empty first field marks the client through
        // updatetelplaideinfodemande.
        public void docgetfichetech(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours, string client)
        {
            string[] listefiche = servi.myplanfmissionmodal(mastruct, idphone, codeaidantencours, client).Split('\r');
            List<TELPLAIDEINFO> lstfiche = new List<TELPLAIDEINFO>();
            foreach (string fiche in listefiche)
            {
                string[] valfiche = fiche.Split('\t');
                if (valfiche[0].TrimEnd() != "")
                {
                    try
                    {
                        switch (valfiche[2].TrimEnd())
                        {
                            case "A":
                                TELPLAIDEINFO ficheinfo = new TELPLAIDEINFO();
                                ficheinfo.FMinfotech = valfiche[1].TrimEnd().Replace("\n", "");
                                // Both timestamps take the device's local time at the moment the
                                // row is read, not a time from the server.
                                ficheinfo.FMdateMAJ = DateTime.Now;
                                ficheinfo.FMsynchro = DateTime.Now;
                                ficheinfo.FMaide = valfiche[0].TrimEnd().Replace("\n", "");
                                ficheinfo.FMTelPConfiance = valfiche[3].TrimEnd().Replace("\n", "");
                                lstfiche.Add(ficheinfo);
                                break;
                            case "M":
                                bd.updatetelplaideinfo(valfiche[0].TrimEnd().Replace("\n", ""), valfiche[1].TrimEnd().Replace("\n", ""), valfiche[3].TrimEnd().Replace("\n", ""));
                                break;
                        }
                    }
                    catch (Exception EX)
                    {

                    }
                }
                else
                {
                    // An empty reply splits into one empty row, so even a reply with no data
                    // reaches this call once. Each blank row, such as the empty piece after a
                    // trailing '\r', calls it again.
                    bd.updatetelplaideinfodemande(client);
                }
            }
            bd.database.InsertAll(lstfiche, true);
        }

        // Loads access details per aide into TELPLAIDEACCESS, with the status in field 3. Fields 0
        // to 2 are the aide code, FMclescode and indications, and fields 4 to 6 are the contact
        // name and two phone numbers.
        public void docgetplanmission(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            string[] listeplan = servi.myplanfmission(mastruct, idphone, codeaidantencours).Split('\r');
            List<TELPLAIDEACCESS> lstplan = new List<TELPLAIDEACCESS>();
            foreach (string act in listeplan)
            {
                string[] valplan = act.Split('\t');
                if (valplan[0].TrimEnd() != "")
                {
                    try
                    {
                        switch (valplan[3].TrimEnd())
                        {
                            case "A":
                                TELPLAIDEACCESS planac = new TELPLAIDEACCESS();
                                planac.FMaide = valplan[0].TrimEnd().Replace("\n", "");
                                planac.FMclescode = valplan[1].TrimEnd().Replace("\n", "");
                                planac.FMindications = valplan[2].TrimEnd().Replace("\n", "");
                                planac.PConfianceNomprenom = valplan[4].TrimEnd().Replace("\n", "");
                                planac.TelPConfiance1 = valplan[5].TrimEnd().Replace("\n", "");
                                planac.TelPConfiance2 = valplan[6].TrimEnd().Replace("\n", "");
                                lstplan.Add(planac);
                                break;
                            case "M":
                                // The update passes field 2 before field 1, which swaps the order
                                // used for an addition.
                                bd.updatetelaideaccess(valplan[0].TrimEnd().Replace("\n", ""), valplan[2].TrimEnd().Replace("\n", ""), valplan[1].TrimEnd().Replace("\n", ""), valplan[4].TrimEnd().Replace("\n", ""), valplan[5].TrimEnd().Replace("\n", ""), valplan[6].TrimEnd().Replace("\n", ""));
                                break;
                            case "S":
                                // A deletion goes through supprunacte with the aide code in field
                                // 0.
                                bd.supprunacte(valplan[0].ToString().TrimEnd());
                                break;
                        }
                    }
                    catch (Exception EX)
                    {

                    }

                }

            }
            // A failure in the final bulk insert is caught and dropped without logging, so the
            // caller cannot tell that the additions were not written.
            try
            {
                bd.database.InsertAll(lstplan, true);
            }
            catch (Exception EX)
            {

            }
     
        }

        // Works in two phases, each in its own try so that a failure in the first does not stop
        // the second. The first reads myplansuppr, applies additions and deletions, and records a
        // "planning" notification for the deletions. The second reads myplan and applies additions
        // and deletions, taking a colour from field 9 when the row has one.
        public void dogetplan(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            try
            {
                string[] listesuppr = servi.myplansuppr(mastruct, idphone, codeaidantencours).Split('\r');
                int nbplanmission = 0;
                bool sonne = false;
                foreach (string plan in listesuppr)
                {
                    string[] valplan = plan.Split('\t');
                    if (valplan[0].TrimEnd() != "")
                    {
                        try
                        {
                            // The status is in field 8. Field 0 is the client code, field 5 the
                            // start date and time, and field 6 the duration in minutes.
                            switch (valplan[8].TrimEnd())
                            {
                                case "A":
                                    // Planning rows are inserted one by one as they are read, not
                                    // buffered like the other tables.
                                    TELPLANNING planning = new TELPLANNING();
                                    planning.Plecode = valplan[0].TrimEnd().Replace("\n", "");
                                    planning.Placode = codeaidantencours;
                                    planning.DateDeb = DateTime.Parse(valplan[5].TrimEnd());
                                    planning.tickJour = DateTime.Parse(valplan[5].TrimEnd()).Date.Ticks;
                                    // Example: a start of 08:30 with a duration of 45 gives
                                    // tickdatedeb at 08:30 and tickdatefin at 09:15 on that day,
                                    // and tickJour at midnight of that day. DateTime.Parse reads
                                    // the text with the device's current culture.
                                    planning.tickdatefin = DateTime.Parse(valplan[5]).AddMinutes(int.Parse(valplan[6])).Ticks;
                                    planning.tickdatedeb = DateTime.Parse(valplan[5].TrimEnd()).Ticks;
                                    planning.DureePrest = int.Parse(valplan[6].TrimEnd());
                                    bd.database.Insert(planning);

                                    break;
                                case "S":
                                    nbplanmission = nbplanmission + 1;
                                    // Any deleted visit whose start is earlier than eight days
                                    // from now sets sonne, past visits included. A visit starting
                                    // three days ahead sets it, and one starting ten days ahead
                                    // does not.
                                    if (DateTime.Parse(valplan[5].TrimEnd()) < DateTime.Now.AddDays(8))
                                    {
                                        sonne = true;
                                    }
                                    // A deletion is keyed on codeaidantencours, the client code
                                    // and the parsed start time together.
                                    bd.supprunplan(codeaidantencours, valplan[0].TrimEnd().Replace("\n", ""), DateTime.Parse(valplan[5].TrimEnd()));
                                    break;
                            }
                        }
                        catch (Exception EX)
                        {

                        }

                    }

                }
                // A notification is written only when at least one deletion row was applied. Rows
                // that threw before the count was raised are not counted.
                if (nbplanmission != 0)
                {
                    // When no "planning" record exists, one is inserted with the count and the
                    // sonne flag; otherwise updateNotif receives the same values.
                    if (bd.GetSaveNotification("planning") == null)
                    {
                        SaveNotifications notifi = new SaveNotifications();
                        notifi.type = "planning";
                        notifi.nbNotif = nbplanmission;
                        notifi.sonne = sonne;
                        bd.database.Insert(notifi);
                    }
                    else
                    {
                        bd.updateNotif(nbplanmission, "planning", sonne);
                    }

                }

            }
            catch (Exception EX)
            {

            }
            try
            {
                // There is no per-row try in this phase, so the first bad row ends it. Rows read
                // before it stay applied.
                string[] listeplan = servi.myplan(mastruct, idphone, codeaidantencours).Split('\r');
                foreach (string plan in listeplan)
                {
                    string[] valplan = plan.Split('\t');
                    if (valplan[0].TrimEnd() != "")
                    {
                        switch (valplan[8].TrimEnd())
                        {
                            case "A":
                                TELPLANNING planning = new TELPLANNING();
                                planning.Plecode = valplan[0].TrimEnd().Replace("\n", "");
                                planning.Placode = codeaidantencours;
                                planning.DateDeb = DateTime.Parse(valplan[5].TrimEnd());
                                planning.tickJour = DateTime.Parse(valplan[5].TrimEnd()).Date.Ticks;
                                planning.tickdatefin = DateTime.Parse(valplan[5]).AddMinutes(int.Parse(valplan[6])).Ticks;
                                planning.tickdatedeb = DateTime.Parse(valplan[5].TrimEnd()).Ticks;
                                planning.DureePrest = int.Parse(valplan[6].TrimEnd());
                                // A row with at least ten fields carries a colour in field 9.
                                // Shorter rows get the colour "0".
                                if (valplan.Count() > 9)
                                {
                                    planning.Couleur = valplan[9];
                                }
                                else
                                {
                                    planning.Couleur = "0";
                                }

                                bd.database.Insert(planning);
                                break;
                            case "S":
                                bd.supprunplan(codeaidantencours, valplan[0].TrimEnd().Replace("\n", ""), DateTime.Parse(valplan[5].TrimEnd()));
                                break;
                        }
                    }

                }
            }
            catch (Exception EX)
            {

            }
        }

        // Adds the tasks of planned visits, with the status in field 4. Each task is tied to a
        // TELPLANNING row found by codeaidantencours, the client code in field 0 and the start in
        // field 1. That row must already exist, so this step runs after dogetplan.
        public void dogetplantache(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            string[] listeact = servi.myplanact(mastruct, idphone, codeaidantencours).Split('\r');
            foreach (string act in listeact)
            {
                string[] valact = act.Split('\t');
                if (valact[0].TrimEnd() != "")
                {
                    switch (valact[4].TrimEnd())
                    {
                        case "A":
                            // If no planning row matches, reading IDPLAN throws, which ends the
                            // method and leaves the later rows unprocessed.
                            int iddp = bd.GetPlanPourInterClientunique(codeaidantencours, valact[0].TrimEnd().Replace("\n", ""), DateTime.Parse(valact[1].TrimEnd())).IDPLAN;
                            TELPLANACTE plac = new TELPLANACTE();
                            plac.IDPLAN = iddp;
                            plac.DureeTache = 0;
                            plac.Numacte = valact[2].TrimEnd().Replace("\n", "");
                            plac.Observations = valact[6].TrimEnd().Replace("\n", "");
                            // Field 5 gives the task duration in minutes and field 2 the task
                            // number. Only A rows change the database.
                            plac.DureeTache = int.Parse(valact[5].TrimEnd().Replace("\n", ""));
                            bd.database.Insert(plac);
                            break;
                        case "S":
                            break;
                    }
                }

            }

        }


        // Loads the comments handled by CLMobiSuiviComm, with the status in field 3. Field 0 is
        // the PLECODE, field 1 the SUICODE and field 2 the comment. Without a per-row try, a bad
        // row ends the method.
        public void doGetCLMobiSuiviComm(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone)
        {
            string[] listeSuivi = servi.mysuivicommentaire(mastruct, idphone).Split('\r');
            foreach (string suivi in listeSuivi)
            {
                string[] valSuivi = suivi.Split('\t');
                if (valSuivi[0].TrimEnd() != "")
                {
                    switch (valSuivi[3].TrimEnd())
                    {
                        case "A":
                            CLMobiSuiviComm nSuiviq = new CLMobiSuiviComm();
                            nSuiviq.SUICODE = valSuivi[1].ToString().Replace("\n", "");
                            nSuiviq.COMMENTAIRE = valSuivi[2].ToString().Replace("\n", "");
                            nSuiviq.PLECODE = valSuivi[0].ToString().Replace("\n", "");
                            // SUCAS stores field 3 as received, with no trimming.
                            nSuiviq.SUCAS = valSuivi[3];
                            bd.database.Insert(nSuiviq);
                            break;
                        case "S":
                            // A deletion is keyed on the SUICODE and PLECODE pair.
                            bd.DeleteCLMobiSuiviligneCOMM(valSuivi[1].ToString().Replace("\n", ""), valSuivi[0].ToString().Replace("\n", ""));
                            break;
                    }
                }
            }

        }

        // Loads the CLMobiSuivi rows, with the status in field 3. Field 1 must be an integer, or
        // int.Parse throws and ends the method.
        public void doGetsuivi(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone)
        {
            string[] listeSuivi = servi.getSuivis(mastruct, idphone).Split('\r');
            foreach (string suivi in listeSuivi)
            {
                string[] valSuivi = suivi.Split('\t');
                if (valSuivi[0].TrimEnd() != "")
                {
                    switch (valSuivi[3].TrimEnd())
                    {
                        case "A":
                            CLMobiSuivi nSuivi = new CLMobiSuivi();
                            nSuivi.SUICODE = valSuivi[0].ToString().Replace("\n", "");
                            nSuivi.ORDRE = int.Parse(valSuivi[1]);
                            nSuivi.DESCRIPTION = valSuivi[2];
                            nSuivi.SUCAS = valSuivi[3];
                            bd.database.Insert(nSuivi);
                            break;
                        case "M":
                            // An update is done as a delete by SUICODE followed by a fresh insert
                            // built the same way as an addition. If the parse after the delete
                            // throws, the row is gone until the next sync.
                            bd.DeleteCLMobiSuiviligne(valSuivi[0].ToString().Replace("\n", ""));

                            CLMobiSuivi nSuiviMod = new CLMobiSuivi();
                            nSuiviMod.SUICODE = valSuivi[0].ToString().Replace("\n", "");
                            nSuiviMod.ORDRE = int.Parse(valSuivi[1]);
                            nSuiviMod.DESCRIPTION = valSuivi[2];
                            nSuiviMod.SUCAS = valSuivi[3];
                            bd.database.Insert(nSuiviMod);
                            break;
                        case "S":
                            bd.DeleteCLMobiSuiviligne(valSuivi[0].ToString().Replace("\n", ""));
                            break;
                    }
                }
            }

        }

        // Loads the CLMobiSuiviQ rows, with the status in field 10 and a colour in field 11, so a
        // row needs twelve fields. Fields 4 to 8 go through bool.Parse, which accepts "True" or
        // "false" in any case but throws on "1" or "0".
        public void doGetsuiviQ(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone)
        {
            string[] listeSuivi = servi.getSuivisQ(mastruct, idphone).Split('\r');
            foreach (string suivi in listeSuivi)
            {
                string[] valSuivi = suivi.Split('\t');
                if (valSuivi[0].TrimEnd() != "")
                {
                    switch (valSuivi[10].TrimEnd())
                    {
                        case "A":
                            CLMobiSuiviQ nSuiviq = new CLMobiSuiviQ();
                            nSuiviq.ID_SUICODE = int.Parse(valSuivi[1]);
                            nSuiviq.SUICODE = valSuivi[0].ToString().Replace("\n", "");
                            nSuiviq.DESCCOURT = valSuivi[3];
                            nSuiviq.ORDRE = int.Parse(valSuivi[2]);
                            nSuiviq.bitsaisieACTIVE = bool.Parse(valSuivi[7]);
                            nSuiviq.bitsaisiedate = bool.Parse(valSuivi[6]);
                            nSuiviq.bitsaisienum = bool.Parse(valSuivi[5]);
                            nSuiviq.bitsaisietexte = bool.Parse(valSuivi[4]);
                            nSuiviq.bitsaisieliste = bool.Parse(valSuivi[8]);
                            nSuiviq.SUCAS = valSuivi[10];
                            nSuiviq.AlCouleur = valSuivi[11];
                            bd.database.Insert(nSuiviq);
                            break;
                        case "S":
                            // A deletion is keyed on the SUICODE and the integer ID in field 1.
                            bd.deleteCLMobiSuiviQligne(valSuivi[0].ToString().Replace("\n", ""), int.Parse(valSuivi[1]));
                            break;
                    }
                }
            }

        }

        // Adds to-do follow-ups, with the status in field 3; only A rows are handled. Each is tied
        // to a planning row through the client code in field 0 and the start in field 1, so this
        // step runs after dogetplan has loaded the planning.
        public void dogetsuivitodo(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            string[] listeSuivi = servi.mysuivi(mastruct, idphone).Split('\r');
            foreach (string suivi in listeSuivi)
            {
                string[] valSuivi = suivi.Split('\t');
                if (valSuivi[0].TrimEnd() != "")
                {
                    switch (valSuivi[3].TrimEnd())
                    {
                        case "A":
                            int iddp = bd.GetPlanPourInterClientunique(codeaidantencours, valSuivi[0].TrimEnd().Replace("\n", ""), DateTime.Parse(valSuivi[1].TrimEnd())).IDPLAN;
                            CLMobiSuiviToDo nToDo = new CLMobiSuiviToDo();
                            // Caction starts empty, and the tick field holds the start time taken
                            // from field 1.
                            nToDo.Caction = "";
                            nToDo.Datedeb = DateTime.Parse(valSuivi[1].TrimEnd());
                            nToDo.plecode = valSuivi[0].TrimEnd().Replace("\n", "");
                            nToDo.SUICODE = valSuivi[2].TrimEnd().Replace("\n", "");
                            nToDo.tickDatesuivitodo = DateTime.Parse(valSuivi[1].TrimEnd()).Ticks;
                            nToDo.IDPLAN = iddp;
                            bd.database.Insert(nToDo);
                            break;
                    }
                }
            }

        }

        // Applies only deletion rows from mysuivisuppr. A row is acted on when its first field is
        // not empty and field 3 is exactly "S" after trimming.
        public void dogetsuivitodosuppr(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            string[] listeSuivi = servi.mysuivisuppr(mastruct, idphone).Split('\r');
            foreach (string suivi in listeSuivi)
            {
                string[] valSuivi = suivi.Split('\t');
                if (valSuivi[0].TrimEnd() != "" && valSuivi[3].TrimEnd() == "S")
                {
                    bd.supprunsuivi(codeaidantencours, valSuivi[0].TrimEnd().Replace("\n", ""), DateTime.Parse(valSuivi[1].TrimEnd()));
                }

            }

        }

        // Loads the CLSignalement rows, with the status in field 5. A row needs seven fields,
        // since field 6 holds the colour and fields 1 and 2 must be integers.
        public void doGetsignalement(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone)
        {
            string[] listeSignalement = servi.getSignalement(mastruct, idphone).Split('\r');
            foreach (string signalement in listeSignalement)
            {
                string[] valsignalement = signalement.Split('\t');
                if (valsignalement[0].TrimEnd() != "")
                {
                    switch (valsignalement[5].TrimEnd())
                    {
                        case "A":
                            CLSignalement nsignalement = new CLSignalement();
                            nsignalement.SIGCode = valsignalement[0].ToString().Replace("\n", "");
                            nsignalement.SIGOrdre = int.Parse(valsignalement[1]);
                            nsignalement.SIGNivAlerte = int.Parse(valsignalement[2]);
                            nsignalement.SIGDesCourt = valsignalement[3].ToString().Replace("\n", "");
                            nsignalement.SIGBitSaisieTexte = bool.Parse(valsignalement[4]);
                            nsignalement.AlCouleur = valsignalement[6];
                            bd.database.Insert(nsignalement);
                            break;
                        case "M":
                            // An update deletes by code and inserts again. If a parse after the
                            // delete throws, the record stays missing until the next sync.
                            bd.deletesignalement(valsignalement[0].ToString().Replace("\n", ""));
                            CLSignalement nsignalementMod = new CLSignalement();
                            nsignalementMod.SIGCode = valsignalement[0].ToString().Replace("\n", "");
                            nsignalementMod.SIGOrdre = int.Parse(valsignalement[1]);
                            nsignalementMod.SIGNivAlerte = int.Parse(valsignalement[2]);
                            nsignalementMod.SIGDesCourt = valsignalement[3].ToString().Replace("\n", "");
                            nsignalementMod.SIGBitSaisieTexte = bool.Parse(valsignalement[4]);
                            nsignalementMod.AlCouleur = valsignalement[6];
                            bd.database.Insert(nsignalementMod);
                            break;
                        case "S":
                            bd.deletesignalement(valsignalement[0].ToString().Replace("\n", ""));
                            break;
                    }
                }
            }

        }

        // Only asks the server to run majsignalement for this device. Each caller calls it before
        // doGetsignalement downloads the rows.
        public void doprepsignalement(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string monsalarie)
        {
            servi.majsignalement(mastruct, idphone, monsalarie);
        }

        // Only calls majSuivis on the server, before doGetsuivi in each caller.
        public void doprepsuivi(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone)
        {
            servi.majSuivis(mastruct, idphone);
        }

        // Only calls majSuivisQ on the server, before doGetsuiviQ in each caller.
        public void doprepsuiviQ(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone)
        {
            servi.majSuivisQ(mastruct, idphone);
        }

        // Sends each pending message on its own. updatemessage marks it only when the reply equals
        // the exact success text, so any other reply leaves the message pending for the next run.
        // A call that throws stops the loop, and messages already marked stay marked.
        public void domessagesend(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            IEnumerable<TELMsg> messsend = bd.getMsgtosend();
            if (messsend.Count() != 0)
            {
                foreach (TELMsg snd in messsend)
                {
                    // The fourth argument is always an empty string. The text, TypeRappel and
                    // MotifRappel all come from the stored message.
                    string res = servi.sendmessage2(mastruct, idphone, codeaidantencours, "", snd.TXTMessage, snd.TypeRappel, snd.MotifRappel);
                    if(res == "Message(s) envoyé(s)")
                    {
                        bd.updatemessage(snd.ID);
                    }                    
                }
            }
        }

        // Sends each pending check-in and marks it through updatepointage only when the server
        // returns 1. A check-in that gets any other result is sent again on the next run.
        public void dosendpointage(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            IEnumerable<TELPointage> messsend = bd.GetPointagetosend();
            if (messsend.Count() != 0)
            {
                foreach (TELPointage snd in messsend)
                {
                    // The date is sent as text in the device culture. Latitude and longitude are
                    // turned to text and parsed back with decimal.Parse, both in the same culture.
                    if (servi.sendpts2(mastruct, idphone, snd.Placode, snd.Plecode, snd.dateheure.ToString(), snd.type, snd.listeActes,decimal.Parse(snd.latitude.ToString()), decimal.Parse(snd.longitude.ToString())) == 1)
                    {
                        bd.updatepointage(snd.ID);
                    }
                }
            }
        }

        // Sends each pending follow-up and marks it by numauto when the server returns 1.
        // ID_SUICODEQ is sent as text.
        public void dosendSuivi(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            IEnumerable<CLRetourSuivi> messsend = bd.GetSuivitosend();
            if (messsend.Count() != 0)
            {
                foreach (CLRetourSuivi snd in messsend)
                {
                    if (servi.sendSuivi(mastruct, idphone, snd.PLACode, snd.PLECode, snd.SUICODE, snd.SIGDateHeure.ToString(), snd.SIGNivAlerte, snd.SIGTexte, snd.ID_SUICODEQ.ToString()) == 1)
                    {
                        bd.updatesuivi(snd.numauto);
                    }
                }
            }
        }

        // Sends each pending incident report and marks it by numauto when the server returns 1.
        // Every caller runs doclearsendsignalement straight after it.
        public void dosendSignalement(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            IEnumerable<CLRetourSignalements> messsend = bd.GetSignalementtosend();
            if (messsend.Count() != 0)
            {
                foreach (CLRetourSignalements snd in messsend)
                {
                    if (servi.sendSignalement(mastruct, idphone, snd.PLACode, snd.PLECode, snd.SIGCode, snd.SIGDateHeure.ToString(), snd.SIGNivAlerte, snd.SIGTexte) == 1)
                    {
                        bd.updatesignalementtosend(snd.numauto);
                    }
                }
            }
        }

        // Deletes by numauto each row that GetSuivitosendtoclear returns. Every caller runs it
        // directly after dosendSuivi, inside the same try where there is one.
        public void doclearsuivi(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi)
        {
            IEnumerable<CLRetourSuivi> messclear = bd.GetSuivitosendtoclear();
            if (messclear.Count() != 0)
            {
                foreach (CLRetourSuivi snd in messclear)
                {
                    bd.deletesuivitosend(snd.numauto);

                }
            }
        }

        // Deletes by numauto each row that GetSignalementtosendtoclear returns. It follows
        // dosendSignalement in every caller.
        public void doclearsendsignalement(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi)
        {
            IEnumerable<CLRetourSignalements> messclear = bd.GetSignalementtosendtoclear();
            if (messclear.Count() != 0)
            {
                foreach (CLRetourSignalements snd in messclear)
                {
                    bd.deletesignalementtosend(snd.numauto);
                }
            }
        }

        // Every row with a non-empty first field becomes a received, unread message, with no
        // status field to check. Field 0 is the text, field 2 the date and field 3 the UserBO. A
        // date that fails to parse ends the method, and then no notification is saved for the
        // messages already inserted.
        public void dogetmessage(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            string[] listemess = servi.getmessage2(mastruct, idphone, codeaidantencours).Split('\r');
            int nbmess = 0;
            foreach (string mess in listemess)
            {
                string[] valmess = mess.Split('\t');
                if (valmess[0].TrimEnd() != "")
                {
                    TELMsg message = new TELMsg();
                    message.TXTMessage = valmess[0].TrimEnd().Replace("\n", "");
                    message.Lu = false;
                    message.Sens = "R";
                    message.UserBO = valmess[3].TrimEnd();
                    message.Emis = true;
                    message.placode = codeaidantencours;
                    message.DateMSG = DateTime.Parse(valmess[2].TrimEnd());
                    // tickDateMsg keeps the same instant as DateMSG in ticks.
                    message.tickDateMsg = message.DateMSG.Ticks;
                    message.TypeRappel = false;
                    bd.database.Insert(message);
                    nbmess = nbmess + 1;
                }
                

            }

            // For example, three inserted rows give savenotifmessage a count of 3. A reply with no
            // rows creates or changes no notification.
            if (nbmess != 0)
            {

                savenotifmessage(bd, nbmess);
            }
        }
        
        // Returns the server reply as it is. codeaide is passed after idphone, a different order
        // from this method's own parameters.
        public string getPLInverse(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string codeaide, string idphone)
        {
            return servi.getplinverse(mastruct, idphone, codeaide);
        }

        // Keeps one notification record of type "message". It inserts that record with the count
        // when none exists, and otherwise calls updateNotif with sonne set to true.
        public void savenotifmessage(ClassDataBD bd, int nbmess)
        {
            if (bd.GetSaveNotification("message") == null)
            {
                SaveNotifications notifi = new SaveNotifications();
                notifi.type = "message";
                notifi.nbNotif = nbmess;
                bd.database.Insert(notifi);
            }
            else
            {
                bd.updateNotif(nbmess, "message", true);
            }
        }

        // Returns 1 when the stored configuration asks for a reset and 0 otherwise. dorefresh
        // calls it after doconf, so it sees the row just written.
        public int TestIf_RaZ()
        {
            ClassDataBD bd = MakeJob.Instance._bd;
            TelConfig masconfig = bd.GetTelConfig();
            try
            {
                // When GetTelConfig returned null, reading RaZaFaire throws and the catch returns
                // 1, so a missing configuration row is treated as a reset request.
                if (masconfig.RaZaFaire == true)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }

            }
            catch
            {
                return 1;
            }

        }

        // Runs a single sync step chosen by typedemande. It returns 0 in every case, including
        // when there is no device ID or no web service configured, so the result carries no
        // status. Without a configuration row the suivi and signalement steps do not run.
        public int doselectrefresh(string typedemande)
        {
            // Each run reads the web service row and the configuration row again, so changes
            // written by an earlier step are picked up.
            ClassDataBD bd = MakeJob.Instance._bd;
            Telws ws = bd.gettelws();
            if (ws != null)
            {
                GestAIDMobile.Droid.webgestaid.Service1 servi = new GestAIDMobile.Droid.webgestaid.Service1();
                servi.Url = ws.WebService;
                // Result blocks until the permission request finishes. A refused permission gives
                // an empty ID, which ends the call before any step runs.
                string idphone = getID_android_phone().Result;
                if (idphone == "")
                {
                    return 0;
                }
                string mastruct = ws.codestruct.TrimEnd();
                TelConfig maconfig = bd.GetTelConfig();
                string codeaidantencours = "";
                // CodeAidant wins when it is not blank; otherwise TempCodeAidant is used when it
                // is not blank; otherwise the code stays empty. For example, a blank CodeAidant
                // with a TempCodeAidant of "T12" gives "T12".
                if (maconfig != null)
                {
                    if (maconfig.CodeAidant.TrimEnd() == "")
                    {
                        if (maconfig.TempCodeAidant.TrimEnd() != "")
                        {
                            codeaidantencours = maconfig.TempCodeAidant;
                        }
                    }
                    else
                    {
                        codeaidantencours = maconfig.CodeAidant;
                    }
                }

                // A typedemande not listed below runs nothing, and the method still returns 0.
                switch (typedemande)
                {
                    case "FRESH":
                        doconf(bd, servi, mastruct, idphone, codeaidantencours);
                        break;
                    case "GETMESS":
                        // When no message exists yet for this code, a welcome message is stored
                        // before the download.
                        if (bd.comptemess(codeaidantencours) == 0)
                        {
                            // Turning the current time into a short date string and parsing it
                            // back gives today at midnight, using the device culture both ways.
                            bd.insertMsg(codeaidantencours, DateTime.Parse(DateTime.Now.ToShortDateString()), "R", "Bienvenue", false, true, "GestAID", true);
                        }
                        dogetmessage(bd, servi, mastruct, idphone, codeaidantencours);
                        break;
                    case "SENDMESS":
                        domessagesend(bd, servi, mastruct, idphone, codeaidantencours);
                        break;
                    case "SYNCLIENT":
                        doclient(bd, servi, mastruct, idphone, codeaidantencours);
                        break;
                    case "SYNCONTACT":
                        docontact(bd, servi, mastruct, idphone, codeaidantencours);
                        break;
                    case "SENDSUIVI":
                        // When the configuration row is missing, maconfig is null and nothing runs.
                        if (maconfig?.suivi == true)
                        {
                            dosendSuivi(bd, servi, mastruct, idphone, codeaidantencours);
                            doclearsuivi(bd, servi);

                        }
                        break;
                    case "SENDSIGNAL":
                        if (maconfig?.signalement == true)
                        {
                            dosendSignalement(bd, servi, mastruct, idphone, codeaidantencours);
                            doclearsendsignalement(bd, servi);
                        }
                        break;
                    case "CLEARPLAN":

                        // The order matters. Local planning is cleared first, then planning is
                        // loaded, then tasks that look up those planning rows, then mission
                        // sheets. After that come the signalement group and the suivi group, each
                        // only when its flag is set.
                        doclear(bd, servi, mastruct, idphone, codeaidantencours);
                        dogetplan(bd, servi, mastruct, idphone, codeaidantencours);
                        dogetplantache(bd, servi, mastruct, idphone, codeaidantencours);
                        docgetplanmission(bd, servi, mastruct, idphone, codeaidantencours);
                        if (maconfig?.signalement == true)
                        {
                            doprepsignalement(bd, servi, mastruct, idphone, codeaidantencours);
                            doGetsignalement(bd, servi, mastruct, idphone);
                            dosendSignalement(bd, servi, mastruct, idphone, codeaidantencours);
                            doclearsendsignalement(bd, servi);
                        }

                        if (maconfig?.suivi == true)
                        {
                            doprepsuivi(bd, servi, mastruct, idphone);
                            doprepsuiviQ(bd, servi, mastruct, idphone);
                            doGetsuivi(bd, servi, mastruct, idphone);
                            doGetsuiviQ(bd, servi, mastruct, idphone);
                            dosendSuivi(bd, servi, mastruct, idphone, codeaidantencours);
                            doclearsuivi(bd, servi);
                            dogetsuivitodo(bd, servi, mastruct, idphone, codeaidantencours);
                            doGetCLMobiSuiviComm(bd, servi, mastruct, idphone);
                        }
                        break;
                    case "SYNCPLAN":

                        // Unlike CLEARPLAN, the three prep calls run whether or not suivi and
                        // signalement are enabled, and nothing is cleared first. No step has a
                        // try, so the first exception skips the rest and reaches the caller.
                        doprepsuivi(bd, servi, mastruct, idphone);
                        doprepsuiviQ(bd, servi, mastruct, idphone);
                        doprepsignalement(bd, servi, mastruct, idphone, codeaidantencours);

                        dogetplan(bd, servi, mastruct, idphone, codeaidantencours);
                        dogetplantache(bd, servi, mastruct, idphone, codeaidantencours);
                        docgetplanmission(bd, servi, mastruct, idphone, codeaidantencours);
                        doGetsuivi(bd, servi, mastruct, idphone);

                        doGetsuiviQ(bd, servi, mastruct, idphone);
                        doGetsignalement(bd, servi, mastruct, idphone);
                        dogetsuivitodo(bd, servi, mastruct, idphone, codeaidantencours);

                        doGetCLMobiSuiviComm(bd, servi, mastruct, idphone);

                        break;
                    case "SYNCSALARIE":
                        dosala(bd, servi, mastruct, idphone, codeaidantencours);
                        break;
                    case "SYNCACTES":
                        doactes(bd, servi, mastruct, idphone, codeaidantencours);
                        break;
                    case "SENPOINTAGE":
                        dosendpointage(bd, servi, mastruct, idphone, codeaidantencours);
                        break;
                    case "SYNCMOTIFS":
                        docgetmotif(bd, servi, mastruct, idphone, codeaidantencours);
                        break;
                    case "SYNCACCES":
                        docgetplanmission(bd, servi, mastruct, idphone, codeaidantencours);
                        break;

                }
            }
            return 0;
        }

        // Returns an empty string when the permission request is refused, and the device ID
        // otherwise.
        public async Task<string> getID_android_phone()
        {
            string myuniqueID = "";
            PermissionService service = new PermissionService();
            
            if (await service.RequestPhoneIdPermission())
            {
                //android.permission.READ_PHONE_STATE is needed or will be crash SDK 23 and higher.
                if ((int)Android.OS.Build.VERSION.SdkInt <= 23)
                {
                    // Xamarin.Forms.Forms.Context supplies the context used to get the telephony
                    // service on this path.
                    var telephonyManager = (global::Android.Telephony.TelephonyManager)Xamarin.Forms.Forms.Context.GetSystemService("phone");
                    myuniqueID = telephonyManager.DeviceId; // require android.permission.READ_PHONE_STATE for SDK 23 and higher.
                }
                else
                {
                    // ANDROID_ID is read through Settings.Secure from the application context's
                    // content resolver.
                    myuniqueID = Android.Provider.Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
                }
            }

            
        
            return myuniqueID;
        }
        // Reads ANDROID_ID directly, with no permission request and no check of the SDK level.
        public string getID_android_phone2()
        {
            return Android.Provider.Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
        }

        // Runs the first-time configuration with the same setup as the other entry points. Every
        // exception is swallowed silently, and the device ID is used even when it is empty.
        public void dofirstconf()
        {
            try
            {
                ClassDataBD bd = MakeJob.Instance._bd;
                Telws ws = bd.gettelws();
                if (ws != null)
                {
                    GestAIDMobile.Droid.webgestaid.Service1 servi = new GestAIDMobile.Droid.webgestaid.Service1();
                    servi.Url = ws.WebService;
                    string idphone = getID_android_phone().Result;
                    string mastruct = ws.codestruct.TrimEnd();
                    TelConfig maconfig = bd.GetTelConfig();

                    string codeaidantencours = "";
                    if (maconfig != null)
                    {
                        if (maconfig.CodeAidant.TrimEnd() == "")
                        {
                            if (maconfig.TempCodeAidant.TrimEnd() != "")
                            {
                                codeaidantencours = maconfig.TempCodeAidant;
                            }
                        }
                        else
                        {
                            codeaidantencours = maconfig.CodeAidant;
                        }
                    }

                    try
                    {
                        doconffirst(bd, servi, mastruct, idphone, codeaidantencours);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch (Exception)
            {

            }

        }

        // Callers can await the returned task, which completes when every step has run. Each
        // sync step after the optional position report has its own try/catch so that one failing
        // step does not stop the rest. The order is configuration, staff, clients, care tasks,
        // contacts, outgoing messages and check-ins, planning, planning tasks, mission sheets,
        // reasons, then incoming messages, then follow-ups and incident reports when enabled.
        public async Task dorefresh()
        {
            // Nothing runs without a web service row, and nothing at all runs without a
            // configuration row.
            ClassDataBD bd = MakeJob.Instance._bd;
            Telws ws = bd.gettelws();
            if (ws != null)
            {
                GestAIDMobile.Droid.webgestaid.Service1 servi = new GestAIDMobile.Droid.webgestaid.Service1();
                servi.Url = ws.WebService;
                // Result blocks this method's thread until the permission request finishes.
                string idphone = getID_android_phone().Result;
                string mastruct = ws.codestruct.TrimEnd();
                TelConfig maconfig = bd.GetTelConfig();

                if (maconfig != null)
                {
                    string codeaidantencours = "";
                    if (maconfig.CodeAidant.TrimEnd() == "")
                    {
                        if (maconfig.TempCodeAidant.TrimEnd() != "")
                        {
                            codeaidantencours = maconfig.TempCodeAidant;
                        }
                    }
                    else
                    {
                        codeaidantencours = maconfig.CodeAidant;
                    }
                    // maconfig was read before this call, so LocalisationGPS, suivi and
                    // signalement below keep the values held before the new configuration was
                    // written.
                    doconf(bd, servi, mastruct, idphone, codeaidantencours);
                    if (TestIf_RaZ() == 1)
                    {
                        // A reset wipes the local data through doconffirst and reloads the
                        // configuration. The steps that follow then fill the tables again.
                        dofirstconf();
                    }
                    // A LocalisationGPS value of 2 turns on position reporting on each refresh.
                    // When the location cannot be read, or the first infotel call throws, 999.0 is
                    // sent for both latitude and longitude. That value lies outside the valid
                    // ranges of ±90 and ±180, so the server can tell it apart from a real fix.
                    if (maconfig.LocalisationGPS == 2)
                    {
                        try
                        {
                            
                            Xamarin.Essentials.Location location = await Xamarin.Essentials.Geolocation.GetLocationAsync(new Xamarin.Essentials.GeolocationRequest(Xamarin.Essentials.GeolocationAccuracy.Medium));
                            // A null location makes reading Latitude throw, and that also goes to
                            // the fallback below.
                            servi.infotel(mastruct, idphone, codeaidantencours, DateTime.Now.ToString(), location.Latitude, location.Longitude);
                        }
                        catch
                        {
                            try
                            {
                                servi.infotel(mastruct, idphone, codeaidantencours, DateTime.Now.ToString(), 999.0, 999.0);
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(ex, "Erreur envoi position");
                            }
                        }

                    }
                    try
                    {
                        // This try also covers the code switch below. If comptemess or insertMsg
                        // throws, that switch is skipped and the code chosen earlier stays.
                        if (bd.comptemess(codeaidantencours) == 0)
                        {
                            bd.insertMsg(codeaidantencours, DateTime.Parse(DateTime.Now.ToShortDateString()), "R", "Bienvenue", false, true, "GestAID", true);
                        }
                        // Without a CodeAidant, every later sync step uses the temporary code; with
                        // one, the code chosen above stays.
                        if (maconfig.CodeAidant.TrimEnd() == "")
                            codeaidantencours = maconfig.TempCodeAidant;
                    }
                    catch(Exception EX)
                    {

                    }
                    try
                    {
                        // From here on each step has its own try. The order follows the list given
                        // above the method.
                        dosala(bd, servi, mastruct, idphone, codeaidantencours);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "Erreur synchro aidant");
                    }
                    try
                    {
                        doclient(bd, servi, mastruct, idphone, codeaidantencours);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "Erreur synchro aide");
                    }
                    try
                    {
                        doactes(bd, servi, mastruct, idphone, codeaidantencours);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "Erreur synchro actes");
                    }
                    try
                    {
                        docontact(bd, servi, mastruct, idphone, codeaidantencours);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "Erreur synchro contactes");
                    }
                    try
                    {
                        // Outgoing messages and check-ins are sent before planning is downloaded.
                        domessagesend(bd, servi, mastruct, idphone, codeaidantencours);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "Erreur synchro send messages");
                    }
                    try
                    {
                        dosendpointage(bd, servi, mastruct, idphone, codeaidantencours);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "Erreur synchro send pointage");
                    }
                    try
                    {
                        // Planning must be loaded before dogetplantache and dogetplan's to-do
                        // follow-ups, which look up IDPLAN from these rows.
                        dogetplan(bd, servi, mastruct, idphone, codeaidantencours);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "Erreur synchro planning");
                    }
                    try
                    {
                        dogetplantache(bd, servi, mastruct, idphone, codeaidantencours);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "Erreur synchro taches planning");
                    }
                    try
                    {
                        docgetplanmission(bd, servi, mastruct, idphone, codeaidantencours);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "Erreur synchro fiche missions");
                    }
                    try
                    {
                        docgetmotif(bd, servi, mastruct, idphone, codeaidantencours);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "Erreur synchro motifs");
                    }

                    try
                    {
                        dogetmessage(bd, servi, mastruct, idphone, codeaidantencours);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "Erreur synchro get message");
                    }

                    // maconfig.suivi is a plain bool here, because maconfig was checked for null
                    // above.
                    if (maconfig.suivi)
                    {
                        try
                        {
                            doprepsuivi(bd, servi, mastruct, idphone);

                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur synchro prep suivi");
                        }
                        try
                        {
                            doprepsuiviQ(bd, servi, mastruct, idphone);

                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur synchro prep suivi Q");
                        }

                        try
                        {
                            doGetsuivi(bd, servi, mastruct, idphone);

                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur synchro get suivi");
                        }

                        try
                        {
                            doGetsuiviQ(bd, servi, mastruct, idphone);

                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur synchro get suivi Q");
                        }


                        // Sending and clearing share one try, so a failed send also skips the
                        // clear.
                        try
                        {
                            dosendSuivi(bd, servi, mastruct, idphone, codeaidantencours);
                            doclearsuivi(bd, servi);
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur synchro send suivi");
                        }


                        try
                        {
                            dogetsuivitodo(bd, servi, mastruct, idphone, codeaidantencours);

                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur synchro get suivi to do");
                        }

                        try
                        {
                            doGetCLMobiSuiviComm(bd, servi, mastruct, idphone);

                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur synchro prep suivi Q");
                        }
                    }


                    // The signalement group runs after the suivi group and follows the same order:
                    // prep, get, then send and clear.
                    if (maconfig.signalement)
                    {
                        try
                        {
                            doprepsignalement(bd, servi, mastruct, idphone, codeaidantencours);

                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur synchro prep signalement");
                        }

                        try
                        {
                            doGetsignalement(bd, servi, mastruct, idphone);

                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur synchro get signalement");
                        }


                        try
                        {
                            // doclearsendsignalement runs only if every send call in the loop
                            // returned without throwing.
                            dosendSignalement(bd, servi, mastruct, idphone, codeaidantencours);
                            doclearsendsignalement(bd, servi);
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Erreur synchro send signalement");
                        }
                    }

                }


            }
        }

        // Writes only the configuration, using the same code selection as the other entry points.
        // Unlike dorefresh, it still runs doconf with an empty code when there is no configuration
        // row.
        public void dorefreshPREMIEREAVECAIDANT()
        {
            ClassDataBD bd = MakeJob.Instance._bd;
            Telws ws = bd.gettelws();
            if (ws != null)
            {
                GestAIDMobile.Droid.webgestaid.Service1 servi = new GestAIDMobile.Droid.webgestaid.Service1();
                servi.Url = ws.WebService;
                string idphone = getID_android_phone().Result;
                string mastruct = ws.codestruct.TrimEnd();
                TelConfig maconfig = bd.GetTelConfig();
                string codeaidantencours = "";
                if (maconfig != null)
                {
                    if (maconfig.CodeAidant.TrimEnd() == "")
                    {
                        if (maconfig.TempCodeAidant.TrimEnd() != "")
                        {
                            codeaidantencours = maconfig.TempCodeAidant;
                        }
                    }
                    else
                    {
                        codeaidantencours = maconfig.CodeAidant;
                    }
                }

                doconf(bd, servi, mastruct, idphone, codeaidantencours);
            }
        }


        // Wipes all local data with delall, calls nettspec on the server and sends the app
        // version, then rebuilds the configuration from the same fields as doconf. No transaction
        // is used, so a parse failure after delconf leaves no configuration row. An empty reply
        // leaves the database empty.
        public void doconffirst(ClassDataBD bd, GestAIDMobile.Droid.webgestaid.Service1 servi, string mastruct, string idphone, string codeaidantencours)
        {
            try
            {
                bd.delall();
                servi.nettspec(mastruct, idphone);
                // The version text comes from whichever IAppVersion implementation
                // DependencyService returns.
                servi.sendversion(mastruct, idphone, DependencyService.Get<IAppVersion>().GetVersionNumber());

                string retourconf = servi.getconfigsalarie(mastruct, idphone, codeaidantencours);
                if (retourconf.Trim() != "")
                {
                    string[] valconf = retourconf.Split('\t');

                    string nomws = "";
                    if (valconf[14] != null && valconf[14].Replace("\n", "").TrimEnd() != "")
                    {
                        nomws = valconf[14].Replace("\n", "").TrimEnd();
                    }
                    // Here updatetelws runs before the HTTP flag is read, whereas doconf calls it
                    // only after the commit.
                    bd.updatetelws(nomws);
                    bool ishttp = false;
                    bool bitsuivi = false;
                    bool bitsignalement = false;
                    if (valconf[25] != null)
                    {
                        bitsuivi = bd.rtbool(valconf[25]);
                    }
                    if (valconf[26] != null)
                    {
                        bitsignalement = bd.rtbool(valconf[26]);
                    }

                    // "true" in any case enables the flag, as in doconf; Boolean.Parse accepts
                    // either case.
                    if (valconf[24] != null && valconf[24].Replace("\n", "").TrimEnd().Equals("true", StringComparison.OrdinalIgnoreCase))
                    {
                        bd.updatetelwshttp(nomws);
                        ishttp = Boolean.Parse(valconf[24].Replace("\n", "").TrimEnd());
                    }

                    bd.delconf();
                    // Same argument mapping as in doconf: field 14 is replaced by
                    // codeaidantencours, and the integer fields throw FormatException on
                    // non-numeric text.
                    bd.insertTelConfig(valconf[0], bd.rtbool(valconf[1]), valconf[2], bd.rtbool(valconf[3]), bd.rtbool(valconf[4]), int.Parse(valconf[5]), bd.rtbool(valconf[6]), int.Parse(valconf[7]), bd.rtbool(valconf[8]), int.Parse(valconf[9]), int.Parse(valconf[10]), bd.rtbool(valconf[11]), bd.rtbool(valconf[12]), bd.rtbool(valconf[13]), codeaidantencours, int.Parse(valconf[15]), int.Parse(valconf[16]), bd.rtbool(valconf[17]), int.Parse(valconf[18]), bd.rtbool(valconf[19]), bd.rtbool(valconf[20]), bd.rtbool(valconf[21]), bd.rtbool(valconf[22]), bd.rtbool(valconf[23]), ishttp, bitsuivi, bitsignalement);

                }
            }
            catch (Exception ex)
            {
                // Every failure, including the one from delall or the version call, is logged and
                // not rethrown.
                Logger.Error(ex, "Erreur première configuration");
            }
        }

        // Passes the text on to XMethods.ShowToast.
        public void ShowToast(string toastString)
        {
            XMethods NativeMethod = new XMethods();
            NativeMethod.ShowToast(toastString);
        }

        // Logs the start, queues a toast, waits for the full refresh on a pool thread and then
        // queues a second toast. If dorefresh throws, the end toast and end log are skipped, and
        // the exception reaches OnHandleIntent's catch.
        public async Task DoWorkAsync()
        {
            Logger.Info("Début synchro auto");
                // Android shows toasts only from the main thread, so each one is posted there.
                // BeginInvokeOnMainThread returns at once without waiting for the toast.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Android.Widget.Toast.MakeText(this, "Synchro en cours...", Android.Widget.ToastLength.Long).Show();
                });
                // The task completes when dorefresh has run every step.
                await Task.Run(() => dorefresh());
                Device.BeginInvokeOnMainThread(() =>
                {
                    Android.Widget.Toast.MakeText(this, "Synchro terminée", Android.Widget.ToastLength.Long).Show();
                });
                Logger.Info("Fin synchro auto");
        }

        // Creates a new DemoServiceBinder around this service on each bind and keeps it in binder.
        public override IBinder OnBind(Intent intent)
        {
            binder = new DemoServiceBinder(this);
            return binder;
        }

        // Always returns the same fixed text, whatever the service state.
        public string GetText()
        {
            return "some text from the service";
        }

   

        
    }

}
