// J5 reset a forgotten password through the login page's button (it changes the server's store,
// so it has its own server).
using Xunit;

namespace LORROTEC.Suite.Tests
{
    [Collection(FormsCollection.Name)]
    public class PasswordRecoveryJobTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public PasswordRecoveryJobTests(ServerFixture server) => this.server = server;

        [Fact]
        public void J5_password_recovery_sends_the_reset_email()
        {
            using var app = new AppScreen(server);
            app.WaitFor("[LoginPage]");
            app.Tap("[Password recovery]");
            app.WaitFor("[ChangePasswordPage]");
            app.Type("(Username)", "anna.nowak");
            app.Tap("[Reset password]");
            Assert.Contains("An e-mail to reset your password has been sent.", app.WaitFor("alert:"));
            app.Answer("OK");
            Assert.NotNull(server.MailValue("anna.nowak", "Token"));
        }
    }
}
