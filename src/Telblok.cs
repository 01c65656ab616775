/*
 * Maps a SQLite row with a single ferme string column.
 */
using System;

namespace GestAIDMobile
{
	public class Telblok
	{
		public Telblok()
		{
		}

		[SQLite.PrimaryKey]
		[SQLite.AutoIncrement]
		public int ID { get; set; }

		public String ferme { get; set; }
	}
}
