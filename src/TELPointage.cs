/*
 * Maps a SQLite row for one dated entry of a Placode and Plecode, with a type, an acts string, an
 * envoye flag and a position.
 */
using System;
using SQLite;

namespace GestAIDMobile
{
	public class TELPointage
	{
		public TELPointage()
		{
		}

		[PrimaryKey]
        [AutoIncrement]
        public int ID { get; set; }

		public String Placode { get; set; }

		public String Plecode { get; set; }

		public String type { get; set; }

		public DateTime dateheure { get; set; }

		/// <summary>
		/// A single string column; this class puts no format on it.
		/// </summary>
		public String listeActes { get; set; }

		public Boolean envoye { get; set; }

		/// <summary>
		/// latitude and longitude are Doubles, defaulting to 0 when not set.
		/// </summary>
		public Double latitude { get; set; }

		public Double longitude { get; set; }

        /// <summary>
        /// Separate from dateheure; neither is derived here.
        /// </summary>
        public Int64 tickdateheure { get; set; }

    }
}
