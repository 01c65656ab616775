/*
 * Maps a SQLite row that ties a PLECODE and a SUICODE to the free text in COMMENTAIRE, with SUCAS
 * alongside.
 */
using System;

namespace GestAIDMobile
{
    public class CLMobiSuiviComm
    {
        public CLMobiSuiviComm()
        {
        }

        /// <summary>
        /// Filled by SQLite on insert; rows may repeat the same PLECODE and SUICODE, since only
        /// this key is unique.
        /// </summary>
        [SQLite.PrimaryKey]
        [SQLite.AutoIncrement]
        public int ID_NUMAUTO { get; set; }

        public String PLECODE { get; set; }

        public String SUICODE { get; set; }

        public String COMMENTAIRE { get; set; }

        public String SUCAS { get; set; }


    }
}
