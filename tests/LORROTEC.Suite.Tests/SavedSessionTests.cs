// 009 UserSession over 004's local USER_SESSION table: what "Don't log me out" keeps for the
// automatic login (J2) and what logging out (J8) removes.
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.MobileDataProvider;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using Xunit;

namespace LORROTEC.Suite.Tests
{
    [Collection(FormsCollection.Name)]
    public class SavedSessionTests
    {
        public SavedSessionTests() => TestPlatform.Init();

        [Fact]
        public void The_last_saved_login_is_restored_until_log_out()
        {
            // The address is only stored and read back; this class has no server fixture.
            const string url = "http://127.0.0.1:1/DBCollectorService/DBCollector.svc";
            var session = new UserSession(Module.SITA2Installation, url, new MobileDataProvider("en-GB", Module.SITA2Installation), true);
            session.SaveSession(new OpOperator { Login = "jan.kowalski", Password = "tech123" }, url);
            // A second save replaces the first, so restoring gives the last login, its password
            // and its address.
            session.SaveSession(new OpOperator { Login = "anna.nowak", Password = "field456" }, url);
            Assert.Equal(("anna.nowak", "field456", url), session.RestoreSession());

            // Logging out removes the saved row, so restoring gives three nulls and no operator is
            // logged in.
            session.LogOut();
            Assert.Equal((null, null, null), session.RestoreSession());
            Assert.Null(session.LoggedOperator);
        }
    }
}
