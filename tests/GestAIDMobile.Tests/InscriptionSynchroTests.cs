// Issue 8, jobs 2-8: registration by QR code and by NFC tag, loading the configuration, the
// background and manual syncs, the about page and the shared phone, run on the replacement
// server's example data.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using SQLite;
using Xunit;

namespace GestAIDMobile.Tests
{
    public class InscriptionSynchroTests
    {
        /// <summary>
        /// Adds a telephone entry linking the phone id to a worker code in the organisation's data,
        /// which turns a pending registration into an accepted one in the tests below.
        /// </summary>
        static void Accepter(Organisation org, string id, string salarie) =>
            org.Modifier(d => d.Root.Element("telephones").Add(new XElement("telephone", new XAttribute("id", id), new XAttribute("salarie", salarie))));

        /// <summary>
        /// Registration by QR code has three outcomes. A code with one field too few is rejected as
        /// invalid, and the valid code leaves the request pending. The same code scanned again
        /// after acceptance for S003 opens the home page and fills the database.
        /// </summary>
        [Fact]
        public void InscriptionQr_EnAttentePuisAcceptee()
        {
            using (var org = new Organisation())
            using (var tel = new Telephone("telephone-nouveau", org))
            {
                tel.Attendre("=== FormPremiereSynchro");
                tel.Taper("[Scanner un QR code]").Attendre("CAMERA open");
                tel.Commande("cancel");
                tel.Taper("[Scanner un QR code]").Attendre("CAMERA open");
                tel.Commande("scan " + Telephone.ImageQr("STRUCT1#x#x#" + org.Url)).Attendre("ALERT QR CODE INVALIDE");
                tel.Commande("ok");

                var qr = Telephone.ImageQr("STRUCT1#x#x#x#" + org.Url);
                tel.Taper("[Scanner un QR code]").Attendre("CAMERA open");
                tel.Commande("scan " + qr).Attendre("La récupération de TelConfig n'a pas abouti (INSCRIPTION IMEI LANCEE)");
                // The request stays pending because telephone-nouveau is not yet in the
                // organisation's telephone list.
                org.Recu("InscriptionGestaidMobile phone=telephone-nouveau structure=STRUCT1 en attente");
                tel.Commande("ok").Attendre("=== FormPremiereSynchro");

                Accepter(org, "telephone-nouveau", "S003");
                tel.Taper("[Scanner un QR code]").Attendre("CAMERA open");
                tel.Commande("scan " + qr).Attendre("=== FormHome");
                tel.Attendre("BERNARD Julie");
                // Workers, acts, beneficiaries, reasons, contacts, S003's visits and tasks, access sheets, S003's message.
                Assert.Equal("4 7 5 5 8 2 2 4 1", string.Join(" ", new[] { "TELPLAIDANT", "TELACTE", "TELPLAIDE", "TELMotifRappel", "TELCONTACT", "TELPLANNING", "TELPLANACTE", "TELPLAIDEACCESS", "TELMsg" }
                    .Select(t => tel.Base("select count(*) from " + t))));
            }
        }

        [Fact]
        public void InscriptionNfc_PuceChiffree()
        {
            // The tag cipher has no '0': the server's host by name and a port without one.
            var org = new Organisation();
            // Each rejected organisation is disposed before another is made, until the port has no
            // 0 digit.
            while (new Uri(org.Url).Port.ToString().Contains("0"))
            {
                org.Dispose();
                org = new Organisation();
            }
            using (org)
            using (var tel = new Telephone("telephone-nfc", org))
            {
                var c = new cryptage();
                var url = "http://localhost:" + new Uri(org.Url).Port + "/service1.asmx";
                tel.Attendre("=== FormPremiereSynchro");
                // An empty tag and a tag with too few #-separated fields both give the
                // not-configured alert. The $$$ prefix then marks a tag whose content is ciphered
                // with cryptage.
                tel.Taper("[Scanner un badge NFC]").Commande("nfc");
                tel.Attendre("ALERT Information: La puce NFC n'est pas paramétrée");
                tel.Commande("ok", "nfc STRUCT1#x#x").Attendre("ALERT Information: La puce NFC n'est pas paramétrée");
                tel.Commande("ok", "nfc $$$" + c.encrypte("STRUCT1#x#x#x#" + url));
                tel.Attendre("ALERT Inscription: Une demande d'accès à été envoyée à l'organisation.");
                // telephone-nfc is accepted at once, unlike telephone-nouveau, so ok leads
                // straight to the loading page.
                org.Recu("InscriptionGestaidMobile phone=telephone-nfc structure=STRUCT1 acceptée");
                tel.Commande("ok").Attendre("=== LoadingForm");
                // The stored structure and URL equal the text before ciphering, so the phone has
                // deciphered the tag.
                Assert.Equal("STRUCT1 " + url, tel.Base("select codestruct || ' ' || WebService from Telws"));
            }
        }

