/*
 * Polls the data provider for the current device's signal measurements, then hands the collected
 * data to the main app. GetData runs a background loop that downloads measurements newer than
 * _minTime. It passes them to SortDowloadMeasuer, which fills _measures. The loop ends when every
 * tracked measure has a Time, when _stopScanning is set, or when connectivity is lost. GoNext sets
 * _stopScanning, packs each measure's _dataList into an intent with task and location values,
 * saves the task latch and sends the intent to the main app.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Business;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Models;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Views
{
    public partial class DetectionSignal : BasePage
    {
        private void GoNext(Intent newIntent = null)
        {
            // Remember whether the caller supplied an intent. A freshly created one forces the
            // second SaveTaskLatch argument to true regardless of IsStepTaskLocked.
            bool isNewIntent = (newIntent == null);
            // The scanning loop only reads this flag at the top of each pass, so a download
            // already in progress still completes before the loop exits.
            _stopScanning = true;
            MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.IoTSignalCount,
                new object[] {
                _measures
                .Select(q => q.Value)
                .Where(q => q.Time != null)
                .Count() });
            if (newIntent == null)
                newIntent = new Intent();
            // Each key maps to that measure's raw _dataList, so the receiver gets every collected
            // entry, not just the timed count logged above.
            newIntent.AddValue(FieldName.IoTSignalHandshake,
                _measures.ToDictionary(q => q.Key, q => q.Value._dataList));
            newIntent.AddValue(FieldName.IsSaveCustomerTaskLock, true);
            newIntent.AddValue(FieldName.MoveNext, true);
            // Read the lock flag from the incoming intent, falling back to false when the key is
            // absent.
            bool isStepTaskLocked = newIntent.TryGetValue<bool>(FieldName.IsStepTaskLocked, false);
            // The step counts as finalized only when no measure holds data. For example, two
            // measures with 0 and 3 list entries give false, while an empty _measures keeps true.
            bool isStepFinalized = true;
            if (_measures != null && _measures.Count > 0)
            {
                if (_measures.Any(q => q.Value._dataList != null && q.Value._dataList.Count > 0))
                    isStepFinalized = false;
            }
            newIntent.AddValue(FieldName.OpTask, opTask);
            if (Latitude.HasValue && Longitude.HasValue)
            {
                newIntent.AddValue(FieldName.Latitude, Latitude.Value);
                newIntent.AddValue(FieldName.Longitude, Longitude.Value);
            }
            // Save the latch before sending the message, so it is already stored when the main app
            // receives the intent.
            this.SaveTaskLatch(isStepFinalized, isStepTaskLocked || isNewIntent);
            SendMessage(MessageSource.MainApp, newIntent, "MainApp");
        }

        #region Update GetData

        /// <summary>
        /// Declared async void, so failures are handled by the catch blocks here rather than by any
        /// caller.
        /// </summary>
        private async void GetData()
        {
            try
            {
                MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
                // Check connectivity once up front and await the alert on the calling thread
                // before any polling starts.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"),
                        TranslateExtension.ResourceManager.GetString("NoInternetConnection"),
                        TranslateExtension.ResourceManager.GetString("OK"));
                    MobileLogger.Log(EventID.Forms.Installation.NoInternetConnection);
                    return;
                }
                // A fresh unsignalled event on each call. A Set on it ends the current ten-second
                // wait early.
                resetEvent = new ManualResetEvent(false);
                await System.Threading.Tasks.Task.Run(async () =>
                 {
                     while (true)
                     {

                         if (_stopScanning)
                             break;
                         if (!CrossConnectivity.Current.IsConnected)
                         {
                             // The loop runs off the UI thread, so the alert is posted to the main
                             // thread without waiting. The return then ends polling for good; it
                             // is not retried.
                             Device.BeginInvokeOnMainThread(() =>
                             {
                                 DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"),
                                     TranslateExtension.ResourceManager.GetString("NoInternetConnection"),
                                     TranslateExtension.ResourceManager.GetString("OK"));
                             });
                             MobileLogger.Log(EventID.Forms.Installation.NoInternetConnection);
                             return;
                         }

                         MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.StartDownloadDataForDevices, MobileLogger.Params(opDevice.SerialNbr));
                         // Request only the measures of dataTypesToGet for this device's serial
                         // number that occur after _minTime.
                         List<MeasureCollection> result = (List<MeasureCollection>)UserSession.MobileDataProvider
                                                    .GetMeasuremenFilter(null, new long[] { opDevice.SerialNbr }, null, dataTypesToGet,

                                                    new LORROTEC.Suite.Data.DB.TypeDateTimeCode
                                                    {
                                                        DateTime1 = _minTime,
                                                        Mode = Data.DB.TypeDateTimeCode.ModeType.AfterExactTime,
                                                    });
                         MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.EndDownloadData);
                         if (result == null || result.Count == 0)
                         {
                             MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.DownloadDataCount, MobileLogger.Params("0"));
                         }
                         else
                         {
                             MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.DownloadDataCount, MobileLogger.Params(result.Count));

                             // Sorting happens only if at least one of these three data type ids
                             // appears. Even then, the full result is passed on, not just the
                             // filtered list.
                             var signalCollections = result.Where(q => q.IdDataType == 104162 || q.IdDataType == 104697 || q.IdDataType == 104458).ToList();
                             if (signalCollections != null && signalCollections.Count > 0)
                             {
                                 SortDowloadMeasuer(result);
                                 // Stop polling once no tracked measure still lacks a Time.
                                 // Otherwise wait and download again.
                                 if (!_measures.Select(q => q.Value).ToList().Exists(q => q.Time == null))
                                     break;
                             }
                             else
                             {
                                 MobileLogger.Log(EventID.Forms.Installation.DetectionIoT.ConnectionType,
                                                    MobileLogger.Params("Cannot identifi"));
                             }


                         }
                         // Wait up to ten seconds, then reset so the next pass blocks again.
                         resetEvent.WaitOne(10000);
                         resetEvent.Reset();
                     }
                 });
            }
            catch (SessionNotValidException ex)
            {
                MobileLogger.Log(EventID.Forms.Installation.Exception, ex);
                // Show the session-expired alert and log out only after it is dismissed, both on
                // the main thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"),
                                       TranslateExtension.ResourceManager.GetString("SessionExpired"),
                                       TranslateExtension.ResourceManager.GetString("OK"));
                    this.Logout();
                });
            }
            catch (Exception e)
            {
                MobileLogger.Log(EventID.Forms.Installation.Exception, e);
                // Besides logging, queue the exception in the shared service queue.
                LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue.ServiceQueue.Add(e);
            }
            finally
            {
                // Logged on every exit path, including the early return on lost connectivity.
                MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
            }
        }
        #endregion
    }
}
