// Stands in for NdefLibrary (package not served here): parses NDEF records (short and long) and
// reads text records.
using System;
using System.Collections.Generic;
using System.Text;

namespace NdefLibrary.Ndef
{
    public class NdefMessage : List<NdefRecord>
    {
        // Header byte: MB 0x80, ME 0x40, CF 0x20, SR 0x10, IL 0x08, TNF 0x07.
        public static NdefMessage FromByteArray(byte[] octets)
        {
            var message = new NdefMessage();
            int i = 0;
            while (i < octets.Length)
            {
                byte entete = octets[i++];
                int longueurType = octets[i++];
                int longueurCharge;
                if ((entete & 0x10) != 0)
                    longueurCharge = octets[i++];
                else
                {
                    longueurCharge = octets[i] << 24 | octets[i + 1] << 16 | octets[i + 2] << 8 | octets[i + 3];
                    i += 4;
                }
                int longueurId = (entete & 0x08) != 0 ? octets[i++] : 0;
                var record = new NdefRecord { TypeNameFormat = entete & 0x07 };
                record.RecordType = Extrait(octets, i, longueurType);
                i += longueurType + longueurId;
                record.Payload = Extrait(octets, i, longueurCharge);
                i += longueurCharge;
                message.Add(record);
                if ((entete & 0x40) != 0)
                    break;
            }
            return message;
        }

        private static byte[] Extrait(byte[] octets, int debut, int longueur)
        {
            var partie = new byte[longueur];
            Array.Copy(octets, debut, partie, 0, longueur);
            return partie;
        }
    }

    public class NdefRecord
    {
        internal int TypeNameFormat;
        internal byte[] RecordType;
        internal byte[] Payload;

        // Text records are well-known type (TNF 1) "T"; no other record type is specialised.
        public Type CheckSpecializedType(bool checkForSubtypes)
        {
            return TypeNameFormat == 1 && Encoding.ASCII.GetString(RecordType) == "T" ? typeof(NdefTextRecord) : null;
        }
    }

    public class NdefTextRecord : NdefRecord
    {
        public NdefTextRecord(NdefRecord other)
        {
            TypeNameFormat = other.TypeNameFormat;
            RecordType = other.RecordType;
            Payload = other.Payload;
        }

        // Status byte: bit 7 set for UTF-16, bits 0-5 the length of the language code that follows.
        public string Text
        {
            get
            {
                int debut = 1 + (Payload[0] & 0x3F);
                Encoding codage = (Payload[0] & 0x80) != 0 ? Encoding.BigEndianUnicode : Encoding.UTF8;
                return codage.GetString(Payload, debut, Payload.Length - debut);
            }
        }
    }
}
