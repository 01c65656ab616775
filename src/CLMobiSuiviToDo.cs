/*
 * Maps a SQLite row linking plecode and SUICODE to a start date Datedeb, an IDPLAN number and a
 * Caction string.
 */
using System;

namespace GestAIDMobile
{
    public class CLMobiSuiviToDo
    {
        [SQLite.PrimaryKey]
        [SQLite.AutoIncrement]
        public int ID_NUMAUTO { get; set; }

        public String plecode { get; set; }

        public String SUICODE { get; set; }

        public DateTime Datedeb { get; set; }

        public int IDPLAN { get; set; }

        /// <summary>
        /// A separate Int64 column: nothing in this class computes it from Datedeb, so the code
        /// writing the row sets both.
        /// </summary>
        public Int64 tickDatesuivitodo { get; set; }

        public String Caction { get; set; }

        

    }
}
