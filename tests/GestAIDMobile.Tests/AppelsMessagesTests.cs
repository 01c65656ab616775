// Issue 10, jobs 5-9: calls to the organisation and emergency numbers, the call-back request,
// the messages, the distress alert and the home page's counters, run on phones registered with
// the replacement server's example data (S001 on telephone-nfc, S002 on telephone-qr).
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using SQLite;
using WebService;
using Xunit;

namespace GestAIDMobile.Tests
{
    public class AppelsMessagesTests
    {
        /// <summary>
        /// Both call paths log a tel: URI as an activity only after the confirmation is answered
        /// yes. On the structure page an empty entry first raises the no-number alert, and the
        /// emergency page offers short numbers such as 18.
        /// </summary>
        [Fact]
        public void AppelStructureEtUrgence_NumeroConfirme()
        {
            using (var org = new Organisation())
            using (var tel = Telephone.Inscrit("telephone-nfc", org))
            {
                tel.Taper("[Appel structure]").Attendre("=== FormStructure");
                // With nothing entered, no call is proposed, and the alert must be dismissed with
                // ok before a number can be tapped.
                tel.Taper("[]").Attendre("ALERT Alerte: Pas de numéro enregistré");
                tel.Commande("ok");
                tel.Taper("[0688000002]").Attendre("Confirmer l'appel");
                tel.Commande("yes").Attendre("[activity] call tel:0688000002");
                tel.Commande("back").Attendre("=== FormHome");
                tel.Taper("[Urgence]").Attendre("=== FormUrgence");
                tel.Taper("[18]").Attendre("Confirmer l'appel");
                tel.Commande("yes").Attendre("[activity] call tel:18");
            }
        }

        /// <summary>
        /// The reason chosen on the call-back page is quoted in the confirmation question. Once
        /// confirmed, it reaches the server as a sendmessage2 with rappel=true, motif=2 and a text
        /// made of a fixed prefix and that reason.
        /// </summary>
        [Fact]
        public void RappelezMoi_DemandeEnvoyee()
        {
            using (var org = new Organisation())
            using (var tel = Telephone.Inscrit("telephone-nfc", org))
            {
                tel.Taper("[Rappelez-moi]").Attendre("=== FormRappelezMoi");
                tel.Taper("Question administrative").Attendre("demande de rappel pour \"Question administrative\"");
                // The expected acknowledgement carries today's date formatted by ToShortDateString
                // in the test's culture, so the phone's text must use that same format.
                tel.Commande("yes").Attendre("Demande de rappel envoyée le " + DateTime.Now.ToShortDateString());
                tel.Commande("ok").Attendre("=== FormHome");
                org.Recu("sendmessage2 phone=telephone-nfc codeaidant=S001 rappel=true motif=2 texte=Rappelez moi ! Motif : Question administrative");
            }
        }

        /// <summary>
        /// Covers reading and sending in S001's messaging page. The unread count comes from the
        /// sync, and a message added at the server afterwards is expected beside the planning
        /// office's one. A sent message is echoed in the list and reaches the server with
        /// rappel=false and motif=0.
        /// </summary>
        [Fact]
        public void Messagerie_RecoitLitEtEnvoie()
        {
            using (var org = new Organisation())
            using (var tel = Telephone.Inscrit("telephone-nfc", org))
            {
                tel.Taper("[Synchroniser]");
                Assert.Contains("[Messagerie (1)]", tel.Voir("[Messagerie (1)]"));
                // Message 9 is for S001, and its text holds a host name without a scheme for the
                // link check below.
                org.Modifier(d => d.Root.Add(new XElement("message", new XAttribute("id", "9"), new XAttribute("salarie", "S001"),
                    new XAttribute("jour", "0"), new XAttribute("heure", "09:00"), new XAttribute("de", "Bureau"), "Réunion vendredi, voir www.exemple.fr")));
                tel.Taper("[Messagerie (1)]").Attendre("=== FormMessagerie");
                tel.Attendre("De: Planning | Bonjour Marie");
                Assert.Contains("De: Bureau | Réunion vendredi", tel.Voir("Réunion vendredi"));
                // A link without a scheme opens as http.
                tel.Taper("Réunion vendredi").Attendre("[uri] http://www.exemple.fr/");
                tel.Commande("back").Attendre("=== FormHome");
                // After reading, the result must end at the plain label, so the home button has
                // lost its count.
                Assert.EndsWith("[Messagerie]", tel.Attendre("[Messagerie"));

                tel.Taper("[Messagerie]").Attendre("=== FormMessagerie");
                // Sending with an empty editor is refused before anything is posted.
                tel.Taper("[Envoyer]").Attendre("Vous devez saisir un message");
                tel.Commande("ok");
                // The editor is addressed by the number the screen gives its Editor: line, so the
                // type command writes into it.
                tel.Commande("type " + tel.Numero("Editor:") + " Bien reçu, merci");
                tel.Taper("[Envoyer]");
                Assert.Contains("] Bien reçu, merci |", tel.Voir("] Bien reçu, merci |"));
                org.Recu("sendmessage2 phone=telephone-nfc codeaidant=S001 rappel=false motif=0 texte=Bien reçu, merci");
            }
        }

