/*
 * Sends locally held records to the server through adapter objects and, for several record kinds,
 * writes the server's returned copy back into the local database. Every method follows the same
 * path: it wraps the user session in an anonymous object, obtains an adapter, awaits the adapter's
 * save call, and returns a tuple of success flag, caught exception and adapter result. Most
 * methods build the adapter by reflection from the adapter type in local settings and call it
 * through dynamic binding, so the member names are only checked at runtime. Every method catches
 * any exception and returns it in the tuple instead of throwing.
 */
using LORROTEC.Suite.Data.DB.DW;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    /// <summary>
    /// Stateless static helpers. The only shared state is the passed UserSession, whose bindings
    /// and local repository some methods change or write to.
    /// </summary>
    public class SaveOnServer
    {
        /// <summary>
        /// Saves an arbitrary object through the configured adapter. The adapter overload is picked
        /// at runtime from the runtime type of element, so any type the adapter's Save accepts
        /// works here. No result check and no local write happen.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> Save(UserSession userSession, object element)
        {
            try
            {
                // avoid timeout
                userSession.WCFBICommon.Endpoint.Binding.CloseTimeout = new TimeSpan(0, 0, 0, 30);
                // These values are set on the session's binding object itself, so they stay in
                // force for later calls that use the same binding. Sending is allowed 30 seconds,
                // while receiving is allowed 5 minutes for slow server replies.
                userSession.WCFBICommon.Endpoint.Binding.SendTimeout = new TimeSpan(0, 0, 0, 30);
                userSession.WCFBICommon.Endpoint.Binding.ReceiveTimeout = new TimeSpan(0, 0, 5, 0);

                // Adapters receive this wrapper rather than the session itself and read its
                // UserSession property through dynamic access.
                dynamic session = new
                {
                    UserSession = userSession
                };

                // CreateInstance needs a parameterless constructor. A missing type or constructor
                // throws here, and the catch block turns that into a false result.
                dynamic adapter = Activator.CreateInstance(userSession.LocalSettings.GetAdapterType);

                // Bound at runtime: if the adapter has no Save matching (element, session), a
                // binder exception is thrown and reported as a failed save. The returned value
                // must be awaitable.
                dynamic adapterObject = await adapter.Save(element, session);

                return (true, null, adapterObject);
            }
            catch (Exception exception)
            {
                // On failure the caller gets the exception and a null result. Nothing is rethrown.
                return (false, exception, null);
            }
        }

        /// <summary>
        /// Reports a client-side exception to the server as an issue record. The session is passed
        /// directly here instead of inside the wrapper object that the other methods use.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> SaveOpIssue(UserSession UserSession, MobileException exception)
        {
            try
            {
                // The adapter comes from a static factory instead of the configured adapter type,
                // so this path does not depend on LocalSettings.
                CommonExceptionAdapter adapter = CommonExceptionAdapter.GetCommonExceptionAdapter();
                return (true, null, await adapter.Save(exception.ToUIOpIssue(UserSession), UserSession));
            }
            catch (Exception exceptionLoc)
            {
                return (false, exceptionLoc, null);
            }
        }

        /// <summary>
        /// Sends a batch of data-archive rows in one adapter call, then records each row locally
        /// against the server's answer.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> SaveDataArchDW(UserSession userSession, DB_DATA_ARCH[] elementToSave)
        {
            try
            {
                // An empty array counts as saved and makes no server call, giving (true, null,
                // null). A null array throws when Length is read and is returned as a failure.
                if (elementToSave.Length <= 0)
                    return (true, null, null);

                dynamic session = new
                {
                    UserSession = userSession
                };

                // A concrete adapter is used here, so the call is bound at compile time apart from
                // the dynamic session argument.
                var adapter = new LORROTEC.Suite.UI.Business.Adapters.Communication.WCF.DATA_ARCHAdapter();

                var adapterObject = await adapter.Save(elementToSave, session);

                // Runs only after the server call succeeded. If a local write throws partway
                // through, earlier rows are already written, and the method still reports false
                // even though the server accepted the batch.
                foreach (DB_DATA_ARCH item in elementToSave)
                    userSession.UserDatabaseRepository.SaveOnWCFDataArch(item, adapterObject);

                return (true, null, adapterObject);
            }
            catch (Exception exception)
            {
                return (false, exception, null);
            }
        }

        /// <summary>
        /// Saves an action-issue attachment by handing its inner UI model to the configured
        /// adapter. The wrapper object itself is not sent.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> SaveActionIssueAttachment(UserSession userSession, ActionIssueAttachment issueAttachment)
        {
            try
            {
                dynamic session = new
                {
                    UserSession = userSession
                };

                dynamic adapter = Activator.CreateInstance(userSession.LocalSettings.GetAdapterType);

                dynamic adapterObject = await adapter.Save(issueAttachment.UIActionIssueAttachment, session);

                return (true, null, adapterObject);
            }
            catch (Exception exception)
            {
                return (false, exception, null);
            }
        }

        /// <summary>
        /// Same as the action-issue variant, but sends the opIssueAttachment member of the issue
        /// attachment.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> SaveIssueAttachment(UserSession userSession, IssueAttachment issueAttachment)
        {
            try
            {
                dynamic session = new
                {
                    UserSession = userSession
                };

                dynamic adapter = Activator.CreateInstance(userSession.LocalSettings.GetAdapterType);

                dynamic adapterObject = await adapter.Save(issueAttachment.opIssueAttachment, session);

                return (true, null, adapterObject);
            }
            catch (Exception exception)
            {
                return (false, exception, null);
            }
        }

        /// <summary>
        /// Sends a task material change chosen by ActionType, checks the server's reply, and
        /// mirrors the accepted reply into local storage.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> SaveTaskUsedEquipment(UserSession UserSession, TaskUsedEquipment item)
        {
            try
            {
                dynamic session = new
                {
                    UserSession = UserSession
                };

                dynamic adapter = Activator.CreateInstance(UserSession.LocalSettings.GetAdapterType);

                dynamic adapterObject = null;

                switch (item.ActionType)
                {
                    case ActionType.AddNew:
                        // Casting the dynamic result makes a reply of another type fail with an
                        // invalid cast, which is reported as a failed save.
                        adapterObject = (opTaskMaterial)await adapter.Save(item.UIModelOpTask, session);
                        // A null or deleted reply is turned into an exception, so the caller sees
                        // IsSaved false and the local copy is left untouched. The deleted case
                        // serialises the reply to JSON into the message.
                        if (adapterObject == null)
                            throw new Exception($"adapterObject is null in method {nameof(SaveTaskUsedEquipment)}");
                        else if (adapterObject.IsDeleted == true)
                            throw new Exception($"adapterObject is deleted in method {nameof(SaveTaskUsedEquipment)}:{Newtonsoft.Json.JsonConvert.SerializeObject(adapterObject)}");
                        // Local storage is updated only after both checks pass, so it never
                        // receives a reply that was rejected above.
                        UserSession.UserDatabaseRepository.UpdateTaskMaterialOnLocal((opTaskMaterial)adapterObject);
                        break;
                    // Close shares the Update branch. Both pass CloseEvent as a third argument, so
                    // a different adapter overload is chosen than for AddNew.
                    case ActionType.Close:
                    case ActionType.Update:
                        adapterObject = await adapter.Save(item.UIModelOpTask, session, item.CloseEvent);
                        if (adapterObject == null)
                            throw new Exception($"adapterObject is null in method {nameof(SaveTaskUsedEquipment)}");
                        else if (adapterObject.IsDeleted == true)
                            throw new Exception($"adapterObject is deleted in method {nameof(SaveTaskUsedEquipment)}:{Newtonsoft.Json.JsonConvert.SerializeObject(adapterObject)}");
                        UserSession.UserDatabaseRepository.UpdateTaskMaterialOnLocal((opTaskMaterial)adapterObject);
                        break;
                    // Any other ActionType makes no server call and still returns (true, null,
                    // null). Callers cannot tell this apart from a real save except by the null
                    // result.
                    default:
                        break;
                }

                return (true, null, adapterObject);
            }
            catch (Exception exception)
            {
                return (false, exception, null);
            }
        }

        /// <summary>
        /// Same flow as task materials, for task attachments. The reply is also rejected when its
        /// nested OpTaskAttachment is marked deleted.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> SaveTaskAttachment(UserSession UserSession, TaskAttachment item)
        {
            try
            {
                dynamic session = new
                {
                    UserSession = UserSession
                };

                dynamic adapter = Activator.CreateInstance(UserSession.LocalSettings.GetAdapterType);

                dynamic adapterObject = null;

                switch (item.ActionType)
                {
                    case ActionType.AddNew:
                        adapterObject = (opTaskAttachment)await adapter.Save(item.UIModelOpTaskAttachment, session);
                        if (adapterObject == null)
                            throw new Exception($"adapterObject is null in method {nameof(SaveTaskAttachment)}");
                        else if (adapterObject.IsDeleted == true || adapterObject.OpTaskAttachment.IsDeleted == true)
                            throw new Exception($"adapterObject is deleted in method {nameof(SaveTaskAttachment)}:{Newtonsoft.Json.JsonConvert.SerializeObject(adapterObject)}");
                        UserSession.UserDatabaseRepository.UpdateTaskAttachmentOnLocal((opTaskAttachment)adapterObject);
                        break;
                    case ActionType.Close:
                    case ActionType.Update:
                        adapterObject = await adapter.Save(item.UIModelOpTaskAttachment, session, item.CloseEvent);
                        if (adapterObject == null)
                            throw new Exception($"adapterObject is null in method {nameof(SaveTaskAttachment)}");
                        else if (adapterObject.IsDeleted == true || adapterObject.OpTaskAttachment.IsDeleted == true)
                            throw new Exception($"adapterObject is deleted in method {nameof(SaveTaskAttachment)}:{Newtonsoft.Json.JsonConvert.SerializeObject(adapterObject)}");
                        UserSession.UserDatabaseRepository.UpdateTaskAttachmentOnLocal((opTaskAttachment)adapterObject);
                        break;
                    default:
                        break;
                }

                return (true, null, adapterObject);
            }
            catch (Exception exception)
            {
                return (false, exception, null);
            }
        }

        /// <summary>
        /// Saves the OpTask item itself rather than an inner UI model. The reply is rejected if the
        /// task or its RecTechnician is deleted.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> SaveTask(UserSession UserSession, OpTask item)
        {
            try
            {
                dynamic session = new
                {
                    UserSession = UserSession
                };

                dynamic adapter = Activator.CreateInstance(UserSession.LocalSettings.GetAdapterType);

                dynamic adapterObject = null;

                switch (item.ActionType)
                {
                    case ActionType.AddNew:
                        adapterObject = (opTask)await adapter.Save(item, session);
                        if (adapterObject == null)
                            throw new Exception($"adapterObject is null in method {nameof(SaveTask)}");
                        else if (adapterObject.IsDeleted == true || adapterObject.RecTechnician.IsDeleted == true)
                            throw new Exception($"adapterObject is deleted in method {nameof(SaveTask)}:{Newtonsoft.Json.JsonConvert.SerializeObject(adapterObject)}");
                        // The CreateOrUpdate call lets a task that is new to the server also be
                        // inserted locally, using the server's copy and its server-side values.
                        UserSession.UserDatabaseRepository.CreateOrUpdateTaskOnLocal((opTask)adapterObject);
                        break;
                    case ActionType.Close:
                    case ActionType.Update:
                        // For Close and Update, CloseEvent goes as a third argument. For example,
                        // a task with ActionType.Close takes this path, not the AddNew one.
                        adapterObject = await adapter.Save(item, session, item.CloseEvent);
                        if (adapterObject == null)
                            throw new Exception($"adapterObject is null in method {nameof(SaveTask)}");
                        else if (adapterObject.IsDeleted == true || adapterObject.RecTechnician.IsDeleted == true)
                            throw new Exception($"adapterObject is deleted in method {nameof(SaveTask)}:{Newtonsoft.Json.JsonConvert.SerializeObject(adapterObject)}");
                        UserSession.UserDatabaseRepository.CreateOrUpdateTaskOnLocal((opTask)adapterObject);
                        break;
                    default:
                        break;
                }

                return (true, null, adapterObject);
            }
            catch (Exception exception)
            {
                return (false, exception, null);
            }
        }

        /// <summary>
        /// Sends task data latches as one batch. It does not check the reply and writes nothing
        /// locally.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> SaveOpTaskDataLatch(UserSession UserSession, List<OpTaskDataLatch> opTaskDataLatches)
        {
            try
            {
                // An empty list returns success without a server call. A null list throws on Count
                // and is reported as a failure.
                if (opTaskDataLatches.Count <= 0)
                    return (true, null, null);

                // The adapter takes UI model objects, so each wrapper is unpacked into its
                // UIModelOpTaskDataLatch before the batch is sent as an array.
                List<UIModel.CORE.OpTaskDataLatch> UIModelOpTaskDataLatches = new List<UIModel.CORE.OpTaskDataLatch>();

                foreach (OpTaskDataLatch item in opTaskDataLatches)
                    UIModelOpTaskDataLatches.Add(item.UIModelOpTaskDataLatch);

                dynamic session = new
                {
                    UserSession = UserSession
                };

                var adapter = new LORROTEC.Suite.UI.Business.Adapters.Communication.WCF.OpTaskDataLatchAdapter();

                var adapterObject = await adapter.Save(UIModelOpTaskDataLatches.ToArray(), session);

                return (true, null, adapterObject);
            }
            catch (Exception exception)
            {
                return (false, exception, null);
            }
        }

        /// <summary>
        /// Saves a location through the adapter's SaveLocation. Only AddNew and Update are handled,
        /// so a Close action falls to default and returns success without a server call.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> SaveLocation(UserSession UserSession, OpLocation item)
        {
            try
            {
                dynamic session = new
                {
                    UserSession = UserSession
                };

                dynamic adapter = Activator.CreateInstance(UserSession.LocalSettings.GetAdapterType);

                dynamic adapterObject = null;

                switch (item.ActionType)
                {
                    case ActionType.AddNew:
                        adapterObject = (opLocation)await adapter.SaveLocation(item, session);
                        if (adapterObject == null)
                            throw new Exception($"adapterObject is null in method {nameof(SaveLocation)}");
                        else if (adapterObject.IsDeleted == true || adapterObject.mFlgState == 2)
                            throw new Exception($"adapterObject is deleted in method {nameof(SaveLocation)}:{Newtonsoft.Json.JsonConvert.SerializeObject(adapterObject)}");
                        UserSession.UserDatabaseRepository.UpdateLocationOnLocal((opLocation)adapterObject);
                        break;
                    case ActionType.Update:
                        // Unlike tasks, Update calls the same two-argument SaveLocation as AddNew
                        // and sends no close event.
                        adapterObject = await adapter.SaveLocation(item, session);
                        if (adapterObject == null)
                            throw new Exception($"adapterObject is null in method {nameof(SaveLocation)}");
                        else if (adapterObject.IsDeleted == true || adapterObject.mFlgState == 2)
                            throw new Exception($"adapterObject is deleted in method {nameof(SaveLocation)}:{Newtonsoft.Json.JsonConvert.SerializeObject(adapterObject)}");
                        UserSession.UserDatabaseRepository.UpdateLocationOnLocal((opLocation)adapterObject);
                        break;
                    default:
                        break;
                }

                return (true, null, adapterObject);
            }
            catch (Exception exception)
            {
                return (false, exception, null);
            }
        }

        /// <summary>
        /// Saves a meter, with the same AddNew/Update handling and rejection rules as SaveLocation.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> SaveMeter(UserSession UserSession, OpMeter item)
        {
            try
            {
                // This changes the send timeout on the data-archiving binding, not on the common
                // binding set in Save, and the change stays on that binding after the method
                // returns.
                UserSession.WCFBIDataArchiving.Endpoint.Binding.SendTimeout = new TimeSpan(0, 0, 0, 30);
                dynamic session = new
                {
                    UserSession = UserSession
                };

                dynamic adapter = Activator.CreateInstance(UserSession.LocalSettings.GetAdapterType);

                dynamic adapterObject = null;

                switch (item.ActionType)
                {
                    case ActionType.AddNew:
                        adapterObject = (opMeter)await adapter.SaveMeter(item, session);
                        if (adapterObject == null)
                            throw new Exception($"adapterObject is null in method {nameof(SaveMeter)}");
                        else if (adapterObject.IsDeleted == true || adapterObject.mFlgState == 2)
                            throw new Exception($"adapterObject is deleted in method {nameof(SaveMeter)}:{Newtonsoft.Json.JsonConvert.SerializeObject(adapterObject)}");
                        UserSession.UserDatabaseRepository.UpdateMeterOnLocal((opMeter)adapterObject);
                        break;
                    case ActionType.Update:
                        adapterObject = await adapter.SaveMeter(item, session);
                        if (adapterObject == null)
                            throw new Exception($"adapterObject is null in method {nameof(SaveMeter)}");
                        else if (adapterObject.IsDeleted == true || adapterObject.mFlgState == 2)
                            throw new Exception($"adapterObject is deleted in method {nameof(SaveMeter)}:{Newtonsoft.Json.JsonConvert.SerializeObject(adapterObject)}");
                        UserSession.UserDatabaseRepository.UpdateMeterOnLocal((opMeter)adapterObject);
                        break;
                    default:
                        break;
                }

                return (true, null, adapterObject);
            }
            catch (Exception exception)
            {
                return (false, exception, null);
            }
        }

        /// <summary>
        /// Saves the link between a location and its equipment. The rejection check looks at the
        /// nested OpLocation's mFlgState instead of the reply's own flag.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> SaveLocationEquipment(UserSession UserSession, OpLocationEquipment item)
        {
            try
            {
                dynamic session = new
                {
                    UserSession = UserSession
                };

                dynamic adapter = Activator.CreateInstance(UserSession.LocalSettings.GetAdapterType);

                dynamic adapterObject = null;

                switch (item.ActionType)
                {
                    case ActionType.AddNew:
                        adapterObject = (opLocationEquipment)await adapter.SaveOpLocationEquipment(item, session);
                        if (adapterObject == null)
                            throw new Exception($"adapterObject is null in method {nameof(SaveLocationEquipment)}");
                        else if (adapterObject.IsDeleted == true || adapterObject.OpLocation.mFlgState == 2)
                            throw new Exception($"adapterObject is deleted in method {nameof(SaveLocationEquipment)}:{Newtonsoft.Json.JsonConvert.SerializeObject(adapterObject)}");
                        UserSession.UserDatabaseRepository.UpdateLocationEquipmentOnLocal((opLocationEquipment)adapterObject);
                        break;
                    case ActionType.Update:
                        adapterObject = await adapter.SaveOpLocationEquipment(item, session);
                        if (adapterObject == null)
                            throw new Exception($"adapterObject is null in method {nameof(SaveLocationEquipment)}");
                        else if (adapterObject.IsDeleted == true || adapterObject.OpLocation.mFlgState == 2)
                            throw new Exception($"adapterObject is deleted in method {nameof(SaveLocationEquipment)}:{Newtonsoft.Json.JsonConvert.SerializeObject(adapterObject)}");
                        UserSession.UserDatabaseRepository.UpdateLocationEquipmentOnLocal((opLocationEquipment)adapterObject);
                        break;
                    default:
                        break;
                }

                return (true, null, adapterObject);
            }
            catch (Exception exception)
            {
                return (false, exception, null);
            }
        }

        /// <summary>
        /// Pushes only a task's status change, without looking at ActionType, so it runs on every
        /// call.
        /// </summary>
        public static async Task<(bool IsSaved, Exception Exception, dynamic AdapterObject)> ChangeTaskStatut(UserSession UserSession, TaskStatusChange taskStatusChange)
        {
            try
            {
                dynamic session = new
                {
                    UserSession = UserSession
                };

                dynamic adapter = Activator.CreateInstance(UserSession.LocalSettings.GetAdapterType);

                // Only a tuple of the task's Id, TaskStatus and CodePackageKey is sent, not the
                // whole task.
                dynamic adapterObject = await adapter.ChangeTaskStatut((taskStatusChange.UIModelOpTask.Id, taskStatusChange.UIModelOpTask.TaskStatus, taskStatusChange.UIModelOpTask.CodePackageKey), session);

                // The server's reply replaces the local task copy directly. There are no null or
                // deleted checks, unlike SaveTask.
                UserSession.UserDatabaseRepository.CreateOrUpdateTaskOnLocal((opTask)adapterObject);

                return (true, null, adapterObject);
            }
            catch (Exception exception)
            {
                return (false, exception, null);
            }
        }
    }
}
