// Test helpers: the organisation's replacement server on a copy of its example data, a time
// server, and a phone run as its own process (the start program) driven by the device screen's
// commands, as a person would.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using WebService;

namespace GestAIDMobile.Tests
{
    /// <summary>
    /// Holds one test's server side: a private copy of the data file, a server on a free loopback
    /// port given that file, and a time server. Dispose stops both.
    /// </summary>
    public sealed class Organisation : IDisposable
    {
        public readonly string Fichier;
        public readonly Serveur Serveur;
        public readonly HorlogeNtp Horloge = new HorlogeNtp();

        public Organisation()
        {
            // A fresh temporary folder per instance keeps tests from sharing or altering the
            // example file next to the test binaries.
            var dossier = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gestaid-org-" + Guid.NewGuid().ToString("N"))).FullName;
            Fichier = Path.Combine(dossier, "organisation.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "organisation.xml"), Fichier);
            // Binding to port 0 lets the system pick a free port; the port is read, released and
            // then handed to the server.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Serveur = new Serveur(port, Fichier);
            Serveur.Start();
        }

        public string Url => Serveur.Url;

        /// <summary>
        /// Loads, changes and saves the data file given to the server, so a test can alter the data
        /// while the server runs.
        /// </summary>
        public void Modifier(Action<XDocument> modification)
        {
            var d = XDocument.Load(Fichier);
            modification(d);
            d.Save(Fichier);
        }

        /// <summary>Sets a configuration value of a phone's row in the data file.</summary>
        public void Configurer(string id, string valeur, string texte) =>
            Modifier(d => d.Root.Element("telephones").Elements("telephone")
                .Single(t => (string)t.Attribute("id") == id).SetAttributeValue(valeur, texte));

        /// <summary>Moves a worker's visit at a beneficiary, on a day offset, to another hour of that day.</summary>
        public void Deplacer(string salarie, string beneficiaire, string jour, string heure) =>
            Modifier(d => d.Root.Elements("planning").Single(p => (string)p.Attribute("salarie") == salarie).Elements("visite")
                .Single(v => (string)v.Attribute("beneficiaire") == beneficiaire && (string)v.Attribute("jour") == jour).SetAttributeValue("heure", heure));

        /// <summary>Waits until the server has received a line holding every text given.</summary>
        public string Recu(params string[] textes)
        {
            // Polls every 100 ms for up to 40 seconds. It locks the received list because the
            // server shares it. Lines are not consumed, so a later call can match the same line
            // again. The texts may appear in any order within one line.
            for (var fin = DateTime.Now.AddSeconds(40); DateTime.Now < fin; Thread.Sleep(100))
                lock (Serveur.Recus)
                {
                    var l = Serveur.Recus.FirstOrDefault(r => textes.All(r.Contains));
                    if (l != null) return l;
                }
            // On timeout the message lists every received line to show what came instead.
            lock (Serveur.Recus)
                throw new TimeoutException("pas reçu: " + string.Join(" ", textes) + "\n" + string.Join("\n", Serveur.Recus));
        }

        public void Dispose()
        {
            Serveur.Stop();
            // Closing the time server's socket also ends its answering thread.
            Horloge.Dispose();
        }
    }

    /// <summary>A small SNTP server on this machine answering its clock shifted by Decalage.</summary>
    public sealed class HorlogeNtp : IDisposable
    {
        /// <summary>
        /// Bound to port 0 on loopback, so each clock gets its own free port, which Port reads
        /// back.
        /// </summary>
        readonly UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        /// <summary>
        /// The answering thread reads it on each request, so a change after construction applies
        /// from the next query.
        /// </summary>
        public TimeSpan Decalage;
        public int Port => ((IPEndPoint)udp.Client.LocalEndPoint).Port;

        public HorlogeNtp()
        {
            // The loop runs on a background thread, so it never keeps the test process alive. It
            // ends when Dispose closes the socket and Receive throws, which the empty catch
            // absorbs.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var de = new IPEndPoint(IPAddress.Any, 0);
                        var q = udp.Receive(ref de);
                        var r = new byte[48];
                        r[0] = 0x1C; r[1] = 2;
                        // The request's transmit timestamp at offset 40 is echoed as the originate
                        // timestamp, so the client can pair the reply with its query.
                        Array.Copy(q, 40, r, 24, 8);
                        // s is the shifted UTC time in 100 ns ticks since the NTP epoch.
                        var s = (ulong)(DateTime.UtcNow + Decalage - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks;
                        // Packs the 64-bit NTP form, with whole seconds in the upper 32 bits and
                        // the remaining ticks scaled to a 32-bit fraction. For example, 5,000,000
                        // ticks (half a second) give (5,000,000 << 32) / 10,000,000 = 2^31.
                        var t = BitConverter.GetBytes(((s / 10000000) << 32) | ((s % 10000000) << 32) / 10000000);
                        // BitConverter's little-endian bytes are reversed so the most significant
                        // byte comes first, as NTP expects.
                        Array.Reverse(t);
                        // The same instant is written as the reference, receive and transmit
                        // timestamps.
                        foreach (var i in new[] { 16, 32, 40 }) Array.Copy(t, 0, r, i, 8);
                        udp.Send(r, 48, de);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => udp.Close();
    }

    /// <summary>
    /// Runs one phone as a child process and drives it through text commands. Its output is read
    /// asynchronously into lignes and matched in order by Attendre.
    /// </summary>
    public sealed class Telephone : IDisposable
    {
        /// <summary>
        /// The process whose standard input takes the commands and whose output fills lignes.
        /// </summary>
        readonly Process p;
        /// <summary>
        /// Collects stdout and stderr lines from the reader threads and is locked on each access.
        /// </summary>
        readonly List<string> lignes = new List<string>();
        /// <summary>
        /// Index of the first line Attendre has not yet examined, so each wait starts after the
        /// last match.
        /// </summary>
        int lu;
        public readonly string Home;

        /// <summary>
        /// Without home, each phone gets a fresh folder as HOME; passing an existing folder starts
        /// a phone over that same folder.
        /// </summary>
        public Telephone(string id, Organisation org, string home = null, string position = "48.5734,7.7521")
        {
            Home = home ?? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gestaid-tel-" + Guid.NewGuid().ToString("N"))).FullName;
            var si = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Phone.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            si.EnvironmentVariables["HOME"] = Home;
            si.EnvironmentVariables["ANDROID_ID"] = id;
            // The phone's time queries go to this organisation's time server.
            si.EnvironmentVariables["NTP_SERVER"] = "127.0.0.1:" + org.Horloge.Port;
            // With no position, the variable is removed so the child does not inherit one from
            // this process's environment.
            if (position != null) si.EnvironmentVariables["DEVICE_LOCATION"] = position;
            else si.EnvironmentVariables.Remove("DEVICE_LOCATION");
            p = Process.Start(si);
            // Only stdout lines wake waiters; stderr lines are stored with a prefix and seen at
            // the next wake or in a timeout message.
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lignes) { lignes.Add(e.Data); Monitor.PulseAll(lignes); } };
            p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (lignes) lignes.Add("stderr: " + e.Data); };
            // The handlers are attached before reading starts, so no line is missed.
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
        }

