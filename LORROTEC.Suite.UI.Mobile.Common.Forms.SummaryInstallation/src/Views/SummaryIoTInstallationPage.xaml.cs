/*
 * Shows the closing summary of an IoT device installation and, when Next is pressed, turns the
 * collected state into local saves and queued server work. The constructor reads the device, tank,
 * task, edited tanks, photos and signal readings from the incoming Intent, and builds one signal
 * row per protocol for the list. BNext_Clicked runs InstallationProces, which saves changes
 * through the local data provider and fills a queue of elements. It then passes that queue and the
 * outcome flag to the main app in one message. The fields carry state between the constructor,
 * InstallationProces and ChangeStateLocation, so InstallationProces must run before its results
 * are read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.Common;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Business.Components;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Resources;
using LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.ViewModels;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Enums = LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using Protocol = LORROTEC.Suite.Common.Enums.Protocol;
using LocationState = LORROTEC.Suite.Common.Enums.LocationState;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SummaryIoTInstallation : BasePage, IBasePage
    {
        /// <summary>
        /// Only its SerialNbr is used, to build the location equipment entry.
        /// </summary>
        private OpDevice deviceToInstall;
        /// <summary>
        /// InstallationProces may give this tank an id and replace its CurrentDevices list.
        /// </summary>
        private OpMeter tankToInstall;
        /// <summary>
        /// Taken from the task, not from the intent. The GPS step and ChangeStateLocation change
        /// this object, and it is queued when either of them did.
        /// </summary>
        private OpLocation locationToInstall;
        private OpTask task;
        private ObservableCollection<SignalStrengthRow> _measureToDispley;
        /// <summary>
        /// Signal readings per protocol. Each key produces one row in _measureToDispley.
        /// </summary>
        private Dictionary<Protocol,List<MeasureCollection>> _measures;
        private List<Tuple<string, string, byte[]>> photoToSend;
        /// <summary>
        /// Edited tanks are sent only when this flag is set and TankDataToSave is not null. Null
        /// entries in that list are dropped.
        /// </summary>
        private bool TankDataEdited;
        /// <summary>
        /// False until Next is pressed. InstallationProces sets it, and BNext_Clicked and
        /// ChangeStateLocation read it right after.
        /// </summary>
        private bool InstallationEndWithSuccess;
        private List<OpMeter> TankDataToSave;
        /// <summary>
        /// Rebuilt on every call to InstallationProces, so a second Next press yields a fresh
        /// queue, while local saves from the first press remain.
        /// </summary>
        private Queue<QueueElement> objectToSend;
        private SummaryIoTInstallationViewModel viewModel; 
        public SummaryIoTInstallation() : this(null) { }
        public SummaryIoTInstallation(Intent intent) : base(intent)
        {
            InitializeComponent();
            MobileLogger.Log(EventID.Forms.Installation.IntentContent, MobileLogger.Params(Intent));
            // Points the translation lookup at this module's resources, so the title string below
            // resolves from them.
            TranslateExtension.LocalResourceManager = LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Resources.Resources.ResourceManager;
            deviceToInstall = Intent.TryGetValue<OpDevice>(Enums.FieldName.OpDevice);
            tankToInstall = Intent.TryGetValue<OpMeter>(Enums.FieldName.OpMeter);
            task = Intent.TryGetValue<OpTask>(Enums.FieldName.OpTask);
            // OpTask must be in the intent. A null task throws here, before the page is built.
            locationToInstall = task.Location;
            TankDataEdited = Intent.TryGetValue<bool>(Enums.FieldName.TankDataEdited);
            TankDataToSave =
                Intent.TryGetValue<List<OpMeter>>(Enums.FieldName.UpdateMeterData);
            NavigationBar.Title = TranslateExtension.GetString("SummaryIoTInstallation");

            List<InformationModel> info = Intent.TryGetValue<List<InformationModel>>(Enums.FieldName.ListObjects);
            viewModel = new SummaryIoTInstallationViewModel(info);
            BindingContext = viewModel;
            // Uses a cast rather than the generic TryGetValue, so a value of another type throws
            // during construction.
            _measures = (Dictionary<Protocol,List<MeasureCollection>>)Intent.TryGetValue(Enums.FieldName.IoTSignalHandshake);
            _measureToDispley = new ObservableCollection<SignalStrengthRow>();
            // Without measurements the list gets no items source and shows nothing.
            if (_measures != null && _measures.Count > 0)
            {
                _measureToDispley.Clear();
                // The data type filter for id 2005 is fetched once and shared by every row.
                List<OpDataType> DT_Installation = UserSession.MobileDataProvider.GetDataTypeFilter(IdDataTypes: new long[] { 2005L });
                // Every row carries the same tank serial number and capacity and differs only by
                // protocol and its measurement list. For example, two protocol keys give two rows.
                // When measurements exist the tank must be present, because its fields are read
                // here.
                _measureToDispley.AddRange(_measures.Select(q => new SignalStrengthRow(tankToInstall.MeterSerialNbr, tankToInstall.TankCapacity.ToString(), q.Key, q.Value ,DT_Installation)));
                ItemsListView.ItemsSource = _measureToDispley;
            }
            photoToSend = new List<Tuple<string, string, byte[]>>();
            // The intent value replaces the empty list. InstallationProces checks it for null
            // before use.
            photoToSend = Intent.TryGetValue<List<Tuple<string, string, byte[]>>>(Enums.FieldName.SavePhotoLocal);
            // The handlers are attached once, and each Next press reruns the whole installation
            // process.
            bNext.Clicked += BNext_Clicked;
            bBack.Clicked += BBack_Clicked;
        }

        public void LoadPageResources()
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            // The background image comes from the intent and is cast to ImageSource.
            PageBackGround.Source = (ImageSource)Intent.TryGetValue(Enums.FieldName.PageBackground);
        }

        public BottomButton[] GetBottomButtonList()
        {
            // No bottom buttons are supplied for this page.
            return null;
        }

        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            // Messages from the messaging center are accepted and ignored.
            return (sender, args) =>
            {

            };
        }
        /// <summary>
        /// Returning true consumes the hardware back press. The main app is asked to move one step
        /// back instead of popping this page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Intent intent = new Intent();
            intent.AddValue(Enums.FieldName.MoveBack, true);
            SendMessage(Enums.MessageSource.ShowInformationPage, intent, "MainApp");
            return true;
        }

        #region Button Event
        /// <summary>
        /// Unlike the hardware back press, which asks for ShowInformationPage, this button sends
        /// ShowPreviousPopup with the same MoveBack flag.
        /// </summary>
        private void BBack_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            Intent intent = new Intent();
            intent.AddValue(Enums.FieldName.MoveBack, true);
            // Back asks for the previous step. It does not run the installation steps and does not
            // pass any outcome.
            SendMessage(Enums.MessageSource.ShowPreviousPopup, intent, "MainApp");
            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        private void BNext_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            Intent intent = new Intent();
            // Must run before the values below are added, because it fills objectToSend and sets
            // InstallationEndWithSuccess. If it throws midway, the queue holds only the elements
            // added before the exception and is still sent.
            InstallationProces();
            intent.AddValue(Enums.FieldName.ForceData, true);
            intent.AddValue(Enums.FieldName.IsFinalStep,true);
            // False when any detection answer is in the intent, so the main app receives the error
            // outcome together with the same queue.
            intent.AddValue(Enums.FieldName.IsSuccessful, InstallationEndWithSuccess);
            intent.AddValue(Enums.FieldName.CommunicationToServerQueue, objectToSend);
            intent.AddValue(Enums.FieldName.DataSentToServer, true);
            intent.AddValue(Enums.FieldName.MoveNext, true);
            // This uses the same message source as the Back button. Only the added flags and the
            // queue tell the two requests apart.
            SendMessage(Enums.MessageSource.ShowPreviousPopup, intent, "MainApp");
            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        /// <summary>
        /// Marks the location Completed and adds a Modified data row of type 10008 holding that
        /// state. The object is changed in place, and returning true tells InstallationProces to
        /// queue and save it. Example: success false with LeaveALEVELOnLocation true still
        /// completes the location, while both false returns false and changes nothing.
        /// </summary>
        private bool ChangeStateLocation(ref OpLocation location,bool LeaveALEVELOnLocation)
        {
            // The non-short-circuit | evaluates both flags; for bools the result equals ||.
            if (location != null && (InstallationEndWithSuccess | LeaveALEVELOnLocation))
            {
                MobileLogger.Log(EventID.Forms.Installation.ChangeLocationStateTo, MobileLogger.Params(location.IdLocation,LocationState.Completed));
                location.IdLocationStateType = (int)LocationState.Completed;
                location.DataList.Add(new OpData { IdDataType = 10008L, Value = (int)LocationState.Completed, OpState = OpChangeState.Modified });
                location.OpState = OpChangeState.Modified;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Closes the installation. The outcome is a success when the detection step moved on by
        /// itself. Queued in order: the task (creation when it exists only on the
        /// device, then its status), the new or edited tanks, the device placed on the tank, the
        /// task data latches, the photos and the changed location. Fills objectToSend and
        /// InstallationEndWithSuccess for BNext_Clicked.
        /// </summary>
        private void InstallationProces()
        {
            // Both outputs are reset first, so an early return or failure reports no success and
            // only what was queued before it.
            objectToSend = new Queue<QueueElement>();
            InstallationEndWithSuccess = false;
            try
            {
                MobileLogger.Log(EventID.Forms.Installation.BegineInstllationProces);
                if (task == null)
                {
                    MobileLogger.Log(EventID.Forms.Installation.TaskIsNull);
                    // With no task the queue stays empty and the outcome stays false.
                    return;
                }
                IDataProvider dataProvider = (IDataProvider)UserSession.MobileDataProvider;
                MobileLogger.Log(EventID.Forms.Installation.CheckInstallationStatus);
                // The detection step moves on by itself (none of its answers in the intent) only
                // when the device communicates within the dial's tolerance; an ignored dial error,
                // no valid signal or the config page's answer (LatchStair) ends it without success.
                InstallationEndWithSuccess = !Intent.HasValue(Enums.FieldName.DialErrorIgnored) && !Intent.HasValue(Enums.FieldName.DeviceCommunicates) && !Intent.HasValue(Enums.FieldName.LatchStair);
                // The device is left on the tank when the technician chose to leave it there:
                // VolumeSent from the detection step, LatchStair true from the config page.
                bool leaveDeviceOnLocation = Intent.TryGetValue<bool>(Enums.FieldName.VolumeSent) || Intent.TryGetValue<bool>(Enums.FieldName.LatchStair);
                MobileLogger.Log(EventID.Forms.Installation.InstallationStatus, InstallationEndWithSuccess ? "Success" : leaveDeviceOnLocation ? "DeviceLeftOnTank" : "Error");

                // A location without coordinates takes the position found by the detection step.
                MobileLogger.Log(EventID.Forms.Installation.InstallationCheckGPS);
                bool locationChanged = false;
                // Coordinates count as missing only when both are exactly 0. Latitude 0 with
                // longitude 12.5 counts as present and is kept.
                bool gpsExist = locationToInstall != null && (locationToInstall.Latitude != 0 || locationToInstall.Longitude != 0);
                MobileLogger.Log(EventID.Forms.Installation.GPSLocationExist, gpsExist);
                // Both intent keys must be present. One alone changes nothing.
                if (locationToInstall != null && !gpsExist && Intent.HasValue(Enums.FieldName.Latitude) && Intent.HasValue(Enums.FieldName.Longitude))
                {
                    locationToInstall.Latitude = Intent.TryGetValue<double>(Enums.FieldName.Latitude);
                    locationToInstall.Longitude = Intent.TryGetValue<double>(Enums.FieldName.Longitude);
                    MobileLogger.Log(EventID.Forms.Installation.GPSCordinate, MobileLogger.Params(locationToInstall.Latitude, locationToInstall.Longitude));
                    locationToInstall.OpState = OpChangeState.Modified;
                    // Kept separate because ChangeStateLocation may return false while the new
                    // coordinates still need sending.
                    locationChanged = true;
                    MobileLogger.Log(EventID.Forms.Installation.GPSAddCorrdinateToQueue);
                }

                // Task: a task created on the device (negative id) is mapped or created first.
                MobileLogger.Log(EventID.Forms.Installation.CheckTaskExist);
                // Positive ids skip this branch and only get the status change below.
                if (task.IdTask < 0)
                {
                    MobileLogger.Log(EventID.Forms.Installation.CheckTaskHaveMaping);
                    long idDestination;
                    // With a mapping, the task takes the destination id, so the status change,
                    // latches and photos refer to it. Convert.ToInt32 throws OverflowException for
                    // a value outside the int range, and the catch below logs that.
                    if (LORROTEC.Suite.UI.Business.Components.Custom.MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, (long)task.IdTask, LORROTEC.Suite.Common.Enums.ReferenceType.Task, out idDestination))
                    {
                        MobileLogger.Log(EventID.Forms.Installation.TaskHaveMaping, MobileLogger.Params(task.IdTask, idDestination));
                        task.IdTask = Convert.ToInt32(idDestination);
                    }
                    else if (dataProvider.GetTask(task.IdTask) != null)
                    {
                        // Found locally without a mapping, so no creation is queued for it here.
                        MobileLogger.Log(EventID.Forms.Installation.TaskExistLocal);
                    }
                    else
                    {
                        MobileLogger.Log(EventID.Forms.Installation.CreateNewTask);
                        // The mapping row holds the local negative id as its source and starts
                        // with destination 0.
                        dataProvider.SaveMapping(new OpMapping { IdSource = (long)task.IdTask, IdDestination = 0L, IdLorrotecServer = 0, IdMapping = 0L, IdReferenceType = (int)LORROTEC.Suite.Common.Enums.ReferenceType.Task, Timestamp = DateTime.Now });
                        MobileLogger.Log(EventID.Forms.Installation.SaveNewTaskLocal);
                        dataProvider.SaveTask(task);
                        MobileLogger.Log(EventID.Forms.Installation.AddNewTaskToQueue);
                        // Creation is queued ahead of the status change, so the task is sent
                        // before its status.
                        objectToSend.Enqueue(new QueueElement(task, LORROTEC.Suite.UI.Mobile.Common.Core.Resources.Resources.WorkorderCreation));
                        MobileLogger.Log(EventID.Forms.Installation.SaveNewTaskSucces);
                    }
                }
                else
                {
                    MobileLogger.Log(EventID.Forms.Installation.TaskExist, MobileLogger.Params(task.IdTask, locationToInstall?.IdLocation));
                }
                // Status 5 = finished, 12 = finished with error.
                int idTaskStatus = InstallationEndWithSuccess ? 5 : 12;
                MobileLogger.Log(EventID.Forms.Installation.ChangeTaskStatus, MobileLogger.Params(task.IdTask, idTaskStatus));
                MobileLogger.Log(EventID.Forms.Installation.ChangeTaskStatusAddToQueue);
                // The status change is queued in every run that has a task, whatever the outcome.
                objectToSend.Enqueue(new QueueElement(new TaskStatusChange(task.IdTask, idTaskStatus), LORROTEC.Suite.UI.Mobile.Common.Core.Resources.Resources.WorkorderStatusChange));
                // The local copy gets the same status after queuing and is saved again.
                task.IdTaskStatus = idTaskStatus;
                MobileLogger.Log(EventID.Forms.Installation.ChangeTaskStatusSaveLocal);
                dataProvider.SaveTask(task);
                MobileLogger.Log(EventID.Forms.Installation.ChangeTaskStatusEnd);

                // Tanks: the edited ones, and the installed tank when it was added on the device.
                List<OpMeter> tanks = (TankDataEdited && TankDataToSave != null) ? new List<OpMeter>(TankDataToSave.Where(q => q != null)) : new List<OpMeter>();
                // Example: an edited list with tanks 7 and -3 and an installed tank -3 leaves two
                // elements, because -3 is not added twice. An installed tank with id 5 is never
                // added here, since only negative ids qualify.
                if (tankToInstall != null)
                {
                    // A tank added on the device comes with IdMeter 0: the local save gives it a
                    // negative id with its MAPPING row, which SaveMeter points at the server id
                    // before the device's entry below is sent. Its data rows carry the id too, so
                    // their local copies move to the server id with the tank.
                    if (tankToInstall.IdMeter == 0)
                    {
                        // The id returned by SaveMeter replaces 0 and is copied onto every data
                        // row when a list exists.
                        tankToInstall.IdMeter = dataProvider.SaveMeter(tankToInstall);
                        tankToInstall.DataList?.ForEach(q => q.IdMeter = tankToInstall.IdMeter);
                    }
                    MobileLogger.Log(EventID.Forms.Installation.CheckIsNewTank, tankToInstall.IdMeter < 0);
                    MobileLogger.Log(EventID.Forms.Installation.TankInfo, tankToInstall.MeterSerialNbr);
                    if (tankToInstall.IdMeter < 0 && !tanks.Exists(q => q.IdMeter == tankToInstall.IdMeter))
                    {
                        // Inserted at the front, so the installed tank is queued before the edited
                        // ones.
                        tanks.Insert(0, tankToInstall);
                    }
                }
                if (tanks.Count > 0)
                {
                    MobileLogger.Log(EventID.Forms.Installation.TankDataStart);
                    // Each tank is saved on the device too, with its data rows, so the tank list shows
                    // what was sent.
                    tanks.ForEach(q => { objectToSend.Enqueue(new QueueElement(q, ServiceQueue.AssignDescriptionByType(q))); SaveOnLocalDB.Save(UserSession, q); });
                    MobileLogger.Log(EventID.Forms.Installation.TankDataEnd);
                }

                // The device stays on the tank when it communicates or the technician left it there.
                if (deviceToInstall != null && tankToInstall != null && (InstallationEndWithSuccess || leaveDeviceOnLocation))
                {
                    // Requires both the device and the tank. The location may be null, and the
                    // entry then has no location id.
                    MobileLogger.Log(EventID.Forms.Installation.SaveLocationEquipment);
                    OpLocationEquipment equipment = new OpLocationEquipment
                    {
                        IdLocation = locationToInstall?.IdLocation,
                        IdMeter = tankToInstall.IdMeter,
                        SerialNbr = deviceToInstall.SerialNbr,
                        StartTime = DateTime.Now,
                        EndTime = null,
                        OpState = OpChangeState.New
                    };
                    MobileLogger.Log(EventID.Forms.Installation.LocationEquipmentToSave, MobileLogger.Params(equipment.IdLocation, equipment.SerialNbr, equipment.IdMeter, equipment.StartTime, equipment.EndTime));
                    MobileLogger.Log(EventID.Forms.Installation.SaveLocationEquipmentToQueue);
                    objectToSend.Enqueue(new QueueElement(equipment, ServiceQueue.AssignDescriptionByType(equipment)));
                    MobileLogger.Log(EventID.Forms.Installation.SaveLocationEquipmentToLocal);
                    // The tank's entries still open locally are closed, as the server closes them on the new entry.
                    LORROTEC.Suite.UI.Business.Components.CORE.LocationEquipmentComponent.GetForMeter(dataProvider, tankToInstall).Where(q => q.EndTime == null).ToList().ForEach(q => LORROTEC.Suite.UI.Business.Components.CORE.LocationEquipmentComponent.CloseEntry(dataProvider, q));
                    // Closing runs first, so this new entry is not itself closed by that step.
                    dataProvider.SaveLocationEquipment(equipment);
                    // The tank's device list is replaced, not appended, with just this device.
                    tankToInstall.CurrentDevices = new List<OpDevice> { deviceToInstall };
                    MobileLogger.Log(EventID.Forms.Installation.EndSaveLocationEquipment);
                }

                // Task data written on the device (negative ID_TASK_DATA) travels as one element.
                MobileLogger.Log(EventID.Forms.Installation.SaveTaskDataLatchStart);
                List<OpTaskDataLatch> latches = new List<OpTaskDataLatch>();
                // A null result from the provider is treated as an empty list.
                foreach (OpTaskDataLatch latch in UserSession.MobileDataProvider.GetTaskDataLatchesAll(task.IdTask) ?? new List<OpTaskDataLatch>())
                {
                    // A null latch or a null data list gives null and is skipped, as is a latch
                    // with no negative-id rows.
                    List<OpTaskData> newData = latch?.DataList?.Where(q => q != null && q.ID_TASK_DATA < 0L).ToList();
                    if (newData == null || newData.Count == 0)
                    {
                        continue;
                    }
                    foreach (OpTaskData taskData in newData)
                    {
                        MobileLogger.Log(EventID.Forms.Installation.OpTaskDataToSave, MobileLogger.Params(taskData.ID_DATA_TYPE, taskData.ID_TASK, taskData.INDEX_NBR, taskData.VALUE));
                        // Each new row is deleted from local storage once collected. Its copy
                        // travels in the rebuilt latch.
                        dataProvider.DeleteTaskData(taskData);
                    }
                    // The rebuilt latch keeps the original task, index and timestamp but holds
                    // only the new rows.
                    latches.Add(new OpTaskDataLatch(latch.IdTask, latch.IndexNbr, newData, new DateTime?(latch.Timestamp)));
                }
                if (latches.Count > 0)
                {
                    MobileLogger.Log(EventID.Forms.Installation.SaveTaskDataLatchAddToQueue);
                    // All latches go into a single element with an empty description.
                    objectToSend.Enqueue(new QueueElement(latches, string.Empty));
                }
                // The cache is cleared even when no latch was collected.
                dataProvider.ClearTaskDataCache();
                MobileLogger.Log(EventID.Forms.Installation.SaveTaskDataLatchEnd);

                // Photos: Item1 name, Item2 description, Item3 content.
                if (photoToSend != null && photoToSend.Count > 0)
                {
                    MobileLogger.Log(EventID.Forms.Installation.AddTaskAttachmentToQueue);
                    foreach (Tuple<string, string, byte[]> photo in photoToSend)
                    {
                        // Every photo is tagged png and tied to the current task id, which may by
                        // now be the mapped id.
                        TaskAttachment attachment = new TaskAttachment(task.IdTask, photo.Item1, photo.Item3, LORROTEC.Suite.Common.Enums.FileExtension.png, photo.Item2);
                        // One queue element per photo, described by the attachment's own
                        // description.
                        objectToSend.Enqueue(new QueueElement(attachment, attachment.Description));
                    }
                    MobileLogger.Log(EventID.Forms.Installation.AddTaskAttachmentToQueueSucess);
                }

                // ChangeStateLocation is called first, so it runs even when locationChanged is
                // already true. Reversing the operands would skip the state change.
                if (ChangeStateLocation(ref locationToInstall, leaveDeviceOnLocation) || locationChanged)
                {
                    objectToSend.Enqueue(new QueueElement(locationToInstall, ServiceQueue.AssignDescriptionByType(locationToInstall)));
                    // Saved locally after queuing, and both use the same modified object.
                    dataProvider.SaveLocation(locationToInstall);
                }
                if (InstallationEndWithSuccess)
                {
                    MobileLogger.Log(EventID.Forms.Installation.EndInstallationProcessWithSuccess);
                }
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.Installation.Exception, ex);
                // The exception is also handed to the service queue. Nothing here tells the user,
                // and BNext_Clicked still proceeds with the outcome and queue as they stand.
                ServiceQueue.Add(ex);
            }
            finally
            {
                MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
            }
        }
        #endregion


    }
}
