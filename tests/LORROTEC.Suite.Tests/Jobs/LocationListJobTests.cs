// Jobs J11 (location list: gas stations only, sort, search, map) and J12 (location details: meters,
// readings, map, back to the list and the dashboard) of the Location List plugin (021), run on the
// stand-in Android screen against the replacement DBCollector server and its seed (distributor 1:
// gas stations Oliwa 72 %, Wrzeszcz 35 %, Sopot 88 %, and the depository, which is no gas station).
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using LORROTEC.Suite.UI.Business.MobileDataProvider;
using SQLite;
using Xunit;
using DATA = LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DATA;

namespace LORROTEC.Suite.Tests.Jobs
{
    public class LocationListJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public LocationListJobTests(ServerFixture server) => this.server = server;

        private Screen LocationList()
        {
            var app = new Screen(server, Directory.CreateTempSubdirectory("lorrotec-j11-").FullName);
            app.LogIn("jan.kowalski", "tech123");
            app.WaitFor("Gas stations");
            app.Tap("Gas stations");
            app.WaitFor("[LocationList]");
            WaitUntil(app, s => Rows(s).Length == 3);
            return app;
        }

        /// <summary>The screen shown last.</summary>
        private static string Shown(Screen app)
        {
            string all = app.Output;
            int start = all.LastIndexOf("=== ");
            return start < 0 ? "" : all.Substring(start);
        }

        /// <summary>The station names of the list rows, top down.</summary>
        private static string[] Rows(string screen) =>
            Regex.Matches(screen, @"row .*\| (Station \w+) \|").Select(m => m.Groups[1].Value).ToArray();

        private static void WaitUntil(Screen app, Func<string, bool> seen)
        {
            var until = DateTime.UtcNow.AddSeconds(60);
            while (!seen(Shown(app)))
            {
                Assert.True(DateTime.UtcNow < until, "not seen on the screen:\n" + Shown(app));
                Thread.Sleep(200);
            }
        }

        [Fact]
        public void J11_list_shows_the_gas_stations_sorts_searches_and_opens_one_from_its_map()
        {
            using var app = LocationList();
            Assert.DoesNotContain("Depository", Shown(app));

            // Fuel is sorted ascending by default: a tap reverses it, a second one drops it; then
            // the column sorts ascending on the first tap and reverses on the second.
            app.Tap("Fuel Status");
            app.Tap("Fuel Status");
            app.Tap("Fuel Status");
            WaitUntil(app, s => Rows(s).SequenceEqual(new[] { "Station Wrzeszcz", "Station Oliwa", "Station Sopot" }));
            app.Tap("Fuel Status");
            WaitUntil(app, s => Rows(s).SequenceEqual(new[] { "Station Sopot", "Station Oliwa", "Station Wrzeszcz" }));

            app.Tap("(none) #3");   // bottom button 3: the search bar
            app.Type("search", "Oliwa");
            WaitUntil(app, s => Rows(s).SequenceEqual(new[] { "Station Oliwa" }));
            app.Type("search", "Gdynia");
            WaitUntil(app, s => Rows(s).Length == 0 && s.Contains("No Data To Display"));

            // An empty search shows all again; the map (bottom button 1) has a marker per station, a
            // marker opens its popup, and the popup's link opens the station, whose map has its marker.
            app.Type("search", "");
            WaitUntil(app, s => Rows(s).Length == 3);
            app.Tap("(none) #1");
            WaitUntil(app, s => Regex.Matches(s, @"marker +Station \w+").Count == 3);
            app.Tap("marker   Station Oliwa");
            app.Tap("link     Station Oliwa");
            app.WaitFor("Station Oliwa  [LocationDetails]");
            app.WaitFor("T-1012");
            app.Tap("(none) #1");
            app.WaitFor("marker   Station Oliwa");
        }

        [Fact]
        public void J12_a_station_opens_its_meters_and_readings_and_back_leads_to_the_dashboard()
        {
            using var app = LocationList();
            app.Tap("Station Oliwa");
            app.WaitFor("[LocationDetails]");
            WaitUntil(app, s => s.Contains("T-1011") && s.Contains("T-1012") && s.Contains("Fuel status | 72")
                && Regex.IsMatch(s, @"T-1011 \|[^\n]* [1-9]\d* points"));

            app.Send("back");
            app.WaitFor("[LocationList]");
            app.Send("back");
            app.WaitFor("[MainView]");
        }

        /// <summary>
        /// The local reads under both jobs (data of locations, meters and devices in one table)
        /// filter on nullable columns as q.ID_LOCATION.Value: a row where the column is null does
        /// not match, as in SQL.
        /// </summary>
        [Fact]
        public void A_local_row_condition_on_a_null_column_does_not_match()
        {
            using var db = new SQLiteConnection(":memory:");
            db.CreateTable<DATA>();
            db.Insert(new DATA { ID_DATA = 1, ID_LOCATION = 101, ID_DATA_TYPE = 1 });
            db.Insert(new DATA { ID_DATA = 2, ID_METER = 1011, ID_DATA_TYPE = 2006 });
            long[] idLocation = { 101 };
            var query = new MobileDataProvider.SQLiteHelper<DATA>(db);
            query.AddWhere(q => idLocation.Contains(q.ID_LOCATION.Value));
            Assert.Equal(new long[] { 1 }, query.GenerateCommand().ExecuteQuery<DATA>().Select(r => r.ID_DATA));
        }
    }
}
