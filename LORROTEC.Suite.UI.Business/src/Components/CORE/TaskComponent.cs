/*
 * Provides static helpers for field-service tasks: status checks, a suspension-reason text, a
 * payment-type check, rebuilding a task's used equipment with its warehouse records, and a long
 * set of step writers. TaskDataLatch is the single writer under every step method. It saves one
 * OpTaskData row through the IDataProvider and appends the saved row to task.DataList, so later
 * calls in the same step see it. Nearly every step method first writes a timestamp row of type
 * 22559 without an index, which picks the next free index. It then writes its detail rows with
 * that same index, and readers group a step's rows by it. The class keeps no state of its own;
 * everything lives in the passed OpTask and the data provider. The call order therefore matters:
 * the timestamp row must come first, because its Index is what the other rows reuse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    /// <summary>
    /// Every member is static and gets the data provider and task as arguments, so calls for
    /// different tasks share nothing through this class.
    /// </summary>
    public class TaskComponent : BaseComponent
    {
        /// <summary>
        /// These statuses need the fitter's visit date. A new list is built on every call, so
        /// callers can change it without side effects.
        /// </summary>
        public static List<OpTaskStatus.Enum> GetStatusesThatRequiresFitterVisitDate()
        {
            // Five statuses are listed. Membership is all that callers use, so the order here has
            // no effect.
            return new List<OpTaskStatus.Enum>
            {
                OpTaskStatus.Enum.TaskStatus_Closed,
                OpTaskStatus.Enum.TaskStatus_Completed,
                OpTaskStatus.Enum.TaskStatus_NotCompletedDoneByOffice,
                OpTaskStatus.Enum.TaskStatus_NotCompletedEntryRefused,
                OpTaskStatus.Enum.TaskStatus_NotCompletedNoEntry,
            };
        }

        /// <summary>
        /// Returns true only for the five statuses in the list above. For example,
        /// TaskStatus_Completed gives true, and any status not listed gives false.
        /// </summary>
        public static bool StatusRequiresFitterVisitDate(OpTaskStatus.Enum status)
        {
            // Each call builds a new list and then copies it to an array for the In check. Nothing
            // is cached between calls.
            return status.In(GetStatusesThatRequiresFitterVisitDate().ToArray());
        }

        /// <summary>
        /// 0 and 1 map to resource texts; any other value gives an empty string.
        /// </summary>
        public static string GetTaskSuspensionReasonText(int idTaskSuspensionReason)
        {
            // Every branch of the switch assigns result, so the value is always set before the
            // return.
            string result;
            switch (idTaskSuspensionReason)
            {
                // Only the exact values 0 and 1 map to a text. There is no range check and no
                // mapping beyond these two.
                case 0:
                    result = ResourcesText.ClientFault;
                    break;
                case 1:
                    result = ResourcesText.VelviraFault;
                    break;
                // Any other number falls through to here. For example, 2 or -1 returns
                // string.Empty, which callers cannot tell apart from a resource text that is
                // itself empty.
                default:
                    result = string.Empty;
                    break;
            }

            return result;
        }

        /// <summary>
        /// task, task.Distributor and its DataList are used without null checks. For example, with
        /// a payment type whose number is 2, a type-17601 row holding either the number 2 or the
        /// string "2" makes this return true.
        /// </summary>
        public static bool IsTaskPaymentTypeAvailable(OpTask task, TaskPaymentPartType type)
        {
            // A payment type counts as available when the distributor has a data row of type 17601
            // whose value converts to that type's number. Rows with a null value are skipped, but
            // a value that cannot be converted throws.
            return task.Distributor.DataList.Exists(d => d.IdDataType == 17601 && d.Value != null && Convert.ToInt32(d.Value) == (int)type);
        }

        /// <summary>
        /// Rebuilds the location's current meters and devices from equipment and saves the change
        /// for each location involved. Unless skipDepositoryElement is set, it also closes open
        /// warehouse records for each device and opens new ones. Throws when the task or its
        /// location is missing.
        /// </summary>
        public static OpTask OpxChangeTaskUsedEquipment(IDataProvider dataProvider, OpTask retVal, List<OpLocationEquipment> equipment, bool skipDepositoryElement, OpOperator loggedOperator = null)
        {
            // The task is checked before anything else is touched, so a null task throws before
            // any provider call or log entry.
            if (retVal == null)
                throw new Exception(String.Format(DescrComponent.GetResource("TaskDoesNotExists_0_", loggedOperator), "<null>"));

            // UsedEquipment and the location's current lists are reset first, so the result shows
            // only this call's equipment.
            retVal.UsedEquipment = new List<OpDepositoryElement>();

            // The location is loaded fresh from the provider and replaces whatever Location the
            // task carried. Every list set below therefore belongs to this new copy.
            retVal.Location = dataProvider.GetLocation((long)retVal.IdLocation);
            if (retVal.Location == null)
                throw new Exception(String.Format(DescrComponent.GetResource("LocationDoesNotExists_0_", loggedOperator), retVal.IdLocation));

            retVal.Location.CurrentDevices = new List<OpDevice>();
            retVal.Location.CurrentMeters = new List<OpMeter>();

            // A null equipment list is treated as empty. The location change still runs for no
            // location, and no warehouse work is done.
            equipment = equipment ?? new List<OpLocationEquipment>();

            // Each incoming entry is logged before anything is grouped or saved. Missing ids are
            // written as "<null>", and times use the yyyy-MM-dd HH:mm:ss form.
            foreach (OpLocationEquipment e in equipment)
            {
                Log(EventID.Forms.LocationEquipment, e.IdLocationEquipment, e.IdLocation.HasValue ? e.IdLocation.ToString() : "<null>", e.IdMeter.HasValue ? e.IdMeter.ToString() : "<null>", e.SerialNbr.HasValue ? e.SerialNbr.ToString() : "<null>", e.StartTime.ToString("yyyy-MM-dd HH:mm:ss"), e.EndTime.HasValue ? e.EndTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "<null>");
            }

            // All device types are read once and keyed by id, even when skipDepositoryElement is
            // set. The warehouse loop later looks up each device's type here.
            Dictionary<int, OpDeviceType> deviceTypes = dataProvider.GetAllDeviceType(false, IsolationLevel.ReadUncommitted, 0).ToDictionary(k => k.IdDeviceType);

            // Each entry must have IdLocation set, because .Value throws otherwise. The task's own
            // location uses the loaded retVal.Location, so meters and devices added below land on
            // the object that is returned. Any other location gets a bare OpLocation with only its
            // id.
            Dictionary<OpLocation, List<OpLocationEquipment>> byLocation = equipment.GroupBy(x => x.IdLocation.Value).ToDictionary(k =>
                {
                    // A group whose key equals the task's location id reuses the loaded
                    // retVal.Location. Every other key gets its own new OpLocation.
                    if (k.Key != retVal.IdLocation)
                        return new OpLocation { IdLocation = k.Key };
                    return retVal.Location;
                }, v => v.ToList());

            // Equipment is reset before the loop, so it holds only the change results for the
            // task's location from this call.
            retVal.Location.Equipment = new List<OpLocationEquipment>();

            // Only the location object is passed to the change call. The data that reaches it is
            // therefore just the CurrentMeters and CurrentDevices lists filled below. For example,
            // entries at locations 10 (the task's own) and 20 give two change calls, and the call
            // for 20 gets a bare location with only its id.
            foreach (KeyValuePair<OpLocation, List<OpLocationEquipment>> locationGroup in byLocation)
            {
                // Fields of an entry other than IdMeter, SerialNbr and OpState are not copied into
                // these objects. An entry with neither a meter nor a serial number adds nothing to
                // its location.
                foreach (OpLocationEquipment e in locationGroup.Value)
                {
                    // An entry with both a meter and a serial number is added twice: as a meter
                    // holding the device, and as a device holding the meter. Each side then lists
                    // the other.
                    if (e.IdMeter != null)
                    {
                        // The meter is built from the entry's ids and is not loaded from the
                        // provider. Only its id, state and linked device are set.
                        OpMeter m = new OpMeter();
                        m.IdMeter = e.IdMeter.Value;
                        if (e.SerialNbr != null)
                        {
                            OpDevice d = new OpDevice();
                            d.SerialNbr = e.SerialNbr.Value;
                            d.OpState = e.OpState;
                            m.CurrentDevices.Add(d);
                        }
                        m.OpState = e.OpState;
                        locationGroup.Key.CurrentMeters.Add(m);
                    }
                    // An entry with only a serial number yields just a device, and an entry with
                    // only a meter yields just a meter.
                    if (e.SerialNbr != null)
                    {
                        OpDevice d = new OpDevice();
                        d.SerialNbr = e.SerialNbr.Value;
                        if (e.IdMeter != null)
                        {
                            OpMeter m = new OpMeter();
                            m.IdMeter = e.IdMeter.Value;
                            m.OpState = e.OpState;
                            d.CurrentMeters.Add(m);
                        }
                        d.OpState = e.OpState;
                        locationGroup.Key.CurrentDevices.Add(d);
                    }
                }

                // The change result is collected only for the task's own location. Equipment
                // returned for other locations is saved but not kept on retVal.
                List<OpLocationEquipment> changedEquipment = LocationEquipmentComponent.ChangeLocationEquipmentForLocation(dataProvider, locationGroup.Key, loggedOperator);
                // A null result from the change call is skipped, so Equipment then stays empty for
                // that location.
                if (changedEquipment != null)
                    retVal.Location.Equipment.AddRange(changedEquipment.Where(x => x.IdLocation == retVal.IdLocation));
            }

            // When skipDepositoryElement is true the method returns after the location changes.
            // UsedEquipment is then the empty list set at the start.
            if (!skipDepositoryElement)
            {
                // Duplicate serial numbers are removed for the queries only. The loop below still
                // goes over every equipment entry.
                var devicesSn = equipment.Where(x => x.SerialNbr.HasValue).Select(x => x.SerialNbr.Value).Distinct().ToArray();

                // With no serial numbers in the equipment, no warehouse or device query runs and
                // nothing is saved here.
                if (devicesSn != null && devicesSn.Length > 0)
                {
                    // All devices for the serial numbers are fetched in one call and keyed by
                    // serial number, so each lookup in the loop is an in-memory read.
                    Dictionary<long, OpDevice> devices = dataProvider.GetDeviceFilter(false, false, false, devicesSn).ToDictionary(k => k.SerialNbr);

                    // Only records whose END_DATE is null are fetched, grouped by serial number.
                    // Rows with no serial number are dropped. A serial number with no open record
                    // simply has no key in the dictionary.
                    Dictionary<long, List<OpDepositoryElement>> dElements = dataProvider.GetDepositoryElementFilter(false, false, null, null, null, null, null, null, null, devicesSn, null, null, null, null, null, null, null, null, null, "[END_DATE] IS NULL").Where(x => x.SerialNbr != null).GroupBy(x => x.SerialNbr.Value).ToDictionary(k => k.Key, v => v.ToList());

                    // The loop goes over all entries, yet the lookups below read SerialNbr.Value
                    // and devices[...]. An entry without a serial number, or with a serial number
                    // not returned by GetDeviceFilter, throws.
                    foreach (OpLocationEquipment e in equipment)
                    {
                        // For example, serial number 1001 with two open records has both closed,
                        // then gets one new record, so UsedEquipment gains three entries for it.
                        // If the same serial number appears in two equipment entries, the second
                        // pass closes and lists those same two records again and creates a second
                        // new record.
                        if (dElements.ContainsKey(e.SerialNbr.Value))
                        {
                            // Each open warehouse record for the serial number is closed at the
                            // current time and saved, then listed in UsedEquipment next to the new
                            // record.
                            foreach (OpDepositoryElement el in dElements[e.SerialNbr.Value])
                            {
                                // The closing time comes from the provider's local DateTimeNow,
                                // which is the same clock used for the new record's StartDate
                                // below. The two reads are separate, though.
                                el.EndDate = dataProvider.DateTimeNow;
                                dataProvider.SaveDepositoryElement(el);
                                retVal.UsedEquipment.Add(el);
                            }
                        }

                        // The device object from the query is changed in place. Its new state is
                        // saved only after its warehouse element has been saved.
                        OpDevice d = devices[e.SerialNbr.Value];
                        // The device type is needed for IdDeviceTypeClass below. A device whose
                        // type id is missing from the loaded types throws here.
                        d.DeviceType = deviceTypes[d.IdDeviceType];
                        // A device counts as installed only when it is new and placed at the
                        // task's own location. Removed entries, and entries for other locations,
                        // go back to stock.
                        if (e.OpState == OpChangeState.New && e.IdLocation == retVal.IdLocation)
                        {
                            // The state set here is copied into the warehouse element below, so
                            // the device and its element always carry the same state type.
                            d.IdDeviceStateType = (int)DeviceStateType.Value.MtInstalled;
                        }
                        else
                        {
                            d.IdDeviceStateType = (int)DeviceStateType.Value.MtInStock;
                        }

                        // The element has no id until SaveDepositoryElement assigns one further
                        // down.
                        OpDepositoryElement de = new OpDepositoryElement();
                        // An installed element is tied to the task, and a returned element to the
                        // location the equipment came from. The same rule drives the device state
                        // above.
                        if (e.OpState == OpChangeState.New && e.IdLocation == retVal.IdLocation)
                        {
                            // Only one of IdTask and IdLocation is set in each branch, so the
                            // element is tied either to the task or to the location it came from.
                            de.IdTask = retVal.IdTask;
                            de.Removed = false;
                        }
                        else
                        {
                            de.IdLocation = e.IdLocation;
                            de.Removed = true;
                        }
                        
                        // The device's article must exist; without it this throws, after earlier
                        // elements may already have been saved.
                        OpArticle a = DepositoryComponent.GetArticleForDevice(dataProvider, d.SerialNbr);

                        if (a == null)
                            throw new Exception(String.Format(DescrComponent.GetResource("ArticleNotFoundForDevice_0_", loggedOperator), d.SerialNbr));

                        // The element takes its article, type class, state and serial number from
                        // the device and its article, and is always marked as not ordered.
                        de.IdArticle = a.IdArticle;
                        de.IdDeviceTypeClass = d.DeviceType.IdDeviceTypeClass;
                        de.IdDeviceStateType = d.IdDeviceStateType;
                        de.SerialNbr = d.SerialNbr;
                        // StartDate is read from the provider clock again here. It can differ
                        // slightly from the EndDate set on the closed records above.
                        de.StartDate = dataProvider.DateTimeNow;
                        de.Ordered = false;

                        Log(EventID.Forms.DepositoryElement, de.IdDepositoryElement, de.IdLocation.HasValue ? de.IdLocation.ToString() : "<null>", de.IdTask.HasValue ? de.IdTask.ToString() : "<null>", de.IdPackage.HasValue ? de.IdPackage.ToString() : "<null>", de.IdArticle, de.IdDeviceTypeClass, de.IdDeviceStateType, de.SerialNbr.HasValue ? de.SerialNbr.ToString() : "<null>", de.StartDate.ToString("yyyy-MM-dd HH:mm:ss"), de.EndDate.HasValue ? de.EndDate.Value.ToString("yyyy-MM-dd HH:mm:ss") : "<null>", de.REMOVED, de.Ordered, de.Accepted != null ? de.Accepted.ToString() : "<null>", "-", de.ExternalSn, de.IdReference.HasValue ? de.IdReference.ToString() : "<null>");

                        // The first log shows the element before it is saved, with no id yet. The
                        // second log, after the save, shows the id that was assigned.
                        de.IdDepositoryElement = dataProvider.SaveDepositoryElement(de);

                        Log(EventID.Forms.DepositoryElement, de.IdDepositoryElement, de.IdLocation.HasValue ? de.IdLocation.ToString() : "<null>", de.IdTask.HasValue ? de.IdTask.ToString() : "<null>", de.IdPackage.HasValue ? de.IdPackage.ToString() : "<null>", de.IdArticle, de.IdDeviceTypeClass, de.IdDeviceStateType, de.SerialNbr.HasValue ? de.SerialNbr.ToString() : "<null>", de.StartDate.ToString("yyyy-MM-dd HH:mm:ss"), de.EndDate.HasValue ? de.EndDate.Value.ToString("yyyy-MM-dd HH:mm:ss") : "<null>", de.REMOVED, de.Ordered, de.Accepted != null ? de.Accepted.ToString() : "<null>", "-", de.ExternalSn, de.IdReference.HasValue ? de.IdReference.ToString() : "<null>");

                        // The new element is added after any records it closed, so UsedEquipment
                        // lists the closed records of a serial number first and its new element
                        // after them.
                        retVal.UsedEquipment.Add(de);

                        // The device is saved after its warehouse element, and a state-history
                        // entry is then added from the updated device.
                        dataProvider.SaveDevice(d, false);

                        // The history entry is built after SaveDevice, so it records the state
                        // that was just saved.
                        DeviceComponent.AddStateHistory(dataProvider, d);
                    }
                }
            }

            // The same task instance that was passed in is returned, now changed. Callers holding
            // the original reference already see UsedEquipment and Location.
            return retVal;
        }

        /// <summary>
        /// Writes one task data row and also adds it to task.DataList, so later calls in the same
        /// step see it. Returns null and saves nothing when task is null; callers that then read
        /// taskData.Index would throw.
        /// </summary>
        public static OpTaskData TaskDataLatch(IDataProvider dataProvider, OpTask task, long idDataType, object value, int? indexNbr = null, int? firstIndexNbr = null)
        {
            // td stays null when no task is given, which is the null return the summary describes.
            OpTaskData td = null;
            if (task != null)
            {
                // The row is tied to the task by IdTask and to its meaning by idDataType. Index
                // decides which step it belongs to.
                td = new OpTaskData();
                td.IdTask = task.IdTask;
                td.IdDataType = idDataType;
                // Without an explicit index the next free index for this data type is used. Rows
                // for that type are loaded from the data provider first, but only when none are
                // cached, so GetNextIndex does not start over at the first index for a type that
                // already has stored rows.
                if (indexNbr == null)
                {
                    if (!task.DataList.Exists(d => d.IdDataType == idDataType))
                    {
                        // This load runs only when no index is passed and the cache has no row of
                        // this type yet. Detail rows always pass an index, so they never trigger
                        // it.
                        task.DataList.AddRange(dataProvider.GetTaskDataFilter(true, false, null, new[] {task.IdTask}, new[] {idDataType}));
                    }
                    // Only the timestamp rows and calls without an index reach this. Because the
                    // timestamp type 22559 is shared by every step, each new step gets an index
                    // after all earlier steps of this task.
                    td.Index = task.DataList.GetNextIndex(idDataType);
                }
                else
                {
                    // An explicit index is used as given, even when rows of this type already use
                    // it. This is what lets a step's detail rows share the timestamp's index.
                    td.Index = indexNbr.Value;
                }
                // firstIndexNbr only raises the index and never lowers it. For example, next index
                // 2 with firstIndexNbr 5 gives 5, and next index 7 with firstIndexNbr 5 stays 7.
                if (firstIndexNbr != null && td.Index < firstIndexNbr)
                {
                    td.Index = firstIndexNbr.GetValueOrDefault();
                }

                // The value is stored as the passed object without conversion. Its stored form
                // depends on SaveTaskData.
                td.Value = value;

                // The saved row's id is kept on td so the cached copy matches what was stored.
                td.IdTaskData = dataProvider.SaveTaskData(td);

                // The cached row is marked Delete after it has been saved. Any code that later
                // persists task.DataList by OpState treats these rows that way, not as new rows.
                td.OpState = OpChangeState.Delete;

                // The row is cached only after a successful save. If SaveTaskData throws,
                // task.DataList stays unchanged.
                task.DataList.Add(td);
            }

            return td;
        }

        /// <summary>
        /// A step is recorded as one timestamp row of type 22559 and then detail rows that share
        /// its index. Readers pair the detail rows with their step by that index, so every detail
        /// call has to pass taskData.Index.
        /// </summary>
        public static void TaskProceedDepositoryStepLatch(IDataProvider dataProvider, OpTask task, long? idArticle, long? serialNbr, string externalSn, bool installed, DateTime? timeStamp)
        {
            // The timestamp row is written first because it picks the next free index for the
            // step. A caller's timeStamp is stored as given, and only a missing one falls back to
            // the provider's UTC now.
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);

            // A serial number with no article id, or with article id 0, is resolved to its article
            // here. If no article is found, a is null and the next line throws.
            if (serialNbr != null && (idArticle == null || idArticle == 0))
            {
                OpArticle a = DepositoryComponent.GetArticleForDevice(dataProvider, serialNbr.Value);
                // The article found for the serial number replaces the missing or zero id, so the
                // article row below is written with it.
                idArticle = a.IdArticle;
            }
            // When both idArticle and serialNbr are null, no article row is written and only the
            // serial or external-serial row follows the timestamp.
            if (idArticle != null)
                TaskDataLatch(dataProvider, task, 22558, idArticle.Value, taskData.Index);
            // A known serial number is stored as a number under 22556 (installed) or 22554
            // (removed). Otherwise the external serial string is stored under 22557 or 22555.
            if (serialNbr != null)
            {
                if (installed)
                    TaskDataLatch(dataProvider, task, 22556, serialNbr, taskData.Index);
                else
                    TaskDataLatch(dataProvider, task, 22554, serialNbr, taskData.Index);
            }
            else
            {
                if (installed)
                    TaskDataLatch(dataProvider, task, 22557, externalSn, taskData.Index);
                else
                    TaskDataLatch(dataProvider, task, 22555, externalSn, taskData.Index);
            }
        }

        /// <summary>
        /// Same as the overload above, but no article row is written.
        /// </summary>
        public static void TaskProceedDepositoryStepLatch(IDataProvider dataProvider, OpTask task, long? serialNbr, string externalSn, bool installed, DateTime? timeStamp)
        {
            // This overload never looks up an article, so it has no path that throws on a missing
            // article.
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);

            if (serialNbr != null)
            {
                if (installed)
                    TaskDataLatch(dataProvider, task, 22556, serialNbr, taskData.Index);
                else
                    TaskDataLatch(dataProvider, task, 22554, serialNbr, taskData.Index);
            }
            else
            {
                if (installed)
                    TaskDataLatch(dataProvider, task, 22557, externalSn, taskData.Index);
                else
                    TaskDataLatch(dataProvider, task, 22555, externalSn, taskData.Index);
            }
        }

        /// <summary>
        /// Both serial numbers go under the same data type 22553 and the same index, so the two
        /// rows are told apart only by the order in which they were saved.
        /// </summary>
        public static void TaskProceedDeviceExchangeStepLatch(IDataProvider dataProvider, OpTask task, string oldSerialNbr, string newSerialNbr, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);

            // Both strings are written even when null or empty, because TaskDataLatch does not
            // check the value.
            TaskDataLatch(dataProvider, task, 22553, oldSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22553, newSerialNbr, taskData.Index);
        }

        /// <summary>
        /// Only idAction is always written; the other details are written only when given. A null
        /// or empty string and a null number are left out rather than stored as empty.
        /// </summary>
        public static void TaskProceedActionStepLatch(IDataProvider dataProvider, OpTask task, long idAction, string actionType, int? idActionStatus, long? serialNbr, string actionText, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            // The action id is the only detail that is always written, so every action step has at
            // least the timestamp row and this row.
            TaskDataLatch(dataProvider, task, 22560, idAction, taskData.Index);
            if (!string.IsNullOrEmpty(actionType))
            {
                TaskDataLatch(dataProvider, task, 22561, actionType, taskData.Index);
            }
            if (serialNbr != null)
            {
                // The serial number is stored as the nullable long that was passed in, and it is
                // only reached when it has a value.
                TaskDataLatch(dataProvider, task, 22562, serialNbr, taskData.Index);
            }
            if (idActionStatus != null)
            {
                // The status is stored as its int value, not as the nullable wrapper.
                TaskDataLatch(dataProvider, task, 22563, idActionStatus.Value, taskData.Index);
            }
            if (!string.IsNullOrEmpty(actionText))
            {
                TaskDataLatch(dataProvider, task, 22601, actionText, taskData.Index);
            }
        }

        /// <summary>
        /// Writes one detail row, the meter serial number under 22602, at the step's index.
        /// </summary>
        public static void TaskProceedAddMeterStepLatch(IDataProvider dataProvider, OpTask task, string meterSerialNbr, DateTime? timeStamp)
        {
            // With an empty meter serial number nothing is written, not even the timestamp row, so
            // no empty step is left behind.
            if(!string.IsNullOrEmpty(meterSerialNbr))
            {
                OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
                TaskDataLatch(dataProvider, task, 22602, meterSerialNbr, taskData.Index);
            }
        }

        /// <summary>
        /// Stores the meter serial under 22607 and the reading as a double under 22606. The alevel
        /// serial number under 22608 is optional.
        /// </summary>
        public static void TaskProceedCurrentTankMeterReadingStepLatch(IDataProvider dataProvider, OpTask task, string meterSerialNbr, double currentTankMeterReading, long? alevelSerialNbr = null, DateTime? timeStamp = null)
        {
            // Same guard as the add-meter step: nothing is written without a meter serial number.
            if (!string.IsNullOrEmpty(meterSerialNbr))
            {
                OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
                TaskDataLatch(dataProvider, task, 22607, meterSerialNbr, taskData.Index);
                // The reading is written even when it is zero, because only the meter serial
                // number is checked.
                TaskDataLatch(dataProvider, task, 22606, currentTankMeterReading, taskData.Index);
                if (alevelSerialNbr != null)
                {
                    TaskDataLatch(dataProvider, task, 22608, alevelSerialNbr.Value, taskData.Index);
                }
            }
        }

        /// <summary>
        /// Shares the data types 22607 and 22608 with the tank-reading step. The two steps are told
        /// apart by whether the step has a 2024 row or a 22606 row.
        /// </summary>
        public static void TaskProceedTankMeterIsUndergroundStepLatch(IDataProvider dataProvider, OpTask task, string meterSerialNbr, bool isUnderground, long? alevelSerialNbr, DateTime? timeStamp)
        {
            if (!string.IsNullOrEmpty(meterSerialNbr))
            {
                OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
                TaskDataLatch(dataProvider, task, 22607, meterSerialNbr, taskData.Index);
                // The underground flag is stored as a bool value under 2024.
                TaskDataLatch(dataProvider, task, 2024, isUnderground, taskData.Index);
                if (alevelSerialNbr != null)
                {
                    TaskDataLatch(dataProvider, task, 22608, alevelSerialNbr.Value, taskData.Index);
                }
            }
        }

        /// <summary>
        /// Writes the photo name under 22610. The done, done-problem, uploaded and uploaded-problem
        /// photo steps each use their own data types.
        /// </summary>
        public static void TaskProceedAttachmentPhotoDoneStepLatch(IDataProvider dataProvider, OpTask task, string photoName, DateTime? timeStamp)
        {
            if (!string.IsNullOrEmpty(photoName))
            {
                OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
                TaskDataLatch(dataProvider, task, 22610, photoName, taskData.Index);
            }
        }

        /// <summary>
        /// The problem variant uses 22611 for the photo and 22612 for the note, so its rows never
        /// collide with the plain done step.
        /// </summary>
        public static void TaskProceedAttachmentPhotoDoneProblemStepLatch(IDataProvider dataProvider, OpTask task, string photoName, string note, DateTime? timeStamp)
        {
            if (!string.IsNullOrEmpty(photoName))
            {
                OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
                TaskDataLatch(dataProvider, task, 22611, photoName, taskData.Index);

                // The note is optional. Without one, the step has only the timestamp and photo
                // rows.
                if (!string.IsNullOrEmpty(note))
                {
                    TaskDataLatch(dataProvider, task, 22612, note, taskData.Index);
                }
            }
        }

        /// <summary>
        /// Same shape as the done step, but the photo name goes under 22613.
        /// </summary>
        public static void TaskProceedAttachmentPhotoUploadedStepLatch(IDataProvider dataProvider, OpTask task, string photoName, DateTime? timeStamp)
        {
            if (!string.IsNullOrEmpty(photoName))
            {
                OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
                TaskDataLatch(dataProvider, task, 22613, photoName, taskData.Index);
            }
        }

        /// <summary>
        /// Uploaded-problem variant: the photo goes under 22614 and the optional note under 22615.
        /// </summary>
        public static void TaskProceedAttachmentPhotoUploadedProblemStepLatch(IDataProvider dataProvider, OpTask task, string photoName, string note, DateTime? timeStamp)
        {
            if (!string.IsNullOrEmpty(photoName))
            {
                OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
                TaskDataLatch(dataProvider, task, 22614, photoName, taskData.Index);

                if (!string.IsNullOrEmpty(note))
                {
                    TaskDataLatch(dataProvider, task, 22615, note, taskData.Index);
                }
            }
        }

        /// <summary>
        /// Unlike the photo steps, this has no guard, so the timestamp row is always written. The
        /// problem type is stored as its int value.
        /// </summary>
        public static void TaskProceedProblemStepLatch(IDataProvider dataProvider, OpTask task, TaskProceedProblem problemType, string note, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22632, (int)problemType, taskData.Index);

            if (!string.IsNullOrEmpty(note))
            {
                TaskDataLatch(dataProvider, task, 22633, note, taskData.Index);
            }
        }

        /// <summary>
        /// The oko serial number is always written. The seal number is written only when it is not
        /// empty.
        /// </summary>
        public static void TaskProceedHeatInstallationOkoStepLatch(IDataProvider dataProvider, OpTask task, long okoSerialNbr, string okoSealNumber, int? signalLevel, long? signalIdDataType, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);

            TaskDataLatch(dataProvider, task, 22532, okoSerialNbr, taskData.Index);

            if (!string.IsNullOrEmpty(okoSealNumber))
            {
                TaskDataLatch(dataProvider, task, 22513, okoSealNumber, taskData.Index);
            }

            // The signal row's data type comes from the caller, and it is written only when both
            // the level and its data type are given.
            if (signalLevel != null && signalIdDataType != null)
            {
                // For example, signalLevel 3 with a signal data type X writes one row of type X
                // with value 3 at the step's index.
                TaskDataLatch(dataProvider, task, (long)signalIdDataType, signalLevel.Value, taskData.Index);
            }
        }

        /// <summary>
        /// The device serial number is always written. The three strings are written only when they
        /// are not empty, and the two doubles only when they have a value.
        /// </summary>
        public static void TaskProceedHeatInstallationWatermeterStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, string watermeterSerialNbr, double? watermeterNominalFlow, double? watermeterPulseWeight, string replacedWatermeterSerialNbr, string indicationSummary, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);

            TaskDataLatch(dataProvider, task, 22534, deviceSerialNbr, taskData.Index);
            if (!string.IsNullOrEmpty(watermeterSerialNbr))
            {
                TaskDataLatch(dataProvider, task, 22535, watermeterSerialNbr, taskData.Index);
            }
            if (!string.IsNullOrEmpty(replacedWatermeterSerialNbr))
            {
                TaskDataLatch(dataProvider, task, 22519, replacedWatermeterSerialNbr, taskData.Index);
            }
            if (!string.IsNullOrEmpty(indicationSummary))
            {
                TaskDataLatch(dataProvider, task, 22640, indicationSummary, taskData.Index);
            }
            // Optional numeric values are written only when present, so a missing flow or pulse
            // weight leaves no row and is not stored as zero.
            if (watermeterNominalFlow != null)
            {
                TaskDataLatch(dataProvider, task, 22648, watermeterNominalFlow.Value, taskData.Index);
            }
            if (watermeterPulseWeight != null)
            {
                TaskDataLatch(dataProvider, task, 22649, watermeterPulseWeight.Value, taskData.Index);
            }
        }

        /// <summary>
        /// Same pattern as the water-meter step with other data types. The device serial number is
        /// always written, and each string only when it is not empty.
        /// </summary>
        public static void TaskProceedHeatInstallationConverterStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, string converterSerialNbr, string replacedConverterSerialNbr, string indicationSummary, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);

            TaskDataLatch(dataProvider, task, 22529, deviceSerialNbr, taskData.Index);
            if (!string.IsNullOrEmpty(converterSerialNbr))
            {
                TaskDataLatch(dataProvider, task, 22531, converterSerialNbr, taskData.Index);
            }
            if (!string.IsNullOrEmpty(replacedConverterSerialNbr))
            {
                TaskDataLatch(dataProvider, task, 22508, replacedConverterSerialNbr, taskData.Index);
            }
            if (!string.IsNullOrEmpty(indicationSummary))
            {
                TaskDataLatch(dataProvider, task, 22527, indicationSummary, taskData.Index);
            }
        }

        /// <summary>
        /// Both serial numbers are always written. The new one is saved before the old one, which
        /// is the reverse of the device-exchange step.
        /// </summary>
        public static void TaskProceedMeterSerialNbrChangeStepLatch(IDataProvider dataProvider, OpTask task, string newMeterSerialNbr, string oldMeterSerialNbr, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22643, newMeterSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22642, oldMeterSerialNbr, taskData.Index);
        }

        public static void TaskProceedChangeBatteryActionStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, long newBatterySerialNbr, long? oldBatterySerialNbr, bool oldBatteryWasEfficient, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22650, deviceSerialNbr, taskData.Index);
            // oldBatterySerialNbr is written even when it is null, so the step always has an
            // old-battery row; what a null value becomes on save depends on SaveTaskData.
            TaskDataLatch(dataProvider, task, 22651, oldBatterySerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22652, newBatterySerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22653, oldBatteryWasEfficient, taskData.Index);
        }

        /// <summary>
        /// The valve operation is stored as its int value. Status name 22662 and serial number
        /// 22654 are shared with the valve-status step.
        /// </summary>
        public static void TaskProceedValveOperationStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, ValveState valveOperationType, string statusName, int operationResult, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22654, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22655, (int)valveOperationType, taskData.Index);
            TaskDataLatch(dataProvider, task, 22656, operationResult, taskData.Index);
            TaskDataLatch(dataProvider, task, 22662, statusName, taskData.Index);
        }

        /// <summary>
        /// This step is told apart from the operation step by its 22657 row, where the operation
        /// step has 22655 and 22656 rows.
        /// </summary>
        public static void TaskProceedValveStatusStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, ValveState valveStatus, string statusName, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22654, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22657, (int)valveStatus, taskData.Index);
            TaskDataLatch(dataProvider, task, 22662, statusName, taskData.Index);
        }

        /// <summary>
        /// All four detail rows are written, even when the strings are null or empty.
        /// </summary>
        public static void TaskProceedDeviceReprogramStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, string fileName, string oldVersionNumber, string newVersionNumber, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22658, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22659, fileName, taskData.Index);
            TaskDataLatch(dataProvider, task, 22660, oldVersionNumber, taskData.Index);
            TaskDataLatch(dataProvider, task, 22661, newVersionNumber, taskData.Index);
       }

        /// <summary>
        /// The SIM error is stored as its int value.
        /// </summary>
        public static void TaskProceedSimCardTestStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, string phoneNbr, SIMCardError simCardError, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22663, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22664, phoneNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22665, (int)simCardError, taskData.Index);
        }

        /// <summary>
        /// archiveType is passed as the enum itself, while other steps here cast enums to int. The
        /// stored form of this value is left to SaveTaskData.
        /// </summary>
        public static void TaskProceedArchiveReadStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, DateTime readFrom, DateTime readTo, AggregationType archiveType, int frameCount, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22669, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22670, readFrom, taskData.Index);
            TaskDataLatch(dataProvider, task, 22671, readTo, taskData.Index);
            TaskDataLatch(dataProvider, task, 22672, archiveType, taskData.Index);
            TaskDataLatch(dataProvider, task, 22673, frameCount, taskData.Index);
        }

        /// <summary>
        /// Writes the device serial number, the reference date and the entry count at the step's
        /// index.
        /// </summary>
        public static void TaskProceedEventLogStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, DateTime referenceDate, int entryCount, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22674, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22675, referenceDate, taskData.Index);
            TaskDataLatch(dataProvider, task, 22676, entryCount, taskData.Index);
        }

        public static void TaskProceedNewMeterCounterResynchronizationStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, double impulseWeight, double counterValue, int counterFormat, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22677, deviceSerialNbr, taskData.Index);
            // The new- and old-meter resynchronisation steps share the value data types 103583,
            // 100164 and 101148, and differ only in the serial-number type (22677 or 22678).
            TaskDataLatch(dataProvider, task, 103583, impulseWeight, taskData.Index);
            TaskDataLatch(dataProvider, task, 100164, counterValue, taskData.Index);
            TaskDataLatch(dataProvider, task, 101148, counterFormat, taskData.Index);
        }

        public static void TaskProceedOldMeterCounterResynchronizationStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, double impulseWeight, double counterValue, int counterFormat, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22678, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 103583, impulseWeight, taskData.Index);
            TaskDataLatch(dataProvider, task, 100164, counterValue, taskData.Index);
            TaskDataLatch(dataProvider, task, 101148, counterFormat, taskData.Index);
        }

        /// <summary>
        /// Writes the device serial number under 22679. The configuration blob under 22680 is
        /// written only when it is given.
        /// </summary>
        public static void TaskProceedConfigurationRestoreStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, byte[] restoredConfiguration, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22679, deviceSerialNbr, taskData.Index);
            // Without a configuration blob only the device serial row is written.
            if (restoredConfiguration != null)
            {
                TaskDataLatch(dataProvider, task, 22680, restoredConfiguration, taskData.Index);
            }
        }

        /// <summary>
        /// The operation type is stored as its int value. The magazine CID string is written even
        /// when empty.
        /// </summary>
        public static void TaskProceedDeinstalledGasmeterStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, string magazineCID, SitaOperationType operationType, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22684, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22685, magazineCID, taskData.Index);
            TaskDataLatch(dataProvider, task, 22683, (int)operationType, taskData.Index);
        }

        /// <summary>
        /// This step writes its blob under the same data type (22680) as the restore step, and
        /// differs only in the serial-number type 22686.
        /// </summary>
        public static void TaskProceedConfigurationDownloadStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, byte[] restoredConfiguration, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22686, deviceSerialNbr, taskData.Index);
            if (restoredConfiguration != null)
            {
                TaskDataLatch(dataProvider, task, 22680, restoredConfiguration, taskData.Index);
            }
        }

        public static void TaskProceedOperatorPerformerChangedStepLatch(IDataProvider dataProvider, OpTask task, OpOperator oldOperator, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);

            // The step records the previous performer, so oldOperator must not be null.
            TaskDataLatch(dataProvider, task, 3912, oldOperator.Login, taskData.Index);
            // Both the login and the id of the previous operator are kept, so the step can be
            // matched even if one of them later changes.
            TaskDataLatch(dataProvider, task, 3830, oldOperator.IdOperator, taskData.Index);
        }

        /// <summary>
        /// All eight rows are written unconditionally. The list arguments are stored as the strings
        /// given and are not parsed or checked for matching lengths.
        /// </summary>
        public static void TaskProceedClusterTestStepLatch(IDataProvider dataProvider, OpTask task, long okoSerialNbr, string apulseList, string latitudeList, string longitudeList, string fileName, string apulseStatusList, string apulseEfficiencyList, string apulseFrameCountList, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22691, okoSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22692, apulseList, taskData.Index);
            TaskDataLatch(dataProvider, task, 22693, latitudeList, taskData.Index);
            TaskDataLatch(dataProvider, task, 22694, longitudeList, taskData.Index);
            TaskDataLatch(dataProvider, task, 22695, fileName, taskData.Index);
            TaskDataLatch(dataProvider, task, 22696, apulseStatusList, taskData.Index);
            TaskDataLatch(dataProvider, task, 22697, apulseEfficiencyList, taskData.Index);
            TaskDataLatch(dataProvider, task, 22698, apulseFrameCountList, taskData.Index);
        }

        public static void TaskProceedInstallationWithSynchronizationStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, string locationCid, double gasMeterUsageValue, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22700, deviceSerialNbr, taskData.Index);
            // Data type 6 (location CID) and 100164 are also used by other steps. They are scoped
            // to this step only by the shared index.
            TaskDataLatch(dataProvider, task, 6, locationCid, taskData.Index);
            TaskDataLatch(dataProvider, task, 100164, gasMeterUsageValue, taskData.Index);
        }

        /// <summary>
        /// The PIN type is stored as its int value, and the PIN value as the given string.
        /// </summary>
        public static void TaskProceedPinValueStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, int pinNumber, SitaOKOPINMenuOption pinType, string pinValue, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22710, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22711, pinNumber, taskData.Index);
            TaskDataLatch(dataProvider, task, 22712, (int)pinType, taskData.Index);
            TaskDataLatch(dataProvider, task, 22713, pinValue, taskData.Index);
        }

        /// <summary>
        /// The only detail is the device serial number, so this step has two rows.
        /// </summary>
        public static void TaskProceedDeviceDiagnosticStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22714, deviceSerialNbr, taskData.Index);
        }

        /// <summary>
        /// Latitude and longitude are each optional. The radio quality is always written, last.
        /// </summary>
        public static void TaskProceedInstalledGasmeterRadioQualityVerificationStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, double? latitude, double? longitude, int radioQuality, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22716, deviceSerialNbr, taskData.Index);
            if (latitude != null)
            {
                TaskDataLatch(dataProvider, task, 1084, latitude.Value, taskData.Index);
            }
            if (longitude != null)
            {
                TaskDataLatch(dataProvider, task, 1085, longitude.Value, taskData.Index);
            }
            TaskDataLatch(dataProvider, task, 100024, radioQuality, taskData.Index);
        }

        /// <summary>
        /// Data types 2006 and 6 are also written by other steps. Only the serial-number type 22717
        /// marks this as the meter-adapter step.
        /// </summary>
        public static void TaskProceedInstalledMeterAdapterStepLatch(IDataProvider dataProvider, OpTask task, long meterAdapterSerialNbr, string meterSerialNbr, long deviceSerialNbr, string locationCid, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22717, meterAdapterSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 2006, meterSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 101437, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 6, locationCid, taskData.Index);
        }

        /// <summary>
        /// The impulse counts are stored as doubles and the test duration as a long, with no unit
        /// given here.
        /// </summary>
        public static void TaskProceedDeviceValidImpulseCountTestStepLatch(IDataProvider dataProvider, OpTask task, long deviceSerialNbr, string meterSerialNbr, string meterName, double impulseCountPriorTest, double impulseCountAfterTest, long testDuration, DateTime? timeStamp)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22718, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 2006, meterSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 2002, meterName, taskData.Index);
            TaskDataLatch(dataProvider, task, 22719, impulseCountPriorTest, taskData.Index);
            TaskDataLatch(dataProvider, task, 22720, impulseCountAfterTest, taskData.Index);
            TaskDataLatch(dataProvider, task, 22721, testDuration, taskData.Index);
        }

        /// <summary>
        /// Fixed fields are written first, then every extra row in taskData at the step index. The
        /// extra rows are not filtered, so one that repeats a fixed data type adds a second row
        /// with the same index. taskData must not be null.
        /// </summary>
        public static void TaskProceedInstalledWatermeterStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, List<DB_TASK_DATA> taskData, long deviceSerialNbr, double impulseWeight, double waterCounter, double reverseWaterCounter, double maxHourFlow, string CID, string meterSerialNbr, double maxTemperature, double minTemperature, int inductiveSensorWaterMeterType, string measuringDirective, int detectionLevel, int removeLevel, int signalNoiseLevel)
        {
            // This step's handle is named tData, because the taskData name is taken by the list of
            // extra rows.
            OpTaskData tData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22722, deviceSerialNbr, tData.Index);
            TaskDataLatch(dataProvider, task, 103583, impulseWeight, tData.Index);
            TaskDataLatch(dataProvider, task, 104265, waterCounter, tData.Index);
            TaskDataLatch(dataProvider, task, 104266, reverseWaterCounter, tData.Index);
            TaskDataLatch(dataProvider, task, 101365, maxHourFlow, tData.Index);
            TaskDataLatch(dataProvider, task, 100194, CID, tData.Index);
            TaskDataLatch(dataProvider, task, 2006, meterSerialNbr, tData.Index);
            TaskDataLatch(dataProvider, task, 101152, maxTemperature, tData.Index);
            TaskDataLatch(dataProvider, task, 101151, minTemperature, tData.Index);
            TaskDataLatch(dataProvider, task, 103991, inductiveSensorWaterMeterType, tData.Index);
            TaskDataLatch(dataProvider, task, 22726, measuringDirective, tData.Index);
            TaskDataLatch(dataProvider, task, 103942, detectionLevel, tData.Index);
            TaskDataLatch(dataProvider, task, 103946, removeLevel, tData.Index);
            TaskDataLatch(dataProvider, task, 103945, signalNoiseLevel, tData.Index);

            // Extra rows are written in list order, each with its own ID_DATA_TYPE and raw VALUE.
            foreach (DB_TASK_DATA data in taskData)
            {
                // INDEX_NBR of the timestamp row is the same value as tData.Index, so the extra
                // rows join this step.
                TaskDataLatch(dataProvider, task, data.ID_DATA_TYPE, data.VALUE, tData.INDEX_NBR);
            }
        }

        /// <summary>
        /// All five detail rows are always written. The installation place is an int and its note a
        /// string.
        /// </summary>
        public static void TaskProceedHubInstallationStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, string locationCID, int locationDeviceInstallationPlace, string locationDeviceInstallationPlaceNote, int installationFormType)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22723, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 6, locationCID, taskData.Index);
            TaskDataLatch(dataProvider, task, 155, locationDeviceInstallationPlace, taskData.Index);
            TaskDataLatch(dataProvider, task, 157, locationDeviceInstallationPlaceNote, taskData.Index);
            TaskDataLatch(dataProvider, task, 22724, installationFormType, taskData.Index);
        }

        /// <summary>
        /// The frame is stored as raw bytes and the frame type as its int value. The measurement
        /// value is passed through as an object.
        /// </summary>
        public static void TaskProceedWalkedByReadoutStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, byte[] frame, SITAFrameType frameType, double latitude, double longitude, bool sitaContainsEncryptionKey, object walkedByMeasurementValue)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22725, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 4813, frame, taskData.Index);
            TaskDataLatch(dataProvider, task, 4811, (int)frameType, taskData.Index);
            TaskDataLatch(dataProvider, task, 101929, latitude, taskData.Index);
            TaskDataLatch(dataProvider, task, 101930, longitude, taskData.Index);
            TaskDataLatch(dataProvider, task, 4812, sitaContainsEncryptionKey, taskData.Index);
            TaskDataLatch(dataProvider, task, 22730, walkedByMeasurementValue, taskData.Index);
        }

        /// <summary>
        /// idDataType and indexNbr are stored as values in rows 22732 and 22733. They do not set
        /// the data type or index of any row here. ReceivedData (22735) is saved before the value
        /// (22734).
        /// </summary>
        public static void TaskProceedCustomActionConfirmationStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, long idDataType, int indexNbr, bool ReceivedData, object value)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22731, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22732, idDataType, taskData.Index);
            TaskDataLatch(dataProvider, task, 22733, indexNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22735, ReceivedData, taskData.Index);
            TaskDataLatch(dataProvider, task, 22734, value, taskData.Index);
        }

        /// <summary>
        /// Serial number, operator, location and action are stored under their own types at the
        /// step's index.
        /// </summary>
        public static void TaskProceedCommissionStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long serialNbr, int idOperator, long idLocation, int idAction)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22738, serialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22739, idOperator, taskData.Index);
            TaskDataLatch(dataProvider, task, 22740, idLocation, taskData.Index);
            TaskDataLatch(dataProvider, task, 22741, idAction, taskData.Index);
        }

        /// <summary>
        /// Same shape as the commission step, with its own data types and an extra top-up value
        /// row.
        /// </summary>
        public static void TaskProceedTopUpStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long serialNbr, int idOperator, long idLocation, int idAction, int topUpValue)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22742, serialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22743, idOperator, taskData.Index);
            TaskDataLatch(dataProvider, task, 22744, idLocation, taskData.Index);
            TaskDataLatch(dataProvider, task, 22745, idAction, taskData.Index);
            TaskDataLatch(dataProvider, task, 22746, topUpValue, taskData.Index);
        }

        /// <summary>
        /// idDataType is stored as a value under 22748, while the old and new values are passed
        /// through as objects.
        /// </summary>
        public static void TaskProceedMeterParamModifyStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long idMeter, long idDataType, object oldValue, object newValue)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22747, idMeter, taskData.Index);
            TaskDataLatch(dataProvider, task, 22748, idDataType, taskData.Index);
            TaskDataLatch(dataProvider, task, 22749, oldValue, taskData.Index);
            TaskDataLatch(dataProvider, task, 22750, newValue, taskData.Index);
        }

        /// <summary>
        /// idTask is stored as its own row under 22760 and is not checked against task.IdTask. All
        /// eleven detail rows, including the password, are stored as given.
        /// </summary>
        public static void TaskProceedEvcInstallationStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, int idTask, string evcSerialNbr, string evcFactoryNumber, string evcPassword, string gasDayStart, string timeZone, bool daylightSavingTime, int freqPerDay, bool evcEnableAlarms, int evcDeviceTypeValue)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22759, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22760, idTask, taskData.Index);
            TaskDataLatch(dataProvider, task, 22761, evcSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22762, evcFactoryNumber, taskData.Index);
            TaskDataLatch(dataProvider, task, 22763, evcPassword, taskData.Index);
            TaskDataLatch(dataProvider, task, 22764, gasDayStart, taskData.Index);
            TaskDataLatch(dataProvider, task, 22765, timeZone, taskData.Index);
            TaskDataLatch(dataProvider, task, 22766, daylightSavingTime, taskData.Index);
            TaskDataLatch(dataProvider, task, 22767, freqPerDay, taskData.Index);
            TaskDataLatch(dataProvider, task, 22768, evcEnableAlarms, taskData.Index);
            TaskDataLatch(dataProvider, task, 22769, evcDeviceTypeValue, taskData.Index);
        }

        /// <summary>
        /// The device clock is stored as a DateTime and the time-zone offset as a double, at the
        /// step's index.
        /// </summary>
        public static void TaskProceedTimeSynchronizationStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long timeProviderSerialNbr, long timeReceiverSerialNbr, DateTime deviceClock, double timeZoneOffset)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22751, timeProviderSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22752, timeReceiverSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22753, deviceClock, taskData.Index);
            TaskDataLatch(dataProvider, task, 22754, timeZoneOffset, taskData.Index);
        }

        /// <summary>
        /// The three bank flags are stored as separate bool rows.
        /// </summary>
        public static void TaskProceedApulseAcoParametersReadoutStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long apulseSerialNbr, bool reserveBankActive, bool leftBankActive, bool rightBankActive)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22755, apulseSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22756, reserveBankActive, taskData.Index);
            TaskDataLatch(dataProvider, task, 22757, leftBankActive, taskData.Index);
            TaskDataLatch(dataProvider, task, 22758, rightBankActive, taskData.Index);
        }

        /// <summary>
        /// Writes the same data types 22771 to 22774 as TaskProtocolReplaceOLAN, but here they are
        /// tied to the step index, and the serial number and location id are stored as longs.
        /// </summary>
        public static void TaskProceedReplaceOlanOldDeviceStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, long idLocation, string oldCreditValue, string oldGasMeterUsageValue)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22771, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22772, idLocation, taskData.Index);
            TaskDataLatch(dataProvider, task, 22773, oldCreditValue, taskData.Index);
            TaskDataLatch(dataProvider, task, 22774, oldGasMeterUsageValue, taskData.Index);
        }

        /// <summary>
        /// Writes the device serial number and the GPRS status string.
        /// </summary>
        public static void TaskProceedGPRSAvailabilityStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, string gprsStatus)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22775, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22776, gprsStatus, taskData.Index);
        }

        /// <summary>
        /// The serial-number type 22777 is also used by the event-phone step.
        /// </summary>
        public static void TaskProceedChangeDeviceTransmissionLinkStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, string status)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22777, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22778, status, taskData.Index);
        }

        public static void TaskProceedChangeDeviceEventPhoneStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, string oldEventPhone01, string oldEventPhone02, string newEventPhone01, string newEventPhone02)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            // This reuses the serial-number data type 22777 of the transmission-link step. The
            // step type is told apart only by the other rows it writes.
            TaskDataLatch(dataProvider, task, 22777, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22781, oldEventPhone01, taskData.Index);
            TaskDataLatch(dataProvider, task, 22782, oldEventPhone02, taskData.Index);
            TaskDataLatch(dataProvider, task, 22783, newEventPhone01, taskData.Index);
            TaskDataLatch(dataProvider, task, 22784, newEventPhone02, taskData.Index);
        }

        /// <summary>
        /// Six old values are written first, then six new ones. Each field has its own data type,
        /// and all twelve rows are written even when empty.
        /// </summary>
        public static void TaskProceedChangeDeviceAPNConfigurationStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, string oldAddress, string oldUser, string oldPassword, string oldEventIP, string oldTCPPort, string oldUDPPort, string newAddress, string newUser, string newPassword, string newEventIP, string newTCPPort, string newUDPPort)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22785, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22786, oldAddress, taskData.Index);
            TaskDataLatch(dataProvider, task, 22787, oldUser, taskData.Index);
            TaskDataLatch(dataProvider, task, 22788, oldPassword, taskData.Index);
            TaskDataLatch(dataProvider, task, 22789, oldEventIP, taskData.Index);
            TaskDataLatch(dataProvider, task, 22790, oldTCPPort, taskData.Index);
            TaskDataLatch(dataProvider, task, 22791, oldUDPPort, taskData.Index);
            TaskDataLatch(dataProvider, task, 22792, newAddress, taskData.Index);
            TaskDataLatch(dataProvider, task, 22793, newUser, taskData.Index);
            TaskDataLatch(dataProvider, task, 22794, newPassword, taskData.Index);
            TaskDataLatch(dataProvider, task, 22795, newEventIP, taskData.Index);
            TaskDataLatch(dataProvider, task, 22796, newTCPPort, taskData.Index);
            TaskDataLatch(dataProvider, task, 22797, newUDPPort, taskData.Index);
        }

        /// <summary>
        /// The three old settings come first, then the three new ones. The offsets are doubles, the
        /// flags bools and the summer-time offsets ints.
        /// </summary>
        public static void TaskProceedChangeDeviceTimezoneStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, double oldTimezoneOffset, bool oldDaylightSavingTimeEnabled, int oldDaylightSavingTimeOffset, double newTimezoneOffset, bool newDaylightSavingTimeEnabled, int newDaylightSavingTimeOffset)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            // This reuses the serial-number data type 22785 of the APN step.
            TaskDataLatch(dataProvider, task, 22785, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22799, oldTimezoneOffset, taskData.Index);
            TaskDataLatch(dataProvider, task, 22800, oldDaylightSavingTimeEnabled, taskData.Index);
            TaskDataLatch(dataProvider, task, 22801, oldDaylightSavingTimeOffset, taskData.Index);
            TaskDataLatch(dataProvider, task, 22802, newTimezoneOffset, taskData.Index);
            TaskDataLatch(dataProvider, task, 22803, newDaylightSavingTimeEnabled, taskData.Index);
            TaskDataLatch(dataProvider, task, 22804, newDaylightSavingTimeOffset, taskData.Index);
        }

        /// <summary>
        /// Follows the same timestamp-then-details pattern as the step methods, even though
        /// StepLatch is not part of its name.
        /// </summary>
        public static void TaskProceedChangeDeviceSimCard(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, string newPin, bool simCardReadyForTest, bool pinCorrect, bool pukNotRequired, bool deviceLoggedToGsm, bool gsmSignal, bool testPerformed)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22805, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22806, newPin, taskData.Index);
            // The testPerformed row is saved before the individual test results. Readers that go
            // by save order see that flag first.
            TaskDataLatch(dataProvider, task, 22823, testPerformed, taskData.Index);
            TaskDataLatch(dataProvider, task, 22807, simCardReadyForTest, taskData.Index);
            TaskDataLatch(dataProvider, task, 22808, pinCorrect, taskData.Index);
            TaskDataLatch(dataProvider, task, 22809, pukNotRequired, taskData.Index);
            TaskDataLatch(dataProvider, task, 22810, deviceLoggedToGsm, taskData.Index);
            TaskDataLatch(dataProvider, task, 22811, gsmSignal, taskData.Index);
        }

        /// <summary>
        /// index is the schedule slot number stored as a value under 22813, not the row index. The
        /// byte fields are stored as bytes.
        /// </summary>
        public static void TaskProceedChangeDeviceSchedule(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, int index, int newCommandCode, int newRecurringOptions, byte newDayOfMonth, byte newDayOfWeek, byte newHour, byte newMinute)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22812, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22813, index, taskData.Index);
            TaskDataLatch(dataProvider, task, 22814, newCommandCode, taskData.Index);
            TaskDataLatch(dataProvider, task, 22815, newRecurringOptions, taskData.Index);
            TaskDataLatch(dataProvider, task, 22816, newDayOfMonth, taskData.Index);
            TaskDataLatch(dataProvider, task, 22817, newDayOfWeek, taskData.Index);
            TaskDataLatch(dataProvider, task, 22818, newHour, taskData.Index);
            TaskDataLatch(dataProvider, task, 22819, newMinute, taskData.Index);
        }

        /// <summary>
        /// The communication-type row's data type comes from an enum member cast to long, not from
        /// a literal.
        /// </summary>
        public static void TaskProceedVeryficationCommunicationStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, string comunnicationType, string signalLVL)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22820, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, (long)LORROTEC.Suite.Services.Common.Components.IMREVAComponent.Helpers.Helper.DataType.TaskData.BreakSeal_Remain, comunnicationType, taskData.Index);
            TaskDataLatch(dataProvider, task, 22821, signalLVL, taskData.Index);
        }

        /// <summary>
        /// The longer overload adds battery, tank, antenna, left-on-location and IoT-skip rows to
        /// the same step.
        /// </summary>
        public static void TaskProceedVeryficationCommunicationStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, string comunnicationType, string signalLVL, string batteryLVL, string tankLVL, string antenCount, bool deviceLeftOnLocation, bool ioTSkip)
        {
            // Starts with the same three rows as the shorter overload, then adds six more at the
            // same index.
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22820, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, (long)LORROTEC.Suite.Services.Common.Components.IMREVAComponent.Helpers.Helper.DataType.TaskData.BreakSeal_Remain, comunnicationType, taskData.Index);
            TaskDataLatch(dataProvider, task, 22821, signalLVL, taskData.Index);
            TaskDataLatch(dataProvider, task, 22828, batteryLVL, taskData.Index);
            TaskDataLatch(dataProvider, task, 22827, tankLVL, taskData.Index);
            TaskDataLatch(dataProvider, task, 22829, antenCount, taskData.Index);
            TaskDataLatch(dataProvider, task, 22893, deviceLeftOnLocation, taskData.Index);
            TaskDataLatch(dataProvider, task, 22844, ioTSkip, taskData.Index);
        }

        /// <summary>
        /// The firmware version and total time are stored as the given strings.
        /// </summary>
        public static void TaskProceedDeviceReprogrammingStepLatch(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long deviceSerialNbr, string firmwareVersion, string totalTime)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22824, deviceSerialNbr, taskData.Index);
            TaskDataLatch(dataProvider, task, 22825, firmwareVersion, taskData.Index);
            TaskDataLatch(dataProvider, task, 22826, totalTime, taskData.Index);
        }

        /// <summary>
        /// None of these calls passes an index, so each row gets the next free index for its own
        /// data type. The rows are not tied to the timestamp's index, unlike
        /// TaskProceedReplaceOlanOldDeviceStepLatch, which writes the same data types with a shared
        /// index.
        /// </summary>
        public static void TaskProtocolReplaceOLAN(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, string idLocation, string deviceSN, string oldValueCredit, string oldValueGasMeterUsage)
        {
            // The returned timestamp row is not kept, because the following calls do not use its
            // index.
            TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22771, deviceSN);
            TaskDataLatch(dataProvider, task, 22772, idLocation);
            TaskDataLatch(dataProvider, task, 22773, oldValueCredit);
            TaskDataLatch(dataProvider, task, 22774, oldValueGasMeterUsage);
        }

        /// <summary>
        /// Writes the same data types as TaskProceedMeterParamModifyStepLatch, but with the ids as
        /// typed integers and the values as strings.
        /// </summary>
        public static void TaskProtocolMeterParamModify(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, long meterID, int idDataType, string oldValue, string newValue)
        {
            // The meter id is stored as a long and the data type id as an int, under the same
            // types 22747 and 22748 as the step variant.
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22747, meterID, taskData.Index);
            TaskDataLatch(dataProvider, task, 22748, idDataType, taskData.Index);
            TaskDataLatch(dataProvider, task, 22749, oldValue, taskData.Index);
            TaskDataLatch(dataProvider, task, 22750, newValue, taskData.Index);
        }

        /// <summary>
        /// The cancel flag is a bool. The four coordinates are stored as the given strings and are
        /// not parsed.
        /// </summary>
        public static void TaskProtocolActualizationCordinate(IDataProvider dataProvider, OpTask task, DateTime? timeStamp, bool searchCanceled, string ActualLatitude, string ActualLongitude, string NewLatitude, string NewLongitude)
        {
            OpTaskData taskData = TaskDataLatch(dataProvider, task, 22559, timeStamp.HasValue ? timeStamp.Value : dataProvider.DateTimeUtcNow);
            TaskDataLatch(dataProvider, task, 22830, searchCanceled, taskData.Index);
            TaskDataLatch(dataProvider, task, 22831, ActualLatitude, taskData.Index);
            TaskDataLatch(dataProvider, task, 22832, ActualLongitude, taskData.Index);
            TaskDataLatch(dataProvider, task, 22833, NewLatitude, taskData.Index);
            TaskDataLatch(dataProvider, task, 22834, NewLongitude, taskData.Index);
        }
        
    }
}
