/*
 * Shows a confirmation page for taking an ALEVEL device off a tank's meter, reading the meter, the
 * task and the operator's depository when the page is built. Pressing Yes runs
 * DeinstallationProcess, which with SaveTaskLatch fills the shared objectToSend queue. It then
 * hands that queue and the GoNext callback to the navigation manager. GoNext later asks whether to
 * go to the menu or move on to the next step. Pressing No or the hardware back button sends the
 * same move-back message instead.
 */
using System;
using System.Collections.Generic;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Components;
using LORROTEC.Suite.UI.Business.Components.CORE;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Resources;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using static LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Delegates;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IDataProvider = LORROTEC.Suite.UI.Business.Objects.IDataProvider;

namespace LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RemoveAlevelPage : BasePage, IBasePage
    {
        #region Constructor

        /// <summary>
        /// Meter taken from the intent; when it is null, Yes skips deinstallation and only
        /// navigates.
        /// </summary>
        OpMeter opMeter;
        OpTask task;
        /// <summary>
        /// Server actions collected by DeinstallationProcess and SaveTaskLatch, then handed to the
        /// navigation manager as ExecuteActions when Yes is pressed.
        /// </summary>
        Queue<QueueElement> objectToSend = new Queue<QueueElement>();
        /// <summary>
        /// Depository of the logged operator; the removed device is relocated there, and without a
        /// value DeinstallationProcess stops before changing anything.
        /// </summary>
        long? idDepository;  
        private List<OpMeter> metersToSave;

        /// <summary>
        /// Passes a null intent to the main constructor.
        /// </summary>
        public RemoveAlevelPage() : this(null)
        {

        }

        public RemoveAlevelPage(Intent intent) : base(intent)
        {
            InitializeComponent();
            MobileLogger.Log(EventID.Forms.Installation.IntentContent, MobileLogger.Params(intent));
            // Assigned on TranslateExtension before the GetString lookups below, which read it.
            TranslateExtension.LocalResourceManager = Jalsarel.Resources.Resources.ResourceManager;

            bYes.Clicked += BYes_Clicked;
            bNo.Clicked += BNo_Clicked;

            opMeter = Intent.TryGetValue<OpMeter>(FieldName.OpMeter);
            task = Intent.TryGetValue<OpTask>(FieldName.OpTask);
            idDepository = UserSession.LoggedOperator.IdDepositoryLocation;
            metersToSave = Intent.TryGetValue<List<OpMeter>>(FieldName.UpdateMeterData);

            // The description is only formatted when the meter has a device; otherwise the label
            // keeps its markup text.
            if (opMeter != null && opMeter.CurrentDevice != null)
            {
                // The device serial is passed as the first format argument and the meter serial as
                // the second.
                lDescr.Text = string.Format(TranslateExtension.LocalResourceManager.GetString("RemoveAlevelTank"), opMeter.CurrentDevice.SERIAL_NBR, opMeter.MeterSerialNbr);
            }

            NavigationBarOptions.Title = TranslateExtension.LocalResourceManager.GetString("ALEVELRemove");
        }

        #endregion Constructor

        #region Methods

        #region IBasePage Members

        public BottomButton[] GetBottomButtonList()
        {
            // We send null as this page don't need to maintain buttons among turns
            return null;
        }

        public void LoadPageResources()
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);

            PageBackGround.Source = (ImageSource)Intent.TryGetValue(FieldName.CustomBackgroundImage);

            bImageRemove.Source = StyleManager.GetImageSource("alevelRemove.png");

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        /// <summary>
        /// Returns a no-op delegate rather than null, so messages reaching this page are ignored.
        /// </summary>
        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            return delegate { };
        }

        #endregion IBasePage Members

        #region Events

        private async void BYes_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);

            // Recreates the queue if it was cleared, so Enqueue calls below cannot hit null.
            if (objectToSend == null)
            {
                objectToSend = new Queue<QueueElement>();
            }

            // The meter's device list is emptied after DeinstallationProcess whatever its outcome,
            // because that method catches its own exceptions and returns normally.
            if (opMeter != null)
            {
                DeinstallationProcess();
                opMeter.CurrentDevices = new List<OpDevice>();
            }

            // The navigation manager gets this page as LastStep and the GoNext delegate to call
            // back with a page. It also gets the action queue, which is sent even when nothing was
            // enqueued.
            Intent sendIntent = new Intent();
            sendIntent.AddValue(FieldName.ShowLoading, true);
            sendIntent.AddValue(FieldName.LastStep, Constants.JalsarelAdditionalStep.RemoveAlevelPage);
            sendIntent.AddValue(FieldName.ReloadPage, true);
            sendIntent.AddValue(FieldName.OnMessageReceivedDelegate, new GoNextPage(GoNext));
            sendIntent.AddValue(FieldName.ExecuteActions, objectToSend);
            SendMessage(MessageSource.NavigationManager, sendIntent, Constants.MainAppTag);

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        /// <summary>
        /// No and the hardware back button send identical intents: move back one additional step.
        /// </summary>
        private void BNo_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);

            Intent noIntent = new Intent();
            noIntent.AddValue(FieldName.ShowLoading, true);
            noIntent.AddValue(FieldName.MoveAdditionalStep, true);
            noIntent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.NavigationManager, noIntent, Constants.MainAppTag);

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        /// <summary>
        /// Returning true stops the platform's own back handling, so navigation goes only through
        /// the manager.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);

            Intent backIntent = new Intent();
            backIntent.AddValue(FieldName.ShowLoading, true);
            backIntent.AddValue(FieldName.MoveAdditionalStep, true);
            backIntent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.NavigationManager, backIntent, Constants.MainAppTag);

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
            return true;
        }

        #endregion Events

        /// <summary>
        /// The dialog is marshalled to the main thread because the callback's thread is not fixed
        /// here. A true answer sends GoMenu with CloseCurrentPage, and a false answer sends
        /// MoveNext. Title and message come from the local resources, the button texts from the
        /// general ones.
        /// </summary>
        private void GoNext(BasePage page)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (await page.DisplayAlert(TranslateExtension.LocalResourceManager.GetString("Info"), TranslateExtension.LocalResourceManager.GetString("WantContinueInstallation"), TranslateExtension.ResourceManager.GetString("Yes"), TranslateExtension.ResourceManager.GetString("No")))
                {
                    Intent homeIntent = new Intent();
                    homeIntent.AddValue(FieldName.GoMenu, true);
                    homeIntent.AddValue(FieldName.ShowLoading, true);
                    homeIntent.AddValue(FieldName.CloseCurrentPage, true);
                    SendMessage(MessageSource.NavigationManager, homeIntent, Constants.MainAppTag);
                }
                else
                {
                    Intent nextButtonIntent = new Intent();
                    nextButtonIntent.AddValue(FieldName.ShowLoading, true);
                    nextButtonIntent.AddValue(FieldName.MoveNext, true);
                    SendMessage(MessageSource.NavigationManager, nextButtonIntent, Constants.MainAppTag);
                }
            });
        }

        /// <summary>
        /// Takes the ALEVEL off the tank: the device is marked removed from the tank's location and
        /// moved to the fitter's depository, LocationEquipmentComponent closes its placement (the
        /// tank stays on the location without a device) and saves the changes locally, and the
        /// changes and the task latch are queued for the server.
        /// </summary>
        private void DeinstallationProcess()
        {
            try
            {
                MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
                // The location prefers the task's and falls back to the meter's current location.
                OpDevice device = opMeter?.CurrentDevice;
                OpLocation location = task?.Location ?? opMeter?.CurrentLocation;
                // An early return leaves the queue untouched, but Yes still navigates.
                if (device == null || location == null || !idDepository.HasValue)
                {
                    MobileLogger.Log(EventID.Forms.Installation.Info, MobileLogger.Params("Nothing to remove: device, location or depository missing"));
                    return;
                }

                device.OpState = OpChangeState.Removed;
                device.CurrentLocations = new List<OpLocation> { UserSession.MobileDataProvider.GetLocation(idDepository.Value) };
                // The component receives a new location built from location whose device list
                // holds only this device and whose meter list is empty.
                OpLocation changedLocation = new OpLocation(location) { CurrentDevices = new List<OpDevice> { device }, CurrentMeters = new List<OpMeter>() };
                List<OpLocationEquipment> changes = LocationEquipmentComponent.ChangeLocationEquipmentForLocation(UserSession.MobileDataProvider, changedLocation, UserSession.LoggedOperator);

                // A null or empty result enqueues no equipment change.
                if (changes != null && changes.Count > 0)
                {
                    // With a task, all changes go into one TaskUsedEquipment element keyed by the
                    // task id; without one, each change is queued alone, so three changes give one
                    // element or three.
                    if (task != null)
                    {
                        objectToSend.Enqueue(new QueueElement(new Core.Models.Queue_Models.TaskUsedEquipment { ID_TASK = task.IdTask, equipment = changes }, Core.Resources.Resources.DeviceDisassembly));
                    }
                    else
                    {
                        changes.ForEach(change => objectToSend.Enqueue(new QueueElement(change, Core.Resources.Resources.DeviceDisassembly)));
                    }
                }

                // The latch is queued for any task, even when no equipment change came back, but
                // only if nothing above threw.
                if (task != null)
                {
                    SaveTaskLatch(device.SerialNbr);
                }
            }
            catch (Exception exc)
            {
                MobileLogger.Log(EventID.Core.Exception, exc);
                Core.Utils.ServiceQueue.ServiceQueue.Add(exc);
            }
            finally
            {
                MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
            }
        }

        /// <summary>
        /// Salva el historico de todas la tareas ejecutadas y salva tambien el numero del concentrador
        /// </summary>
        /// <param name="serialNbr"></param>
        private void SaveTaskLatch(long serialNbr)
        {
            try
            {
                MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
                MobileLogger.Log(EventID.Forms.Task.SaveTaskDataLatch);
                // The timestamp is kept as text to millisecond precision and parsed back into
                // dateGeneric. If parsing fails, TryParse leaves dateGeneric at DateTime.MinValue.
                string ldate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                var dateGeneric = DateTime.Now;
                DateTime.TryParse(ldate, out dateGeneric);
                List<OpTaskData> opTaskDataLatch = new List<OpTaskData>();
                // The first entry fixes the index; the second entry is created with tdItem.Index,
                // so both share it.
                OpTaskData tdItem = TaskComponent.TaskDataLatch(UserSession.MobileDataProvider, task, 22559, ldate);
                opTaskDataLatch.Add(tdItem);
                opTaskDataLatch.Add(TaskComponent.TaskDataLatch(UserSession.MobileDataProvider, task, 22554, serialNbr, tdItem.Index));
                var taskDataLatch = new OpTaskDataLatch { DataList = opTaskDataLatch, IdTask = task.IdTask, IndexNbr = tdItem.Index, Timestamp = dateGeneric };
                MobileLogger.Log(EventID.Forms.Task.AddTaskDataLatchToQueue);
                // Every entry's ID_TASK_DATA is reset to 0, and ID_TASK and INDEX_NBR are
                // overwritten to match the latch's IdTask and IndexNbr.
                taskDataLatch.DataList.ForEach(x=> x.ID_TASK_DATA = 0L);
                taskDataLatch.DataList.ForEach(x=> x.ID_TASK= task.IdTask);
                taskDataLatch.DataList.ForEach(x=>x.INDEX_NBR = tdItem.Index);
                // The queue label joins two resource strings with " - ".
                objectToSend.Enqueue(new QueueElement(taskDataLatch, $"{Core.Resources.Resources.WorkorderParameters} - {Core.Resources.Resources.DeviceDisassembly}"));
            }
            catch (Exception exc)
            {
                MobileLogger.Log(EventID.Core.Exception, exc);
                Core.Utils.ServiceQueue.ServiceQueue.Add(exc);
            }
            finally
            {
                MobileLogger.Log(EventID.Forms.Task.ExitFunction);
            }
        }

        #endregion Methods
    }
}
