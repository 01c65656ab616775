/*
 * Maps a SQLite row carrying a SIGCode with its alert level, text and date for a PLECode and
 * PLACode, plus a SIGEnvoye flag.
 */
using System;

namespace GestAIDMobile
{
    public class CLRetourSignalements
    {
        /// <summary>
        /// An Int64 key, unlike the int keys of most tables here; SQLite assigns it on insert.
        /// </summary>
        [SQLite.PrimaryKey]
        [SQLite.AutoIncrement]
        public Int64 numauto { get; set; }

        public string PLECode { get; set; }

        public string PLACode { get; set; }

        /// <summary>
        /// Same name and type as the CLSignalement key, with no declared foreign key.
        /// </summary>
        public string SIGCode { get; set; }

        public int SIGNivAlerte { get; set; }

        public String SIGTexte { get; set; }

        public DateTime SIGDateHeure { get; set; }

        public Boolean SIGEnvoye { get; set; }
    }
}
