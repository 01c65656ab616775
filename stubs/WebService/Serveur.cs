// Replacement for the organisation's SOAP web service (the one src/Droid/webgestaid/Service1.cs
// calls), for running and testing the app here: a small SOAP 1.1 server on 127.0.0.1 answering the
// operations the app calls, computed from the organisation's data file (re-read on every request)
// and from what each phone has already been sent. What phones send is kept and printed.
// Start: mono WebService.exe PORT DATAFILE
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace WebService
{
    public class Serveur
    {
        public const string NS = "http://intranet.homecare.example/service1.asmx";

        // The 27 fields of the configuration record, in order (0 = owner, 14 = structure name).
        static readonly string[] Champs = { "CodeAidant", "FinUniquement", "NFCouQR", "AffacteDebut", "AffacteFin", "PlNbAvant", "TelTout", "DureeTel", "SMS", "DelaiSynchro", "MessHisto", "RaZaFaire", "StopTel", "Partiel", "NomStruct", "LocalisationGPS", "DetailClient", "MotifMsg", "DelaiFinInter", "MesureActe", "PlanningBenef", "PtgDiffere", "AppelPConfiance", "MessageCible", "https", "suivi", "signalement" };

        static readonly HashSet<string> Operations = new HashSet<string> { "getconfigsalarie", "getsalarie", "getclient", "getactes2", "getcontact", "getsmotifs2", "myplansuppr", "myplan", "myplanact", "myplanfmission", "myplanfmissionmodal", "getplinverse", "getSuivis", "getSuivisQ", "mysuivi", "mysuivicommentaire", "getSignalement", "getmessage2", "reinitmyplan", "reinitmyclient", "majSuivis", "majSuivisQ", "majsignalement", "nettspec", "sendversion", "infotel", "InscriptionGestaidMobile", "sendpts2", "sendmessage2", "sendSignalement", "sendSuivi" };

        // What a phone holds: per list, key -> the record last sent (fields joined by tabs; for a
        // visit, then '\n' and its tasks and follow-ups to do).
        class Telephone
        {
            public bool Inscrit, RazFait;
            public string Salarie = "", Version = "";
            public Dictionary<string, Dictionary<string, string>> Listes = new Dictionary<string, Dictionary<string, string>>();
            public Dictionary<string, string> L(string nom)
            {
                if (!Listes.TryGetValue(nom, out var l)) Listes[nom] = l = new Dictionary<string, string>();
                return l;
            }
        }

        class Ligne { public string Cle, Val; public string[] F; }

        class Visite { public string Sal, Cli, Debut, Cle, Val; public DateTime D; public int Duree; public string[] F; public List<XElement> Taches, AFaire; }

        class Faute : Exception { public Faute(string m) : base(m) { } }

        readonly int port;
        readonly string fichier;
        HttpListener ecoute;
        Thread fil;
        readonly Dictionary<string, Telephone> telephones = new Dictionary<string, Telephone>();
        readonly HashSet<string> messagesLivres = new HashSet<string>();

        /// <summary>What phones sent (and registrations), one readable line each, in arrival order.</summary>
        public readonly List<string> Recus = new List<string>();

        public Serveur(int port, string fichier)
        {
            this.port = port;
            this.fichier = Path.GetFullPath(fichier);
        }

        public string Url => "http://127.0.0.1:" + port + "/service1.asmx";

        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: mono WebService.exe PORT DATAFILE");
                Environment.Exit(2);
            }
            new Serveur(int.Parse(args[0]), args[1]).Start();
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            XDocument.Load(fichier);
            if (File.Exists(fichier + ".state")) Charge();
            ecoute = new HttpListener();
            ecoute.Prefixes.Add("http://127.0.0.1:" + port + "/");
            ecoute.Prefixes.Add("http://localhost:" + port + "/");
            ecoute.Start();
            fil = new Thread(Boucle) { IsBackground = true, Name = "WebService" };
            fil.Start();
            Console.WriteLine("Service web de remplacement : " + Url + " (données : " + fichier + ")");
        }

        public void Stop()
        {
            ecoute.Close();
            fil.Join(5000);
        }

        void Boucle()
        {
            while (true)
            {
                HttpListenerContext c;
                try { c = ecoute.GetContext(); }
                catch (Exception) { return; }
                try { Reponds(c); }
                catch (Exception ex) { Console.WriteLine("[webservice] " + ex.Message); }
            }
        }

        void Reponds(HttpListenerContext c)
        {
            int code = 200;
            string type = "text/xml; charset=utf-8", corps;
            if (c.Request.HttpMethod != "POST")
            {
                type = "text/html; charset=utf-8";
                corps = "<html><body>Service1 (service web de remplacement)</body></html>";
            }
            else
            {
                try
                {
                    var x = XDocument.Load(c.Request.InputStream);
                    var e = x.Root.Elements().FirstOrDefault(b => b.Name.LocalName == "Body")?.Elements().FirstOrDefault();
                    if (e == null) throw new Faute("Requête SOAP illisible");
                    string op = e.Name.LocalName, action = (c.Request.Headers["SOAPAction"] ?? "").Trim(' ', '"');
                    if (e.Name.NamespaceName != NS || !Operations.Contains(op) || (action != "" && action != NS + "/" + op))
                        throw new Faute("Opération inconnue : " + op);
                    string res = Traite(op, n => ((string)e.Element(XName.Get(n, NS)) ?? "").Trim());
                    corps = Enveloppe("<" + op + "Response xmlns=\"" + NS + "\"><" + op + "Result>" + Esc(res) + "</" + op + "Result></" + op + "Response>");
                    Sauve();
                }
                catch (Exception ex)
                {
                    code = 500;
                    corps = Enveloppe("<soap:Fault><faultcode>soap:" + (ex is Faute ? "Client" : "Server") + "</faultcode><faultstring>" + Esc(ex.Message) + "</faultstring></soap:Fault>");
                }
            }
            var octets = new UTF8Encoding(false).GetBytes(corps);
            c.Response.StatusCode = code;
            c.Response.ContentType = type;
            c.Response.ContentLength64 = octets.Length;
            c.Response.OutputStream.Write(octets, 0, octets.Length);
            c.Response.Close();
        }

        static string Enveloppe(string s) =>
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>" + s + "</soap:Body></soap:Envelope>";

        // Records are separated by CR, written as a character reference so XML keeps it.
        static string Esc(string s) => s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r", "&#13;");

        void Recu(string ligne)
        {
            lock (Recus) Recus.Add(ligne);
            Console.WriteLine(ligne);
        }

        string Traite(string op, Func<string, string> p)
        {
            var org = XDocument.Load(fichier).Root;
            string cs = p("codestruct"), id = op == "nettspec" ? p("telid") : p("monid");
            var t = Tel(cs + "|" + id);
            foreach (var n in new[] { "tmoi", "monsal", "sal", "codesal", "monmatricule" })
                if (p(n) != "") t.Salarie = p(n);
            // The phone is accepted when the data file lists it under this structure.
            var tel = A(org, "code") == cs ? org.Descendants("telephone").FirstOrDefault(x => A(x, "id") == id && id != "") : null;
            string qui = "phone=" + id + " codeaidant=";
            switch (op)
            {
                case "InscriptionGestaidMobile":
                    t.Inscrit = true;
                    Recu("InscriptionGestaidMobile phone=" + id + " structure=" + cs + (tel == null ? " en attente" : " acceptée"));
                    return "OK";
                case "nettspec":
                    t.Listes.Clear();
                    t.RazFait = tel != null && Config(org, tel)[11] == "true";
                    return "OK";
                case "reinitmyplan":
                    foreach (var l in new[] { "plan", "act", "todo", "comm" }) t.Listes.Remove(l);
                    return "OK";
                case "reinitmyclient":
                    t.Listes.Remove("client");
                    return "OK";
                case "majSuivis":
                case "majSuivisQ":
                case "majsignalement":
                    return "OK";
                case "sendversion":
                    t.Version = p("version");
                    Recu("sendversion phone=" + id + " version=" + t.Version);
                    return "OK";
                case "infotel":
                    Recu("infotel " + qui + t.Salarie + " date=" + p("datemobil") + " lat=" + p("lat") + " long=" + p("longi"));
                    return "OK";
                case "sendpts2":
                    Recu("sendpts2 " + qui + p("tplacode") + " client=" + p("tplecode") + " type=" + p("typept") + " date=" + p("datept") + " actes=" + p("actes") + " lat=" + p("tlat") + " long=" + p("tlong"));
                    return "1";
                case "sendmessage2":
                    Recu("sendmessage2 " + qui + t.Salarie + " rappel=" + p("bitrappel") + " motif=" + p("motifrappel") + " texte=" + Net(p("stringmessages")));
                    return "Message(s) envoyé(s)";
                case "sendSignalement":
                    Recu("sendSignalement " + qui + p("tplacode") + " client=" + p("tplecode") + " code=" + p("sigcode") + " date=" + p("_sigdateheure") + " niveau=" + p("signivalerte") + " texte=" + Net(p("sigtexte")));
                    return "1";
                case "sendSuivi":
                    Recu("sendSuivi " + qui + p("tplacode") + " client=" + p("tplecode") + " suivi=" + p("sigcode") + " date=" + p("_sigdateheure") + " reponse=" + p("reponseq") + " texte=" + Net(p("sigtexte")));
                    return "1";
            }
            if (tel == null) return "";
            string sal = p("tmoi");
            switch (op)
            {
                case "getconfigsalarie":
                    var conf = Config(org, tel);
                    if (conf[11] != "true") t.RazFait = false;
                    else if (t.RazFait) conf[11] = "false";
                    return string.Join("\t", conf);
                case "getsalarie":
                    return Delta(t, "salarie", 4, Els(org, "salarie").Select(s => L(A(s, "code"), A(s, "nom"), A(s, "prenom"), A(s, "code"), "", "")), "M", true);
                case "getclient":
                    return Delta(t, "client", 8, Els(org, "beneficiaire").Select(b => L(A(b, "code"), A(b, "code"), A(b, "nom"), "", A(b, "adresse1"), A(b, "adresse2"), A(b, "adresse3"), A(b, "cp"), A(b, "ville"), "")), "M", false);
                case "getactes2":
                    // The flag is "1"/"0" on A rows and "true"/"false" on M rows.
                    return Delta(t, "acte", 3, Els(org, "acte").Select(a => L(A(a, "code"), A(a, "code"), Net(a.Value), A(a, "quantite") == "true" ? "1" : "0", "")), "M", true,
                        f => new[] { f[0], f[1], f[2] == "1" ? "true" : "false", f[3] });
                case "getcontact":
                    // M and S act on the phone's first contact with that client code: only when it is
                    // the one the phone holds.
                    return Delta(t, "contact", 4, Els(org, "contact").Select(c => L(A(c, "client") + "|" + A(c, "nom"), A(c, "nom"), A(c, "tel1"), A(c, "tel2"), "", "", A(c, "type"), A(c, "client"))), "M", true,
                        null, k => t.L("contact").Keys.Count(x => x.Split('|')[0] == k.Split('|')[0]) == 1);
                case "getsmotifs2":
                    return Delta(t, "motif", 4, Els(org, "motif").Select(m => L(A(m, "id"), A(m, "id"), A(m, "ordre"), A(m, "liste"), Net(m.Value), "")), "M", true);
                case "myplanfmission":
                    return Delta(t, "acces", 3, Els(org, "beneficiaire").Where(b => A(b, "cle") + A(b, "acces") + A(b, "confiance") != "")
                        .Select(b => L(A(b, "code"), A(b, "code"), A(b, "cle"), A(b, "acces"), "", A(b, "confiance"), A(b, "tel1"), A(b, "tel2"))), "M", false);
                case "myplanfmissionmodal":
                    return Delta(t, "fiche", 2, Els(org, "beneficiaire").Where(b => A(b, "code") == p("cli") && Net(b.Value) != "")
                        .Select(b => L(A(b, "code"), A(b, "code"), Net(b.Value), "", A(b, "tel1"))), "M", false);
                case "getSuivis":
                    return Delta(t, "suivi", 3, Els(org, "suivi").Select(s => L(A(s, "code"), A(s, "code"), A(s, "ordre"), A(s, "question"), "")), "M", true);
                case "getSuivisQ":
                    return Delta(t, "reponse", 10, Els(org, "suivi").SelectMany(s => s.Elements("reponse").Select(r => L(A(s, "code") + "|" + A(r, "id"),
                        A(s, "code"), A(r, "id"), A(r, "ordre"), Net(r.Value), B(r, "texte"), B(r, "nombre"), B(r, "date"), B(r, "actif"), B(r, "liste"), "", "", A(r, "couleur")))), "SA", true);
                case "mysuivicommentaire":
                    return Delta(t, "comm", 3, Els(org, "commentaire").Select(c => L(A(c, "client") + "|" + A(c, "suivi"), A(c, "client"), A(c, "suivi"), Net(c.Value), "")), "SA", true);
                case "getSignalement":
                    return Delta(t, "signalement", 5, Els(org, "signalement").Select(s => L(A(s, "code"), A(s, "code"), A(s, "ordre"), A(s, "niveau"), Net(s.Value), B(s, "commentaire"), "", A(s, "couleur"))), "M", true);
                case "getmessage2":
                    var sb = new StringBuilder();
                    // Each message goes once to its worker, whichever phone asks.
                    foreach (var m in Els(org, "message").Where(m => A(m, "salarie") == p("monmatricule") && A(m, "salarie") != ""))
                    {
                        string cle = A(m, "id") != "" ? A(m, "id") : A(m, "salarie") + "|" + Net(m.Value);
                        if (messagesLivres.Add(cle)) sb.Append(Net(m.Value) + "\t\t" + Date(m).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "\t" + A(m, "de") + "\r");
                    }
                    return sb.ToString();
                case "getplinverse":
                    var v = Visites(org).Where(x => x.Cli == p("monclient") && x.D > DateTime.Now).OrderBy(x => x.D).FirstOrDefault();
                    return v == null ? "" : v.D.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "\t" + v.D.AddMinutes(v.Duree).ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                case "myplansuppr":
                case "myplan":
                case "myplanact":
                case "mysuivi":
                    if (op == "mysuivi") sal = t.Salarie;
                    return sal == "" ? "" : Planning(t, op, Visites(org).Where(x => x.Sal == sal).GroupBy(x => x.Cle).ToDictionary(g => g.Key, g => g.First()), sal);
            }
            throw new Faute("Opération inconnue : " + op);
        }

        // Visits: key worker|client|start. A changed visit is removed (S in myplansuppr) and sent
        // again (A in myplan); its tasks (myplanact) and follow-ups to do (mysuivi) follow each
        // delivery of the visit. Past visits that left the data stay on the phone as history.
        string Planning(Telephone t, string op, Dictionary<string, Visite> cur, string sal)
        {
            var vu = t.L("plan");
            var sb = new StringBuilder();
            foreach (var k in vu.Keys.Where(k => k.StartsWith(sal + "|")).ToList())
            {
                cur.TryGetValue(k, out var v);
                bool aJour = v != null && v.Val == vu[k];
                if (op == "myplansuppr" && !aJour)
                {
                    if (v != null || DateTime.Parse(k.Split('|')[2], CultureInfo.InvariantCulture) >= DateTime.Today) sb.Append(Rec(vu[k], 8, "S"));
                    vu.Remove(k);
                    t.L("act").Remove(k);
                    t.L("todo").Remove(k);
                }
                if (aJour && op == "myplanact" && !t.L("act").ContainsKey(k))
                {
                    foreach (var x in v.Taches) sb.Append(Rec(new[] { v.Cli, v.Debut, A(x, "acte"), "", "", I(x, "duree"), Net(x.Value) }, 4, "A"));
                    t.L("act")[k] = "1";
                }
                if (aJour && op == "mysuivi" && !t.L("todo").ContainsKey(k))
                {
                    foreach (var x in v.AFaire) sb.Append(Rec(new[] { v.Cli, v.Debut, A(x, "suivi"), "" }, 3, "A"));
                    t.L("todo")[k] = "1";
                }
            }
            if (op == "myplan")
                foreach (var v in cur.Values.Where(x => !vu.ContainsKey(x.Cle)).OrderBy(x => x.D))
                {
                    sb.Append(Rec(v.F, 8, "A"));
                    vu[v.Cle] = v.Val;
                    t.L("act").Remove(v.Cle);
                    t.L("todo").Remove(v.Cle);
                }
            return sb.ToString();
        }

        List<Visite> Visites(XElement org) =>
            Els(org, "planning").SelectMany(pl => pl.Elements("visite").Select(x =>
            {
                var v = new Visite { Sal = A(pl, "salarie"), Cli = A(x, "beneficiaire"), D = Date(x), Duree = int.Parse(I(x, "duree")), Taches = x.Elements("tache").ToList(), AFaire = x.Elements("afaire").ToList() };
                v.Debut = v.D.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                v.Cle = v.Sal + "|" + v.Cli + "|" + v.Debut;
                v.F = new[] { v.Cli, "", "", "", "", v.Debut, v.Duree.ToString(), "", "", A(x, "couleur") == "" ? "0" : A(x, "couleur") };
                v.Val = string.Join("\t", v.F) + "\n" + string.Join(";", v.Taches.Select(e => A(e, "acte") + "," + I(e, "duree") + "," + Net(e.Value))) + "\n" + string.Join(";", v.AFaire.Select(e => A(e, "suivi")));
                return v;
            })).ToList();

        // The changes of one list since the last reply: A for new keys, M (or S then A) for
        // changed ones when the phone handles it, S for removed ones when that is safe.
        string Delta(Telephone t, string liste, int iAct, IEnumerable<Ligne> lignes, string modif, bool supprime, Func<string[], string[]> versM = null, Func<string, bool> sur = null)
        {
            var vu = t.L(liste);
            var cur = new Dictionary<string, Ligne>();
            foreach (var l in lignes.Where(l => l.Cle != "" && !cur.ContainsKey(l.Cle))) cur[l.Cle] = l;
            var sb = new StringBuilder();
            foreach (var k in vu.Keys.ToList())
                if (!cur.ContainsKey(k) && supprime && (sur == null || sur(k)))
                {
                    sb.Append(Rec(vu[k], iAct, "S"));
                    vu.Remove(k);
                }
            foreach (var l in cur.Values)
            {
                if (!vu.TryGetValue(l.Cle, out var v)) sb.Append(Rec(l.F, iAct, "A"));
                else if (v == l.Val) continue;
                else if (modif == "M" && (sur == null || sur(l.Cle))) sb.Append(Rec(versM == null ? l.F : versM(l.F), iAct, "M"));
                else if (modif == "SA") sb.Append(Rec(v, iAct, "S")).Append(Rec(l.F, iAct, "A"));
                else continue;
                vu[l.Cle] = l.Val;
            }
            return sb.ToString();
        }

        static Ligne L(string cle, params string[] f) => new Ligne { Cle = cle, F = f, Val = string.Join("\t", f) };

        static string Rec(string val, int iAct, string action) => Rec(val.Split('\n')[0].Split('\t'), iAct, action);

        static string Rec(string[] f, int iAct, string action)
        {
            var r = (string[])f.Clone();
            r[iAct] = action;
            return string.Join("\t", r) + "\r";
        }

        string[] Config(XElement org, XElement tel)
        {
            var defaut = org.Element("configuration");
            var f = Champs.Select(n => tel.Attribute(n) != null || defaut == null ? A(tel, n) : A(defaut, n)).ToArray();
            f[0] = A(tel, "salarie");
            f[14] = A(org, "nom");
            return f;
        }

        static IEnumerable<XElement> Els(XElement org, string nom) => org.Descendants(nom);

        // Attribute text, with the characters that would break the records turned into spaces.
        static string A(XElement e, string n) => Net((string)e.Attribute(n) ?? "");

        static string B(XElement e, string n) => A(e, n) == "true" ? "true" : "false";

        static string I(XElement e, string n) => A(e, n) == "" ? "0" : A(e, n);

        static string Net(string s) => s.Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ').Trim();

        static DateTime Date(XElement e)
        {
            var jour = A(e, "date") != "" ? DateTime.ParseExact(A(e, "date"), "yyyy-MM-dd", CultureInfo.InvariantCulture) : DateTime.Today.AddDays(int.Parse(I(e, "jour")));
            return A(e, "heure") == "" ? jour : jour.Add(TimeSpan.Parse(A(e, "heure"), CultureInfo.InvariantCulture));
        }

        Telephone Tel(string cle)
        {
            if (!telephones.TryGetValue(cle, out var t)) telephones[cle] = t = new Telephone();
            return t;
        }

        // The phones' state is kept beside the data file, in DATAFILE.state.
        void Sauve()
        {
            new XElement("etat",
                messagesLivres.Select(m => new XElement("message", m)),
                telephones.Select(t => new XElement("telephone", new XAttribute("cle", t.Key), new XAttribute("inscrit", t.Value.Inscrit), new XAttribute("razfait", t.Value.RazFait),
                    new XAttribute("salarie", t.Value.Salarie), new XAttribute("version", t.Value.Version),
                    t.Value.Listes.Select(l => new XElement("liste", new XAttribute("nom", l.Key), l.Value.Select(e => new XElement("e", new XAttribute("cle", e.Key), e.Value)))))))
                .Save(fichier + ".state");
        }

        void Charge()
        {
            var x = XDocument.Load(fichier + ".state", LoadOptions.PreserveWhitespace).Root;
            foreach (var m in x.Elements("message")) messagesLivres.Add(m.Value);
            foreach (var e in x.Elements("telephone"))
            {
                var t = Tel((string)e.Attribute("cle"));
                t.Inscrit = (bool)e.Attribute("inscrit");
                t.RazFait = (bool)e.Attribute("razfait");
                t.Salarie = (string)e.Attribute("salarie");
                t.Version = (string)e.Attribute("version");
                foreach (var l in e.Elements("liste"))
                    foreach (var r in l.Elements("e")) t.L((string)l.Attribute("nom"))[(string)r.Attribute("cle")] = r.Value;
            }
        }
    }
}
