// Jobs J1 (log in), J2 (remembered login), J4 (about) and J8 (log out), run as a user runs them: the
// app on the stand-in Android screen (stubs/AndroidHost, a child process fed with screen commands)
// against the replacement DBCollector server (ServerFixture) and its example seed.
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
    public class LoginJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public LoginJobTests(ServerFixture server) => this.server = server;

        [Fact]
        public void J1_each_operator_logs_in_and_bad_input_is_refused()
        {
            using var app = new Screen(server, NewDevice());
            app.Tap("[Login]");
            app.WaitFor("Enter your login and password.");
            app.Send("answer OK");
            app.Type("(Username)", "jan.kowalski");
            app.Type("(Password)", "wrong");
            app.Tap("[Login]");
            app.WaitFor("Invalid login or password");
            app.Send("answer OK");
            app.Type("(Password)", "tech123");
            app.Tap("[Login]");
            app.WaitFor("[MainView]");

            using var second = new Screen(server, NewDevice());
            second.LogIn("anna.nowak", "field456");
        }

        [Fact]
        public void J2_with_the_switch_on_a_restart_logs_in_without_typing()
        {
            string device = NewDevice();
            using (var app = new Screen(server, device))
            {
                app.LogIn("jan.kowalski", "tech123", remember: true);
            }
            using var again = new Screen(server, device);
            again.WaitFor("[MainView]");
        }

        [Fact]
        public void J4_about_shows_the_version()
        {
            using var app = new Screen(server, NewDevice());
            app.Tap("[About]");
            app.WaitFor("version 1.0");
        }

        [Fact]
        public void J8_J1_log_out_ends_the_session_so_the_next_operator_logs_in_and_forgets_the_login()
        {
            string device = NewDevice();
            using (var app = new Screen(server, device))
            {
                app.LogIn("jan.kowalski", "tech123", remember: true);
                app.Send("back");
                app.WaitFor("Do you want to log out?");
                app.Send("answer Yes");
                app.WaitFor("[LoginPage]");
                // anna (remembered too) gets her own dashboard, none, and is logged out by the app.
                app.LogIn("anna.nowak", "field456", remember: true);
                app.WaitFor("No items to display");
                app.Send("answer OK");
                app.WaitFor("[LoginPage]");
            }
            using var again = new Screen(server, device);
            again.WaitFor("[LoginPage]");
            Thread.Sleep(TimeSpan.FromSeconds(5));
            Assert.DoesNotContain("[MainView]", again.Output);
        }

        private static string NewDevice() => Directory.CreateTempSubdirectory("lorrotec-j14-").FullName;
    }
}
