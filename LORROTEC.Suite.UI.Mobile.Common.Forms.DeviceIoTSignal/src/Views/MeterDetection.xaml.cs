/*
 * Builds one signal row per protocol the device is expected to use, saves each displayed row's
 * measurement to the current task, and returns the handler that ends the page. AddExpectedIoT
 * reads the protocol codes stored in opDevice.DataList and rebuilds _measures and the displayed
 * _measureToDispley from them before calling GetData. SaveTaskLatch later walks _measureToDispley,
 * so whatever rows are shown are what gets stored against opTask. The message handler passes the
 * LatchStair choice on through GoNext, then releases resetEvent and pops the page.
 */
using LORROTEC.Suite.UI.Business.Components.CORE;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Models;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;
using Enums = LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Views
{
    public partial class DetectionSignal : BasePage
    {
        private void AddExpectedIoT()
        {


            // Collects distinct protocol codes; if opDevice or its DataList is null, it stays
            // empty and the method only clears the display.
            List<LORROTEC.Suite.Common.Enums.Protocol> protocols = new List<LORROTEC.Suite.Common.Enums.Protocol>();

            if (opDevice != null && opDevice.DataList != null)
            {
                // Only entries of data type 1091 carry expected protocols; the check skips
                // building the filtered list when there are none.
                if (opDevice.DataList.Select(q => q.IdDataType).Contains(1091L))
                {
                    List<OpData> protocolsEexpected = opDevice.DataList.Where(q => q.IdDataType == 1091L).ToList();

                    if (protocolsEexpected != null && protocolsEexpected.Count() > 0)
                    {
                        // foreach expexted protocols 
                        foreach (OpData expexted in protocolsEexpected)
                        {
                            if (expexted.Value != null)
                            {

                                // A stored value such as "3" becomes 3 and is then cast to the
                                // Protocol member with that number.
                                int protocolItCode = Convert.ToInt32(expexted.Value);

                                MobileLogger.Log(EventID.Forms.Installation.Info, $"Alowed protocol {protocolItCode}");

                                // Duplicate codes are dropped, so two entries both holding 3 give
                                // a single protocol and later a single row.
                                if (!protocols.Exists(q => (int)q == protocolItCode))
                                {
                                    protocols.Add((LORROTEC.Suite.Common.Enums.Protocol)protocolItCode);
                                }
                            }
                        }
                    }
                }
            }

            // Display changes are posted to the main thread and run later in the order posted, so
            // this clear, the second clear and the AddRange below keep their sequence.
            Device.BeginInvokeOnMainThread(() =>
            {
                _measureToDispley.Clear();
            });

            //if there is expected protocols, add them to the dictionary
            if (protocols != null && protocols.Count > 0)
            {
                // _measures is reset only when protocols were found; with none, the old rows stay
                // in _measures although the display is emptied.
                _measures.Clear();

                // clear measure from disply
                Device.BeginInvokeOnMainThread(() =>
                {
                    _measureToDispley.Clear();
                });

                // The data types are fetched once with filter id 2005 and shared by every row
                // built below.
                List<OpDataType> volumeDataTypes = UserSession.MobileDataProvider.GetDataTypeFilter(true, true, new long[] { 2005L });

                foreach (LORROTEC.Suite.Common.Enums.Protocol protocol in protocols)
                {
                    // Since _measures was just cleared and the protocol list is distinct, the Add
                    // branch is the usual one; replacing an existing key avoids the exception Add
                    // throws on a duplicate.
                    if (_measures.ContainsKey(protocol))
                    {
                        // Each row starts with no raw answer and no timestamp; serial number and
                        // tank capacity come from opMeter.
                        _measures[protocol] = new SignalStrengthRow(
                            deviceSn: opMeter.MeterSerialNbr,
                            tankCap: opMeter.TankCapacity.ToString(),
                            device: protocol,
                            rawstringAnswer: null,
                            addTimeStamp: null,
                            dataTypes: volumeDataTypes);
                    }

                    else
                    {
                        _measures.Add(
                            protocol,
                            new SignalStrengthRow(
                                deviceSn: opMeter.MeterSerialNbr,
                                tankCap: opMeter.TankCapacity.ToString(),
                                device: protocol,
                                rawstringAnswer: null,
                                addTimeStamp: null,
                                dataTypes: volumeDataTypes));
                    }
                }

                if (_measures != null && _measures.Count > 0)
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        // Rows are appended in the dictionary's enumeration order.
                        _measureToDispley.AddRange(_measures.Select(q => q.Value));
                    });
                }

                // GetData is reached only when at least one expected protocol exists.
                GetData();


            }
        }

        /// <summary>
        /// save measured signal data to the task
        /// </summary>
        public void SaveTaskLatch(bool ioTSkip, bool leaveDeviceOnLocation)
        {
            // Any exception is logged and swallowed, so rows after a failing one are not saved.
            try
            {



                // Without a task there is nowhere to store the measurements.
                if (opTask == null)
                {
                    return;
                }


                // One save per displayed row.
                foreach (SignalStrengthRow SignalLatch in _measureToDispley)
                {

                    // Finds task data of type BreakSeal_Remain whose value matches the row's
                    // protocol text; the first match's INDEX_NBR serves as the parent index below.
                    var Check = UserSession.MobileDataProvider.GetTaskDataFilter(@fillDataType: true, idTask: new int[] { opTask.IdTask }, idDataType: new long[] { (long)Helper.DataType.TaskData.BreakSeal_Remain }, value: string.Format("VALUE LIKE '{0}'", SignalLatch._protocolType));
                    // When a match exists, every task entry with that parent index is deleted
                    // first, so saving a protocol again replaces its earlier entries instead of
                    // adding a second set.
                    if (Check != null && Check.Count > 0 && Check.FirstOrDefault() != null)
                    {

                        // delete previus data
                        foreach (var taskData in UserSession.MobileDataProvider.GetTaskDataFilter(@fillDataType: false, idTask: new int[] { opTask.IdTask }, idParentDataType: new int[] { Check.FirstOrDefault().INDEX_NBR }))
                        {
                            UserSession.MobileDataProvider.DeleteTaskData(taskData);
                            // This removes only the local entry deleted from the provider, so the
                            // in-memory list stays in step with storage.
                            opTask.DataList.RemoveAll(q => q.IdDataType == taskData.IdDataType && q.INDEX_NBR == taskData.INDEX_NBR);
                        }
                    }



                    // Battery is written as "-" when no percentage was measured; the timestamp is
                    // the device's local time.
                    TaskComponent.TaskProceedVeryficationCommunicationStepLatch(
                      dataProvider: UserSession.MobileDataProvider,
                      task: opTask,
                      timeStamp: DateTime.Now,
                      deviceSerialNbr: opDevice.SerialNbr,
                      @comunnicationType: SignalLatch._protocolType.ToString(),
                      @signalLVL: SignalLatch.SignalLVL.ToString(),
                      @batteryLVL: SignalLatch.BatteryLvlPercent.HasValue ? SignalLatch.BatteryLvlPercent.Value.ToString() : "-",
                      @tankLVL: SignalLatch.TankLVL,
                      @antenCount: SignalLatch.AntennaCount,
                      @deviceLeftOnLocation: leaveDeviceOnLocation,
                      @ioTSkip: ioTSkip);




                }





            }
            catch (Exception ex)
            {
                // The caller gets no failure signal; it only appears in the log.
                MobileLogger.Log(EventID.Core.Exception, ex);
            }
        }

        /// <summary>
        /// The returned handler expects args[1] to hold an Intent.
        /// </summary>
        protected Action<IMessagingCenter, object[]> OnMessageReceivedIoT()
        {
            return async (sender, args) =>
            {
                // Messages not marked OwnedByCurrentInstance skip navigation but still release the
                // waiter and pop the page.
                Intent receivedIntent = (Intent)args[1];

                // neceary to check becouse we can get message but for other login
                if (receivedIntent != null && receivedIntent.HasValue(Enums.FieldName.OwnedByCurrentInstance) && receivedIntent.GetValue<bool>(Enums.FieldName.OwnedByCurrentInstance))
                {
                    // stay on location
                    if (receivedIntent.HasValue(Enums.FieldName.LatchStair) && receivedIntent.GetValue<bool>(Enums.FieldName.LatchStair))
                    {
                        // LatchStair true means the device is left on location.
                        MobileLogger.Log(EventID.Forms.Installation.Info, $"select End installation without success");
                        MobileLogger.Log(EventID.Forms.Installation.Info, $"select to leave ALEVEL in location");

                        // A fresh Intent carries only the LatchStair flag to the next step.
                        Intent nextIntent = new Intent();
                        // define that leaev on location
                        nextIntent.AddValue(Enums.FieldName.LatchStair, true);

                        // GoNext runs before resetEvent is set and before the page is popped.
                        GoNext(nextIntent);
                    }
                    else
                    {
                        MobileLogger.Log(EventID.Forms.Installation.Info, $"select End installation without success");

                        Intent nextIntent = new Intent();
                        // Both outcomes set LatchStair explicitly, so the next step always
                        // receives the flag.
                        nextIntent.AddValue(Enums.FieldName.LatchStair, false);

                        // Same sequence as the stay-on-location branch: GoNext first, then the
                        // shared release and pop below.
                        GoNext(nextIntent);
                    }
                }

                // The waiting side is released and the page is popped for every message, also
                // the empty one that Cancel and Back send (DeviceIoTConfigPage.GoBack).
                resetEvent.Set();

                // return back
                await Navigation.PopAsync();

            };
        }

    }
}
