/*
 * Drives a registered phone through starting and ending visits by NFC tag (the "nfc" command) or
 * by QR image (the "scan" command), then checks the clock-ins the server received as sendpts2
 * requests, either one at a time with Recu or by counting them with Pointages. Each test first
 * adjusts the organisation with Configurer, Modifier or Deplacer and only then creates the phone,
 * so the phone is built on the changed settings. Vu waits on everything the phone has printed,
 * which covers signals such as sounds and vibrations that are not page text. The tags and QR texts
 * carry the beneficiary code in their second #-separated field.
 */
using System;
using System.Linq;
using System.Threading;
using Xunit;

namespace GestAIDMobile.Tests
{
    /// <summary>Start and end of a visit by NFC tag or QR code, with the acts done (issue 9, jobs 1-5).</summary>
    public class PrestationTests
    {
        // Waits until the phone has printed the text, whatever else it printed meanwhile.
        static void Vu(Telephone tel, string texte)
        {
            // Checks the whole accumulated Sortie every 100 ms. After 40 s it throws a
            // TimeoutException carrying both the text sought and all the output, so the failure
            // shows what was printed instead.
            for (var fin = DateTime.Now.AddSeconds(40); !tel.Sortie.Contains(texte); Thread.Sleep(100))
                if (DateTime.Now > fin) throw new TimeoutException("pas vu: " + texte + "\n" + tel.Sortie);
        }

        static int Pointages(Organisation org, string type)
        {
            // Counts the sendpts2 requests whose text holds "type=" and the given letter, such as
            // D for starts and F for ends, while holding a lock on the list itself.
            lock (org.Serveur.Recus)
                return org.Serveur.Recus.Count(r => r.StartsWith("sendpts2") && r.Contains("type=" + type));
        }

        [Fact]
        public void DebutNfc_PointageActesSuivisEtRappel_PuisDeuxiemeDebutRefuse()
        {
            using (var org = new Organisation())
            {
                // The visit at C003 lasts as long as the reminder's delay: it sounds at once.
                org.Modifier(d => d.Root.Elements("planning").Single(p => (string)p.Attribute("salarie") == "S001")
                    .Elements("visite").Single(v => (string)v.Attribute("beneficiaire") == "C003").SetAttributeValue("duree", "10"));
                using (var tel = Telephone.Inscrit("telephone-nfc", org))
                {
                    tel.Taper("[Réalisation]").Attendre("=== FormDebFinInter");
                    tel.Taper("[Début d'intervention]").Attendre("=== FormNFC");
                    // A tag with no separator records nothing.
                    tel.Commande("nfc bonjour", "back").Attendre("=== FormDebFinInter");
                    Assert.DoesNotContain("[exception]", tel.Sortie);
                    tel.Taper("[Début d'intervention]").Attendre("=== FormNFC");
                    // C003's tag starts the visit; the notice holds an hh:mm time, so a regex is
                    // used instead of a fixed hour.
                    tel.Commande("nfc x#C003#x#x#x");
                    Assert.Matches(@"Début de prestation enregistrée à \d\d:\d\d pour DUPONT Marie chez FONTAINE Lucie",
                        tel.Attendre("Début de prestation enregistrée"));
                    tel.Commande("ok").Attendre("=== FormActesARealiser");
                    // The reminder is a sound in the output rather than page text, so Vu searches
                    // everything the phone has printed.
                    Vu(tel, "[sound] petitfininter");
                    Assert.Contains("[vibration] 500 ms", tel.Sortie);
                    // The start reaches the server as a D clock-in for S001 at C003, with the
                    // phone's position.
                    org.Recu("sendpts2", "codeaidant=S001", "client=C003", "type=D", "lat=48.5734 long=7.7521");

                    var actes = tel.Ecran();
                    Assert.Contains("REP - Préparation du repas", actes);
                    Assert.Contains("MEN - Ménage", actes);
                    // With follow-up on, the acts page leads to the comment page and then to the
                    // question page before returning home.
                    tel.Taper("[OK]").Attendre("=== FormSuiviComm");
                    tel.Attendre("Le repas a-t-il été pris ? | Mange peu le soir.");
                    tel.Taper("[OK]").Attendre("=== FormSuiviaRealiser");
                    tel.Attendre("Comment va le bénéficiaire aujourd'hui ?");
                    tel.Taper("[OK]").Attendre("=== FormHome");

                    // A second start in a row asks first; "Non" records nothing.
                    tel.Taper("[Réalisation]").Attendre("=== FormDebFinInter");
                    tel.Taper("[Début d'intervention]").Attendre("=== FormNFC");
                    // The earlier start was never ended, so reading the same tag again asks about
                    // recording two starts.
                    tel.Commande("nfc x#C003#x#x#x").Attendre("Vous avez enregistré 2 débuts");
                    tel.Commande("no").Attendre("=== FormHome");
                    // Synchroniser is followed until its lezap sound before the count is taken,
                    // and the count must still show a single start.
                    tel.Taper("[Synchroniser]").Attendre("[sound] lezap");
                    Assert.Equal(1, Pointages(org, "D"));
                }
            }
        }

