/*
 * Maps a SQLite row holding a PLACode with a name, a Fonction and a Caction string.
 */
using System;
using SQLite;

namespace GestAIDMobile
{
	public class TELPLAIDANT
	{
		public TELPLAIDANT()
		{
		}

		[PrimaryKey]
        [AutoIncrement]
        public int ID { get; set; }

		public String PLACode { get; set; }

		public String PLANomPrenom { get; set; }

		public String Fonction { get; set; }

		public String Caction { get; set; }
	}
}
