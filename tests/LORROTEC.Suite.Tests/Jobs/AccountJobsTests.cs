// J5 reset a forgotten password, J6 set a new one with the mailed token (the app started from the
// reset link), J7 register: each driven on the app's screen against the replacement server.
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.MobileDataProvider;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using Xunit;

namespace LORROTEC.Suite.Tests.Jobs
{
    [Collection(FormsCollection.Name)]
    public class AccountJobsTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public AccountJobsTests(ServerFixture server)
        {
            this.server = server;
            TestPlatform.Init();
        }

        private bool LogsIn(string login, string password) =>
            new MobileDataProvider("en-GB", Module.SITA2Installation).Login(server.DBCollectorUrl, login, password, out OpOperator op, out string error);

        [Fact]
        public void J5_password_recovery_mails_a_reset_token()
        {
            // Login page: 7 Password recovery. Reset page: 4 user name, 5 Reset password.
            string screen = HostRun.Run(server, new[] { "tap 7", "wait Reset password descr", "tap 5", "wait Reset login empty", "answer OK",
                "type 4 anna.nowak", "tap 5", "wait Reset password email sent", "answer OK" });
            Assert.Contains("Reset login empty", screen);
            Assert.Contains("Reset password email sent", screen);
            Assert.False(string.IsNullOrEmpty(server.MailValue("anna.nowak", "Token")));
        }

        [Fact]
        public void J6_the_reset_link_opens_the_token_page_and_sets_the_new_password()
        {
            new MobileDataProvider("en-GB", Module.SITA2Installation).ResetOperatorPassword(server.DBCollectorUrl, "jan.kowalski", false);
            string token = server.MailValue("jan.kowalski", "Token");
            // Token page: 4 password, 5 password again, 6 Reset password.
            string screen = HostRun.Run(server, new[] { "wait Reset password description", "type 4 Brand!New1", "type 5 Brand!New2", "tap 6",
                "wait Restart password not this same", "answer OK", "type 5 Brand!New1", "tap 6", "wait Reset password changed", "answer OK" },
                "ROUTE_TO=RESET_PASSWORD", "NOTIFIED_TOKEN=" + token);
            Assert.Contains("Reset password description", screen);
            Assert.Contains("Restart password not this same", screen);
            Assert.Contains("Reset password changed", screen);
            Assert.True(LogsIn("jan.kowalski", "Brand!New1"));
        }

        [Fact]
        public void J7_register_with_two_serial_numbers_creates_an_operator()
        {
            const string contact = "field.newcomer@example.com";
            // Login page: 8 Register. Register page: 3 contact, 4 first row, 5 add a row (then 5 is
            // the second row and 8 Register).
            string screen = HostRun.Run(server, new[] { "tap 8", "wait Email or cid", "type 4 1001", "tap 6", "wait Empty contact string", "answer OK",
                "tap 5", "type 3 " + contact, "type 5 1002", "tap 8", "wait Operator created successfully", "answer OK" });
            Assert.Contains("Empty contact string", screen);
            Assert.Contains("Operator created successfully", screen);
            Assert.True(LogsIn(contact, server.MailValue(contact, "Password")));
        }
    }
}
