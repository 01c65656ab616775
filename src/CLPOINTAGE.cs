/*
 * Maps a SQLite row recording a dated entry for a Placode, PLECode and SUICODE, with an ID_DETAIL
 * number and an envoye flag.
 */
using System;

namespace GestAIDMobile
{
	public class CLPOINTAGE
	{
		public CLPOINTAGE()
		{
		}

		[SQLite.PrimaryKey]
		[SQLite.AutoIncrement]
		public int ID_CLPOINTAGE { get; set; }

		public String Placode { get; set; }

		public String PLECode { get; set; }

		public String SUICODE { get; set; }

		/// <summary>
		/// Same name and type as the CLMobiSuiviQ key, but no foreign key is declared, so SQLite
		/// does not check it.
		/// </summary>
		public int ID_DETAIL { get; set; }
       
        public DateTime CL_dateheure { get; set; }

        public Boolean envoye { get; set; }

        /// <summary>
        /// Kept apart from CL_dateheure; neither is derived from the other here.
        /// </summary>
        public Int64 CL_tickdateheure { get; set; }
    }
}
