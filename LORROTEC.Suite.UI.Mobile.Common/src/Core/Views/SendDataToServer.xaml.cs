/*
 * Sends a queue of business objects to the server while animating a progress bar, then hands
 * control on through a navigation callback. The constructor takes the queue, the location and the
 * callback from the page's Intent. LoadPageResources starts a background task once; it checks
 * connectivity, calls Send and then the callback. Send dequeues each element and tries to save it
 * up to three times. The first element that cannot be saved, and every element after it, goes to
 * ServiceQueue with the location and the logged operator's id. If the connection is still down
 * after the user is asked to restore it, no server call is made and every element is queued.
 */
using FFImageLoading;
using FFImageLoading.Transformations;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using static LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Delegates;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendDataToServer : BasePage, IBasePage
    {
        /// <summary>
        /// Passed as the main type for every element put into ServiceQueue. It comes from the
        /// Location entry, or from the task's location when that entry is missing or has an empty
        /// CID, and it may stay null.
        /// </summary>
        private OpLocation opLocation;

        /// <summary>
        /// Consumed by Send: elements are dequeued as they are handled, so the queue is empty after
        /// a run.
        /// </summary>
        private Queue<QueueElement> objectToSend;

        /// <summary>
        /// Called after Send returns, whether elements were saved, queued or an exception occurred.
        /// When the Intent supplies none, GoNext is used.
        /// </summary>
        private GoNextPage GoNextAction;

        /// <summary>
        /// Stays non-null once created, so later calls to LoadPageResources don't start a second
        /// send run.
        /// </summary>
        private Task sendDataTask;

        /// <summary>
        /// Fraction from 0 to 1 shown by the progress bar. It rises by one step for each element
        /// that is saved.
        /// </summary>
        private double Progress;

        public SendDataToServer() : this(null)
        {
        }

        public SendDataToServer(Intent intent) : base(intent)
        {
            InitializeComponent();
            MobileLogger.Log(EventID.Forms.Installation.IntentContent, MobileLogger.Params(Intent));
            NavigationBar.EnableNavigationArrow(false);

            // Both lookups can come back empty, which leaves opLocation null.
            opLocation = Intent.TryGetValue<OpLocation>(FieldName.Location, false);
            if (opLocation == null || string.IsNullOrEmpty(opLocation.CID))
                opLocation = Intent.TryGetValue<OpTask>(FieldName.Task, false)?.Location;
            objectToSend = Intent.TryGetValue<Queue<QueueElement>>(FieldName.CommunicationToServerQueue, false);
            GoNextAction = Intent.TryGetValue<GoNextPage>(FieldName.CommunicationToServerGoNextAction, false);
            if (GoNextAction == null)
                GoNextAction = GoNext;
        }

        public BottomButton[] GetBottomButtonList()
        {
            return null;
        }

        public void LoadPageResources()
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            PageBackground.Source = Intent.TryGetValue<ImageSource>(FieldName.LoadBackground, false);
            iImage.Source = Intent.TryGetValue<ImageSource>(FieldName.CommunicationToServerIcon, false);

            // The null check limits the send run to a single start even if page resources are
            // loaded again.
            if (sendDataTask == null)
            {
                sendDataTask = new Task(async () =>
                {
                    // The alert has to run on the UI thread, so this background work blocks on the
                    // event until the user dismisses it, then checks connectivity once more.
                    if (!IsOnline)
                    {
                        AutoResetEvent autoresetEvent = new AutoResetEvent(false);
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await
                                DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("RestoreInternetConnection"),
                                    TranslateExtension.ResourceManager.GetString("OK"));
                            autoresetEvent.Set();
                        });
                        autoresetEvent.WaitOne();
                        // Clears the event before it is used again for the second alert.
                        autoresetEvent.Reset();

                        if (!IsOnline)
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await
                                    DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NotRestoreInternetConnection"),
                                        TranslateExtension.ResourceManager.GetString("OK"));
                                autoresetEvent.Set();
                            });
                            autoresetEvent.WaitOne();
                            // Still offline: Send(true) skips every server attempt and puts all
                            // elements into ServiceQueue before moving on.
                            await Send(true);
                            GoNextAction(this);
                            return;
                        }
                    }
                    await Send();
                    GoNextAction(this);
                });
                sendDataTask.Start();
            }
        }

        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            // The handler ignores every message it receives.
            return (IMessagingCenter sender, object[] args) =>
             {
             };
        }

        protected override bool OnBackButtonPressed()
        {
            // No Back Button so we can see the progress.
            return true;
        }

        private void GoNext(BasePage page)
        {
            // Posted to the UI thread because it is called from the background send task.
            Device.BeginInvokeOnMainThread(() =>
            {
                MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
                Intent intent = new Intent();
                intent.AddValue(FieldName.MoveNext, true);
                SendMessage(MessageSource.CommunicateToServer, intent, "MainApp");
                MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
            });
        }

        /// <summary>
        /// This calls the main Save on Server.
        /// </summary>
        private async Task<bool> Send(bool requestSendToGeneralQueue = false)
        {
            // Returns false when there is nothing to send or an exception is caught. Otherwise it
            // returns true, even when elements went to ServiceQueue instead of the server.
            try
            {
                MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
                if (objectToSend == null || objectToSend.Count == 0)
                {
                    MobileLogger.Log(EventID.Forms.Installation.SaveOnServer.NoDataToSend);
                    return false;
                }
                MobileLogger.Log(EventID.Forms.Installation.SaveOnServer.DataToSendCount, objectToSend.Count);

                // Request to send data to the General Queue.
                // Meaning, application must not try to send information to Server
                if (!requestSendToGeneralQueue)
                {
                    // Each element's share of the bar, rounded to two decimals. With 3 elements,
                    // (100/3)/100 = 0.3333 rounds to 0.33, so three saves reach 0.99 and the final
                    // ProgressTo(1) below fills the bar.
                    double progressStep = Math.Round((100.0 / objectToSend.Count) / 100.0, 2);
                    do
                    {
                        if (objectToSend.Count == 0) break;
                        QueueElement queueElement = objectToSend.Dequeue();
                        bool saveSuccessful = false;
                        // A null object from GetObject ends the attempts at once and counts as a
                        // failure.
                        for (int i = 0; i < 3; i++) // Try 3 times to send data.
                        {
                            object bizObject = queueElement.GetObject();
                            if (bizObject == null) break;
                            Type bizObjectType = bizObject.GetType();

                            MobileLogger.Log(EventID.Forms.Installation.SaveOnServer.AttemptToSend, i + 1, bizObjectType.Name, queueElement.ToString());
                            saveSuccessful = (await SaveOnServer.Save(UserSession, bizObject)).Item1;
                            if (saveSuccessful)
                            {
                                MobileLogger.Log(EventID.Forms.Installation.SaveOnServer.SendSuccess);
                                // The clamp keeps rounded steps from overshooting. With 6 elements
                                // the step is 0.17, and six saves would reach 1.02 without it.
                                Progress = Math.Max(0, Math.Min(Progress + progressStep, 1));
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    // Cancelling first lets the bar animate from where it is now
                                    // to the new value.
                                    pb_ProgressBar.CancelAnimations();
                                    pb_ProgressBar.ProgressTo(Progress, 500, Easing.SinOut);
                                });
                                break;
                            }
                            else
                                MobileLogger.Log(EventID.Forms.Installation.SaveOnServer.SendError);
                        }
                        if (!saveSuccessful)
                        {
                            // After three failed attempts the server is treated as unreachable.
                            // This element is queued and the pass stops, leaving the rest to the
                            // block below.
                            SaveToQueue(queueElement, opLocation);
                            break;
                        }
                    } while (objectToSend != null && objectToSend.Count != 0);
                    // The bar is filled when this pass ends, even if it stopped at a failure.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        pb_ProgressBar.CancelAnimations();
                        pb_ProgressBar.ProgressTo(1, 500, Easing.SinOut);
                    });
                }

                // Reached with elements left either after a failure above or when
                // requestSendToGeneralQueue skipped the server pass.
                if (objectToSend != null && objectToSend.Count > 0)
                {
                    // So what he happened here is that this this only means that we are unable to communicate with the server.
                    // At this point we will queue it all because we know the server is not available.
                    do
                    {
                        if (objectToSend.Count == 0) break;
                        QueueElement queueElement = objectToSend.Dequeue();
                        // Null entries are dropped rather than queued.
                        if (queueElement != null)
                            this.SaveToQueue(queueElement, opLocation);
                    } while (objectToSend != null && objectToSend.Count != 0);

                    // The page's Intent goes to the main app under EVAService only when elements
                    // were left at this point.
                    SendMessage(MessageSource.EVAService, Intent, "MainApp");
                }

                return true;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.Installation.Exception, ex);
                // The exception is also handed to ServiceQueue. The caller still runs GoNextAction
                // afterwards.
                ServiceQueue.Add(ex);
                return false;
            }
        }

        private void SaveToQueue(QueueElement queueElement, object mainType)
        {
            // The null-conditional calls let an element whose object is null still be logged and
            // queued.
            Type t = queueElement.GetObject()?.GetType();
            MobileLogger.Log(EventID.Forms.Installation.SaveOnServer.SaveToQueue, t?.Name, queueElement.GetObject()?.ToString());
            // Queued with the logged operator's id and mainType, which is opLocation when called
            // from Send and may be null.
            ServiceQueue.Add(queueElement, UserSession.LoggedOperator.IdOperator, mainType);
        }
    }
}
