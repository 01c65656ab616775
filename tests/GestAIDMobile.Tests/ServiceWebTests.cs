/*
 * Checks that the service's beneficiary download fills the TELPLAIDE table from the test server's
 * data file. On later calls it must neither duplicate rows nor keep old values after the file
 * changes.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using GestAIDMobile.Service;
using Xunit;

namespace GestAIDMobile.Tests
{
    public class ServiceWebTests
    {
        [Fact]
        public void Beneficiaires_LivresPuisModifies()
        {
            using (var org = new Organisation())
            {
                // The phone of this test process: the Android and Forms stand-ins, as MainActivity sets them up.
                Environment.SetEnvironmentVariable("ANDROID_ID", "telephone-nfc");
                Xamarin.Forms.Forms.Init(Android.App.Application.Context, null);
                var bd = MakeJob.Instance._bd;
                // Both tables are emptied first, so rows left by an earlier run against the same
                // database cannot satisfy the count of five.
                bd.database.DeleteAll<Telws>();
                bd.database.DeleteAll<TELPLAIDE>();
                // The inserted web-service row carries the test server's address under the
                // structure code STRUCT1.
                bd.insertws("STRUCT1", org.Url, "");

                MakeJob.Instance.GetClient();
                var clients = bd.database.Table<TELPLAIDE>().ToList();
                Assert.Equal(new[] { "C001", "C002", "C003", "C004", "C005" }, clients.Select(c => c.PLECode).OrderBy(c => c));
                Assert.Equal("12 rue des Lilas", clients.Single(c => c.PLECode == "C001").PleAd1);

                // A second call against unchanged data must leave exactly the same five rows.
                MakeJob.Instance.GetClient();
                Assert.Equal(5, bd.database.Table<TELPLAIDE>().Count());

                // Changing C002's town in the served file checks that the next download updates
                // the existing row rather than adding one.
                org.Modifier(d => d.Root.Elements("beneficiaire").Single(b => (string)b.Attribute("code") == "C002").SetAttributeValue("ville", "Colmar"));
                MakeJob.Instance.GetClient();
                Assert.Equal(5, bd.database.Table<TELPLAIDE>().Count());
                Assert.Equal("Colmar", bd.database.Table<TELPLAIDE>().Single(c => c.PLECode == "C002").PleVill);
            }
        }
    }
}
