/*
 * Maps a SQLite row for an Actecode with its description, two Boolean entry flags and a Caction
 * string.
 */
using System;
using SQLite;

namespace GestAIDMobile
{
	public class TELACTE
	{
		public TELACTE()
		{
		}

		/// <summary>
		/// SQLite assigns ID on insert, so Actecode itself may repeat across rows.
		/// </summary>
		[PrimaryKey]
        [AutoIncrement]
        public int ID { get; set; }

		public String Actecode { get; set; }

		public String ActeDesc { get; set; }

		public Boolean ActSaiQte { get; set; }

		public Boolean ActSaiMesure { get; set; }
        public String Caction { get; set; }
    }
}
