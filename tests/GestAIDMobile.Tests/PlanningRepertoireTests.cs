// Issue 10, jobs 1-4: the day planning and its calendar, a visit's details, the visit's menu
// (beneficiary's planning, trusted person, delayed clock-in, targeted message) and the directory,
// run on a phone registered with the replacement server's example data (worker S001).
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace GestAIDMobile.Tests
{
    /// <summary>
    /// Tests move the phone from screen to screen by tapping shown text with Taper, then read the
    /// printed page with Ecran; each test builds its own Organisation and phone inside using
    /// blocks.
    /// </summary>
    public class PlanningRepertoireTests
    {
        // S001's visits in the example data: day offset -> minutes.
        static readonly int[,] Visites = { { -1, 60 }, { 0, 195 }, { 1, 60 }, { 2, 30 } };

        /// <summary>The phone on FormInfoPlanning for today's visit at C001 (key held, two tasks).</summary>
        static Telephone VisiteLeroy(Organisation org)
        {
            // Registration comes first, and each tap is followed by Attendre on the form header
            // expected next, so the caller gets the phone on FormInfoPlanning.
            var tel = Telephone.Inscrit("telephone-nfc", org);
            tel.Taper("[Planning").Attendre("=== FormPlanning");
            tel.Taper("C001 - LEROY Jeanne").Attendre("=== FormInfoPlanning");
            return tel;
        }

        [Fact]
        public void Planning_JourSuivantPrecedentEtCalendrier()
        {
            using (var org = new Organisation())
            using (var tel = Telephone.Inscrit("telephone-nfc", org))
            {
                // Sums the minutes of the visits in Visites whose day falls in the current month.
                // Mid-month all four count, 60+195+60+30 = 345 min, shown as 5.75 h; on the first
                // of a month offset -1 drops out, giving 285 min; on the last day offsets 1 and 2
                // drop out, giving 255 min.
                var mois = Enumerable.Range(0, Visites.GetLength(0))
                    .Where(i => DateTime.Today.AddDays(Visites[i, 0]).Month == DateTime.Today.Month).Sum(i => Visites[i, 1]);
                tel.Taper("[Planning").Attendre("=== FormPlanning");
                var e = tel.Ecran();
                // String concatenation formats 195 / 60.0 = 3.25 with the current culture, so the
                // expected text reads "3.25" or "3,25" depending on the culture the tests run
                // under.
                Assert.Contains("Total journée : " + (195 / 60.0) + " h", e);
                Assert.Contains("Total mois : " + (mois / 60.0) + " h", e);
                // Lines are matched character for character, spaces included; the key sign is
                // expected on C001 and C003 but not on C002.
                Assert.Contains("08:00 - 09:00 | 🔑 | C001 - LEROY Jeanne | 12 rue des Lilas   | 67000 Strasbourg | Durée: 60 mn", e);
                Assert.Contains("10:00 - 10:45 | C002 - MOREAU Henri | 5 place du Marché Résidence Les Tilleuls Bâtiment B | 67100 Strasbourg | Durée: 45 mn", e);
                Assert.Contains("14:00 - 15:30 | 🔑 | C003 - FONTAINE Lucie", e);

                // Two days ahead is offset 2 in Visites, whose single 30 min visit is C004, so the
                // day total is 30 / 60.0 = 0.5 h.
                tel.Taper("[Suivant]").Taper("[Suivant]");
                e = tel.Ecran();
                Assert.Contains("18:00 - 18:30 | C004 - ROUSSEAU Pierre | 27 avenue de la Gare   | 67300 Schiltigheim | Durée: 30 mn", e);
                Assert.Contains("Total journée : " + (30 / 60.0) + " h", e);
                // Going back two days returns to today, where C002's visit shows again.
                tel.Taper("[Précédent]").Taper("[Précédent]");
                Assert.Contains("10:00 - 10:45 | C002 - MOREAU Henri", tel.Ecran());

                // A day of this month with one visit at C001: tomorrow, else yesterday.
                var jour = DateTime.Today.AddDays(DateTime.Today.AddDays(1).Month == DateTime.Today.Month ? 1 : -1);
                tel.Taper("[Calendrier]").Attendre("=== FormCalendrier");
                // The month name is always French here, whatever the test culture, while mois /
                // 60.0 still goes through the current culture as above.
                tel.Attendre("Total mois (" + DateTime.Today.ToString("MMMM", new CultureInfo("fr-FR")) + ") : " + (mois / 60.0) + " h");
                tel.Taper(" [" + jour.Day + "]").Attendre("=== FormPlanning");
                e = tel.Ecran();
                // ToShortDateString also formats with the current culture.
                Assert.Contains(jour.ToShortDateString(), e);
                Assert.Contains("Total journée : 1 h", e);
                Assert.Contains("08:00 - 09:00 | 🔑 | C001 - LEROY Jeanne", e);
                // C002 is visited only today, so its absence shows that the page has moved from
                // today to jour.
                Assert.DoesNotContain("MOREAU Henri", e);
            }
        }

        [Fact]
        public void InfoPlanning_TachesItineraireEtFicheMission()
        {
            using (var org = new Organisation())
            using (var tel = VisiteLeroy(org))
            {
                // The opening screen of today's C001 visit shows the hours, the address on one
                // line and the tasks with their durations.
                var e = tel.Ecran();
                Assert.Contains("08:00 - 09:00", e);
                Assert.Contains("12 rue des Lilas 67000 Strasbourg", e);
                Assert.Contains("TOI - Aide à la toilette | Durée : 40 min", e);
                // Tapping a task line raises its observation as an alert, which is dismissed with
                // ok before the next tap.
                tel.Taper("LEV - Aide au lever | Durée : 20 min").Attendre("ALERT Observations: Doucement, douleurs au dos");
                tel.Commande("ok");
                tel.Taper("[Itinéraire]").Attendre("Lancer l'itinéraire?");
                // Confirming hands the address to a geo URI, with its spaces turned into plus
                // signs.
                tel.Commande("yes").Attendre("[uri] geo:0,0?q=12+rue+des+Lilas+67000+Strasbourg");

                tel.Taper("[Fiche mission]").Attendre("=== FormFicheM");
                e = tel.Ecran();
                Assert.Contains("2e étage, porte gauche", e);
                Assert.Contains("**Boîte à clés 4512", e);
                // The mission sheet holds access details but not the extra notes; those show only
                // after [Informations complémentaires], and Voir waits for them because they are
                // filled in later.
                Assert.DoesNotContain("Diabétique", e);
                tel.Taper("[Informations complémentaires]");
                Assert.Contains("Aide au lever et à la toilette. Diabétique: vérifier le repas de midi.", tel.Voir("Diabétique"));
            }
        }

        [Fact]
        public void MenuPrestation_PlanningConfiancePointageDiffereEtMessage()
        {
            using (var org = new Organisation())
            {
                // Today's visit at C001 begins at midnight: at any hour it is over, and the next one is tomorrow's.
                org.Deplacer("S001", "C001", "0", "00:00");
                using (var tel = VisiteLeroy(org))
                {
                    tel.Taper("[Menu]").Choisir("Planning bénéficiaire").Attendre("=== FormPLinverse");
                    // Today's visit has already begun, so the next one listed is tomorrow's, from
                    // 08:00 to 09:00. The date is built with a fixed dd/MM/yyyy pattern, so it
                    // does not depend on the test culture.
                    var suivante = DateTime.Today.AddDays(1).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + " de 08:00 à 09:00";
                    Assert.Contains(suivante, tel.Voir(suivante));
                    // [Fermer] returns to the visit page each time, so that every [Menu] tap
                    // starts from FormInfoPlanning.
                    tel.Taper("[Fermer]").Attendre("=== FormInfoPlanning");

                    tel.Taper("[Menu]").Choisir("Appeler la personne de confiance").Attendre("=== PopUpAppelPConfiance");
                    tel.Attendre("LEROY Michel (fils)");
                    // Each number on the popup is its own button and starts its own call activity.
                    tel.Taper("[0611223344]").Attendre("[activity] call tel:0611223344");
                    tel.Taper("[0388112233]").Attendre("[activity] call tel:0388112233");
                    tel.Taper("[Fermer]").Attendre("=== FormInfoPlanning");

                    tel.Taper("[Menu]").Choisir("Pointage différé").Attendre("=== FormPointageDiffere");
                    tel.Taper("[Fin]").Attendre("=== PopUpDdePtg");
                    tel.Attendre("Pointage de fin");
                    // Numero gives the index of the Editor field, so the type command writes the
                    // reason into it.
                    tel.Commande("type " + tel.Numero("Editor") + " Badge oublié");
                    tel.Taper("[Envoyer]").Attendre("Voulez-vous envoyer une demande de pointage de FIN ?");
                    tel.Commande("yes").Attendre("=== FormInfoPlanning");
                    // Recu checks for a sendmessage2 request holding each of the given pieces; the
                    // ;F; piece follows from choosing [Fin] above.
                    org.Recu("sendmessage2", "texte=###C001;", ";F; Demande de pointage différé chez C001 - LEROY Jeanne envoyé avec motif suivant : Badge oublié");

                    tel.Taper("[Menu]").Choisir("Message ciblé sur la prestation").Attendre("=== PopUpMsgCible");
                    tel.Commande("type " + tel.Numero("Editor") + " Porte fermée");
                    tel.Taper("[Envoyer]").Attendre("ALERT : Message envoyé");
                    tel.Commande("ok");
                    // The targeted message goes through the same request, but it is expected with
                    // $$$C001 where the delayed clock-in had ###C001.
                    org.Recu("sendmessage2", "texte=$$$C001;", "chez C001 - LEROY Jeanne :Porte fermée");
                }
            }
        }

        [Fact]
        public void MenuPrestation_SaisiesVidesEtAucuneIntervention()
        {
            using (var org = new Organisation())
            using (var tel = VisiteLeroy(org))
            {
                tel.Taper("[Menu]").Choisir("Pointage différé").Attendre("=== FormPointageDiffere");
                tel.Taper("[Debut]").Attendre("=== PopUpDdePtg");
                // With no reason typed, the request is refused with an alert and the popup stays
                // open, hence ok and then [Fermer].
                tel.Taper("[Envoyer]").Attendre("ALERT : Vous devez indiquer la raison de la demande de pointage");
                tel.Commande("ok").Taper("[Fermer]").Attendre("=== FormInfoPlanning");

                tel.Taper("[Menu]").Choisir("Message ciblé sur la prestation").Attendre("=== PopUpMsgCible");
                tel.Taper("[Envoyer]").Attendre("ALERT : Message vide");
                tel.Commande("ok").Taper("[Fermer]").Attendre("=== FormInfoPlanning");

                // No visit to come at C001 any more.
                org.Modifier(d => d.Descendants("visite").Where(v => (string)v.Attribute("beneficiaire") == "C001" && (string)v.Attribute("jour") != "-1").Remove());
                tel.Taper("[Menu]").Choisir("Planning bénéficiaire").Attendre("=== FormPLinverse");
                Assert.Contains("Aucune information trouvée", tel.Voir("Aucune information trouvée"));
                // Joining the received requests into one string lets a single check show that
                // neither empty input reached the server as a sendmessage2.
                Assert.DoesNotContain("sendmessage2", string.Join("\n", org.Serveur.Recus));
            }
        }

        [Fact]
        public void Repertoire_RechercheComposerEtContact()
        {
            using (var org = new Organisation())
            {
                // Composer is offered when any number may be called (TelTout).
                org.Modifier(d => d.Descendants("telephone").First(t => (string)t.Attribute("id") == "telephone-nfc").SetAttributeValue("TelTout", "true"));
                using (var tel = Telephone.Inscrit("telephone-nfc", org))
                {
                    tel.Taper("[Répertoire]").Attendre("=== FormRepertoire");
                    var e = tel.Ecran();
                    // Each contact is expected under a "-- letter" header matching its first
                    // letter.
                    foreach (var l in new[] { "-- B", "] Bureau", "-- D", "] Docteur WEBER", "-- L", "] LEROY Michel", "-- M", "] MOREAU Claire", "-- P", "] Planning" })
                        Assert.Contains(l, e);
                    // Typing MO into the search field keeps only the matching contacts, so LEROY
                    // Michel disappears.
                    tel.Commande("type " + tel.Numero("Search:") + " MO");
                    e = tel.Ecran();
                    Assert.Contains("] MOREAU Claire", e);
                    Assert.DoesNotContain("LEROY Michel", e);
                    // [Tous les contacts] empties the search field and brings back the full list.
                    tel.Taper("[Tous les contacts]");
                    e = tel.Ecran();
                    Assert.Contains("Search: \"\"", e);
                    Assert.Contains("] LEROY Michel", e);
                    // Composer opens the dialer with a tel: URI that holds no number.
                    tel.Taper("[Composer]").Attendre("[uri] tel:");

                    tel.Taper("] Planning").Attendre("=== FormContact");
                    tel.Taper("[0688000002]").Attendre("[activity] call tel:0688000002");
                    tel.Commande("back").Attendre("=== FormRepertoire");
                    tel.Taper("] LEROY Michel").Attendre("=== FormContact");
                    tel.Taper("[0611223344]").Attendre("[activity] call tel:0611223344");
                    // Reached from a contact, the planning page shows the visit's address but
                    // offers no [Menu].
                    tel.Taper("[Informations planning]").Attendre("=== FormInfoPlanning");
                    e = tel.Ecran();
                    Assert.Contains("12 rue des Lilas 67000 Strasbourg", e);
                    Assert.DoesNotContain("[Menu]", e);
                }
            }
        }
    }

    /// <summary>
    /// Extension methods used by the tests above; both are built on Ecran, Attendre and Commande.
    /// </summary>
    static class EcranTelephone
    {
        /// <summary>The shown page once it holds the text (filled in by a background task), or after 40 s.</summary>
        public static string Voir(this Telephone tel, string texte)
        {
            // Polls the page every 300 ms. After 40 s it returns the last page without the text
            // instead of throwing, so the caller's Assert.Contains is what fails, and it prints
            // that page.
            for (var fin = DateTime.Now.AddSeconds(40); ; Thread.Sleep(300))
            {
                var e = tel.Ecran();
                if (e.Contains(texte) || DateTime.Now > fin)
                    return e;
            }
        }

        /// <summary>Answers the open choice with the item holding the text.</summary>
        public static Telephone Choisir(this Telephone tel, string texte)
        {
            // Attendre returns the line holding "] " plus the text. Its first word, with brackets
            // trimmed, is sent as the choice, so a line "[2] Pointage différé" gives "choose 2".
            var l = tel.Attendre("] " + texte);
            return tel.Commande("choose " + l.Trim().Split(' ')[0].Trim('[', ']'));
        }
    }
}
