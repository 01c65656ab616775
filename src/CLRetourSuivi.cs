/*
 * Maps a SQLite row much like CLRetourSignalements, keyed on SUICODE instead of SIGCode and adding
 * ID_SUICODEQ and SUICODEQ.
 */
using System;

namespace GestAIDMobile
{
    public class CLRetourSuivi
    {
        [SQLite.PrimaryKey]
        [SQLite.AutoIncrement]
        public Int64 numauto { get; set; }

        public string PLECode { get; set; }

        public string PLACode { get; set; }   
            
                

        public string SUICODE { get; set; }

        /// <summary>
        /// Shares its name and int type with CLSignalement.SIGNivAlerte.
        /// </summary>
        public int  SIGNivAlerte{ get; set; }

        public String SIGTexte { get; set; }

        public DateTime SIGDateHeure { get; set; }

        /// <summary>
        /// ID_SUICODEQ and SUICODEQ hold a number and a text side by side; nothing here keeps the
        /// two matching.
        /// </summary>
        public int ID_SUICODEQ { get; set; }

        public String SUICODEQ { get; set; }

        public Boolean SIGEnvoye { get; set; }
    }
}
