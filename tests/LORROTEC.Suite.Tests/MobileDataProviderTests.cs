// 004 MobileDataProvider as login (J1) uses it: log in on the replacement server, take the operator
// database with the app's DownloadMenager, then the local reads the jobs start from.
using System;
using System.Linq;
using System.Threading.Tasks;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Services.Common.Utils;
using LORROTEC.Suite.UI.Business.Components.Custom;
using LORROTEC.Suite.UI.Business.MobileDataProvider;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using Xamarin.Forms;
using Xunit;

namespace LORROTEC.Suite.Tests
{
    /// <summary>
    /// The collection attribute puts these tests in the forms collection, which runs without
    /// parallelization, and the class fixture gives every test in the class one shared server
    /// process.
    /// </summary>
    [Collection(FormsCollection.Name)]
    public class MobileDataProviderTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public MobileDataProviderTests(ServerFixture server)
        {
            this.server = server;
            // Init returns at once after its first call, so only the first test class to run pays
            // for setting up the platform, and the device services are in place before
            // MobileDataProvider reaches DependencyService.
            TestPlatform.Init();
        }

        [Fact]
        public void Login_with_a_wrong_password_gives_the_error_and_no_operator()
        {
            var provider = new MobileDataProvider("en-GB", Module.SITA2Installation);
            // A refused login must return false, leave the out operator null and put the server's
            // message into the error string.
            Assert.False(provider.Login(server.DBCollectorUrl, "anna.nowak", "tech123", out OpOperator op, out string error));
            Assert.Null(op);
            Assert.Contains("Invalid login or password", error);
        }

        [Fact]
        public void After_login_the_local_database_holds_the_operators_gas_stations()
        {
            // LoggedIn asserts the login itself, downloads the operator database to the device
            // path and calls Init, so a failure there fails this test before its own asserts.
            var provider = server.LoggedIn("jan.kowalski", "tech123", out _);
            // App: LocationRequestedCount for the Location List plugin (J10).
            Assert.Equal(3, provider.Count("LOCATION", "ID_LOCATION_TYPE IN (1)"));
            var all = provider.GetLocationFilter(IdLocationType: new[] { (int)LocationType.GasStation }, pageNbr: 1);
            Assert.Equal(new long[] { 101, 102, 103 }, all.Select(l => l.IdLocation).OrderBy(i => i));
        }

        [Fact]
        public void A_long_id_list_selects_the_same_locations_as_a_short_one()
        {
            var provider = server.LoggedIn("jan.kowalski", "tech123", out _);
            // More ids than MaxItemsPerSqlTableType (200) go through the IMRSE_PROC_ARG table.
            long[] many = Enumerable.Range(1000, 300).Select(i => (long)i).Append(102).ToArray();
            var viaTable = provider.GetLocationFilter(IdLocation: many, pageNbr: 1);
            var direct = provider.GetLocationFilter(IdLocation: new long[] { 101, 102 }, pageNbr: 1);
            // Both paths must agree, so the table path returns just 102, while the short inline
            // list of two ids returns both.
            Assert.Equal(new long[] { 102 }, viaTable.Select(l => l.IdLocation));
            Assert.Equal(new long[] { 101, 102 }, direct.Select(l => l.IdLocation).OrderBy(i => i));
        }

        [Fact]
        public void Article_filter_matches_the_description_pattern_against_the_description()
        {
            var provider = server.LoggedIn("jan.kowalski", "tech123", out _);
            // GetArticleFilter: the Description pattern selects by DESCRIPTION, not by NAME.
            provider.SQLiteClient.Database.Insert(new SQLiteDB.ARTICLE { NAME = "Signal cable", DESCRIPTION = "Cable to the ALEVEL probe", VISIBLE = true });
            provider.SQLiteClient.Database.Insert(new SQLiteDB.ARTICLE { NAME = "ALEVEL mount", DESCRIPTION = "Bracket for the tank lid", VISIBLE = true });
            // The percent signs are SQL LIKE wildcards, so the pattern matches ALEVEL anywhere in
            // the text.
            var found = provider.GetArticleFilter(Description: "%ALEVEL%");
            Assert.Equal(new[] { "Signal cable" }, found.Select(a => a.Name));
        }

        [Fact]
        public void A_long_location_list_keeps_the_start_time_filter()
        {
            var provider = server.LoggedIn("jan.kowalski", "tech123", out _);
            // GetLocationEquipmentFilter: the argument-table path (over 200 ids) filters by start time as the inline one does.
            var after = TypeDateTimeCode.Greater(new DateTime(2026, 6, 1));
            // The 300 filler ids plus 101 and 104 make 302 ids, forcing the argument-table path.
            long[] many = Enumerable.Range(1000, 300).Select(i => (long)i).Concat(new long[] { 101, 104 }).ToArray();
            var viaTable = provider.GetLocationEquipmentFilter(IdLocation: many, StartTime: after);
            var direct = provider.GetLocationEquipmentFilter(IdLocation: new long[] { 101, 104 }, StartTime: after);
            Assert.Equal(new long[] { 8, 9, 10, 11 }, direct.Select(e => e.IdLocationEquipment).OrderBy(i => i));
            // The table path must give exactly the four placements the inline path gives, so a
            // lost StartTime condition would show up as extra rows.
            Assert.Equal(new long[] { 8, 9, 10, 11 }, viaTable.Select(e => e.IdLocationEquipment).OrderBy(i => i));
        }