        /// <summary>
        /// A plain-text NFC tag registers telephone-nouveau. Loading the configuration is refused
        /// until Accepter gives the phone worker S004, and then the same button opens the home
        /// page.
        /// </summary>
        [Fact]
        public void ChargerConfiguration_RefuseeTantQueNonAcceptee()
        {
            using (var org = new Organisation())
            using (var tel = new Telephone("telephone-nouveau", org))
            {
                tel.Attendre("=== FormPremiereSynchro");
                tel.Taper("[Scanner un badge NFC]").Commande("nfc STRUCT1#x#x#x#" + org.Url);
                tel.Attendre("Une demande d'accès à été envoyée");
                tel.Commande("ok").Attendre("=== LoadingForm");
                tel.Taper("[Charger la configuration]").Attendre("ALERT Erreur: Echec de la récupération de la configuration, votre organisation n'a pas encore traité votre demande.");
                tel.Commande("ok");
                Accepter(org, "telephone-nouveau", "S004");
                tel.Taper("[Charger la configuration]").Attendre("=== FormHome");
                tel.Attendre("PETIT Luc");
            }
        }

        [Fact]
        public void SynchroDeFond_EnvoieLaFileEtRecoitLesModifications()
        {
            using (var org = new Organisation())
            {
                // With DelaiSynchro at 1, the second background sync comes within the 90 s wait
                // below.
                org.Modifier(d => d.Root.Element("configuration").SetAttributeValue("DelaiSynchro", "1"));
                string home;
                using (var tel = Telephone.Inscrit("telephone-nfc", org))
                {
                    home = tel.Home;
                    // C004 has one visit for S001 at first; the removal at the server must later
                    // bring this to 0.
                    Assert.Equal("1", tel.Base("select count(*) from TELPLANNING where Plecode = 'C004'"));
                }
                // A clock-in and a message left unsent, as when the network was down.
                using (var db = new SQLiteConnection(Path.Combine(home, "GestaidSQLite.db3")))
                {
                    // Both rows are written straight to the file while no phone runs, with the
                    // ticks columns filled alongside the dates.
                    db.Insert(new TELPointage { Placode = "S001", Plecode = "C002", type = "D", dateheure = DateTime.Now, tickdateheure = DateTime.Now.Ticks, listeActes = "", latitude = 48.57, longitude = 7.75 });
                    db.Insert(new TELMsg { placode = "S001", DateMSG = DateTime.Now, tickDateMsg = DateTime.Now.Ticks, Sens = "E", TXTMessage = "Message en attente", Lu = true });
                }
                using (var tel = new Telephone("telephone-nfc", org, home))
                {
                    tel.Attendre("[toast] Synchro en cours...");
                    org.Recu("sendpts2 phone=telephone-nfc codeaidant=S001 client=C002 type=D");
                    // The first background sync must post both queued rows.
                    org.Recu("sendmessage2 phone=telephone-nfc codeaidant=S001", "texte=Message en attente");
                    tel.Attendre("[toast] Synchro terminée");

                    org.Modifier(d =>
                    {
                        d.Root.Add(new XElement("message", new XAttribute("id", "9"), new XAttribute("salarie", "S001"), new XAttribute("jour", "0"), new XAttribute("heure", "12:00"), new XAttribute("de", "Bureau"), "Nouveau message"));
                        d.Root.Elements("beneficiaire").First(b => (string)b.Attribute("code") == "C002").SetAttributeValue("nom", "MOREAU Henriette");
                        d.Root.Descendants("visite").First(v => (string)v.Attribute("beneficiaire") == "C004" && (string)v.Parent.Attribute("salarie") == "S001").Remove();
                    });
                    // The next sync, a minute later.
                    tel.Attendre("[toast] Synchro en cours...", 90);
                    // Polls until all three server-side changes show in the phone's database: the
                    // new message, the renamed beneficiary and the removed visit.
                    tel.AttendreBase("1 MOREAU Henriette 0", "select (select count(*) from TELMsg where TXTMessage = 'Nouveau message' and placode = 'S001') || ' ' || "
                        + "(select PLENomPrenom from TELPLAIDE where PLECode = 'C002') || ' ' || (select count(*) from TELPLANNING where Plecode = 'C004')");
                }
            }
        }

