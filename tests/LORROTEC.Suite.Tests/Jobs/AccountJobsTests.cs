// J5 reset for an empty name, J6 set a new password with the mailed token (the app started from the
// reset link), J7 register: each driven on the app's screen against the replacement server.
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.MobileDataProvider;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using Xunit;

namespace LORROTEC.Suite.Tests.Jobs
{
    /// <summary>
    /// The shared collection keeps these app runs from overlapping with the other tests in it.
    /// </summary>
    [Collection(FormsCollection.Name)]
    public class AccountJobsTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public AccountJobsTests(ServerFixture server) => this.server = server;

        /// <summary>
        /// A new provider on each call means no session carries over from earlier logins. Only the
        /// boolean result is kept, and the operator and error are dropped.
        /// </summary>
        private bool LogsIn(string login, string password) =>
            new MobileDataProvider("en-GB", Module.SITA2Installation).Login(server.DBCollectorUrl, login, password, out OpOperator op, out string error);

        [Fact]
        public void J5_password_recovery_refuses_an_empty_user_name()
        {
            // using var disposes the app screen when the test ends, even after a failed assert.
            using var app = new AppScreen(server);
            app.WaitFor("[LoginPage]");
            app.Tap("[Password recovery]");
            app.WaitFor("[ChangePasswordPage]");
            app.Tap("[Reset password]");
            // WaitFor returns the alert's text, and Answer("OK") dismisses it so the screen can go
            // on.
            Assert.Contains("Enter your login.", app.WaitFor("alert:"));
            app.Answer("OK");
        }

        [Fact]
        public void J6_the_reset_link_opens_the_token_page_and_sets_the_new_password()
        {
            // The reset request makes the server send a mail, and MailValue reads its Token value
            // for the login.
            new MobileDataProvider("en-GB", Module.SITA2Installation).ResetOperatorPassword(server.DBCollectorUrl, "jan.kowalski", false);
            string token = server.MailValue("jan.kowalski", "Token");
            // Starting the app with these two values, as the reset link does, opens the
            // new-password page directly instead of the login page.
            using var app = new AppScreen(server, ("ROUTE_TO", "RESET_PASSWORD"), ("NOTIFIED_TOKEN", token));
            app.WaitFor("(Re-enter password)");
            app.Type("(Enter password)", "Brand!New1");
            // The two entries differ on purpose, to get the mismatch alert first. After that only
            // the re-entry is corrected.
            app.Type("(Re-enter password)", "Brand!New2");
            app.Tap("[Reset password]");
            Assert.Contains("The passwords do not match.", app.WaitFor("alert:"));
            app.Answer("OK");
            app.Type("(Re-enter password)", "Brand!New1");
            app.Tap("[Reset password]");
            Assert.Contains("Your password has been changed.", app.WaitFor("alert:"));
            app.Answer("OK");
            // Logging in with the new password shows the server stored the change.
            Assert.True(LogsIn("jan.kowalski", "Brand!New1"));
        }

        [Fact]
        public void J7_register_with_two_serial_numbers_creates_an_operator()
        {
            const string contact = "field.newcomer@example.com";
            using var app = new AppScreen(server);
            app.WaitFor("[LoginPage]");
            app.Tap("[Register]");
            app.WaitFor("[RegisterPage]");
            // The serial-number rows have no label of their own on the screen, so they are reached
            // by their offset from the contact field's line.
            int contactLine = app.Line("(E-mail or CID)");
            app.Do($"type {contactLine + 1} 1001");          // the first row, under the contact
            // Only a serial number is filled in and the contact is empty, which brings the contact
            // alert.
            app.Tap("[Register]");
            Assert.Contains("Enter an e-mail or CID.", app.WaitFor("alert:"));
            app.Answer("OK");
            app.Do("tap " + (app.Line("[Register]") - 1));   // the add-a-row button, above Register
            app.Type("(E-mail or CID)", contact);
            // Rows are added below the contact field, so the line found before still points to it
            // and the new row sits at offset 2.
            app.Do($"type {contactLine + 2} 1002");          // the second row
            app.Tap("[Register]");
            Assert.Contains("Operator created successfully", app.WaitFor("alert:"));
            app.Answer("OK");
            // The server mails the new operator's password to the contact, and logging in with it
            // proves the operator was created.
            Assert.True(LogsIn(contact, server.MailValue(contact, "Password")));
        }
    }
}
