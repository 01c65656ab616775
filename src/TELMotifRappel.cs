/*
 * Maps a SQLite row holding a SujetDesc with its OrdreMotif and TypeMotif.
 */
using System;
using SQLite;

namespace GestAIDMobile
{
	public class TELMotifRappel
	{
		public TELMotifRappel()
		{
		}

		/// <summary>
		/// No AutoIncrement, so the caller supplies ID.
		/// </summary>
		[PrimaryKey]
		public int ID { get; set; }

		public String SujetDesc { get; set; }

		public int OrdreMotif { get; set; }

		public String TypeMotif { get; set; }
	}
}
