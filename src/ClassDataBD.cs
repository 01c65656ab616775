/*
 * Wraps one local SQLite database, opened through sqlite-net in the app's Personal folder, and
 * offers create, read, update and delete helpers for the planning, clock-in, message, contact,
 * configuration and follow-up tables. The constructor opens the shared connection and creates or
 * extends every table, so an instance must be built before any other member is used. Many date
 * filters work on companion long columns holding DateTime.Ticks, so range queries compare plain
 * integers. Outgoing records go through a send cycle: they are inserted with their sent flag
 * false, listed by the *tosend queries, flagged '1' by the update helpers, then removed by
 * delhisto or the delete helpers. Lookups that call FirstOrDefault and then read a member throw
 * NullReferenceException when no row matches, while others return null, 0 or a default value
 * instead.
 */
using System;
using System.IO;
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace GestAIDMobile
{
    public class ClassDataBD
    {
        /// <summary>
        /// The one connection every method uses. The constructor assigns it, and the FullMutex flag
        /// puts SQLite in serialized mode, so calls from several threads on this connection are
        /// queued by SQLite itself.
        /// </summary>
        public SQLiteConnection database;
        /// <summary>
        /// Static, so it is shared by every instance. GetItem is the only method that takes it; all
        /// other methods call the connection without locking.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// Rebuilt on each read by joining the Personal special folder with the database file name;
        /// every instance therefore opens the same file.
        /// </summary>
        public string cheminbdd
        {
            get
            {
                string base2 = "GestaidSQLite.db3";
                return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), base2);
            }
        }

        public ClassDataBD()
        {
            // Create makes the file when it is absent. The final true tells sqlite-net to store
            // DateTime values as ticks, which is why DateTime parameters compare correctly against
            // DateDeb and why ordering by dateheure is chronological.
            database = new SQLiteConnection(cheminbdd, SQLite.SQLiteOpenFlags.Create | SQLite.SQLiteOpenFlags.ReadWrite | SQLite.SQLiteOpenFlags.FullMutex, true);
            // CreateTable creates a missing table or adds missing columns to an existing one and
            // keeps its rows, so running this list on each construction is how model changes reach
            // databases already on the device.
            database.CreateTable<TelConfig>();
            database.CreateTable<TELCONTACT>();
            database.CreateTable<TELACTE>();
            database.CreateTable<TELMsg>();
            database.CreateTable<TELPLAIDANT>();
            database.CreateTable<TELPLAIDE>();
            database.CreateTable<TELPLANACTE>();
            database.CreateTable<TELPLANNING>();
            database.CreateTable<TELPointage>();
            database.CreateTable<Telws>();
            database.CreateTable<TELMotifRappel>();
            database.CreateTable<TELPLAIDEACCESS>();
            database.CreateTable<TELPLAIDEINFO>();
            database.CreateTable<SaveNotifications>();
            database.CreateTable<Telblok>();
            database.CreateTable<TELVersion>();
            database.CreateTable<CLMobiSuiviQ>();
            database.CreateTable<CLMobiSuivi>();
            database.CreateTable<CLSignalement>();
            database.CreateTable<CLRetourSignalements>();
            database.CreateTable<CLMobiSuiviToDo>();
            database.CreateTable<CLMobiSuiviComm>();
            database.CreateTable<CLRetourSuivi>();


        }


        /// <summary>
        /// Reads the first act whose Actecode equals code, or null when none matches; the static
        /// lock serializes this read across all instances.
        /// </summary>
        public TELACTE GetItem(string code)
        {
            lock (locker)
            {
                return database.Table<TELACTE>().FirstOrDefault(x => x.Actecode == code);
            }
        }

        /// <summary>
        /// Returns today's clock-ins using a half-open tick range from local midnight up to, not
        /// including, the next midnight. For example, a clock-in at 23:59 today is included, one at
        /// 00:00 tomorrow is not.
        /// </summary>
        public IEnumerable<TELPointage> gethistoptg()
        {

            string sql3 = "select * from TELPointage where (tickdateheure >= ? and tickdateheure <  ? )";
            DateTime aujourdhuijour = DateTime.Now.Date;
            DateTime demain = DateTime.Now.AddDays(1).Date;
            return this.database.Query<TELPointage>(sql3, aujourdhuijour.Ticks, demain.Ticks);
        }
        /// <summary>
        /// Returns true when the access row of this aid has a key code that, after trimming, begins
        /// with two asterisks.
        /// </summary>
        public bool getclescode(string codeaide)
        {

            string sql3 = "select * from TELPLAIDEACCESS where FMaide = ?";
            var data = this.database.Query<TELPLAIDEACCESS>(sql3, codeaide).FirstOrDefault();
            try
            {
                // If no row matches, data is null, or FMclescode is null, the member access throws
                // and the catch turns it into false; so false means either no marker or no data.
                if (data.FMclescode.Trim().StartsWith("**"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public IEnumerable<CLSignalement> Getsignalements()
        {

            return database.Table<CLSignalement>().ToList();
        }

        public IEnumerable<TELACTE> Getactes()
        {

            return database.Table<TELACTE>().ToList();
        }

        /// <summary>
        /// Turns a bool into the text "1" or "0" for raw UPDATE statements, matching the integer
        /// form in which sqlite-net stores bool columns.
        /// </summary>
        private static string rtstringbool(bool value)
        {
            if (value == true)
                return "1";
            else
                return "0";
        }
        /// <summary>
        /// Purges old or already sent local data: read messages older than nbjours days, sent
        /// clock-ins older than nbjourPL days, and every sent follow-up and report whatever its
        /// age. For example nbjours = 30 deletes read messages dated more than 30 days before now.
        /// </summary>
        public void delhisto(int nbjours, int nbjourPL)
        {
            DateTime dateReference = DateTime.Now.AddDays(-nbjours);
            DateTime dateReference2 = DateTime.Now.AddDays(-nbjourPL);
            // A tick of 0 is matched as well, so rows whose date was never set are purged with the
            // old ones.
            string sql = "select * from TELMSG where ( tickDateMsg < ? or tickDateMsg = ?) and lu = ?";
            // The bool true is bound as 1, the stored form of Lu; unread messages are kept
            // whatever their age.
            var data = this.database.Query<TELMsg>(sql, dateReference.Ticks, 0, true);
            foreach (TELMsg t in data)
            {
                int id = t.ID;
                // Each message is deleted by primary key through delMsg, one statement per row.
                delMsg(id);
            }
            // Only clock-ins already flagged sent are removed, so unsent ones survive until
            // GetPointagetosend has picked them up.
            string sql2 = "select * from TELPointage where (tickdateheure < ? or tickdateheure = ? ) And envoye = ?";
            var data2 = this.database.Query<TELPointage>(sql2, dateReference2.Ticks, 0, true);
            foreach (TELPointage p in data2)
            {
                this.database.Delete<TELPointage>(p.ID);
            }
            // No age check here: every follow-up whose SIGEnvoye is set is deleted at once, and
            // likewise for reports below.
            string sql3 = "select * from CLRetourSuivi where SIGEnvoye = ?";
            var data3 = this.database.Query<CLRetourSuivi>(sql3, true);

            foreach (CLRetourSuivi s in data3)
            {
                this.database.Delete<CLRetourSuivi>(s.numauto);
            }
            string sql4 = "select * from CLRetourSignalements where SIGEnvoye = ?";
            var data4 = this.database.Query<CLRetourSignalements>(sql4, true);

            foreach (CLRetourSignalements s in data4)
            {
                this.database.Delete<CLRetourSignalements>(s.numauto);
            }


        }

        /// <summary>
        /// Empties the business and configuration tables; TELMsg, TELPointage, Telws and TELVersion
        /// are not touched, so messages, clock-ins, the web service address and the stored version
        /// survive.
        /// </summary>
        public void delall()
        {
            // Each of the first four deletes sits in its own try with an empty catch, so a failure
            // there is swallowed and the later deletes still run.
            try
            {
                database.DeleteAll<TableActe>();
            }
            catch (Exception e)
            {

            }
            try
            {
                database.DeleteAll<TelConfig>();

            }
            catch (Exception e)
            {

            }
            try
            {
                database.DeleteAll<TELCONTACT>();

            }
            catch (Exception e)
            {

            }
            try
            {
                database.DeleteAll<TELPLAIDANT>();

            }
            catch (Exception e)
            {

            }
            // From here on no try is used: the first exception stops the method and leaves the
            // remaining tables filled.
            database.DeleteAll<TELPLAIDE>();
            database.DeleteAll<TELACTE>();
            database.DeleteAll<TELMotifRappel>();
            database.DeleteAll<TELPLANNING>();
            database.DeleteAll<TELPLANACTE>();
            database.DeleteAll<TELPLAIDEACCESS>();
            database.DeleteAll<TELPLAIDEINFO>();
            database.DeleteAll<TELMotifRappel>();
            database.DeleteAll<TELPLAIDEACCESS>();
            database.DeleteAll<TELPLAIDEINFO>();
            database.DeleteAll<SaveNotifications>();
            database.DeleteAll<Telblok>();
            database.DeleteAll<CLMobiSuiviQ>();
            database.DeleteAll<CLMobiSuivi>();
            database.DeleteAll<CLSignalement>();
            database.DeleteAll<CLRetourSignalements>();
            database.DeleteAll<CLMobiSuiviToDo>();
            database.DeleteAll<CLMobiSuiviComm>();
            database.DeleteAll<CLRetourSuivi>();


        }

        /// <summary>
        /// Reads the ferme value of the first Telblok row. An empty table or any exception yields
        /// "OUI", the same value initblok writes.
        /// </summary>
        public string getblok()
        {
            try
            {
                string sql = "select * from Telblok";
                var data = this.database.Query<Telblok>(sql);
                Telblok block = data.FirstOrDefault();
                if (block != null)
                {
                    return block.ferme;
                }
                else
                {
                    return "OUI";
                }
            }
            catch (Exception e)
            {
                return "OUI";
            }
        }
        /// <summary>
        /// Deletes every Telblok row before inserting, so the table keeps a single row and getblok
        /// reads back "OUI".
        /// </summary>
        public void initblok()
        {

            database.DeleteAll<Telblok>();
            Telblok blk = new Telblok();
            blk.ferme = "OUI";
            database.Insert(blk);
        }

        /// <summary>
        /// Same one-row pattern as initblok but writes "NON"; the two methods toggle the value
        /// getblok returns.
        /// </summary>
        public void deblok()
        {
            database.DeleteAll<Telblok>();
            Telblok blk = new Telblok();
            blk.ferme = "NON";
            database.Insert(blk);
        }

        /// <summary>
        /// Returns the first notification row of this type, or null both when none exists and when
        /// the query throws; the new object created first is always replaced.
        /// </summary>
        public SaveNotifications GetSaveNotification(string type)
        {
            SaveNotifications SI = new SaveNotifications();
            string sql = "Select * from SaveNotifications where type = ?";

            try
            {
                SI = this.database.Query<SaveNotifications>(sql, type).FirstOrDefault();

            }
            catch
            {
                SI = null;
            }

            return SI;
        }

        /// <summary>
        /// Adds nbnotif to the stored count instead of overwriting it: a stored count of 3 with
        /// nbnotif 2 becomes 5. The sonne flag is replaced. With no row of that type, data is null
        /// and the method throws.
        /// </summary>
        public void updateNotif(int nbnotif, string type, bool sonne)
        {
            string sql = "Select * from SaveNotifications where type = ?";
            var data = this.database.Query<SaveNotifications>(sql, type).FirstOrDefault();
            int id = data.ID;
            int nbnot = data.nbNotif;
            string sql2 = @"UPDATE SaveNotifications SET nbnotif = ? , sonne = ? where ID = ?";
            // Updates by the ID read above, so only that one row changes even if several rows
            // share the type.
            this.database.CreateCommand(sql2, nbnot + nbnotif, sonne, id).ExecuteNonQuery();
        }

        /// <summary>
        /// Changes tempcodeaidant on the first configuration row only; throws
        /// NullReferenceException when TelConfig is empty.
        /// </summary>
        public void updateTempCodeAidant(string tempcodeaidant)
        {
            string sql = "Select * from TelConfig";
            var data = this.database.Query<TelConfig>(sql).FirstOrDefault();
            int id = data.ID;
            string sql2 = @"UPDATE TelConfig SET tempcodeaidant = ? where ID = ?";
            this.database.CreateCommand(sql2, tempcodeaidant, id).ExecuteNonQuery();
        }

        /// <summary>
        /// Reads the first TelVersion row; with no row FirstOrDefault yields null and reading
        /// numVersion throws, so insertVersion must have run once before.
        /// </summary>
        public int GetLastVersion()
        {
            string sql = "Select * From TelVersion";
            return this.database.Query<TELVersion>(sql).FirstOrDefault().numVersion;

        }
        /// <summary>
        /// Adds a row without checking for one already present; updateversion is the method that
        /// changes an existing value.
        /// </summary>
        public void insertVersion(int version)
        {
            TELVersion v = new TELVersion()
            {
                numVersion = version
            };
            this.database.Insert(v);
        }

        /// <summary>
        /// Returns the latest clock-in only when its type is "D"; any other type yields null.
        /// </summary>
        public TELPointage getLastPtgDebut()
        {
            // Sorts over the whole table, for every worker, by dateheure, which holds ticks, so
            // the first row is the most recent clock-in.
            string sql = "Select * from TELPointage order by dateheure desc";
            var data = this.database.Query<TELPointage>(sql).FirstOrDefault();
            try
            {
                // On an empty table data is null and this access throws; the catch turns that into
                // null as well.
                if (data.type == "D")
                {
                    return data;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Removes only the first row of the given type, and does nothing when none exists.
        /// </summary>
        public void delNotif(string type)
        {
            string sql = "select * from SaveNotifications where type = ?";
            var data = this.database.Query<SaveNotifications>(sql, type).FirstOrDefault();
            if (data != null)
            {
                int id = data.ID;
                this.database.Delete<SaveNotifications>(id);
            }
        }

        public void updateversion(int version)
        {

            // No WHERE clause: every TelVersion row receives the new number, so the table stays
            // consistent even if more than one row exists.
            string sql = @"update TelVersion set numversion = ?";

            this.database.CreateCommand(sql, version).ExecuteNonQuery();

        }



        /// <summary>
        /// Deletes every planned act attached to one planning entry, one delete per row by its
        /// IDPLAACT key.
        /// </summary>
        public void delactesPlan(int idplan)
        {
            string sql = "Select * from TELPLANACTE where idplan = ?";
            var data = this.database.Query<TELPLANACTE>(sql, idplan);
            foreach (TELPLANACTE item in data)
            {
                int id = item.IDPLAACT;
                this.database.Delete<TELPLANACTE>(id);
            }
        }
        /// <summary>
        /// Removes planning entries that start before midnight of the day nbjours days before ajd,
        /// then their acts. For ajd on day 15 at 14:00 and nbjours 7, the cutoff is day 8 at 00:00.
        /// </summary>
        public void delOldPlan(DateTime ajd, int nbjours)
        {
            ajd = ajd.AddDays(-nbjours);
            // Date drops the time so the cutoff is a whole day; tickdatedeb is compared as a long.
            long time = ajd.Date.Ticks;
            string sql = "select * from TELPLANNING where tickdatedeb < ?";
            var data = this.database.Query<TELPLANNING>(sql, time);
            foreach (TELPLANNING p in data)
            {
                int id = p.IDPLAN;
                this.database.Delete<TELPLANNING>(id);
                // Acts are removed after their plan, using the ID kept from the deleted row.
                delactesPlan(id);
            }
        }

        /// <summary>
        /// Clears every client row of TELPLAIDE; contacts, plans and access data are left.
        /// </summary>
        public void delClients()
        {
            this.database.DeleteAll<TELPLAIDE>();
        }
        /// <summary>
        /// Deletes the first worker with this PLACode. A missing code makes data null and throws
        /// NullReferenceException; otherwise the result is always 1.
        /// </summary>
        public int supprunplaidant(string placode)
        {
            string sql = "select * from TELPLAIDANT where PLACode = ?";
            var data = this.database.Query<TELPLAIDANT>(sql, placode).FirstOrDefault();
            this.database.Delete<TELPLAIDANT>(data.ID);
            return 1;
        }


        /// <summary>
        /// Deletes the first client with this PLECode; same throw on a missing code and same
        /// constant 1 as supprunplaidant.
        /// </summary>
        public int supprunclient(string plecode)
        {
            string sql = "select * from TELPLAIDE where PLECode = ?";
            var data = this.database.Query<TELPLAIDE>(sql, plecode).FirstOrDefault();
            this.database.Delete<TELPLAIDE>(data.ID);
            return 1;
        }
        /// <summary>
        /// The match is on plecode alone, so the first contact of that client is deleted whatever
        /// nomprenom holds; throws when the client has no contact.
        /// </summary>
        public int suppruncontact(string nomprenom, string plecode)
        {
            string sql = "select * from TELCONTACT where Plecode = ?";
            var data = this.database.Query<TELCONTACT>(sql, plecode).FirstOrDefault();
            this.database.Delete<TELCONTACT>(data.ID);
            return 1;
        }
        /// <summary>
        /// id must hold an integer in text form; Int32.Parse throws FormatException otherwise.
        /// Deleting a key that does not exist removes nothing and still returns 1.
        /// </summary>
        public int supprunmotif(string id)
        {
            this.database.Delete<TELMotifRappel>(Int32.Parse(id));
            return 1;
        }


        /// <summary>
        /// Removes one act from a plan and reports 1 on success or 0 when no row matches or any
        /// error occurs, since the null access is caught.
        /// </summary>
        public int supprunetache(string id, string code)
        {
            try
            {
                string sql = "select * from TELPLANACTE where IDPLAN = ? and Numacte=?";
                var data = this.database.Query<TELPLANACTE>(sql, id, code).FirstOrDefault();

                this.database.Delete<TELPLANACTE>(data.IDPLAACT);
            }
            catch (Exception e)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Removes the first to-do row for the worker, client and exact start time, matched by
        /// ticks, so dateprest must carry the same ticks as stored. Returns 0 instead of throwing
        /// when nothing matches.
        /// </summary>
        public int supprunsuivi(string placode, string plecode, DateTime dateprest)
        {
            try
            {
                string sql = "select * from CLMobiSuiviToDo where placode = ? and plecode =? and tickDatesuivitodo=?";
                var data = this.database.Query<CLMobiSuiviToDo>(sql, placode, plecode, dateprest.Ticks).FirstOrDefault();
                this.database.Delete<CLMobiSuiviToDo>(data.ID_NUMAUTO);
                return 1;
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Sums DureePrest of a worker's plans whose DateDeb falls in the calendar month of
        /// dayDate; an empty result sums to 0.
        /// </summary>
        public int GetTimePlanMonthly(string placode, DateTime dayDate)
        {
            // For a dayDate on day 17 the window runs from day 1 of that month up to, not
            // including, day 1 of the next; AddMonths rolls December into January of the next
            // year.
            DateTime firstDayOfMonth = new DateTime(dayDate.Year, dayDate.Month, 1);
            DateTime firstDayNextMonth = firstDayOfMonth.AddMonths(1);
            var sql = "SELECT * FROM TELPLANNING WHERE placode = ? AND DateDeb >= ? AND DateDeb < ?";
            // The DateTime bounds are bound as ticks because of the connection's ticks setting, so
            // they compare correctly with the DateDeb column.
            var data = this.database.Query<TELPLANNING>(sql, placode, firstDayOfMonth, firstDayNextMonth).Sum(t=>t.DureePrest);

            return data;
        }

        /// <summary>
        /// Same sum as GetTimePlanMonthly over a one-day window, from midnight of dayDate to the
        /// next midnight.
        /// </summary>
        public int GetTimePlanDaily(string placode, DateTime dayDate)
        {
            DateTime startOfDay = dayDate.Date;
            DateTime startOfNextDay = startOfDay.AddDays(1);
            var sql = "SELECT * FROM TELPLANNING WHERE placode = ? AND DateDeb >= ? AND DateDeb < ?";
            var data = this.database.Query<TELPLANNING>(sql, placode, startOfDay, startOfNextDay).Sum(t => t.DureePrest);

            return data;
        }


        /// <summary>
        /// Deletes one planning entry found by worker, client and exact start ticks, then its acts
        /// and its follow-up to-do rows. Throws NullReferenceException when no entry matches,
        /// before anything is deleted.
        /// </summary>
        public int supprunplan(string placode, string plecode, DateTime dateprest)
        {
            string sql = "select * from TELPLANNING where placode = ? and plecode=? and tickdatedeb=?";
            var data = this.database.Query<TELPLANNING>(sql, placode, plecode, dateprest.Ticks).FirstOrDefault();
            int id = data.IDPLAN;
            this.database.Delete<TELPLANNING>(id);

            // The plan row is already gone here; the child rows are found through the saved id, so
            // the order of deletes does not matter for the lookups.
            string sql2 = "select * from TELPLANACTE where IDPLAN = ?";
            var data2 = this.database.Query<TELPLANACTE>(sql2, id);
            foreach (TELPLANACTE t in data2)
            {

                this.database.Delete<TELPLANACTE>(t.IDPLAACT);
            }
            string sql3 = "select * from CLMobiSuiviToDo where IDPLAN = ?";
            var data3 = this.database.Query<CLMobiSuiviToDo>(sql3, id);
            foreach (CLMobiSuiviToDo t in data3)
            {
                this.database.Delete<CLMobiSuiviToDo>(t.ID_NUMAUTO);
            }
            return 1;
        }


        public int updatetelcontact(string Nomprenom, string tel1, string tel2, string typecontact, string plecode)
        {
            string sql = "select * from TELCONTACT where Plecode = ?";
            var data = this.database.Query<TELCONTACT>(sql, plecode).FirstOrDefault();
            // Holds 0 only until the name lookup below replaces it when no contact is found by
            // plecode.
            int id = data?.ID ?? 0;

            // Parses the name's first letter below, so an empty Nomprenom throws
            // ArgumentOutOfRangeException. A missing contact for plecode is looked up by name.
            if (data == null)
            {
                sql = "select * from TELCONTACT where NomPrenomContact = ?";
                var data2 = this.database.Query<TELCONTACT>(sql, Nomprenom).FirstOrDefault();
                id = data2.ID;
            }

            string premiereLettre = Nomprenom.Substring(0, 1);

            // Every column is rewritten, Plecode included, so a contact found by name is moved to
            // the given plecode, and FirstLetter follows the new name.
            string sql2 = @"UPDATE TELCONTACT SET NomPrenomContact = ?, Telephone1 = ? , Telephone2= ? , TypeContact=? , Plecode=? , FirstLetter=? WHERE ID= ?";

            this.database.CreateCommand(sql2, Nomprenom, tel1, tel2, typecontact, plecode, premiereLettre, id.ToString()).ExecuteNonQuery();
            return 1;
        }

        /// <summary>
        /// Rewrites the free text and trusted-person phone of a client's info row and stamps both
        /// dates with now. Apostrophes in infotech become spaces. A missing client throws on the
        /// null row.
        /// </summary>
        public int updatetelplaideinfo(string client, string infotech, string FMTelPconfiance)
        {
            string sql = "select * from TELPLAIDEINFO where FMaide = ?";
            var data = this.database.Query<TELPLAIDEINFO>(sql, client).FirstOrDefault();
            data.FMinfotech = infotech.Replace("'", " ");
            data.FMdateMAJ = DateTime.Now;
            data.FMsynchro = DateTime.Now;
            data.FMTelPConfiance = FMTelPconfiance;
            // Update writes the object back by its primary key, so every mapped column is written
            // with the values now held in data.
            this.database.Update(data);
            return 1;
        }

        /// <summary>
        /// Only refreshes FMsynchro to now. A missing row or any database error is swallowed, and 1
        /// is returned in every case.
        /// </summary>
        public int updatetelplaideinfodemande(string client)
        {


            try
            {
                string sql = "select * from TELPLAIDEINFO where FMaide = ?";
                var data = this.database.Query<TELPLAIDEINFO>(sql, client).FirstOrDefault();


                data.FMsynchro = DateTime.Now;
                this.database.Update(data);



            }
            catch (Exception m)
            {

            }
            return 1;
        }

        /// <summary>
        /// Looks the motif up by the same ID it then updates, so the select only checks presence: a
        /// missing ID throws NullReferenceException before the UPDATE runs.
        /// </summary>
        public int updatetelmotifs(int idcodemotif, int ordre, string motif, string typemotif)
        {
            string sql = "select * from TELMotifRappel where ID = ?";
            var data = this.database.Query<TELMotifRappel>(sql, idcodemotif).FirstOrDefault();
            int id = data.ID;

            string sql2 = @"UPDATE TELMotifRappel SET OrdreMotif = ?, SujetDesc = ?, TypeMotif = ?  WHERE ID= ?";

            this.database.CreateCommand(sql2, ordre.ToString(), motif, typemotif, id.ToString()).ExecuteNonQuery();
            return 1;
        }

        /// <summary>
        /// Updates the access row of a client when one exists and silently skips otherwise; the
        /// result is 1 in both cases.
        /// </summary>
        public int updatetelaideaccess(string idplecode, string indic, string cles, string NomPretelPconfiance, string TelPConf1, string telPconf2)
        {
            string sql = "select * from TELPLAIDEACCESS where FMaide = ?";
            var data = this.database.Query<TELPLAIDEACCESS>(sql, idplecode).FirstOrDefault();
            int id = 0;
            if (data != null)
            {
                id = data.ID;

                string sql2 = @"UPDATE TELPLAIDEACCESS SET FMindications = ?,FMclescode=? , PConfianceNomprenom = ? ,TelPConfiance1 = ? , TelPConfiance2 = ?   WHERE ID= ?";

                this.database.CreateCommand(sql2, indic, cles, NomPretelPconfiance, TelPConf1, telPconf2, id.ToString()).ExecuteNonQuery();
            }
            return 1;
        }


        /// <summary>
        /// Renames a worker found by PLACode. An empty Nomprenom throws at Substring before the
        /// UPDATE, and a missing code throws on the null row.
        /// </summary>
        public int updatetelsalarie(string Nomprenom, string placode)
        {
            string sql = "select * from TELPLAIDANT where PLACode = ?";
            var data = this.database.Query<TELPLAIDANT>(sql, placode).FirstOrDefault();
            int id = data.ID;

            string premiereLettre = Nomprenom.Substring(0, 1);
            string sql2 = @"UPDATE TELPLAIDANT SET PLANomPrenom = ?, PLACode = ? WHERE ID= ?";

            this.database.CreateCommand(sql2, Nomprenom, placode, id.ToString()).ExecuteNonQuery();

            return 1;
        }

        /// <summary>
        /// Existence test: 1 when a worker with this PLACode is stored, 0 otherwise.
        /// </summary>
        public int cherchesal(string placode)
        {
            string sql = "select * from TELPLAIDANT where PLACode = ?";
            var data = this.database.Query<TELPLAIDANT>(sql, placode).FirstOrDefault();

            if (data == null)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Sets Couleur to "0" on one planning entry; an unknown id updates nothing.
        /// </summary>
        public void updatePlan(int id)
        {

            string sql2 = @"UPDATE TELPLANNING SET Couleur = ? WHERE IDPLAN = ?";

            this.database.CreateCommand(sql2, "0", id).ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites name, code and address of the first client with this PLECode; an empty name or
        /// a missing client throws before the UPDATE.
        /// </summary>
        public int updatetelclient(string Nomprenom, string plecode, string ad1, string ad2, string ad3, string cp, string ville)
        {
            string sql = "select * from TELPLAIDE where PLECode = ?";
            var data = this.database.Query<TELPLAIDE>(sql, plecode).FirstOrDefault();
            int id = data.ID;

            string premiereLettre = Nomprenom.Substring(0, 1);
            string sql2 = @"UPDATE TELPLAIDE SET PLENomPrenom = ?, PLECode = ?, PLeAd1 = ? , PLeAd2 = ? , PLeAd3 = ?,PLeCP = ?,PLeVill = ? WHERE ID= ?";

            this.database.CreateCommand(sql2, Nomprenom, plecode, ad1, ad2, ad3, cp, ville, id.ToString()).ExecuteNonQuery();

            return 1;
        }

        /// <summary>
        /// Rewrites an act found by its code. The two flags go through rtstringbool so they are
        /// stored as "1" or "0"; a missing code throws.
        /// </summary>
        public int updatetelacte(string actecode, string actedesc, bool actsaiqte, bool actsaimesure)
        {
            string sql = "select * from TELACTE where Actecode = ?";
            var data = this.database.Query<TELACTE>(sql, actecode).FirstOrDefault();
            int id = data.ID;
            string ssaiquantité = rtstringbool(actsaiqte);
            string ssaimesure = rtstringbool(actsaimesure);
            string sql2 = @"UPDATE TELACTE SET Actecode = ?, ActeDesc = ?,ActSaiQte=?,ActSaiMesure=? WHERE ID= ?";

            this.database.CreateCommand(sql2, actecode, actedesc, ssaiquantité, ssaimesure, id.ToString()).ExecuteNonQuery();

            return 1;
        }
        /// <summary>
        /// Marks one message as emitted, which drops it from getMsgtosend.
        /// </summary>
        public int updatemessage(int mondidrec)
        {

            string sql2 = @"UPDATE TELMsg SET Emis = ? WHERE ID= ?";

            this.database.CreateCommand(sql2, "1", mondidrec.ToString()).ExecuteNonQuery();

            return 1;
        }

        /// <summary>
        /// The UPDATE has no WHERE clause, so every message of every worker is marked read whatever
        /// monsal holds.
        /// </summary>
        public int updatemessagetousalu(string monsal)
        {

            string sql2 = @"UPDATE TELMsg SET Lu =? ";

            this.database.CreateCommand(sql2, rtstringbool(true)).ExecuteNonQuery();

            return 1;
        }

        /// <summary>
        /// Flags one follow-up as sent by its numauto key; GetSuivitosend stops listing it and the
        /// next delhisto deletes it.
        /// </summary>
        public int updatesuivi(long mondidrec)
        {
            string sql2 = @"UPDATE CLRetourSuivi SET SIGEnvoye = ? WHERE numauto = ?";

            this.database.CreateCommand(sql2, "1", mondidrec.ToString()).ExecuteNonQuery();

            return 1;
        }


        /// <summary>
        /// Flags one clock-in as sent; it then leaves GetPointagetosend and becomes eligible for
        /// the age-based purge in delhisto.
        /// </summary>
        public int updatepointage(int mondidrec)
        {

            string sql2 = @"UPDATE TELPointage SET envoye = ? WHERE ID= ?";

            this.database.CreateCommand(sql2, "1", mondidrec.ToString()).ExecuteNonQuery();

            return 1;
        }

        /// <summary>
        /// Deletes the first act with this code; a missing code throws NullReferenceException.
        /// </summary>
        public int supprunacte(string actecode)
        {
            string sql = "select * from TELACTE where Actecode = ?";
            var data = this.database.Query<TELACTE>(sql, actecode).FirstOrDefault();
            this.database.Delete<TELACTE>(data.ID);
            return 1;
        }

        /// <summary>
        /// Returns the first configuration row, or null when the table is empty.
        /// </summary>
        public TelConfig GetTelConfig()
        {
            return database.Table<TelConfig>().FirstOrDefault();
        }

        /// <summary>
        /// Returns the first web service row, or null when none has been stored.
        /// </summary>
        public Telws gettelws()
        {
            return database.Table<Telws>().FirstOrDefault();
        }
        /// <summary>
        /// First throws InvalidOperationException when the client has no access row, unlike the
        /// FirstOrDefault lookups elsewhere.
        /// </summary>
        public TELPLAIDEACCESS gettelplaideaccess(string codeaide)
        {
            string sql = "select * from TELPLAIDEACCESS where FMaide = ?";
            return this.database.Query<TELPLAIDEACCESS>(sql, codeaide).First();
        }

        /// <summary>
        /// Same behaviour as gettelplaideaccess for the info table: one row or
        /// InvalidOperationException.
        /// </summary>
        public TELPLAIDEINFO gettelplaideInfo(string codeaide)
        {
            string sql = "select * from TELPLAIDEINFO where FMaide = ?";
            return this.database.Query<TELPLAIDEINFO>(sql, codeaide).First();
        }

        /// <summary>
        /// Appends a web service row; nothing clears the old one here, delTelWS does that.
        /// </summary>
        public void insertws(string mastruct, string webserv, string tnom)
        {
            Telws tnts = new Telws()
            {
                codestruct = mastruct,
                NomStruct = tnom,
                WebService = webserv
            };

            database.Insert(tnts);
        }


        /// <summary>
        /// Builds a location record with Envoye set to false and inserts it.
        /// </summary>
        public void insertLoca(string placode, double latitude, double longitude, DateTime dateh, bool envoye)
        {
            TELLOCALISATION tnts = new TELLOCALISATION()
            {
                Placode = placode,
                DateHeure = dateh,
                Latitude = latitude,
                Longitude = longitude,
                Envoye = false
            };

            database.Insert(tnts);
        }

        /// <summary>
        /// Renames the stored structure with apostrophes turned into spaces; throws when Telws is
        /// empty.
        /// </summary>
        public int updatetelws(string asso)
        {
            string sql = "select * from Telws";
            var data2 = this.database.Query<Telws>(sql).FirstOrDefault();
            data2.NomStruct = asso.Replace("'", " ");

            this.database.Update(data2);

            return 1;
        }

        /// <summary>
        /// Forces the stored web service address to https: a value starting with http: becomes
        /// https:, and one that already contains https: is left untouched and not written.
        /// </summary>
        public int updatetelwshttp(string asso)
        {
            string sql = "select * from Telws";
            var data2 = this.database.Query<Telws>(sql).FirstOrDefault();

            if (!data2.WebService.Contains("https:"))
            {
                data2.WebService = data2.WebService.Replace("http:", "https:");

                this.database.Update(data2);
            }

            return 1;
        }

        /// <summary>
        /// Records one clock-in; tickdateheure copies dateheure as ticks so the range and sort
        /// queries can compare integers.
        /// </summary>
        public void insertPTG(string placode, string plecode, string type, DateTime dateheure, string listeactes, bool envoye, double lat, double lon)
        {
            TELPointage p = new TELPointage()
            {
                Placode = placode,
                Plecode = plecode,
                type = type,
                dateheure = dateheure,
                tickdateheure = dateheure.Ticks,
                listeActes = listeactes,
                envoye = envoye,
                latitude = lat,
                longitude = lon
            };
            database.Insert(p);
        }
        /// <summary>
        /// Despite its name this inserts a TELCONTACT row. FirstLetter is the first character of
        /// the name, so an empty name throws ArgumentOutOfRangeException.
        /// </summary>
        public int inserttelacte(string nomprenom, string tel1, string tel2, string typecontact, string plecode)
        {
            string premiereLettre = nomprenom.Substring(0, 1);

            TELCONTACT c = new TELCONTACT()
            {
                NomPrenomContact = nomprenom,
                Telephone1 = tel1,
                Telephone2 = tel2,
                TypeContact = typecontact,
                Plecode = plecode,
                FirstLetter = premiereLettre
            };

            database.Insert(c);
            return 1;
        }
        /// <summary>
        /// Inserts an act as given, with no check for an existing code; updatetelacte edits an
        /// existing one.
        /// </summary>
        public void insertActes(string ActeCode, string ActeDesc, bool ActSaiQte, bool ActSaiMesur, string caction)
        {
            TELACTE a = new TELACTE()
            {
                Actecode = ActeCode,
                ActeDesc = ActeDesc,
                ActSaiQte = ActSaiQte,
                ActSaiMesure = ActSaiMesur,
                Caction = caction,

            };

            database.Insert(a);

        }

        /// <summary>
        /// Inserts a message tied to a worker through placode; tickDateMsg copies the date as ticks
        /// for the purge in delhisto.
        /// </summary>
        public void insertmessage(DateTime date, string sens, string txtmsg, bool typerappel, int motifrpl, bool emis, string userBO, bool lu, string codeaidant)
        {

            TELMsg a = new TELMsg()
            {
                DateMSG = date,
                tickDateMsg = date.Ticks,
                Sens = sens,
                TXTMessage = txtmsg,
                TypeRappel = typerappel,
                Emis = emis,
                MotifRappel = motifrpl,
                UserBO = userBO,
                Lu = lu,
                placode = codeaidant
            };

            database.Insert(a);


        }

        /// <summary>
        /// Overload that sets MotifMessage and leaves placode unset, so the message does not appear
        /// in getMsg or comptemess for any worker.
        /// </summary>
        public void insertMsg(DateTime date, string sens, string txtmsg, bool typerappel, int motifrpl, bool emis, string userBO, bool lu, int motifmsg)
        {
            TELMsg a = new TELMsg()
            {
                DateMSG = date,
                tickDateMsg = date.Ticks,
                Sens = sens,
                TXTMessage = txtmsg,
                TypeRappel = typerappel,
                Emis = emis,
                MotifRappel = motifrpl,
                UserBO = userBO,
                Lu = lu,
                MotifMessage=motifmsg
            };

            database.Insert(a);
        }

        /// <summary>
        /// Lists motifs whose TypeMotif is 'r', sorted by OrdreMotif.
        /// </summary>
        public IEnumerable<TELMotifRappel> getTypeRappel()
        {
            string sql = "select * from TELMotifRappel where TypeMotif = 'r' order by OrdreMotif";
            return this.database.Query<TELMotifRappel>(sql);
        }

        /// <summary>
        /// Same as getTypeRappel for TypeMotif 'm'.
        /// </summary>
        public IEnumerable<TELMotifRappel> getMotifMsg()
        {
            string sql = "select * from TELMotifRappel where TypeMotif = 'm' order by OrdreMotif";
            return this.database.Query<TELMotifRappel>(sql);
        }

        /// <summary>
        /// The caller supplies the ID; inserting an ID that already exists as a primary key makes
        /// Insert throw.
        /// </summary>
        public void inserttyperappel(int id, string desc)
        {
            TELMotifRappel rappel = new TELMotifRappel()
            {
                ID = id,
                SujetDesc = desc
            };
            database.Insert(rappel);
        }

        /// <summary>
        /// Overload that sets placode but neither motif, which keep their default values.
        /// </summary>
        public void insertMsg(string placode, DateTime date, string sens, string txtmsg, bool typerappel, bool emis, string userBO, bool lu)
        {
            TELMsg a = new TELMsg()
            {
                placode = placode,
                DateMSG = date,
                tickDateMsg = date.Ticks,
                Sens = sens,
                TXTMessage = txtmsg,
                TypeRappel = typerappel,
                Emis = emis,
                UserBO = userBO,
                Lu = lu
            };

            database.Insert(a);
        }



        public void insertPlAide(string plecode, string nomprenom, string adr1, string adr2, string adr3, string Cp, string ville)
        {
            TELPLAIDE a = new TELPLAIDE()
            {
                PLECode = plecode,
                PLENomPrenom = nomprenom,
                PleAd1 = adr1,
                PleAd2 = adr2,
                PleAd3 = adr3,
                PleCP = Cp,
                PleVill = ville

            };

            database.Insert(a);
        }


        public void insertPlaidant(string Placode, string planomprenom, string fonction, string caction)
        {
            TELPLAIDANT a = new TELPLAIDANT()
            {
                PLACode = Placode,
                PLANomPrenom = planomprenom,
                Fonction = fonction,
                Caction = caction
            };

            database.Insert(a);
        }

        public void insertTelPlanacte(int IDplan, string numacte, string obs, int dureetache, string caction)
        {

            TELPLANACTE a = new TELPLANACTE()
            {
                IDPLAN = IDplan,
                Numacte = numacte,
                Observations = obs,
                DureeTache = dureetache,
                Caction = caction

            };

            database.Insert(a);
        }

        /// <summary>
        /// Empties the configuration table; same effect as delTelConf.
        /// </summary>
        public void delconf()
        {
            database.DeleteAll<TelConfig>();
        }
        /// <summary>
        /// Case-insensitive test for the text "true" after trimming, so " True " gives true and any
        /// other text, "1" included, gives false. A null value throws.
        /// </summary>
        public bool rtbool(string val)
        {
            if (val.ToString().Trim().ToLower() == "true")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts one configuration row from the given settings without removing any existing one;
        /// GetTelConfig only ever reads the first row.
        /// </summary>
        public void insertTelConfig(string Placode, bool FinUniquement, string NFCouQR, bool AffacteDebut, bool AffacteFin, int PINbAvant, bool TelTout, int DureeTel, bool SMS, int DelaiSynchro, int MessHisto, bool RaZaFaire, bool StopTel, bool partiel, string tempcodeaidant, int locgps, int detclient, bool motifmsg,int delaifininter, bool mesureacte,bool planningbenef,bool ptgdifer,bool appelpconf,bool msgcible,bool https,bool suivi,bool signalement)
        {

            TelConfig tc = new TelConfig
            {
                CodeAidant = Placode,
                FinUniquement = FinUniquement,
                NFCouQR = NFCouQR,
                AffacteDebut = AffacteDebut,
                AffacteFin = AffacteFin,
                PlNbAvant = PINbAvant,
                TelTout = TelTout,
                DureeTel = DureeTel,
                SMS = SMS,
                DelaiSynchro = DelaiSynchro,
                MessHisto = MessHisto,
                RaZaFaire = RaZaFaire,
                Partiel = partiel,
                StopTel = StopTel,
                TempCodeAidant = tempcodeaidant,
                LocalisationGPS = locgps,
                DetailClient = detclient,
                MotifMsg = motifmsg,
                DelaiFinInter = delaifininter,

                MesureActe=mesureacte,
                PlanningBenef = planningbenef,
                PtgDiffere=ptgdifer,
                AppelPConfiance=appelpconf,
                MessageCible=msgcible,
                https=https,
                suivi=suivi,
                signalement=signalement
            };

            database.Insert(tc);


        }

        /// <summary>
        /// Stores one planned visit. tickdatedeb comes from the tick argument, not from datedeb,
        /// while tickdatefin is datedeb plus duree minutes: datedeb 09:00 with duree 90 gives an
        /// end of 10:30 in ticks.
        /// </summary>
        public void insertPlanning(string Plecode, string placode, DateTime datedeb, long tick, int duree, string caction)
        {
            TELPLANNING p = new TELPLANNING()
            {
                Plecode = Plecode,
                Placode = placode,
                DateDeb = datedeb,
                tickdatefin = datedeb.AddMinutes(duree).Ticks,
                tickdatedeb = tick,
                DureePrest = duree,
                Caction = caction
            };

            database.Insert(p);
        }
        /// <summary>
        /// Empties the planning table only; delPlanningETplanacte also clears the related child
        /// tables.
        /// </summary>
        public void delplan()
        {
            database.DeleteAll<TELPLANNING>();
        }

        public void delTelConf()
        {
            database.DeleteAll<TelConfig>();
        }
        public void delTelWS()
        {
            database.DeleteAll<Telws>();
        }

        /// <summary>
        /// Deletes one message by its primary key; an unknown ID removes nothing.
        /// </summary>
        public void delMsg(int ID)
        {
            database.Delete<TELMsg>(ID);
        }

        /// <summary>
        /// Lists clock-ins still waiting to be sent. The text "0" is compared with an integer
        /// column, and SQLite converts it, so it matches rows stored as 0.
        /// </summary>
        public IEnumerable<TELPointage> GetPointagetosend()
        {

            string sql = "select * from TELPointage where envoye = ?";
            return this.database.Query<TELPointage>(sql, "0");
        }

        /// <summary>
        /// Lists follow-ups already flagged sent, which callers can then remove with
        /// deletesuivitosend.
        /// </summary>
        public IEnumerable<CLRetourSuivi> GetSuivitosendtoclear()
        {

            string sql = "select * from CLRetourSuivi where SIGEnvoye = ?";
            return this.database.Query<CLRetourSuivi>(sql, "1");
        }

        /// <summary>
        /// Same as GetSuivitosendtoclear for reports.
        /// </summary>
        public IEnumerable<CLRetourSignalements> GetSignalementtosendtoclear()
        {

            string sql = "select * from CLRetourSignalements where SIGEnvoye = ?";
            return this.database.Query<CLRetourSignalements>(sql, "1");
        }

        /// <summary>
        /// Lists follow-ups not yet sent, the counterpart of updatesuivi.
        /// </summary>
        public IEnumerable<CLRetourSuivi> GetSuivitosend()
        {

            string sql = "select * from CLRetourSuivi where SIGEnvoye = ?";
            return this.database.Query<CLRetourSuivi>(sql, "0");
        }

        /// <summary>
        /// Queues a report for sending: SIGEnvoye starts false and the timestamp is the current
        /// local time, not a caller value.
        /// </summary>
        public void insertsignalementtosend(string Placode, string Plecode, string SIGCode, int SIGNivAlerte, string SIGTexte)
        {
            CLRetourSignalements c = new CLRetourSignalements()
            {
                PLACode = Placode,
                PLECode = Plecode,
                SIGCode = SIGCode,
                SIGEnvoye = false,
                SIGDateHeure = DateTime.Now,
                SIGNivAlerte = SIGNivAlerte,
                SIGTexte = SIGTexte
            };

            database.Insert(c);

        }

        /// <summary>
        /// Queues a follow-up answer the same way; SIGCode is stored in the SUICODE column.
        /// </summary>
        public void insertsuivitosend(string Placode, string Plecode, string SIGCode, int SIGNivAlerte, string SIGTexte,string SUICODEQ, int ID_SUICODEQ)
        {
            CLRetourSuivi c = new CLRetourSuivi()
            {
                PLACode = Placode,
                PLECode = Plecode,
                SUICODE = SIGCode,
                SIGEnvoye = false,
                SIGDateHeure = DateTime.Now,
                SIGNivAlerte = SIGNivAlerte,
                SIGTexte = SIGTexte,
                SUICODEQ= SUICODEQ,
                ID_SUICODEQ=ID_SUICODEQ
            };

            database.Insert(c);

        }

        /// <summary>
        /// Lists reports whose SIGEnvoye is still 0.
        /// </summary>
        public IEnumerable<CLRetourSignalements> GetSignalementtosend()
        {

            string sql = "select * from CLRetourSignalements where SIGEnvoye = ?";
            return this.database.Query<CLRetourSignalements>(sql, "0");
        }

        /// <summary>
        /// Flags one report as sent by its numauto key.
        /// </summary>
        public int updatesignalementtosend(long mondidrec)
        {

            string sql2 = @"UPDATE CLRetourSignalements SET SIGEnvoye = ? WHERE numauto= ?";

            this.database.CreateCommand(sql2, "1", mondidrec.ToString()).ExecuteNonQuery();

            return 1;
        }

        /// <summary>
        /// Deletes one report by primary key whether or not it was sent; always returns 1.
        /// </summary>
        public int deletesignalementtosend(long mondidrec)
        {
            this.database.Delete<CLRetourSignalements>(mondidrec);
            return 1;
        }

        /// <summary>
        /// Same as deletesignalementtosend for follow-ups.
        /// </summary>
        public int deletesuivitosend(long mondidrec)
        {
            this.database.Delete<CLRetourSuivi>(mondidrec);
            return 1;
        }

        /// <summary>
        /// Returns the planned acts of one planning entry in storage order.
        /// </summary>
        public IEnumerable<TELPLANACTE> GetActesPourInter(int IDPLAN)
        {
            string sql = "select * from TELPLANACTE where IDPLAN = ?";

            return this.database.Query<TELPLANACTE>(sql, IDPLAN);
        }
        /// <summary>
        /// Returns a worker's plans starting in the 24 hours from dated, sorted by start. dated is
        /// not cut to midnight, so a value of 08:00 covers 08:00 up to 08:00 the next day.
        /// </summary>
        public IEnumerable<TELPLANNING> getPlanning(string placode, DateTime dated)
        {
            DateTime dated2 = dated.AddDays(1);
            long time1 = dated.Ticks;
            long time = dated2.Ticks;
            return this.database.Query<TELPLANNING>("select * from TELPLANNING " +
              "where placode=? and tickdatedeb >= ? and tickdatedeb < ? order by tickdatedeb", placode, time1, time);
        }


        /// <summary>
        /// Lists distinct tickJour values of the worker for the last MessHisto days. Throws when no
        /// configuration row exists.
        /// </summary>
        public IEnumerable<TELPLANNING> getJoursDeTravail(string placode)
        {
            int delHisto = GetTelConfig().MessHisto;
            DateTime  timeHisto = DateTime.Now.Date.AddDays(-delHisto);
            long delHistoTick= timeHisto.Ticks;
            // Only tickJour is selected, so in each returned TELPLANNING every other property
            // keeps its default value.
            return this.database.Query<TELPLANNING>("select distinct tickJour"
                + "  from TELPLANNING " +
              "where placode=? and tickJour >= ?",placode, delHistoTick);
        }

        /// <summary>
        /// Earliest plan of the worker in the 24 hours from dated; First throws
        /// InvalidOperationException when there is none.
        /// </summary>
        public TELPLANNING getFirstPlan(string placode, DateTime dated)
        {
            DateTime dated2 = dated.AddDays(1);
            long time = dated.Ticks;
            long time2 = dated2.Ticks;
            return this.database.Query<TELPLANNING>("select * from TELPLANNING " +
              "where placode=? and tickdatedeb >= ? and tickdatedeb < ? order by tickdatedeb", placode, time, time2).First();
        }

        /// <summary>
        /// Same window sorted descending, so this returns the latest start, with the same exception
        /// on an empty result.
        /// </summary>
        public TELPLANNING getLastPlan(string placode, DateTime dated)
        {
            DateTime dated2 = dated.AddDays(1);
            long time = dated.Ticks;
            long time2 = dated2.Ticks;
            return this.database.Query<TELPLANNING>("select * from TELPLANNING " +
              "where placode=? and tickdatedeb >= ? and tickdatedeb < ?  order by tickdatedeb desc", placode, time, time2).First();
        }

        /// <summary>
        /// Clears planning entries, their acts and the follow-up to-do and comment tables together.
        /// </summary>
        public void delPlanningETplanacte()
        {
            database.DeleteAll<TELPLANNING>();
            database.DeleteAll<TELPLANACTE>();
            database.DeleteAll<CLMobiSuiviToDo>();
            database.DeleteAll<CLMobiSuiviComm>();
        }
        /// <summary>
        /// Picks the plan a clock-in for this worker and client refers to. debfin "D" keeps plans
        /// of that day that start before dated plus one hour; any other value keeps those that end
        /// before it. The latest start wins; null when none qualifies.
        /// </summary>
        public TELPLANNING GetPlanPourInterClient(string placode, string plecode, DateTime dated, string debfin)
        {

            DateTime dated2 = dated.AddDays(1);
            long time1 = dated.Date.Ticks;
            long time = dated2.Date.Ticks;
            // The cutoff is not cut to the day: dated at 10:20 gives 11:20, so with "D" a plan
            // starting at 11:00 is chosen over one at 08:00.
            long limitTime = dated.AddHours(1).Ticks;
            string sql = "select * from TELPLANNING where placode = ? and plecode = ? order by tickdatedeb desc";
            IEnumerable<TELPLANNING> items = this.database.Query<TELPLANNING>(sql, placode, plecode);
            // When the pair has exactly one plan in the whole table, it is returned at once with
            // no date check; with zero or several plans the day filter below applies.
            if (items.Count() == 1)
            {
                return items.First();
            }
            if (debfin == "D")
            {
                sql = "select * from TELPLANNING where (placode = ? and plecode = ? and tickdatedeb >= ? and tickdatedeb < ?) and tickdatedeb < ? order by tickdatedeb desc";
                items = this.database.Query<TELPLANNING>(sql, placode, plecode, time1, time,
                limitTime);
            }
            else
            {
                sql = "select * from TELPLANNING where (placode = ? and plecode = ? and tickdatedeb >= ? and tickdatedeb < ?) and tickdatefin < ? order by tickdatedeb desc";
                items = this.database.Query<TELPLANNING>(sql, placode, plecode, time1, time,
                limitTime);
            }



            // Count and First each run the deferred-free list already loaded, so the query is not
            // repeated.
            if (items.Count() != 0)
            {
                return items.First();
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Lists the follow-up to-do rows of one planning entry.
        /// </summary>
        public IEnumerable<CLMobiSuiviToDo> getsuivipourunidplan(int idplan)
        {
            string sql = "select * from CLMobiSuiviToDo where IDPLAN = ? ";
            IEnumerable<CLMobiSuiviToDo> items = this.database.Query<CLMobiSuiviToDo>(sql, idplan);


            return items;

        }

        /// <summary>
        /// Lists the follow-up definitions sharing this SUICODE.
        /// </summary>
        public IEnumerable<CLMobiSuivi> getlesuivipourunID(string _SUICODE)
        {
            string sql = "select * from CLMobiSuivi where SUICODE = ? ";
            IEnumerable<CLMobiSuivi> items = this.database.Query<CLMobiSuivi>(sql, _SUICODE);

            return items;

        }

        /// <summary>
        /// Lists comments for one follow-up code and one client.
        /// </summary>
        public IEnumerable<CLMobiSuiviComm> getlesuivicompourunID(string _SUICODE,string plecode)
        {
            string sql = "select * from CLMobiSuiviComm where SUICODE = ? and PLECODE = ?";
            IEnumerable<CLMobiSuiviComm> items = this.database.Query<CLMobiSuiviComm>(sql, _SUICODE,plecode);

            return items;

        }

        /// <summary>
        /// Lists the choices of a follow-up, sorted by ORDRE.
        /// </summary>
        public IEnumerable<CLMobiSuiviQ> getlesuivilistechoixunID(string _SUICODE)
        {
            string sql = "select * from CLMobiSuiviQ where SUICODE = ? order by ORDRE";
            IEnumerable<CLMobiSuiviQ> items = this.database.Query<CLMobiSuiviQ>(sql, _SUICODE);

            return items;

        }

        /// <summary>
        /// Finds a plan by exact start ticks, unlike GetPlanPourInterClient's window; null when
        /// nothing matches.
        /// </summary>
        public TELPLANNING GetPlanPourInterClientunique(string placode, string plecode, DateTime dated)
        {


            long time = dated.Ticks;

            string sql = "select * from TELPLANNING where placode = ? and plecode = ? and tickdatedeb = ?  order by tickdatedeb desc";
            IEnumerable<TELPLANNING> items = this.database.Query<TELPLANNING>(sql, placode, plecode, time);




            if (items.Count() != 0)
            {
                return items.First();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes every comment of one follow-up code for one client, one delete per row by
        /// ID_NUMAUTO.
        /// </summary>
        public void DeleteCLMobiSuiviligneCOMM(string SUICODE,string plecode)
        {
            string sql = "select * from CLMobiSuiviComm where SUICODE = ? and PLECODE = ?";
            var data2 = this.database.Query<CLMobiSuiviComm>(sql, SUICODE, plecode);
            foreach (CLMobiSuiviComm t in data2)
            {

                this.database.Delete<CLMobiSuiviComm>(t.ID_NUMAUTO);
            }
        }

        /// <summary>
        /// First throws InvalidOperationException when the code is unknown.
        /// </summary>
        public CLMobiSuivi GetNomSuiviPourUnSUICODE(string SUICODE)
        {
            string sql = "select * from CLMobiSuivi where SUICODE = ?";
           return this.database.Query<CLMobiSuivi>(sql, SUICODE).First();
            
        }

        /// <summary>
        /// Deletes every follow-up definition row with this code.
        /// </summary>
        public void DeleteCLMobiSuiviligne(string SUICODE)
        {
            string sql = "select * from CLMobiSuivi where SUICODE = ?";
            var data2 = this.database.Query<CLMobiSuivi>(sql, SUICODE);
            foreach (CLMobiSuivi t in data2)
            {

                this.database.Delete<CLMobiSuivi>(t.ID_NUMAUTO);
            }
        }

        /// <summary>
        /// Removes all follow-up definitions row by row; the outcome matches DeleteAll on that
        /// table.
        /// </summary>
        public void DeleteCLMobiSuiviligneALL()
        {
            string sql = "select * from CLMobiSuivi";
            var data2 = this.database.Query<CLMobiSuivi>(sql);
            foreach (CLMobiSuivi t in data2)
            {

                this.database.Delete<CLMobiSuivi>(t.ID_NUMAUTO);
            }
        }

        /// <summary>
        /// Same row-by-row clearing for the choice table, keyed on ID_DETAIL.
        /// </summary>
        public void DeleteCLMobiSuiviligneALLQ()
        {
            string sql = "select * from CLMobiSuiviQ";
            var data2 = this.database.Query<CLMobiSuiviQ>(sql);
            foreach (CLMobiSuiviQ t in data2)
            {

                this.database.Delete<CLMobiSuiviQ>(t.ID_DETAIL);
            }
        }

        /// <summary>
        /// Returns the one choice matching both keys; First throws when none exists.
        /// </summary>
        public CLMobiSuiviQ GetCLMobiSuiviQligne(string ID_SUICODE, int _ID_SUICODE)
        {
            string sql = "select * from CLMobiSuiviQ where SUICODE = ? and ID_SUICODE =?";
            return this.database.Query<CLMobiSuiviQ>(sql, ID_SUICODE,_ID_SUICODE).First();

        }
        /// <summary>
        /// Deletes every choice matching both keys; no match deletes nothing.
        /// </summary>
        public void deleteCLMobiSuiviQligne(string SUICODE, int _ID_SUICODE)
        {

            string sql = "select * from CLMobiSuiviQ where SUICODE = ? and ID_SUICODE =?";
            var data2 = this.database.Query<CLMobiSuiviQ>(sql,SUICODE,_ID_SUICODE);
            foreach (CLMobiSuiviQ t in data2)
            {

                this.database.Delete<CLMobiSuiviQ>(t.ID_DETAIL);
            }
        }

        /// <summary>
        /// Deletes reports with this code, passing SIGCode itself as the primary key value to
        /// Delete.
        /// </summary>
        public void deletesignalement(string SIGCode)
        {

            string sql = "select * from CLSignalement where SIGCode = ?";
            var data2 = this.database.Query<CLSignalement>(sql, SIGCode);
            foreach (CLSignalement t in data2)
            {

                this.database.Delete<CLSignalement>(t.SIGCode);
            }
        }

        /// <summary>
        /// Counts a worker's messages after loading them all into memory.
        /// </summary>
        public int comptemess(string codeaidant)
        {
            string sql = "select * from TELMsg where placode = ?";
            return this.database.Query<TELMsg>(sql, codeaidant).Count();
        }

        /// <summary>
        /// Counts unread messages across all workers; sqlite-net turns this Where into SQL.
        /// </summary>
        public int comptemessnonlu()
        {
            return database.Table<TELMsg>().Where(v => v.Lu.Equals(false)).Count();
        }

        /// <summary>
        /// Prefix search: val "AB" becomes the pattern "AB%". SQLite's LIKE ignores ASCII case, and
        /// any % or _ in val acts as a wildcard.
        /// </summary>
        public IEnumerable<TELACTE> Getactes(string val)
        {
            string sql = "select * from TELACTE where " +
               "Actecode  like ?" + "";
            return this.database.Query<TELACTE>(sql, val + "%");
        }

        /// <summary>
        /// Same prefix search over the short description of reports.
        /// </summary>
        public IEnumerable<CLSignalement> Getsignalement_rech(string val)
        {
            string sql = "select * from CLSignalement where " +
               "SIGDesCourt  like ?" + "";
            return this.database.Query<CLSignalement>(sql, val + "%");
        }



        /// <summary>
        /// Returns contacts whose TypeContact is 'U'.
        /// </summary>
        public IEnumerable<TELCONTACT> getUrgence()
        {
            string sql = "select * from TELCONTACT where TypeContact = 'U'";
            return this.database.Query<TELCONTACT>(sql);
        }
        /// <summary>
        /// First contact of type 'D', or null when there is none.
        /// </summary>
        public TELCONTACT getDetresse()
        {
            string sql = "select * from TELCONTACT where TypeContact = 'D'";
            return this.database.Query<TELCONTACT>(sql).FirstOrDefault();
        }

        /// <summary>
        /// Contacts of type 'S', sorted by name.
        /// </summary>
        public IEnumerable<TELCONTACT> getStructure()
        {
            string sql = "select * from TELCONTACT where TypeContact = 'S' order by NomPrenomContact";
            return this.database.Query<TELCONTACT>(sql);
        }

        /// <summary>
        /// All workers, sorted by PLACode.
        /// </summary>
        public IEnumerable<TELPLAIDANT> getPlAidant()
        {
            string sql = "select * from TELPLAIDANT order by PLACode";
            return this.database.Query<TELPLAIDANT>(sql);
        }

        /// <summary>
        /// Contacts of type 'C' or 'S', in storage order.
        /// </summary>
        public IEnumerable<TELCONTACT> getContacts()
        {
            string sql = "select * from TELCONTACT where TypeContact = 'C' or TypeContact = 'S'";
            return this.database.Query<TELCONTACT>(sql);
        }

        /// <summary>
        /// Substring search on the name among type 'C' contacts only: val "mar" becomes "%mar%".
        /// </summary>
        public IEnumerable<TELCONTACT> chercheContactParNom(string val)
        {
            string sql = "select * from TELCONTACT where " +
                " TypeContact = 'C' and " +
                "NomPrenomContact like ?" + "";
            return this.database.Query<TELCONTACT>(sql, "%" + val + "%");
        }


        /// <summary>
        /// Same filter as getStructure without sorting.
        /// </summary>
        public IEnumerable<TELCONTACT> getTelStruct()
        {
            string sql = "select * from TELCONTACT where TypeContact = 'S'";
            return this.database.Query<TELCONTACT>(sql);
        }

        /// <summary>
        /// First client with this code, or null.
        /// </summary>
        public TELPLAIDE cherchePlaide(string plecode)
        {
            string sql = "Select * from TELPLAIDE where PLECode = ?";
            return this.database.Query<TELPLAIDE>(sql, plecode).FirstOrDefault();
        }
        /// <summary>
        /// Every client, in storage order.
        /// </summary>
        public IEnumerable<TELPLAIDE> listplaide()
        {
            string sql = "Select * from TELPLAIDE ";
            return this.database.Query<TELPLAIDE>(sql);
        }

        /// <summary>
        /// Never returns null: an unknown code yields an unsaved placeholder carrying the code and
        /// a fixed description, so callers can display it directly.
        /// </summary>
        public TELACTE GetActeByCodeActe(string actecode)
        {
            string sql = "select * from TELACTE where Actecode = ?";
            var data = this.database.Query<TELACTE>(sql, actecode).FirstOrDefault();
            if (data == null)
            {
                return new TELACTE()
                {
                    Actecode = actecode,
                    ActeDesc = "Acte non enregistré"


                };
            }
            return data;
        }

        /// <summary>
        /// A worker's messages in insertion order by ID.
        /// </summary>
        public IEnumerable<TELMsg> getMsg(string placode)
        {
            string sql = "select * from TELMsg  where placode = ?  order by ID";
            return this.database.Query<TELMsg>(sql, placode);
        }

        /// <summary>
        /// Same list restricted to rows whose sens is 'R'.
        /// </summary>
        public IEnumerable<TELMsg> getMsgrecu(string placode)
        {
            string sql = "select * from TELMsg  where placode = ? and sens='R' order by ID";
            return this.database.Query<TELMsg>(sql, placode);
        }

        /// <summary>
        /// Number of clock-ins whose envoye is false, counted after loading them.
        /// </summary>
        public int getPtgNonEnvoyes()
        {
            string sql = "Select * from TELPointage where envoye = ?";
            return this.database.Query<TELPointage>(sql, false).Count();
        }
        /// <summary>
        /// Messages with Emis = 0, oldest DateMSG first; updatemessage removes one from this list.
        /// </summary>
        public IEnumerable<TELMsg> getMsgtosend()
        {
            string sql = "select * from TELMsg where Emis = 0 order by DateMSG";
            return this.database.Query<TELMsg>(sql);
        }

        /// <summary>
        /// First throws InvalidOperationException when the client code is unknown.
        /// </summary>
        public TELPLAIDE chercheContact(string plecode)
        {
            string sql = "select * from TELPLAIDE where PLECode=?";
            return this.database.Query<TELPLAIDE>(sql, plecode).First();
        }
        /// <summary>
        /// Latest clock-in of a worker by tick value, or null when the worker has none.
        /// </summary>
        public TELPointage recupLastPtg(string placode)
        {
            string sql = "select * from TELPointage where Placode = ? order by tickdateheure desc";
            var data = this.database.Query<TELPointage>(sql, placode);
            if (data.Count() != 0)
            {
                return data.First();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// First worker with this code, or null.
        /// </summary>
        public TELPLAIDANT getAidantByPlacode(string placode)
        {
            string sql = "select * from TELPLAIDANT where PLACode=?";



            return this.database.Query<TELPLAIDANT>(sql, placode).FirstOrDefault();


        }
    }
}
