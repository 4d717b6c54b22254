// 004 MobileDataProvider as login (J1) uses it: log in on the replacement server, take the operator
// database with the app's DownloadMenager, then the local reads the jobs start from.
using System.Linq;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Services.Common.Utils;
using LORROTEC.Suite.UI.Business.MobileDataProvider;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using Xamarin.Forms;
using Xunit;

namespace LORROTEC.Suite.Tests
{
    [Collection(FormsCollection.Name)]
    public class MobileDataProviderTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public MobileDataProviderTests(ServerFixture server)
        {
            this.server = server;
            TestPlatform.Init();
        }

        private MobileDataProvider LoggedIn(string login, string password)
        {
            var provider = new MobileDataProvider("en-GB", Module.SITA2Installation);
            Assert.True(provider.Login(server.DBCollectorUrl, login, password, out OpOperator op, out string error), error);
            Assert.Equal(login, op.LOGIN);
            string url = provider.DBCollectorClient.OpxGetOperatorDatabaseFileUrl();
            Assert.True(DownloadMenager.DownloadFile(url, DependencyService.Get<ISQLite>().PathToDB()));
            provider.Init();
            return provider;
        }

        [Fact]
        public void Login_with_a_wrong_password_gives_the_error_and_no_operator()
        {
            var provider = new MobileDataProvider("en-GB", Module.SITA2Installation);
            Assert.False(provider.Login(server.DBCollectorUrl, "anna.nowak", "tech123", out OpOperator op, out string error));
            Assert.Null(op);
            Assert.Contains("Invalid login or password", error);
        }

        [Fact]
        public void After_login_the_local_database_holds_the_operators_gas_stations()
        {
            var provider = LoggedIn("jan.kowalski", "tech123");
            // App: LocationRequestedCount for the Location List plugin (J10).
            Assert.Equal(3, provider.Count("LOCATION", "ID_LOCATION_TYPE IN (1)"));
            var all = provider.GetLocationFilter(IdLocationType: new[] { (int)LocationType.GasStation }, pageNbr: 1);
            Assert.Equal(new long[] { 101, 102, 103 }, all.Select(l => l.IdLocation).OrderBy(i => i));
        }

        [Fact]
        public void A_long_id_list_selects_the_same_locations_as_a_short_one()
        {
            var provider = LoggedIn("jan.kowalski", "tech123");
            // More ids than MaxItemsPerSqlTableType (200) go through the IMRSE_PROC_ARG table.
            long[] many = Enumerable.Range(1000, 300).Select(i => (long)i).Append(102).ToArray();
            var viaTable = provider.GetLocationFilter(IdLocation: many, pageNbr: 1);
            var direct = provider.GetLocationFilter(IdLocation: new long[] { 101, 102 }, pageNbr: 1);
            Assert.Equal(new long[] { 102 }, viaTable.Select(l => l.IdLocation));
            Assert.Equal(new long[] { 101, 102 }, direct.Select(l => l.IdLocation).OrderBy(i => i));
        }
    }
}
