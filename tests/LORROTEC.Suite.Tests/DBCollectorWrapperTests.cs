// 003 DBCollectorWrapper against the replacement server: the calls login (J1) is made of.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.Services.Common.Utils;
using SQLite;
using Xunit;

namespace LORROTEC.Suite.Tests
{
    /// <summary>
    /// The shared collection keeps these tests from running in parallel with the other test classes
    /// in it, and the class fixture gives all tests here one ServerFixture instance.
    /// </summary>
    [Collection(FormsCollection.Name)]
    public class DBCollectorWrapperTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        /// <summary>
        /// xUnit makes a new instance for each test, so TestPlatform.Init runs before every test,
        /// not once per class.
        /// </summary>
        public DBCollectorWrapperTests(ServerFixture server)
        {
            this.server = server;
            TestPlatform.Init();
        }

        /// <summary>
        /// The wrapper is returned even when CreateConnection fails, so a test can check what it
        /// does after a refused login. The trailing "/" is added to the fixture's base URL, and
        /// connected and error come straight from CreateConnection.
        /// </summary>
        private DBCollectorWrapper Connect(string login, string password, out bool connected, out string error)
        {
            var wrapper = new DBCollectorWrapper();
            connected = wrapper.CreateConnection(server.DBCollectorUrl + "/", login, password, null, out error, Module.SITA2Installation, "en-GB");
            return wrapper;
        }

        [Fact]
        public void Login_with_a_seeded_operator_gives_a_session_and_the_logged_operator()
        {
            var wrapper = Connect("jan.kowalski", "tech123", out bool connected, out string error);
            // Passing error as the message puts the server's reason in the test output when the
            // login fails.
            Assert.True(connected, error);
            Assert.False(string.IsNullOrEmpty(wrapper.Session.Guid));
            Assert.Equal("jan.kowalski", wrapper.OpxGetLoggedOperator().LOGIN);
        }

        [Fact]
        public void Login_with_a_wrong_password_reports_the_servers_login_error()
        {
            var wrapper = Connect("jan.kowalski", "wrong", out bool connected, out string error);
            Assert.False(connected);
            Assert.Contains("Invalid login or password", error);
            // After a failed login there is no session, so an operator call throws rather than
            // returning null.
            Assert.Throws<DBCollectorWrapper.SessionNotValidException>(() => wrapper.OpxGetLoggedOperator());
        }

        [Fact]
        public void A_session_the_server_ended_is_renewed_on_the_next_call()
        {
            var wrapper = Connect("jan.kowalski", "tech123", out bool connected, out string error);
            Assert.True(connected, error);
            // A second, separately logged-in wrapper ends the first wrapper's session on the
            // server. Its own connected and error are overwritten and not checked.
            Connect("anna.nowak", "field456", out connected, out error).Logout(wrapper.Session);

            // The order matters: the first call after the session ended throws, and only the call
            // after that succeeds as the original operator.
            Assert.Throws<DBCollectorWrapper.SessionNotValidException>(() => wrapper.OpxGetLoggedOperator());
            Assert.Equal("jan.kowalski", wrapper.OpxGetLoggedOperator().LOGIN);
        }

        [Fact]
        public void Operator_database_zip_opens_with_the_apps_table_classes()
        {
            var wrapper = Connect("anna.nowak", "field456", out bool connected, out string error);
            Assert.True(connected, error);
            string url = wrapper.OpxGetOperatorDatabaseFileUrl();
            // The "N" Guid format gives 32 hex digits with no dashes, so each run extracts into
            // its own folder.
            string folder = Path.Combine(Path.GetTempPath(), "lorrotec-db-" + Guid.NewGuid().ToString("N"));
            // .Result blocks until the whole zip is downloaded, and the archive is read from
            // memory rather than from disk.
            using (var http = new HttpClient())
            using (var zip = new ZipArchive(new MemoryStream(http.GetByteArrayAsync(url).Result)))
                zip.ExtractToDirectory(folder);
            // Single requires the archive to hold exactly one top-level file, the database. It
            // fails on none or several.
            string file = Directory.GetFiles(folder).Single();
            using (var db = new SQLiteConnection(file))
            {
                // The database holds only the logged-in operator's row, so Single fails if it
                // contains other operators.
                Assert.Equal("anna.nowak", db.Table<SQLiteDB.OPERATOR>().Single().LOGIN);
                Assert.NotEmpty(db.Table<SQLiteDB.LOCATION>().ToList());
            }
            // The folder is only removed when every assert passed. A failed run leaves it in the
            // temp folder.
            Directory.Delete(folder, true);
        }
    }
}