        [Fact]
        public void DebutEtFinQr_Pointages_QrInvalideRefuse()
        {
            using (var org = new Organisation())
            {
                // Q sends both start and end through the QR page, and suivi false leaves out the
                // follow-up pages, so [OK] on the acts goes straight home.
                org.Configurer("telephone-nfc", "NFCouQR", "Q");
                org.Configurer("telephone-nfc", "suivi", "false");
                using (var tel = Telephone.Inscrit("telephone-nfc", org))
                {
                    tel.Taper("[Réalisation]").Attendre("=== FormDebFinInter");
                    // Leaving the scan page gives the start button back.
                    tel.Taper("[Début d'intervention]").Attendre("=== FormQR");
                    tel.Commande("back").Attendre("=== FormDebFinInter");
                    tel.Taper("[Début d'intervention]").Attendre("=== FormQR");
                    // Scanner opens the camera; the scan command then feeds it an image that
                    // ImageQr builds from the given text.
                    tel.Taper("[Scanner le QR code]").Attendre("CAMERA open");
                    tel.Commande("scan " + Telephone.ImageQr("x#C003#x#x#x"));
                    tel.Attendre("Début de prestation enregistrée à");
                    tel.Commande("ok").Attendre("=== FormActesARealiser");
                    org.Recu("sendpts2", "client=C003", "type=D", "lat=48.5734 long=7.7521");
                    tel.Taper("[OK]").Attendre("=== FormHome");

                    tel.Taper("[Réalisation]").Attendre("=== FormDebFinInter");
                    tel.Taper("[Fin d'intervention]").Attendre("=== FormQR");
                    tel.Taper("[Scanner le QR code]").Attendre("CAMERA open");
                    // A QR text without the separators is refused with an alert, and the QR page
                    // stays open for another scan.
                    tel.Commande("scan " + Telephone.ImageQr("bonjour")).Attendre("QR CODE INVALIDE");
                    tel.Commande("ok");
                    tel.Taper("[Scanner le QR code]").Attendre("CAMERA open");
                    // A valid end opens the page of acts done, and [Valider] sends the planned REP
                    // and MEN as REP#MEN#.
                    tel.Commande("scan " + Telephone.ImageQr("x#C003#x#x#x")).Attendre("=== FormRealisation");
                    tel.Taper("[Valider]").Attendre("Fin de prestation enregistrée");
                    org.Recu("sendpts2", "client=C003", "type=F", "actes=REP#MEN#");

                    // The next start, after an end, at a beneficiary with no visit planned, returns home.
                    tel.Commande("ok").Attendre("=== FormHome");
                    tel.Taper("[Réalisation]").Attendre("=== FormDebFinInter");
                    tel.Taper("[Début d'intervention]").Attendre("=== FormQR");
                    tel.Taper("[Scanner le QR code]").Attendre("CAMERA open");
                    // C005 has no planned visit, yet the start is still recorded and sent.
                    tel.Commande("scan " + Telephone.ImageQr("x#C005#x#x#x")).Attendre("Début de prestation enregistrée à");
                    tel.Commande("ok").Attendre("=== FormActesARealiser");
                    tel.Taper("[OK]").Attendre("=== FormHome");
                    org.Recu("sendpts2", "client=C005", "type=D");

                    // A second start in a row, once confirmed, shows the planned tasks too.
                    tel.Taper("[Réalisation]").Attendre("=== FormDebFinInter");
                    tel.Taper("[Début d'intervention]").Attendre("=== FormQR");
                    tel.Taper("[Scanner le QR code]").Attendre("CAMERA open");
                    // C005's start was never ended, so the start at C002 asks first; yes records
                    // it and then shows C002's planned COU.
                    tel.Commande("scan " + Telephone.ImageQr("x#C002#x#x#x")).Attendre("Vous avez enregistré 2 débuts");
                    tel.Commande("yes").Attendre("Début de prestation enregistrée à");
                    tel.Commande("ok").Attendre("=== FormActesARealiser");
                    tel.Attendre("COU - Courses");
                    tel.Taper("[OK]").Attendre("=== FormHome");
                    org.Recu("sendpts2", "client=C002", "type=D");
                }
            }
        }

