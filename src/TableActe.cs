/*
 * Maps a SQLite row pairing a code and libelle with an int quantity.
 */
using System;
using SQLite;

namespace GestAIDMobile
{
	public class TableActe
	{
		public TableActe()
		{
		}

		[PrimaryKey]
        [AutoIncrement]
        public int ID { get; set; }

		public String code { get; set; }

		public int qte { get; set; }

		public String libelle { get; set; }
	}
}
