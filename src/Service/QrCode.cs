/*
 * Accepts a code string when it contains at least four '#' separators; the segment contents do not
 * change the result.
 */
using System.Linq;

namespace GestAIDMobile.Service
{
    class QrCode
    {
        public QrCode(string qrCode)
        {
            qrCodeString = qrCode;
        }

        private string qrCodeString;
        public bool CheckQrCodeValidity()
        {
            // Throws ArgumentNullException when the constructor was given null.
            var cptdiese = qrCodeString.Where(c => c == '#').Count();

            // "a#b#c#d#e" has four '#' and passes; "a#b#c" has two and fails.
            if (cptdiese < 4)
            {
                return false;
            }
            var tabqrcode = qrCodeString.Split('#');
            if ((tabqrcode[2] == " ") || (tabqrcode[2] == ""))
            {
                return true;
            }
            return true;
        }
    }
}
