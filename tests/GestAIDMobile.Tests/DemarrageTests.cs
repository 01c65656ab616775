/*
 * Tests the start-up paths chosen from the phone's stored data. An unknown phone opens the
 * first-sync page and registers by QR code, and a registered phone restarted on the same home
 * folder reopens on the home page. A stored version number of 0 makes the next start clear the
 * configuration while keeping the web-service row, and then version 1 is stored.
 */
using System.IO;
using Xunit;

namespace GestAIDMobile.Tests
{
    public class DemarrageTests
    {
        [Fact]
        public void NouveauTelephone_PremiereSynchro()
        {
            using (var org = new Organisation())
            using (var tel = new Telephone("telephone-nfc", org))
            {
                tel.Attendre("[toast] Service OK");
                tel.Attendre("=== FormPremiereSynchro");
                tel.Attendre("Mon ID : telephone-nfc");
                tel.Taper("Scanner un QR code").Attendre("CAMERA open");
                // The QR holds a structure code, three x fields and the server's URL.
                tel.Commande("scan " + Telephone.ImageQr("STRUCT1#x#x#x#" + org.Url));
                org.Recu("InscriptionGestaidMobile", "telephone-nfc");
            }
        }

        [Fact]
        public void TelephoneConfigure_OuvreAccueil()
        {
            using (var org = new Organisation())
            {
                string home;
                using (var tel = Telephone.Inscrit("telephone-nfc", org))
                {
                    home = tel.Home;
                    tel.Attendre("DUPONT Marie");
                }
                // Reusing the home folder gives the new phone the first one's database.
                using (var tel = new Telephone("telephone-nfc", org, home))
                {
                    tel.Attendre("=== FormHome");
                    tel.Attendre("DUPONT Marie");
                }
            }
        }

        [Fact]
        public void AutreVersion_EffaceLesDonnees()
        {
            using (var org = new Organisation())
            {
                string home;
                using (var tel = Telephone.Inscrit("telephone-nfc", org))
                    home = tel.Home;
                var fichier = Path.Combine(home, "GestaidSQLite.db3");
                using (var db = new SQLite.SQLiteConnection(fichier))
                    db.Execute("update TELVersion set numVersion = 0");
                // The web-service row stays, the configuration goes: LoadingForm.
                using (var tel = new Telephone("telephone-nfc", org, home))
                    tel.Attendre("=== LoadingForm");
                using (var db = new SQLite.SQLiteConnection(fichier))
                    Assert.Equal("1 0 1", db.ExecuteScalar<string>("select (select count(*) from Telws) || ' ' || (select count(*) from TELPLAIDE) || ' ' || (select numVersion from TELVersion)"));
            }
        }
    }
}
