/*
 * Drives a registered phone through four flows against the test organisation: the follow-up
 * questionnaire at the end of a visit, today's history of starts and ends, an incident report, and
 * a start made while the phone clock is ten minutes off. Tests that change the phone's row do so
 * before Telephone.Inscrit, whose last step taps the configuration load. The phone is steered only
 * through screen commands. What it sent is checked with Organisation.Recu against the server's
 * received lines.
 */
using System;
using System.Linq;
using Xunit;

namespace GestAIDMobile.Tests
{
    /// <summary>Follow-up questionnaire, today's history, incident report and clock check (issue 9, jobs 6-9).</summary>
    public class SuiviSignalementTests
    {
        // FormHome "Réalisation" -> "Début" or "Fin" -> the beneficiary's tag.
        static void Pointer(Telephone tel, string bouton, string client)
        {
            // Each step waits for the next page's title line, so a tap never uses the previous
            // page's numbering.
            tel.Taper("[Réalisation]").Attendre("=== FormDebFinInter");
            tel.Taper(bouton).Attendre("=== FormNFC");
            // The tag text is #-separated; only its second field, the beneficiary code, varies
            // here, and the others are filled with x.
            tel.Commande("nfc x#" + client + "#x#x#x");
        }

        [Fact]
        public void SuiviFin_QuestionsUneAUne_ReponsesEnvoyees()
        {
            using (var org = new Organisation())
            {
                // Set before registration so the loaded configuration carries it; with it false, a
                // start is confirmed directly by the dialog awaited below.
                org.Configurer("telephone-nfc", "AffacteDebut", "false");
                using (var tel = Telephone.Inscrit("telephone-nfc", org))
                {
                    Pointer(tel, "[Début d'intervention]", "C003");
                    tel.Attendre("Début de prestation enregistrée");
                    tel.Commande("ok");
                    // Waiting for the type D line ensures the start reached the server before the
                    // end is scanned.
                    org.Recu("sendpts2", "client=C003", "type=D");

                    Pointer(tel, "[Fin d'intervention]", "C003");
                    tel.Attendre("=== SuiviPage");
                    tel.Attendre("Comment va le bénéficiaire aujourd'hui ?");
                    tel.Taper("Fatigué");
                    // Numero finds the free-text field's number, so the comment is typed into that
                    // Editor.
                    tel.Commande("type " + tel.Numero("Editor") + " Fatiguée ce matin");
                    // The second question is still unanswered: Valider does nothing.
                    tel.Taper("[Valider]");
                    Assert.Contains("=== SuiviPage", tel.Ecran());

                    // Suivant moves to the second question; Précédent then returns to the first,
                    // whose switch and text must have been kept.
                    tel.Taper("[Suivant]");
                    Assert.Contains("Le repas a-t-il été pris ?", tel.Ecran());
                    tel.Taper("Pas du tout");
                    tel.Taper("[Précédent]");
                    var q1 = tel.Ecran();
                    Assert.Contains("Fatigué | Switch: on", q1);
                    Assert.Contains("Editor: \"Fatiguée ce matin\"", q1);

                    // The answers leave at Valider, without a sync.
                    tel.Taper("[Valider]").Attendre("=== FormRealisation");
                    // Each question's answer arrives as its own sendSuivi line, carrying the
                    // question code and the chosen answer's code.
                    org.Recu("sendSuivi", "client=C003", "suivi=ETAT", "reponse=12", "texte=Fatiguée ce matin");
                    org.Recu("sendSuivi", "client=C003", "suivi=REPAS", "reponse=23");
                    // FormRealisation still needs its own Valider before the end is recorded.
                    tel.Taper("[Valider]").Attendre("Fin de prestation enregistrée");
                }
            }
        }

