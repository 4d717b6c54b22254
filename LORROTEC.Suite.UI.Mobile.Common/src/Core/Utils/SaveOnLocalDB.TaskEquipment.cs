using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public partial class SaveOnLocalDB
    {
        /// <summary>
        /// Writes the equipment used on a task into the local database, one row at a time. Returns
        /// false rather than throwing when the session or element is null or the provider throws.
        /// </summary>
        public static bool SaveChangeTaskUsedEquipment(UserSession userSession, TaskUsedEquipment taskUsedEquipment)
        {
            MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params(nameof(SaveChangeTaskUsedEquipment)));
            MobileLogger.Log(EventID.Forms.ServiceEVA.Paramaters, MobileLogger.Params(taskUsedEquipment?.ID_TASK.ToString() ?? "<null>"));

            try
            {
                if (userSession == null || taskUsedEquipment == null)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.InfoWarn, MobileLogger.Params("Element is null"));

                    return false;
                }

                // A task without equipment has nothing to store locally.
                if (taskUsedEquipment.equipment != null)
                {
                    foreach (OpLocationEquipment equipment in taskUsedEquipment.equipment)
                    {
                        if (equipment != null)
                        {
                            userSession.MobileDataProvider.SaveLocationEquipment(equipment, false);
                        }
                    }
                }

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);

                return true;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, ex);
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);

                return false;
            }
        }
    }
}