        /// <summary>
        /// On telephone-qr (worker S002), sending opens a reason page instead of posting at once.
        /// The chosen reason Retard goes out as motif=3 with the text Motif : Retard, and the typed
        /// text is the second fragment the server must have received.
        /// </summary>
        [Fact]
        public void Messagerie_AvecMotif()
        {
            using (var org = new Organisation())
            using (var tel = Telephone.Inscrit("telephone-qr", org))
            {
                tel.Taper("[Messagerie]").Attendre("=== FormMessagerie");
                tel.Commande("type " + tel.Numero("Editor:") + " Je serai en retard");
                tel.Taper("[Envoyer]").Attendre("=== FormMotifMessage");
                tel.Taper("] Retard").Attendre("Envoyer le message avec le motif: \"Retard\"");
                tel.Commande("yes").Attendre("Message envoyé !");
                tel.Commande("ok").Attendre("=== FormHome");
                org.Recu("sendmessage2 phone=telephone-qr codeaidant=S002 rappel=false motif=3 texte=Motif : Retard", "Je serai en retard");
            }
        }

        /// <summary>
        /// Declined, the distress alert only returns home. Accepted, it calls the distress
        /// contact's number and sends a message naming the worker, the code and a
        /// latitude-longitude pair.
        /// </summary>
        [Fact]
        public void Dati_NonRienOuiEnvoieEtAppelle()
        {
            using (var org = new Organisation())
            using (var tel = Telephone.Inscrit("telephone-nfc", org))
            {
                tel.Taper("[DATI]").Attendre("Dispositif d’Alarme du Travailleur Isolé");
                tel.Taper("[NON]").Attendre("=== FormHome");
                tel.Taper("[DATI]").Attendre("Dispositif d’Alarme du Travailleur Isolé");
                tel.Taper("[OUI JE VEUX FAIRE UN APPEL DE DETRESSE]").Attendre("[activity] call tel:0612345678");
                org.Recu("sendmessage2 phone=telephone-nfc codeaidant=S001 rappel=false motif=0 texte=Au secours ! Message de detresse envoyé par DUPONT Marie, code aidant: S001. Position GPS(latitude-longitude): 48.5734-7.7521");
                // The server must hold exactly one distress message, so the declined attempt sent
                // none. The list is locked because it is read while the server may still add to
                // it.
                lock (org.Serveur.Recus)
                    Assert.Single(org.Serveur.Recus, r => r.Contains("Au secours"));

                // With no distress contact, the worker is told that no call was placed.
                tel.Base("delete from TELCONTACT where TypeContact = 'D'");
                tel.Taper("[DATI]").Attendre("Dispositif d’Alarme du Travailleur Isolé");
                tel.Taper("[OUI JE VEUX FAIRE UN APPEL DE DETRESSE]").Attendre("ALERT Alerte: L'appel de détresse n'a pas pu être passé");
            }
        }

