/*
 * Maps one SQLite table row through the sqlite-net attributes, pairing a SUICODE with a
 * DESCRIPTION, an ORDRE number and SUCAS.
 */
using System;

namespace GestAIDMobile
{
	public class CLMobiSuivi
	{
		public CLMobiSuivi()
		{
		}
        /// <summary>
        /// SQLite fills this on insert, so a new object holds 0 until it is stored.
        /// </summary>
        [SQLite.PrimaryKey]
        [SQLite.AutoIncrement]
        public int ID_NUMAUTO { get; set; }

        public String SUICODE { get; set; }

        public String DESCRIPTION { get; set; }

        public int ORDRE { get; set; }

        public String SUCAS { get; set; }




    }
}
