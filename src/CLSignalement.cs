/*
 * Maps a SQLite row for a SIGCode with its order, alert level, short text, a text-entry flag and
 * AlCouleur.
 */
using System;

namespace GestAIDMobile
{
    public class CLSignalement
    {
        /// <summary>
        /// There is no AutoIncrement, so the caller sets SIGCode; a plain insert of a code already
        /// present breaks the primary key constraint.
        /// </summary>
        [SQLite.PrimaryKey]
        public string SIGCode { get; set; }

        public int SIGOrdre { get; set; }

        public int SIGNivAlerte { get; set; }

        public string SIGDesCourt { get; set; }

        public Boolean SIGBitSaisieTexte { get; set; }

        public string AlCouleur { get; set; }
    }
}
