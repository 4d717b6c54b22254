// 004 MobileDataProvider for the account jobs on the login page, against the replacement server:
// J5 reset a forgotten password, J6 set a new one with the mailed code, J7 register.
using System;
using System.Collections.Generic;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.MobileDataProvider;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using Xunit;
using Param = LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper.OpRegisterOperatorParam;

namespace LORROTEC.Suite.Tests
{
    [Collection(FormsCollection.Name)]
    public class AccountTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public AccountTests(ServerFixture server)
        {
            this.server = server;
            TestPlatform.Init();
        }

        // One provider a call, as each page of the app starts its own connection.
        private static MobileDataProvider Provider() => new MobileDataProvider("en-GB", Module.SITA2Installation);

        private bool LogsIn(string login, string password) => Provider().Login(server.DBCollectorUrl, login, password, out OpOperator op, out string error);

        [Fact]
        public void J5_J6_the_mailed_reset_code_sets_a_new_password_once()
        {
            Provider().ResetOperatorPassword(server.DBCollectorUrl, "anna.nowak", false);
            string code = server.MailValue("anna.nowak", "Token");
            Assert.False(string.IsNullOrEmpty(code));
            Assert.True(LogsIn("anna.nowak", "field456"));               // a request alone changes nothing

            Provider().ChangeOperatorPassword(server.DBCollectorUrl, null, code, "Sp4rkling!", null);
            Assert.True(LogsIn("anna.nowak", "Sp4rkling!"));
            Assert.False(LogsIn("anna.nowak", "field456"));
            Assert.ThrowsAny<Exception>(() => Provider().ChangeOperatorPassword(server.DBCollectorUrl, null, code, "again", null));
        }

        [Fact]
        public void J7_a_registered_operator_logs_in_with_the_mailed_password_once_registered()
        {
            const string contact = "new.installer@example.com";
            var args = new List<Param> { new Param("HELPER_ID_MODULE", 61) };
            OpOperator created = Provider().RegisterOperator(server.DBCollectorUrl, contact, null, args);
            Assert.Equal(contact, created?.Login);
            Assert.True(LogsIn(contact, server.MailValue(contact, "Password")));
            Assert.Null(Provider().RegisterOperator(server.DBCollectorUrl, contact, null, args));
        }
    }
}
