using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Components.Custom;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Threading.Tasks;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    /// <summary>
    /// The two queued task items that have no MobileDataProvider-based upload in the other pieces:
    /// the equipment used on a task and a file attached to a task.
    /// </summary>
    public partial class SaveOnServer
    {
        /// <summary>
        /// Sends the equipment used on one task. A task created offline is sent under its server id
        /// once its mapping exists. The result on success is the task returned by the server.
        /// </summary>
        public async static Task<(bool success, Exception e, object result)> SaveTaskUsedEquipment(UserSession UserSession, TaskUsedEquipment item)
        {
            // Kept so that a failed call leaves the queued item with its local id.
            int oldTaskID = item.ID_TASK;
            try
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params("SaveTaskUsedEquipment"));

                if (item.ID_TASK < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, item.ID_TASK, ReferenceType.TASK, out long IdDestination))
                {
                    item.ID_TASK = (int)IdDestination;
                }

                // Equipment that points at a meter or location created offline is sent with the
                // server ids, the same way SaveLocationEquipment does.
                if (item.equipment != null)
                {
                    foreach (OpLocationEquipment equipment in item.equipment)
                    {
                        if (equipment == null)
                            continue;
                        if (equipment.ID_METER.HasValue && equipment.ID_METER < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, equipment.ID_METER.Value, ReferenceType.Meter, out long idMeter))
                            equipment.ID_METER = idMeter;
                        if (equipment.ID_LOCATION.HasValue && equipment.ID_LOCATION < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, equipment.ID_LOCATION.Value, ReferenceType.Location, out long idLocation))
                            equipment.ID_LOCATION = idLocation;
                    }
                }

                OpTask taskOnServer = UserSession.MobileDataProvider.SaveTaskUsedEquipment(item.ID_TASK, item.equipment);

                // A null reply is a failure without an exception.
                if (taskOnServer == null)
                {
                    item.ID_TASK = oldTaskID;
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, default(Exception), default(object));
                }

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);
                return (true, default(Exception), taskOnServer);
            }
            catch (Exception e)
            {
                if (item != null)
                    item.ID_TASK = oldTaskID;

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                return (false, e, default(object));
            }
        }

        /// <summary>
        /// Uploads one file attached to a task (e.g. a photo or a report), under the task's server
        /// id when the task was created offline. The result on success is the stored file.
        /// </summary>
        public async static Task<(bool success, Exception e, object result)> SaveTaskAttachment(UserSession UserSession, TaskAttachment item)
        {
            try
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params("SaveTaskAttachment"));

                // Nothing to send is a failure without an exception.
                if (item.FileByte == null || item.FileByte.Length == 0)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, default(Exception), default(object));
                }

                // Only the id sent changes; the queued item keeps its local id.
                int idTask = item.IdTask;
                if (idTask < 0 && MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, idTask, ReferenceType.TASK, out long IdDestination))
                {
                    idTask = (int)IdDestination;
                }

                OpFile file = new OpFile()
                {
                    // FileName carries the extension (e.g. "report.Pdf").
                    PhysicalFileName = item.FileName,
                    FileBytes = item.FileByte,
                    Size = item.FileByte.Length,
                    Description = item.Description,
                    InsertDate = DateTime.Now
                };

                OpFile fileOnServer = UserSession.MobileDataProvider.SaveTaskAttachment(idTask, file);

                if (fileOnServer == null)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, default(Exception), default(object));
                }

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);
                return (true, default(Exception), fileOnServer);
            }
            catch (Exception e)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                return (false, e, default(object));
            }
        }
    }
}