        [Fact]
        public void SynchroManuelle_EtReseauInstable()
        {
            using (var org = new Organisation())
            using (var tel = Telephone.Inscrit("telephone-nfc", org))
            {
                // lezap marks the end of the manual sync. S001's message then brings the message
                // sound and a one-second vibration.
                tel.Taper("[Synchroniser]").Attendre("[sound] lezap");
                // The counters: S001's message has arrived.
                tel.Attendre("[sound] message");
                Assert.Contains("[vibration] 1000 ms", tel.Sortie);
                tel.Commande("show").Attendre("> show");
                tel.Attendre("[Synchroniser]");
                // The result must end at the plain label, so Réalisation shows no count.
                Assert.EndsWith("[Réalisation]", tel.Attendre("[Réalisation]"));
                // S001's messages: the welcome one and the one from the planning office.
                Assert.Equal("GestAID Planning", tel.Base("select group_concat(UserBO, ' ') from TELMsg where placode = 'S001'"));

                // A configuration the phone can't read leaves the stored one in place.
                org.Configurer("telephone-nfc", "DelaiSynchro", "x");
                tel.Taper("[Synchroniser]").Attendre("[sound] lezap");
                // The single TelConfig row still holds the earlier DelaiSynchro of 15.
                Assert.Equal("1 15", tel.Base("select count(*) || ' ' || min(DelaiSynchro) from TelConfig"));

                org.Serveur.Stop();
                // With the server stopped, a manual sync ends in the unstable-network alert.
                tel.Taper("[Synchroniser]").Attendre("ALERT Anomalie: Réseau instable, réessayez ultérieurement");
            }
        }

        /// <summary>
        /// Covers the about page: it shows the device details, restores through the reset button a
        /// beneficiary deleted on the phone, and opens the portal page after two taps on the logo.
        /// </summary>
        [Fact]
        public void APropos_ReinitialiseLesBeneficiairesEtOuvreLePortail()
        {
            using (var org = new Organisation())
            using (var tel = Telephone.Inscrit("telephone-nfc", org))
            {
                tel.Taper("[À propos]").Attendre("=== FormAPropos");
                tel.Attendre("Maison des Aidants");
                tel.Attendre("IMEI: telephone-nfc");
                tel.Attendre("Niveau batterie :");
                tel.Attendre("Version  :   5.1");

                tel.Base("delete from TELPLAIDE where PLECode = 'C005'");
                tel.Taper("[Réinitialiser les bénéficiaires]");
                // There are 5 beneficiaries again after the reset, so the one deleted locally came
                // back from the server.
                tel.AttendreBase("5", "select count(*) from TELPLAIDE");

                // The logo is found by the number of its (image) line and tapped twice in one
                // command.
                var logo = tel.Numero("(image)");
                tel.Commande("tap " + logo, "tap " + logo).Attendre("=== FormMdpIntune");
                tel.Taper("[Ouvrir]").Attendre("[activity] android.intent.action.MAIN com.microsoft.windowsintune.companyportal");
            }
        }

        /// <summary>
        /// A shared phone is registered without a worker. Choosing S003 shows that worker's home,
        /// its sync brings only S003's two visits, and a QR start of visit for C002 is sent under
        /// S003.
        /// </summary>
        [Fact]
        public void TelephonePartage_ChoixDeLIntervenant()
        {
            using (var org = new Organisation())
            {
                string home;
                using (var tel = Telephone.Inscrit("telephone-partage", org))
                {
                    home = tel.Home;
                    tel.Taper("S003 - BERNARD Julie").Attendre("=== FormHome");
                    tel.Attendre("BERNARD Julie");
                    tel.Taper("[Synchroniser]").Attendre("[sound] lezap");
                    Assert.Equal("2 S003", tel.Base("select count(*) || ' ' || group_concat(distinct Placode) from TELPLANNING"));

                    tel.Taper("[Réalisation]").Attendre("=== FormDebFinInter");
                    tel.Taper("[Début d'intervention]").Attendre("=== FormQR");
                    tel.Taper("[Scanner le QR code]").Attendre("CAMERA open");
                    tel.Commande("scan " + Telephone.ImageQr("x#C002#x#x#x"));
                    org.Recu("sendpts2 phone=telephone-partage codeaidant=S003 client=C002 type=D");
                }
                // Restarted on the same folder, the phone asks again for a worker instead of
                // keeping S003.
                using (var tel = new Telephone("telephone-partage", org, home))
                    tel.Attendre("=== FormHomeSansAidant");
            }
        }
    }

    static class BaseTelephone
    {
        /// <summary>Runs SQL on the phone's database; returns the first column of the first row as text.</summary>
        public static string Base(this Telephone tel, string sql)
        {
            // Opens a new connection on the phone's database file for each call.
            using (var db = new SQLiteConnection(Path.Combine(tel.Home, "GestaidSQLite.db3")))
                return db.ExecuteScalar<string>(sql);
        }

        /// <summary>Waits until the query on the phone's database gives the value.</summary>
        public static void AttendreBase(this Telephone tel, string valeur, string sql)
        {
            string v = null;
            // Polls every 200 ms for up to 40 s. The closing assertion reports the last value
            // read, or null if the loop never ran.
            for (var fin = DateTime.Now.AddSeconds(40); DateTime.Now < fin; Thread.Sleep(200))
                if ((v = tel.Base(sql)) == valeur) return;
            Assert.Equal(valeur, v);
        }
    }
}
