using System;
using System.Data;
using System.Threading.Tasks;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Service
{
    /// <summary>
    /// Actions the server holds for the logged operator ("CONFIG" filter of the data provider),
    /// checked by EVAService at the end of each pass while online.
    /// </summary>
    public static class CommandExecute
    {
        /// <summary>
        /// Reads the operator's actions from the server and logs each one; the app has no handler
        /// for any action type, so none is run. Errors are logged and never reach the caller.
        /// </summary>
        public static Task CheckAction(UserSession userSession)
        {
            return Task.Run(() =>
            {
                try
                {
                    if (userSession?.LoggedOperator == null || userSession.MobileDataProvider == null)
                        return;

                    DB_ACTION[] actions = userSession.MobileDataProvider.GetActionFilter(null, null, null, null, null, null, null, null, null, null,
                        new int[] { userSession.LoggedOperator.IdOperator }, null, null, null, true, IsolationLevel.ReadUncommitted, 0);

                    foreach (DB_ACTION action in actions ?? new DB_ACTION[0])
                        MobileLogger.Log(EventID.Forms.ServiceEVA.Paramaters, MobileLogger.Params(action.ID_ACTION, action.ID_ACTION_TYPE, action.ID_ACTION_STATUS));
                }
                catch (Exception ex)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, ex);
                }
            });
        }
    }
}
