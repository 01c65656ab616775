/*
 * Tests ClassDataBD directly on its SQLite file under the test process's home folder. It covers
 * the clock-in queue from insertion through marking sent to purging, deleting one task, and
 * updating a contact. Each test first empties the tables it checks, as the file outlives a single
 * test.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace GestAIDMobile.Tests
{
    public class ClassDataBDTests
    {
        /// <summary>
        /// The Personal folder is created before ClassDataBD opens its file, whose path lies under
        /// the test home asserted below.
        /// </summary>
        static ClassDataBD NouvelleBase()
        {
            // test.runsettings gives the test process its own HOME
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            var bd = new ClassDataBD();
            bd.database.DeleteAll<TELPointage>();
            return bd;
        }

        [Fact]
        public void FileDesPointages_EnvoiPuisPurge()
        {
            var bd = NouvelleBase();
            Assert.StartsWith("/tmp/gestaid-tests-home/", bd.cheminbdd);
            bd.insertPTG("A1", "C1", "D", DateTime.Now, "", false, 1.5, 2.5);
            var aEnvoyer = bd.GetPointagetosend().ToList();
            Assert.Single(aEnvoyer);
            Assert.Equal("C1", aEnvoyer[0].Plecode);

            // Marking the row sent by its ID takes it out of the send queue.
            bd.updatepointage(aEnvoyer[0].ID);
            Assert.Empty(bd.GetPointagetosend());

            // delhisto purges sent clock-ins older than its day count and keeps unsent ones
            bd.insertPTG("A1", "C2", "F", DateTime.Now.AddDays(-10), "", true, 0, 0);
            bd.insertPTG("A1", "C3", "F", DateTime.Now.AddDays(-10), "", false, 0, 0);
            // With a limit of 5 days, C2 (sent, 10 days old) goes, while C3 (unsent, 10 days old)
            // and C1 (sent today) stay.
            bd.delhisto(5, 5);
            var restants = bd.database.Table<TELPointage>().ToList().Select(p => p.Plecode).OrderBy(c => c).ToList();
            Assert.Equal(new[] { "C1", "C3" }, restants);
            Assert.Equal("C3", bd.GetPointagetosend().Single().Plecode);
        }

        [Fact]
        public void SuppressionTacheEtMiseAJourContact()
        {
            var bd = NouvelleBase();
            bd.database.DeleteAll<TELPLANACTE>();
            bd.database.DeleteAll<TELCONTACT>();
            bd.database.Insert(new TELPLANACTE { IDPLAN = 7, Numacte = "REP" });
            bd.database.Insert(new TELPLANACTE { IDPLAN = 7, Numacte = "MEN" });
            bd.database.Insert(new TELPLANACTE { IDPLAN = 8, Numacte = "REP" });
            // Returns the number of rows deleted: only plan 7's REP matches, so a second call
            // deletes nothing.
            Assert.Equal(1, bd.supprunetache("7", "REP"));
            Assert.Equal(0, bd.supprunetache("7", "REP"));
            Assert.Equal(new[] { "7 MEN", "8 REP" }, bd.database.Table<TELPLANACTE>().ToList().Select(t => t.IDPLAN + " " + t.Numacte).OrderBy(t => t));

            // A contact no longer found by its client code is found by its name.
            bd.database.Insert(new TELCONTACT { NomPrenomContact = "Fille", Telephone1 = "01", Plecode = "C1", FirstLetter = "F" });
            // The contact Fille is found by name although its code C1 differs from C2, and both
            // its phone and its code are rewritten.
            bd.updatetelcontact("Fille", "02", "", "C", "C2");
            Assert.Equal("02 C2", bd.database.Table<TELCONTACT>().ToList().Select(c => c.Telephone1 + " " + c.Plecode).Single());
        }
    }
}
