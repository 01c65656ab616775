/*
 * Maps a SQLite row holding a PLECode with a name, a Fonction, a three-line address, postcode,
 * town and a Caction string.
 */
using System;
using SQLite;

namespace GestAIDMobile
{
	public class TELPLAIDE
	{
		public TELPLAIDE()
		{
		}

		[PrimaryKey]
        [AutoIncrement]
        public int ID { get; set; }

		public String PLECode { get; set; }

		public String PLENomPrenom { get; set; }

		public String Fonction { get; set; }

		/// <summary>
		/// PleAd1 to PleAd3 are free strings with no required order or filling.
		/// </summary>
		public String PleAd1 { get; set; }

		public String PleAd2 { get; set; }

		public String PleAd3 { get; set; }

		public String PleCP { get; set; }

		public String PleVill { get; set; }
        public String Caction { get; set; }
    }
}
