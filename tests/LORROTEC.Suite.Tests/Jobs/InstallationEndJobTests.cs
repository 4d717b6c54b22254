// Jobs J22-J25 of the Jalsarel installation plugin (017): abort (J24) and the task time limit (J25),
// run as a user runs them: the app on the stand-in Android screen (stubs/AndroidHost) against the
// replacement DBCollector server (ServerFixture) and its example seed.
using System;
using System.IO;
using Xunit;

namespace LORROTEC.Suite.Tests.Jobs
{
    public class InstallationEndJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public InstallationEndJobTests(ServerFixture server) => this.server = server;

        private Screen Installation(string login, string password, string firstPage)
        {
            var app = new Screen(server, Directory.CreateTempSubdirectory("lorrotec-j24-").FullName);
            app.Type("(Username)", login);
            app.Type("(Password)", password);
            app.Tap("[Login]");
            app.WaitFor("[MainView]");
            app.WaitFor("Installation");
            app.Tap("Installation");
            app.WaitFor(firstPage);
            return app;
        }

        /// <summary>The abort icon of the navigation bar: the second picture that taps, after the back arrow.</summary>
        private static void TapAbortIcon(Screen app)
        {
            app.Send("tap 3");
            app.WaitFor("Do you want to abort task");
        }

        [Fact]
        public void J24_abort_asks_for_a_reason_then_ends_with_the_failed_status_and_the_dashboard()
        {
            using var app = Installation("jan.kowalski", "tech123", "[SelectLocation]");
            TapAbortIcon(app);
            app.Send("answer Yes");
            app.WaitFor("[TaskAbortPage]");
            app.WaitFor("Tank not accessible");
            app.Tap("[Continue]");
            app.WaitFor("At least one option must be selected");
            app.Send("answer OK");
            app.Send("tap " + (app.Line("Tank not accessible") - 1));
            app.WaitFor("☑");
            app.Tap("[Continue]");
            app.WaitFor("[SummaryInstallationStatus]");
            app.WaitFor("Installation error");
            app.Tap("[Confirm]");
            app.WaitFor("[MainView]");
        }
    }
}
