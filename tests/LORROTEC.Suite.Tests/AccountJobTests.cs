// The account jobs of jobs.md driven through the app's screen (MainActivity on the stand-in
// Android), against the replacement server: J1 log in (refused), J4 about.
using Xunit;

namespace LORROTEC.Suite.Tests
{
    [Collection(FormsCollection.Name)]
    public class AccountJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public AccountJobTests(ServerFixture server) => this.server = server;

        private static void LogIn(AppScreen app, string login, string password)
        {
            app.WaitFor("[LoginPage]");
            app.Type("(Username)", login);
            app.Type("(Password)", password);
            app.Tap("[Login]");
        }

        [Fact]
        public void J1_a_wrong_password_shows_the_servers_error_and_stays_on_the_login_page()
        {
            using var app = new AppScreen(server);
            LogIn(app, "jan.kowalski", "nope");
            Assert.Contains("Invalid login or password", app.WaitFor("alert:"));
            app.Answer("OK");
            Assert.Contains("[LoginPage]", app.Screen);
        }

        [Fact]
        public void J4_about_shows_the_about_text()
        {
            using var app = new AppScreen(server);
            app.WaitFor("[LoginPage]");
            app.Tap("[About]");
            Assert.Contains("LORROTEC Suite SITA2 Installation, version", app.WaitFor("alert:"));
            app.Answer("OK");
        }
    }
}
