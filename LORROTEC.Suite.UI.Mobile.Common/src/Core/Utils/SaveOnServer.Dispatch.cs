/*
 * Routes an object waiting to go to the server to the save routine for its exact runtime type, and
 * passes back that routine's result as a tuple of success flag, exception and returned object.
 * Single items and collections of the archive-data and task-latch types are first reshaped into
 * the array or list their save routine takes. Null or unrecognized input yields (false, null,
 * null) without calling any save routine.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB.DW;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Business;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public partial class SaveOnServer
    {
        public static async Task<(bool, Exception, object)> Save(UserSession userSession, dynamic element)
        {
            if (element == null) return (false, null, null);
            // Casting to Type gives a statically typed value, so the equality checks below compare
            // exact runtime types; a subclass of any listed type matches no branch and falls
            // through to the final return.
            var elementType = element.GetType() as Type;
            // Placed before dispatch, so every non-null element leaves a log entry with its type
            // name, including ones no branch handles.
            MobileLogger.Log(EventID.Forms.ServiceEVA.ElementTypeToSend, MobileLogger.Params(elementType.Name));
            if (elementType == typeof(MobileException))
            {
                return await SaveOpIssue(userSession, element);
            }
            if (elementType == typeof(ActionIssueAttachment))
            {
                return await SaveActionIssueAttachment(userSession, element);
            }
            if (elementType == typeof(IssueAttachment))
            {
                return await SaveIssueAttachment(userSession, element);
            }
            // All three archive-data shapes end in one array call: a list is copied with ToArray,
            // a lone item is wrapped in a one-element array, and an array is passed on directly.
            if (elementType == typeof(List<DB_DATA_ARCH>) || elementType == typeof(DB_DATA_ARCH[]) || elementType == typeof(DB_DATA_ARCH))
            {
                if (elementType == typeof(List<DB_DATA_ARCH>)) return await SaveDataArchDW(userSession, ((List<DB_DATA_ARCH>)element).ToArray());
                if (elementType == typeof(DB_DATA_ARCH)) return await SaveDataArchDW(userSession, new DB_DATA_ARCH[1] { element });
                else return await SaveDataArchDW(userSession, (DB_DATA_ARCH[])element);
            }

            if (elementType == typeof(OpLocation))
            {
                return await SaveLocation(userSession, element);
            }

            // This handler, like SaveLocationEquipment and ChangeTaskStatut, takes the element
            // before the session, unlike the others.
            if (elementType == typeof(OpMeter))
            {
                return await SaveMeter(element, userSession);
            }

            if (elementType == typeof(OpLocationEquipment))
            {
                return await SaveLocationEquipment(element, userSession);
            }

            if (elementType == typeof(TaskUsedEquipment))
            {
                return await SaveTaskUsedEquipment(userSession, element);
            }

            if (elementType == typeof(OpTask))
            {
                return await SaveTask(userSession, element);
            }
            if (elementType == typeof(TaskAttachment))
            {
                return await SaveTaskAttachment(userSession, element);
            }
            // A lone latch is wrapped in a one-item list so it goes through the same list-based
            // save as the branch below.
            if (elementType == typeof(OpTaskDataLatch))
            {
                List<OpTaskDataLatch> latches = new List<OpTaskDataLatch>();
                latches.Add(element);
                return await SaveOpTaskDataLatch(userSession, latches);
            }
            if (elementType == typeof(List<OpTaskDataLatch>))
            {
                return await SaveOpTaskDataLatch(userSession, element);
            }
            if (elementType == typeof(TaskStatusChange))
            {
                return await ChangeTaskStatut(element, userSession);
            }


            // An unhandled type, such as a plain string, returns the same tuple as null input, so
            // callers cannot tell the two cases apart.
            return (false, null, null);
        }
    }
}
