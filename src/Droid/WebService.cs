/*
 * Android implementation of IWebService, registered with Xamarin.Forms' DependencyService so
 * shared code can resolve it. Every operation gets a fresh proxy from Servi, whose address comes
 * from the stored row read at that moment, so an address change applies from the next call on. The
 * arguments pass through unchanged and the proxy's result comes straight back. GetIndentifier
 * reuses the identifier logic of BKGservice, and TestreachAsync probes the same stored address
 * over plain HTTP.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using GestAIDMobile.Service;

[assembly: Xamarin.Forms.Dependency(typeof(GestAIDMobile.Droid.WebService))]
namespace GestAIDMobile.Droid
{
    /// <summary>
    /// IWebService over the SOAP proxy: each call builds a Service1 on the stored web service row,
    /// as BKGservice does, and calls the operation of the same name.
    /// </summary>
    public class WebService : IWebService
    {
        private GestAIDMobile.Droid.webgestaid.Service1 Servi()
        {
            // The row is read again on every call and never cached, so each operation costs a
            // database read plus a new proxy.
            Telws ws = MakeJob.Instance._bd.gettelws();
            GestAIDMobile.Droid.webgestaid.Service1 servi = new GestAIDMobile.Droid.webgestaid.Service1();
            // The stored address decides where each request goes.
            servi.Url = ws.WebService;
            return servi;
        }

        /// <summary>
        /// Failures of the proxy call, network or SOAP, are not caught here and reach the caller.
        /// </summary>
        public string Reinitmyclient(string codestruct, string monid) { return Servi().reinitmyclient(codestruct, monid); }
        public string Getclient(string codestruct, string monid) { return Servi().getclient(codestruct, monid); }
        public int Sendpts2(string codestruct, string monid, string tplacode, string tplecode, string datept, string typept, string actes, decimal tlat, decimal tlong) { return Servi().sendpts2(codestruct, monid, tplacode, tplecode, datept, typept, actes, tlat, tlong); }
        public string Sendmessage2(string codestruct, string monid, string monmatricule, string destinatairespasutilise, string stringmessages, bool bitrappel, int motifrappel) { return Servi().sendmessage2(codestruct, monid, monmatricule, destinatairespasutilise, stringmessages, bitrappel, motifrappel); }
        public string Getactes2(string codestruct, string monid, string monsal) { return Servi().getactes2(codestruct, monid, monsal); }
        public string Getsalarie(string codestruct, string monid) { return Servi().getsalarie(codestruct, monid); }
        public string Getconfigsalarie(string codestruct, string monid, string monsal) { return Servi().getconfigsalarie(codestruct, monid, monsal); }
        public string Getcontact(string codestruct, string monid, string monsal) { return Servi().getcontact(codestruct, monid, monsal); }
        public string Getsmotifs2(string codestruct, string monid, string sal) { return Servi().getsmotifs2(codestruct, monid, sal); }
        public string Myplanfmissionmodal(string codestruct, string monid, string tmoi, string cli) { return Servi().myplanfmissionmodal(codestruct, monid, tmoi, cli); }
        public string Myplanfmission(string codestruct, string monid, string tmoi) { return Servi().myplanfmission(codestruct, monid, tmoi); }
        public string Myplansuppr(string codestruct, string monid, string tmoi) { return Servi().myplansuppr(codestruct, monid, tmoi); }
        public string Myplan(string codestruct, string monid, string tmoi) { return Servi().myplan(codestruct, monid, tmoi); }
        public string Myplanact(string codestruct, string monid, string tmoi) { return Servi().myplanact(codestruct, monid, tmoi); }
        public string Nettspec(string codestruct, string telid) { return Servi().nettspec(codestruct, telid); }
        public string Getmessage2(string codestruct, string monid, string monmatricule) { return Servi().getmessage2(codestruct, monid, monmatricule); }
        public string Reinitmyplan(string codestruct, string monid) { return Servi().reinitmyplan(codestruct, monid); }
        public string Getplinverse(string codestruct, string monid, string monclient) { return Servi().getplinverse(codestruct, monid, monclient); }
        public string Inscription(string codestruct, string monid) { return Servi().InscriptionGestaidMobile(codestruct, monid); }

        /// <summary>
        /// Same identifier as the background service sends.
        /// </summary>
        public string GetIndentifier()
        {
            // Result blocks the calling thread until the identifier task finishes; a failure there
            // arrives wrapped in an AggregateException.
            return new BKGservice().getID_android_phone().Result;
        }

        /// <summary>
        /// True when the stored service URL answers an HTTP request within 5 seconds.
        /// </summary>
        public async Task<bool> TestreachAsync()
        {
            // Any exception gives false: a missing or malformed address, a timeout, or a
            // non-success HTTP status, for which GetResponse throws WebException.
            try
            {
                HttpWebRequest requete = (HttpWebRequest)WebRequest.Create(MakeJob.Instance._bd.gettelws().WebService);
                // 5000 ms limit on GetResponse; a slower answer throws and yields false.
                requete.Timeout = 5000;
                // Task.Run moves the blocking GetResponse to a pool thread so the awaiting caller
                // is not held; the response is disposed at once without reading its body.
                using (WebResponse reponse = await Task.Run(() => requete.GetResponse()))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