        [Fact]
        public void Module_data_filter_keeps_only_the_index_asked_for()
        {
            var provider = server.LoggedIn("jan.kowalski", "tech123", out _);
            // GetModuleDataFilter with IndexNbr: rows of other indexes are left out.
            int module = (int)Module.SITA2Installation;
            // The inserted row has index 1 and data type 10020, and the expected result is only
            // 901, so any row of that module and type at another index has to be left out.
            provider.SQLiteClient.Database.Insert(new SQLiteDB.MODULE_DATA { ID_MODULE_DATA = 901, ID_MODULE = module, ID_DATA_TYPE = 10020, INDEX_NBR = 1, VALUE = "2" });
            var found = provider.GetModuleDataFilter(IdModule: new[] { module }, IdDataType: new long[] { 10020 }, IndexNbr: new[] { 1 });
            Assert.Equal(new long[] { 901 }, found.Select(d => d.IdModuleData));
        }

        [Fact]
        public void A_long_task_list_keeps_the_topic_number_filter()
        {
            var provider = server.LoggedIn("jan.kowalski", "tech123", out _);
            // GetTaskFilter: the argument-table path (over 200 ids) filters by topic number as the inline one does.
            int[] many = Enumerable.Range(1000, 300).Concat(new[] { 1, 2 }).ToArray();
            var found = provider.GetTaskFilter(IdTask: many, TopicNumber: "%0002");
            Assert.Equal(new[] { "WO-2026-0002" }, found.Select(t => t.TopicNumber));
        }

        [Fact]
        public void A_forced_descr_reload_does_not_stop_later_uncached_ids_from_being_read()
        {
            var provider = server.LoggedIn("jan.kowalski", "tech123", out _);
            // GetDescr with the cache on: a reload of some ids does not mark the cache as complete.
            provider.DescrCacheEnabled = true;
            provider.GetDescr(new long[] { 22001 }, true, Language.English);
            // Id 22002 was never loaded; if the forced reload had marked the cache complete, this
            // read would return nothing instead of the stored text.
            var later = provider.GetDescr(new long[] { 22002 });
            Assert.Equal(new[] { "Customer refused the installation" }, later.Select(d => d.Description));
        }

        [Fact]
        public async Task An_offline_placement_sent_to_the_server_gets_its_own_id_apart_from_an_offline_location()
        {
            // Sending to the server (J23b/J26): a location and a placement made offline share the same temporary id.
            var provider = server.LoggedIn("jan.kowalski", "tech123", out _);
            // The lowest id in the location mapping is taken as the temporary id of an offline
            // location, which is then mapped to server location 111.
            long idLocation = MappingComponent.GetMinIDByReferenceType(provider, ReferenceType.Location);
            MappingComponent.UpdateIdDestination(provider, idLocation, 111, ReferenceType.Location);
            var placement = new OpLocationEquipment { IdLocation = idLocation, IdMeter = 1112, StartTime = DateTime.Now };
            long idPlacement = provider.SaveLocationEquipment(placement);
            // The placement saved offline gets the same temporary id as the location, which is the
            // collision this test sets up.
            Assert.Equal(idLocation, idPlacement);

            // The session wraps the logged-in provider, so the save reads that provider's local
            // mappings.
            var session = new UserSession(Module.SITA2Installation, server.DBCollectorUrl, provider, true);
            var (saved, err, result) = await SaveOnServer.SaveLocationEquipment(placement, session);

            Assert.True(saved, err?.ToString());
            // The placement must get a new server id rather than reuse 111, the id the location
            // maps to.
            Assert.NotEqual(111L, (long)result);
            // The server's placement row 111 must still carry meter 1111, which shows the send did
            // not overwrite it with meter 1112.
            Assert.Equal(1111L, (long)server.Get("rows/LOCATION_EQUIPMENT").Single(r => (long)r["ID_LOCATION_EQUIPMENT"] == 111)["ID_METER"]);
            // After the send the placement's temporary id maps to the new server id, and the
            // location's mapping to 111 is left as it was.
            Assert.True(MappingComponent.CheckIfMappingExsists(provider, idPlacement, ReferenceType.LocationEquipment, out long idServer));
            Assert.Equal((long)result, idServer);
            Assert.True(MappingComponent.CheckIfMappingExsists(provider, idLocation, ReferenceType.Location, out long idLocationServer));
            Assert.Equal(111L, idLocationServer);
        }
    }
}
