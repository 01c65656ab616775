using System.Threading.Tasks;

namespace GestAIDMobile
{
    /// <summary>
    /// Web service operations called by MakeJob, named like the proxy operations with a capital
    /// first letter. GetIndentifier and TestreachAsync are local helpers, not operations.
    /// </summary>
    public interface IWebService
    {
        string Reinitmyclient(string codestruct, string monid);
        string Getclient(string codestruct, string monid);
        int Sendpts2(string codestruct, string monid, string tplacode, string tplecode, string datept, string typept, string actes, decimal tlat, decimal tlong);
        string Sendmessage2(string codestruct, string monid, string monmatricule, string destinatairespasutilise, string stringmessages, bool bitrappel, int motifrappel);
        string Getactes2(string codestruct, string monid, string monsal);
        string Getsalarie(string codestruct, string monid);
        string Getconfigsalarie(string codestruct, string monid, string monsal);
        string Getcontact(string codestruct, string monid, string monsal);
        string Getsmotifs2(string codestruct, string monid, string sal);
        string Myplanfmissionmodal(string codestruct, string monid, string tmoi, string cli);
        string Myplanfmission(string codestruct, string monid, string tmoi);
        string Myplansuppr(string codestruct, string monid, string tmoi);
        string Myplan(string codestruct, string monid, string tmoi);
        string Myplanact(string codestruct, string monid, string tmoi);
        string Nettspec(string codestruct, string telid);
        string Getmessage2(string codestruct, string monid, string monmatricule);
        string Reinitmyplan(string codestruct, string monid);
        string Getplinverse(string codestruct, string monid, string monclient);
        /// <summary>
        /// Two-argument registration (InscriptionGestaidMobile).
        /// </summary>
        string Inscription(string codestruct, string monid);
        /// <summary>
        /// The phone identifier the server knows the phone by.
        /// </summary>
        string GetIndentifier();
        /// <summary>
        /// Whether the stored service URL answers now.
        /// </summary>
        Task<bool> TestreachAsync();
    }
}
