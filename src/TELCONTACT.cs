/*
 * Maps a SQLite row for one contact of a Plecode, with two phone numbers and a TypeContact.
 */
using System;
using SQLite;

namespace GestAIDMobile
{
	public class TELCONTACT
	{
		public TELCONTACT()
		{
		}

		[PrimaryKey]
        [AutoIncrement]
        public int ID { get; set; }

		public String NomPrenomContact { get; set; }

		public String Telephone1 { get; set; }

		public String Telephone2 { get; set; }

		public String TypeContact { get; set; }

		public String Plecode { get; set; }

		/// <summary>
		/// Its own column; nothing in this class derives it from NomPrenomContact.
		/// </summary>
		public String FirstLetter { get; set; }
	}
}