        [Fact]
        public void FinSeule_PointageF_PuisFinApresFinDemandee()
        {
            using (var org = new Organisation())
            {
                // FinUniquement leaves out the choice page, so [Réalisation] opens the NFC page
                // for an end. AffacteFin false records the end with no acts page, and it is sent
                // with an actes field holding a single space.
                org.Configurer("telephone-nfc", "FinUniquement", "true");
                org.Configurer("telephone-nfc", "AffacteFin", "false");
                using (var tel = Telephone.Inscrit("telephone-nfc", org))
                {
                    tel.Taper("[Réalisation]").Attendre("=== FormNFC");
                    tel.Attendre("Fin");
                    tel.Commande("nfc x#C002#x#x#x");
                    tel.Attendre("Fin de prestation enregistrée pour DUPONT Marie chez MOREAU Henri");
                    org.Recu("sendpts2", "client=C002", "type=F", "actes= ");
                    tel.Commande("ok").Attendre("=== FormHome");

                    tel.Taper("[Réalisation]").Attendre("=== FormNFC");
                    // After an end with no start since, a new end asks about the forgotten start;
                    // yes records it as a second end.
                    tel.Commande("nfc x#C002#x#x#x").Attendre("Vous avez oublié d'enregistrer le début");
                    tel.Commande("yes").Attendre("Fin de prestation enregistrée pour DUPONT Marie chez MOREAU Henri");
                    // Polls for a second F clock-in for up to 40 s, and the assertion fails once
                    // that time is up.
                    for (var fin = DateTime.Now.AddSeconds(40); Pointages(org, "F") < 2; Thread.Sleep(100))
                        Assert.True(DateTime.Now < fin, "pas de deuxième fin");
                }
            }
        }

