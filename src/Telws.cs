/*
 * Maps a SQLite row holding a codestruct, a NomStruct and a WebService string.
 */
using System;

namespace GestAIDMobile
{
	public class Telws
	{
		public Telws()
		{
		}

		[SQLite.PrimaryKey]
		[SQLite.AutoIncrement]
		public int ID { get; set; }

		public String codestruct { get; set; }

		public String NomStruct { get; set; }

		public String WebService { get; set; }
	}
}
