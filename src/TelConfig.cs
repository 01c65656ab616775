/*
 * Maps the SQLite row of settings read through GetTelConfig; PopUpMsgCible uses its TempCodeAidant
 * when storing a message. Most fields are Boolean switches, and a few are ints such as
 * DelaiSynchro and DureeTel.
 */
using System;
using SQLite;

namespace GestAIDMobile
{
	public class TelConfig
	{
		public TelConfig()
		{
		}

        /// <summary>
        /// Assigned by SQLite on insert, like the keys of the other tables here.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        public int ID { get; set; }

		public String CodeAidant { get; set; }

		public Boolean FinUniquement { get; set; }

		public String NFCouQR { get; set; }

		public Boolean AffacteDebut { get; set; }

		public Boolean AffacteFin { get; set; }

		public int PlNbAvant { get; set; }

		public Boolean TelTout { get; set; }

		public int DureeTel { get; set; }

		public Boolean SMS { get; set; }

		public int DelaiSynchro { get; set; }

		public int MessHisto { get; set; }

		public Boolean RaZaFaire { get; set; }

		public Boolean StopTel { get; set; }

		/// <summary>
		/// Passed as the last argument of insertmessage in PopUpMsgCible, separate from CodeAidant.
		/// </summary>
		public String TempCodeAidant { get; set; }

		public Boolean Partiel { get; set; }

		/// <summary>
		/// LocalisationGPS and DetailClient are ints rather than Booleans, so they can hold more
		/// than two values.
		/// </summary>
		public int LocalisationGPS { get; set; }

		public int DetailClient { get; set; }

		public Boolean MotifMsg { get; set; }

		public int DelaiFinInter { get; set; }

		public Boolean MesureActe { get; set; }

		public Boolean PlanningBenef { get; set; }

		public Boolean PtgDiffere { get; set; }

		public Boolean AppelPConfiance { get; set; }

        public Boolean MessageCible { get; set; }

        public Boolean https { get; set; }

        public Boolean suivi { get; set; }

        public Boolean signalement { get; set; }
    }
}