        /// <summary>A new phone registered by an NFC tag and loaded: FormHome (FormHomeSansAidant when shared).</summary>
        public static Telephone Inscrit(string id, Organisation org, string position = "48.5734,7.7521")
        {
            // Each wait names the next page or dialog, so the taps follow the registration path
            // step by step. The tag text ends with the server address.
            var tel = new Telephone(id, org, null, position);
            tel.Attendre("=== FormPremiereSynchro");
            tel.Taper("Scanner un badge NFC").Commande("nfc STRUCT1#x#x#x#" + org.Url);
            tel.Attendre("Une demande d'accès à été envoyée");
            tel.Commande("ok").Attendre("=== LoadingForm");
            tel.Taper("Charger la configuration").Attendre("=== FormHome");
            return tel;
        }

        /// <summary>A PNG image of a QR code holding the text, for the `scan` command.</summary>
        public static string ImageQr(string texte)
        {
            var f = Path.Combine(Path.GetTempPath(), "gestaid-qr-" + Guid.NewGuid().ToString("N") + ".png");
            using (var image = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.QR_CODE, Options = { Width = 300, Height = 300 } }.Write(texte))
                image.Save(f);
            return f;
        }

        /// <summary>
        /// Returns every line so far, joined; Attendre's cursor does not affect it.
        /// </summary>
        public string Sortie { get { lock (lignes) return string.Join("\n", lignes); } }

        /// <summary>Sends device screen commands, one per line.</summary>
        public Telephone Commande(params string[] commandes)
        {
            // Commands go to the phone's standard input, and nothing waits for them to be handled.
            foreach (var c in commandes) p.StandardInput.WriteLine(c);
            return this;
        }

        /// <summary>Waits for a line holding the text, after the lines already read; returns it.</summary>
        public string Attendre(string texte, int secondes = 40)
        {
            // The deadline is fixed once; each Wait releases the lock so the output handlers can
            // append.
            var fin = DateTime.Now.AddSeconds(secondes);
            lock (lignes)
                while (true)
                {
                    // Scans only unread lines; on a match the cursor moves past it, so the same
                    // line is never returned twice.
                    for (; lu < lignes.Count; lu++)
                        if (lignes[lu].Contains(texte)) return lignes[lu++];
                    var reste = fin - DateTime.Now;
                    // Fails when time runs out, or when the phone has exited and no further line
                    // arrives within 200 ms; the message shows all output.
                    if (reste <= TimeSpan.Zero || p.HasExited && !Monitor.Wait(lignes, 200))
                        throw new TimeoutException("pas vu: " + texte + "\n" + string.Join("\n", lignes));
                    Monitor.Wait(lignes, reste);
                }
        }

        /// <summary>The number the screen gives the element whose line holds the text.</summary>
        public string Numero(string texte)
        {
            // The echo of show marks where this listing starts, so earlier listings are not
            // matched.
            Commande("show");
            Attendre("> show");
            var l = Attendre(texte);
            // The number is the first word with brackets, dots and colons trimmed, so '[12]',
            // '12.' and '12:' all give 12.
            return l.Trim().Split(' ')[0].Trim('[', ']', '.', ':');
        }

        /// <summary>The shown page as `show` prints it now.</summary>
        public string Ecran()
        {
            // wait 0 follows show so that its echo marks where the listing ends.
            Commande("show", "wait 0");
            Attendre("> show");
            Attendre("> wait 0");
            var s = Sortie;
            var fin = s.LastIndexOf("> wait 0");
            // The page runs from the last show echo before that end marker, so the result starts
            // with the '> show' line and holds no later output.
            var debut = s.LastIndexOf("> show", fin);
            return s.Substring(debut, fin - debut);
        }

        public Telephone Taper(string texte)
        {
            // The number comes from a fresh listing each time, so the page must already be shown;
            // callers therefore wait for the page title first.
            var n = Numero(texte);
            return Commande("tap " + n);
        }

        public void Dispose()
        {
            try
            {
                // quit asks the phone to close, and after ten seconds it is killed. Any exception,
                // such as one from writing to an exited process, is swallowed so that disposing
                // never fails a test.
                Commande("quit");
                if (!p.WaitForExit(10000)) p.Kill();
            }
            catch (Exception) { }
        }
    }
}
