// Jobs J9 (dashboard), J10 (a tile starts its plugin), J10b/J26 (uploading list) and the dashboard
// of an operator without one, run on the stand-in Android screen (stubs/AndroidHost, a child process
// fed with screen commands) against the replacement DBCollector server (ServerFixture) and its seed.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

namespace LORROTEC.Suite.Tests.Jobs
{
    public class DashboardJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public DashboardJobTests(ServerFixture server) => this.server = server;

        private Screen LoggedIn(string login, string password)
        {
            var app = new Screen(server, Directory.CreateTempSubdirectory("lorrotec-j16-").FullName);
            app.LogIn(login, password);
            return app;
        }

        [Fact]
        public void J9_J10_dashboard_tiles_open_the_location_list_plugin()
        {
            using var app = LoggedIn("jan.kowalski", "tech123");
            app.WaitFor("Installation");
            app.WaitFor("Gas stations");
            app.Tap("Gas stations");
            app.WaitFor("[LocationList]");
        }

        [Fact]
        public void J10_installation_tile_opens_the_installation_plugin()
        {
            using var app = LoggedIn("jan.kowalski", "tech123");
            app.WaitFor("Installation");
            app.Tap("Installation");
            app.WaitFor("[SelectLocation]");
        }

        [Fact]
        public void J26_uploading_list_asks_the_service_and_shows_an_empty_queue()
        {
            using var app = LoggedIn("jan.kowalski", "tech123");
            app.WaitFor("Data to send");
            app.Tap("Data to send");
            app.WaitFor("[UploadingList]");
            app.WaitFor("No data to display");
            app.Tap("[Back]");
            app.WaitFor("[MainView]");
        }

        [Fact]
        public void J9_operator_without_dashboard_sees_no_items_and_is_logged_out()
        {
            using var app = LoggedIn("anna.nowak", "field456");
            app.WaitFor("No items to display");
            app.Send("answer OK");
            app.WaitFor("[LoginPage]");
        }
    }
}
