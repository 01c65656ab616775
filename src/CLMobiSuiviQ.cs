/*
 * Maps a SQLite row holding a short text, an ORDRE and an ID_SUICODE, a set of Boolean bitsaisie
 * flags, and an optional Listedechoix string.
 */
using System;

namespace GestAIDMobile
{
	public class CLMobiSuiviQ
	{
		public CLMobiSuiviQ()
		{
		}

		/// <summary>
		/// The autoincremented key; CLPOINTAGE.ID_DETAIL has the same name and type.
		/// </summary>
		[SQLite.PrimaryKey]
		[SQLite.AutoIncrement]
		public int ID_DETAIL { get; set; }

		public int ID_SUICODE { get; set; }

		public int ORDRE { get; set; }

		public String SUICODE { get; set; }

		public String DESCCOURT { get; set; }

		/// <summary>
		/// The five bitsaisie flags are independent Booleans, so nothing here stops several being
		/// true at once.
		/// </summary>
		public Boolean bitsaisietexte { get; set; }

		public Boolean bitsaisienum { get; set; }

		public Boolean bitsaisiedate { get; set; }

		public Boolean bitsaisieACTIVE { get; set; }

        public Boolean bitsaisieliste { get; set; }

		public String Listedechoix { get; set; }

		public String SUCAS { get; set; }

        public String AlCouleur { get; set; }
    }
}
