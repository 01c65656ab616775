/*
 * Declares the row types of a local SQLite store through sqlite-net attributes. Each class maps to
 * one table, and its integer key column is marked PrimaryKey and AutoIncrement, so the database
 * numbers new rows. The classes hold plain data only: none has logic or holds a reference to
 * another. Links between tables are carried as plain values, such as the IDPLAN column of
 * TELPLANACTE, and the code that reads the rows resolves them.
 */
using System;
using Xamarin.Forms;
using SQLite;

namespace GestAIDMobile
{
    public class TELPLANNING
    {
        /// <summary>
        /// sqlite-net creates row objects through a public parameterless constructor when it reads
        /// query results, so each class keeps one even though it is empty.
        /// </summary>
        public TELPLANNING()
        {

        }
        /// <summary>
        /// Left at 0 before an insert; with AutoIncrement the database assigns the value, and
        /// sqlite-net writes it back to the object after Insert.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int IDPLAN { get; set; }
        public string Placode { get; set; }
        public string Plecode { get; set; }
        public DateTime DateDeb { get; set; }
        public long tickJour { get; set; }
        public long tickdatedeb { get; set; }
        public long tickdatefin { get; set; }
        public int DureePrest { get; set; }
        public string Couleur { get; set; }
        public string Caction { get; set; }
    }

    public class TELPLANACTE
    {
        public TELPLANACTE()
        {

        }
        [PrimaryKey, AutoIncrement]
        public int IDPLAACT { get; set; }
        /// <summary>
        /// A plain int column with no constraint, so the store itself does nothing to keep it
        /// pointing at an existing TELPLANNING row.
        /// </summary>
        public int IDPLAN { get; set; }
        public string Numacte { get; set; }
        public string Observations { get; set; }
        public int DureeTache { get; set; }
        public string Caction { get; set; }
    }

    public class TELPLAIDEACCESS
    {
        public TELPLAIDEACCESS()
        {

        }
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string FMaide { get; set; }
        public string FMindications { get; set; }
        public string FMclescode { get; set; }
        public string PConfianceNomprenom { get; set; }
        public string TelPConfiance1 { get; set; }
        public string TelPConfiance2 { get; set; }
    }

    public class TELPLAIDEINFO
    {
        public TELPLAIDEINFO()
        {
        }
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string FMaide { get; set; }
        public DateTime FMdateMAJ { get; set; }
        public DateTime FMsynchro { get; set; }
        public string FMinfotech { get; set; }
        public string FMTelPConfiance { get; set; }
    }
    public class SaveNotifications
    {
        public SaveNotifications()
        {

        }
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string type { get; set; }
        public int nbNotif { get; set; }
        public bool sonne { get; set; }
    }
    public class TELVersion
    {
        public TELVersion()
        {

        }
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int numVersion { get; set; }
    }
    public class TELLOCALISATION
    {
        public TELLOCALISATION()
        {
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string Placode { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public DateTime DateHeure { get; set; }
        public bool Envoye { get; set; }
    }
}