        [Fact]
        public void FinAvecActes_PrevusRechercheQuantite_Envoyes()
        {
            using (var org = new Organisation())
            {
                org.Configurer("telephone-nfc", "suivi", "false");
                // The planned REP takes a quantity: pre-selected without one, it goes out bare.
                org.Modifier(d => d.Root.Elements("acte").Single(a => (string)a.Attribute("code") == "REP").SetAttributeValue("quantite", "true"));
                using (var tel = Telephone.Inscrit("telephone-nfc", org))
                {
                    tel.Taper("[Réalisation]").Attendre("=== FormDebFinInter");
                    tel.Taper("[Fin d'intervention]").Attendre("=== FormNFC");
                    // REP and MEN are planned at C003 and come already selected, each with
                    // [Retirer].
                    tel.Commande("nfc x#C003#x#x#x").Attendre("=== FormRealisation");
                    var page = tel.Ecran();
                    Assert.Contains("REP | Préparation du repas | [Retirer]", page);
                    Assert.Contains("MEN | Ménage | [Retirer]", page);

                    // Typing COU in the entry filters the list down to the matching acts, so LEV
                    // is no longer shown.
                    tel.Commande("type " + tel.Numero("Entry:") + " COU");
                    page = tel.Ecran();
                    Assert.Contains("COU | Courses | [Ajouter]", page);
                    Assert.DoesNotContain("LEV | Aide au lever", page);
                    // Adding COU opens the quantity page, and the 3 typed there then shows on
                    // COU's line.
                    tel.Taper("COU | Courses | [Ajouter]").Attendre("=== FormSaiQte");
                    tel.Commande("type " + tel.Numero("Entry:") + " 3");
                    tel.Taper("[Valider]").Attendre("=== FormRealisation");
                    tel.Attendre("COU | Courses | 3 | [Retirer]");

                    tel.Taper("[Valider]");
                    Assert.Matches(@"Fin de prestation enregistrée à \d\d:\d\d pour DUPONT Marie chez FONTAINE Lucie",
                        tel.Attendre("Fin de prestation enregistrée"));
                    // Each act is sent as its code, then its quantity when it has one, then #. REP
                    // has no quantity and stays bare as REP#, MEN gives MEN#, and COU with 3 gives
                    // COU3#.
                    org.Recu("sendpts2", "client=C003", "type=F", "actes=REP#MEN#COU3#");
                }
            }
        }

        [Fact]
        public void FinQrPartielleOuComplete_ActesPrevusEnvoyes()
        {
            using (var org = new Organisation())
            {
                // Today's visit at C004 runs from midnight: at any hour it ends less than an hour after the scan, and the end goes to it.
                org.Deplacer("S002", "C004", "0", "00:00");
                // telephone-qr is S002's phone, and its [Réalisation] opens the QR page directly.
                using (var tel = Telephone.Inscrit("telephone-qr", org))
                {
                    var qr = Telephone.ImageQr("x#C004#x#x#x");
                    // Leaving the scan page gives the button back.
                    tel.Taper("[Réalisation]").Attendre("=== FormQR");
                    tel.Commande("back").Attendre("=== FormHome");
                    tel.Taper("[Réalisation]").Attendre("=== FormQR");
                    tel.Taper("[Scanner le QR code]").Attendre("CAMERA open");
                    // The end scan opens FormRealisationAS, which lists C004's planned CHG and
                    // TOI.
                    tel.Commande("scan " + qr).Attendre("=== FormRealisationAS");
                    var page = tel.Ecran();
                    Assert.Contains("CHG | Change", page);
                    Assert.Contains("TOI | Aide à la toilette", page);
                    tel.Taper("[Partiel]").Attendre("Fin de prestation enregistrée à");
                    // [Partiel] sends the planned acts followed by P and a space, as in CHG#TOI#P;
                    // [Complet] below sends the same acts followed by the space alone.
                    org.Recu("sendpts2", "codeaidant=S002", "client=C004", "type=F", "actes=CHG#TOI#P ");
                    tel.Commande("ok").Attendre("=== FormHome");

                    tel.Taper("[Réalisation]").Attendre("=== FormQR");
                    tel.Taper("[Scanner le QR code]").Attendre("CAMERA open");
                    // After an end, the next end asks about the forgotten start, and yes returns
                    // to the acts page.
                    tel.Commande("scan " + qr).Attendre("Vous avez oublié d'enregistrer le début");
                    tel.Commande("yes").Attendre("=== FormRealisationAS");
                    tel.Taper("[Complet]").Attendre("Fin de prestation enregistrée à");
                    org.Recu("sendpts2", "client=C004", "type=F", "actes=CHG#TOI# ");

                    // Without a GPS fix, this phone (LocalisationGPS=3) records nothing.
                    tel.Dispose();
                    using (var sansGps = new Telephone("telephone-qr", org, tel.Home, null))
                    {
                        sansGps.Attendre("=== FormHome");
                        sansGps.Taper("[Réalisation]").Attendre("ALERT Accès refusé: Vous devez activer votre localisation");
                        sansGps.Commande("ok");
                        sansGps.Taper("[Réalisation]").Attendre("ALERT Accès refusé");
                    }
                }
            }
        }
    }
}
