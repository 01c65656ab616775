/*
 * Maps a SQLite row that ties a PLECode and a Placode to an Actecode.
 */
using System;

namespace GestAIDMobile
{
    public class CL_AFAIRE
    {
        public CL_AFAIRE()
        {
        }

        /// <summary>
        /// Filled by SQLite on insert; the same three codes may appear in several rows.
        /// </summary>
        [SQLite.PrimaryKey]
        [SQLite.AutoIncrement]
        public int ID_CL_AFFAIRE { get; set; }

        public String PLECode { get; set; }

        public String Placode { get; set; }

        public String Actecode { get; set; }



    }
}