        /// <summary>
        /// Checks the home counters across three starts on one home folder. A visit removed at the
        /// server raises a planning notification, and a clock-in made while the server is down is
        /// counted as not sent. That clock-in goes out, and the count disappears, once a server
        /// answers again.
        /// </summary>
        [Fact]
        public void Accueil_CompteursMessagesPlanningPointages()
        {
            using (var org = new Organisation())
            {
                string home;
                using (var tel = Telephone.Inscrit("telephone-nfc", org))
                {
                    // The home folder is kept so that the later phones reopen the same database
                    // and settings.
                    home = tel.Home;
                    Assert.Contains("[Planning]", tel.Ecran());
                    tel.Taper("[Synchroniser]");
                    Assert.Contains("[Messagerie (1)]", tel.Voir("[Messagerie (1)]"));
                }
                // A visit removed at the server reaches the phone at its background sync, which runs as it starts.
                org.Modifier(d => d.Descendants("visite").First(v => (string)v.Attribute("beneficiaire") == "C003").Remove());
                using (var tel = new Telephone("telephone-nfc", org, home))
                {
                    tel.Attendre("=== FormHome");
                    // Waits for the planning notification row with a count of 1, written by the
                    // start-up sync after the removal.
                    tel.AttendreNotification("planning", 1);
                    // Stopping the server first keeps the start of intervention below queued on
                    // the phone.
                    org.Serveur.Stop();
                    tel.Taper("[Réalisation]").Attendre("=== FormDebFinInter");
                    tel.Taper("[Début d'intervention]").Attendre("=== FormNFC");
                    // The tag's second #-separated field, C005, is the beneficiary whose visit
                    // starts; the server later receives it as client=C005.
                    tel.Commande("nfc x#C005#x#x#x").Attendre("Début de prestation enregistrée");
                    tel.Commande("ok").Attendre("=== FormActesARealiser");
                    tel.Taper("[OK]").Attendre("=== FormHome");
                }
                // Started with the server still stopped: its background sync, which sends the
                // position (LocalisationGPS=2), fails without ending the app.
                using (var tel = new Telephone("telephone-nfc", org, home))
                {
                    tel.Attendre("[toast] Synchro terminée");
                    tel.Taper("[Synchroniser]").Attendre("Réseau instable");
                    tel.Commande("ok");
                    var e = tel.Voir("1 pointage(s) non transmis");
                    Assert.Contains("1 pointage(s) non transmis", e);
                    Assert.Contains("[Planning (1)]", e);

                    // A fresh Serveur on the organisation's port and data file answers the phone
                    // again. Its own Recus, not org.Serveur's, collects what the phone now sends.
                    var serveur = new Serveur(new Uri(org.Url).Port, org.Fichier);
                    serveur.Start();
                    try
                    {
                        tel.Taper("[Synchroniser]").Attendre("[sound] lezap");
                        lock (serveur.Recus)
                            Assert.Contains(serveur.Recus, r => r.StartsWith("sendpts2 phone=telephone-nfc codeaidant=S001 client=C005 type=D"));
                        // The unsent counter must leave the home page once the clock-in has been
                        // sent.
                        tel.Disparu("pointage(s) non transmis");
                    }
                    finally { serveur.Stop(); }
                }
            }
        }
    }

    static class NotificationsTelephone
    {
        /// <summary>Waits until the phone's database counts n notifications of the type (set by its sync).</summary>
        public static void AttendreNotification(this Telephone tel, string type, int n)
        {
            // Polls every 200 ms for up to 40 s, opening a fresh connection each round. Exactly
            // one matching row ends the wait; none or several rows keep it polling until the
            // timeout.
            for (var fin = DateTime.Now.AddSeconds(40); ; Thread.Sleep(200))
            {
                using (var db = new SQLiteConnection(Path.Combine(tel.Home, "GestaidSQLite.db3")))
                    if (db.ExecuteScalar<int>("select count(*) from SaveNotifications where type = ? and nbNotif = ?", type, n) == 1)
                        return;
                if (DateTime.Now > fin)
                    throw new TimeoutException("pas de notification " + type + " " + n);
            }
        }

        /// <summary>Waits until the shown page no longer holds the text.</summary>
        public static void Disparu(this Telephone tel, string texte)
        {
            string e;
            // Reads the screen every 300 ms for up to 40 s. The assertion then runs on the last
            // screen read, so a timeout fails with that screen's text.
            for (var fin = DateTime.Now.AddSeconds(40); (e = tel.Ecran()).Contains(texte) && DateTime.Now < fin; Thread.Sleep(300)) { }
            Assert.DoesNotContain(texte, e);
        }
    }
}