        [Fact]
        public void HistoriqueDuJour_DebutEtFin()
        {
            using (var org = new Organisation())
            {
                // With both set, neither the start nor the end stops on an extra page; each is
                // confirmed by a dialog closed with ok.
                org.Configurer("telephone-nfc", "AffacteDebut", "false");
                org.Configurer("telephone-nfc", "AffacteFin", "false");
                using (var tel = Telephone.Inscrit("telephone-nfc", org))
                {
                    Pointer(tel, "[Début d'intervention]", "C002");
                    tel.Attendre("Début de prestation enregistrée");
                    tel.Commande("ok");
                    org.Recu("sendpts2", "client=C002", "type=D");
                    Pointer(tel, "[Fin d'intervention]", "C002");
                    tel.Attendre("Fin de prestation enregistrée");
                    tel.Commande("ok");
                    org.Recu("sendpts2", "client=C002", "type=F");

                    // The history popup is reached from FormDebFinInter's menu, then through the
                    // choice list that follows.
                    tel.Taper("[Réalisation]").Attendre("=== FormDebFinInter");
                    tel.Taper("[Menu]").Attendre("Historique des réalisations");
                    tel.Commande("choose 1").Attendre("=== PopupHistoPtg");
                    // One row each, told apart by their colour: a start green, an end orange.
                    var lignes = tel.Ecran().Split('\n').Where(l => l.Contains(" | MOREAU Henri")).ToList();
                    // Rows are matched on the beneficiary's name, so a count of exactly two means
                    // one start and one end with no repeat.
                    Assert.Equal(2, lignes.Count);
                    Assert.Single(lignes, l => l.EndsWith("(#FF008000)"));
                    Assert.Single(lignes, l => l.EndsWith("(#FFFE6F01)"));

                    // Back from the popup must return to FormDebFinInter.
                    tel.Commande("back").Attendre("=== FormDebFinInter");
                }
            }
        }

        [Fact]
        public void Signalement_ChoixCommentaire_Transmis()
        {
            using (var org = new Organisation())
            using (var tel = Telephone.Inscrit("telephone-nfc", org))
            {
                // A report begins by scanning the beneficiary's tag, which opens the list of
                // report types.
                tel.Taper("[Signalement]").Attendre("=== FormNFC");
                tel.Commande("nfc x#C002#x#x#x").Attendre("=== FChxSignalement");
                // Validating with nothing chosen is refused with a dialog, which ok dismisses.
                tel.Taper("[Valider]").Attendre("Veuillez selectionner un signalement");
                tel.Commande("ok");

                // Typing Ch into the search field filters the list: Chute stays and Bénéficiaire
                // absent is hidden.
                tel.Commande("type " + tel.Numero("Search") + " Ch");
                var liste = tel.Ecran();
                Assert.Contains("Chute | [Choisir]", liste);
                Assert.DoesNotContain("Bénéficiaire absent", liste);
                // Choosing toggles the row's button to Retirer, which shows the type is selected.
                tel.Taper("Chute | [Choisir]");
                Assert.Contains("Chute | [Retirer]", tel.Ecran());

                // Back closes the popup alone.
                tel.Taper("[Valider]").Attendre("=== MyPopupPage");
                tel.Commande("back").Attendre("=== FChxSignalement");
                // Checked over all output so far, since Sortie keeps every line the phone printed.
                Assert.DoesNotContain("back not handled", tel.Sortie);
                tel.Taper("[Valider]").Attendre("=== MyPopupPage");
                // The comment typed in the popup's Editor leaves as the report text.
                tel.Commande("type " + tel.Numero("Editor") + " Tombée dans la salle de bain");
                tel.Taper("[Valider]").Attendre("Signalement transmis");
                // The chosen type leaves as its code, together with the beneficiary and the typed
                // text.
                org.Recu("sendSignalement", "client=C002", "code=CHUTE", "niveau=3", "texte=Tombée dans la salle de bain");
            }
        }

        [Fact]
        public void HeureDecalee_MessagesEnregistres()
        {
            using (var org = new Organisation())
            {
                org.Configurer("telephone-nfc", "AffacteDebut", "false");
                // The time server answers ten minutes ahead, and the phone reaches it through the
                // NTP_SERVER value given at launch.
                org.Horloge.Decalage = TimeSpan.FromMinutes(10);
                using (var tel = Telephone.Inscrit("telephone-nfc", org))
                {
                    Pointer(tel, "[Début d'intervention]", "C002");
                    tel.Attendre("Début de prestation enregistrée");
                    tel.Commande("ok");
                    // Only the fixed start of the message is matched, since the rest holds the
                    // phone's time, which varies.
                    org.Recu("sendmessage2", "codeaidant=S001", "L'heure du téléphone est décalée: Heure téléphone: ");

                    tel.Taper("[Messagerie]").Attendre("=== FormMessagerie");
                    var messages = tel.Ecran();
                    // Both the warning and the notice that the structure was informed are kept in
                    // the phone's messages.
                    Assert.Contains("L'heure du téléphone est décalée: Heure téléphone: ", messages);
                    Assert.Contains("L'heure du téléphone est décalée: La Strucure en a été informée.", messages);
                }
            }
        }
    }
}
