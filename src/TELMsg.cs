/*
 * Maps a SQLite row for one message tied to a placode, with its text, Sens, date, reminder fields
 * and the Emis and Lu flags.
 */
using System;
using SQLite;

namespace GestAIDMobile
{
	public class TELMsg
	{
		public TELMsg()
		{
		}

		[PrimaryKey]
        [AutoIncrement]
        public int ID { get; set; }

		public String placode { get; set; }

		public DateTime DateMSG { get; set; }

		public String TXTMessage { get; set; }

		public String Sens { get; set; }

		public Boolean TypeRappel { get; set; }

		/// <summary>
		/// MotifRappel and MotifMessage are ints, as TELMotifRappel's key is, but no foreign key is
		/// declared.
		/// </summary>
		public int MotifRappel { get; set; }

		public Boolean Emis { get; set; }

		public String UserBO { get; set; }

		public Boolean Lu { get; set; }

        public int MotifMessage { get; set; }

        /// <summary>
        /// A separate Int64 column beside DateMSG; neither is computed from the other here.
        /// </summary>
        public Int64 tickDateMsg { get; set; }
    }
}
