/*
 * Drains a persisted upload queue by sending each element to the server and reports progress to
 * listeners through Xamarin.Forms MessagingCenter. RunEVAService stores the session in this class
 * and in ServiceQueue, subscribes a status-request handler, optionally copies the old queue, and
 * then asks the platform's IServiceBackGround to run. Save loops over the queue: it checks
 * connectivity, takes the first element, re-adds elements belonging to another operator, retries
 * the upload, and then removes, re-adds or counts attempts depending on the outcome. Elements with
 * too many failed attempts are sent as an issue with their JSON attached. IsRunning is shared
 * state read by every status reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORROTEC.Suite.Data.DB;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using Xamarin.Forms;
using System.Threading;
using System.Net.Http;
using Plugin.Connectivity;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Business;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Core;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models;



namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Service
{
    public static class EVAService
    {
        /// <summary>
        /// Number of upload attempts per element in one pass, and also the amount added to
        /// SENT_ATTEMPT_COUNT after a failed pass.
        /// </summary>
        private static readonly short RepeatCount = 2;
        /// <summary>
        /// Base pause in milliseconds between attempts, multiplied by the attempt number; with
        /// RepeatCount 2 only one 10000 ms pause occurs, after the first attempt.
        /// </summary>
        private static readonly int SleepTimeDueError = 10000;
        /// <summary>
        /// An element is turned into an issue once SENT_ATTEMPT_COUNT exceeds this; starting from 0
        /// and adding 2 per failed pass, the count goes 2, 4 … 10, 12, so the sixth failed pass
        /// triggers it because 10 is not greater than 10.
        /// </summary>
        private static readonly short MaxSendError = 10;
        /// <summary>
        /// Set true at the start of every loop iteration in Save and false just before EndOfWork;
        /// status replies report its current value.
        /// </summary>
        private static bool IsRunning = false;
        private static UserSession UserSession;
        /// <summary>
        /// Element types whose upload is not retried within a pass: the retry loop breaks after
        /// their first failed attempt. IssueAttachment is listed, so the issue uploads built in
        /// Save fall under this rule too.
        /// </summary>
        private static Type[] NonBlockingQueueType = new[] { typeof(MobileException), typeof(ActionIssueAttachment), typeof(IssueAttachment) };

        /// <summary>
        /// Must run before Save, because Save reads UserSession.LoggedOperator and passes
        /// UserSession to the server calls.
        /// </summary>
        public static void RunEVAService(UserSession userSession, bool readQueue = true, bool coppyQueue = false)
        {
            MobileLogger.Log(EventID.Forms.ServiceEVA.EnterFunction);
            UserSession = userSession;
            ServiceQueue.UserSession = userSession;
            // Unsubscribing first keeps repeated calls from registering the handler more than
            // once.
            MessagingCenter.Unsubscribe<IMessagingCenter, object[]>(MessagingCenter.Instance, nameof(MessageSource.EVAService));
            MessagingCenter.Subscribe<IMessagingCenter, object[]>(MessagingCenter.Instance,
                nameof(MessageSource.EVAService),
                OnMessageReceived());

            if (coppyQueue)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.StartCoppyOldQueue);
                ServiceQueue.CopyQueueToNew();
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndCoppyOldQueue);
            }

            DependencyService.Get<IServiceBackGround>().RunService();
            MobileLogger.Log(EventID.Forms.ServiceEVA.EnterFunction);

        }
        /// <summary>
        /// Builds the subscription callback; the try/catch covers only creating the delegate, not
        /// running it.
        /// </summary>
        private static Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            try
            {
                return async (IMessagingCenter sender, object[] args) =>
                {
                    // The payload layout is source first and intent second, the same layout
                    // SendMessage builds.
                    MessageSource messsageSource = (MessageSource)args[0];
                    Intent intent = (Intent)args[1];
                    
                    MobileLogger.Log(EventID.Core.MessageRecive, MobileLogger.Params(messsageSource.ToString()));
                    MobileLogger.Log(EventID.Core.IntentContent, MobileLogger.Params(intent));

                    if (messsageSource == MessageSource.EVAService)
                    {
                        // Only an intent whose CheckStatus value reads as true gets a reply;
                        // anything else is logged and ignored.
                        if(intent != null && intent.TryGetValue<bool>(FieldName.CheckStatus))
                        {
                            CheckStatusResponse();
                        }
                    }
                };
            }
            catch (Exception e)
            {
                MobileLogger.Log(EventID.Forms.Dashboard.Exception, e);
                ServiceQueue.Add(e);
                return null;
            }
        }
        /// <summary>
        /// Packs the source and intent into an object array and publishes it under "UploadingList",
        /// a different message name from the one this class subscribes to, so the service never
        /// receives its own replies.
        /// </summary>
        private static void SendMessage(MessageSource messsageSource, Intent intent)
        {
            try
            {
                List<object> parameters = new List<object>();
                parameters.Add(messsageSource);
                parameters.Add(intent);

                MobileLogger.Log(EventID.Core.SendingMessage, MobileLogger.Params(messsageSource, intent.ToString()));
                MessagingCenter.Send
                     (MessagingCenter.Instance,
                     "UploadingList", parameters.ToArray());
            }
            catch (Exception e)
            {
                MobileLogger.Log(EventID.Core.Exception, MobileLogger.Params(e));
            }
        }

        /// <summary>
        /// Replies to a status request with the current IsRunning flag only.
        /// </summary>
        private static void CheckStatusResponse()
        {
            Intent intent = new Intent();
            intent.AddValue(FieldName.IsRunning, IsRunning);
            SendMessage(MessageSource.EVAService, intent);
        }

        /// <summary>
        /// Sent once after the queue loop finishes normally, after the connectivity-dependent
        /// CheckAction call.
        /// </summary>
        private static void EndOfWork()
        {
            Intent intent = new Intent();
            intent.AddValue(FieldName.EndOfWork, true);
            SendMessage(MessageSource.EVAService, intent);
        }

        /// <summary>
        /// Announces the element about to be uploaded; a null element sends nothing.
        /// </summary>
        private static void SavingElementResponse(QueueElement queueElement)
        {
            if (queueElement == null)
            {
                return;
            }

            Intent intent = new Intent();
            intent.AddValue(FieldName.QueueElement, queueElement);
            intent.AddValue(FieldName.IsRunning, IsRunning);
            SendMessage(MessageSource.EVAService, intent);
        }
        /// <summary>
        /// Reports an upload outcome; createIssue is false for the element itself and true for the
        /// follow-up issue upload.
        /// </summary>
        private static void SavingElementResultResponse(QueueElement queueElement, dynamic element, bool result, bool createIssue)
        {
            if (queueElement == null)
            {
                return;
            }

            Intent intent = new Intent();
            intent.AddValue(FieldName.QueueElement, queueElement);
            intent.AddValue(FieldName.Element, element);
            intent.AddValue(FieldName.Result, result);
            intent.AddValue(FieldName.CreateIssue, createIssue);
            intent.AddValue(FieldName.IsRunning, IsRunning);
            SendMessage(MessageSource.EVAService, intent);
        }

        /// <summary>
        /// Sent when the server rejects the session, whether the exception is
        /// SessionNotValidException itself or wraps one as its inner exception.
        /// </summary>
        private static void SessionNotValidResponse()
        {
            Intent intent = new Intent();
            intent.AddValue(FieldName.SessionNotValid, true);
            SendMessage(MessageSource.EVAService, intent);
        }
        /// <summary>
        /// Reports that no connection is available, either before dequeuing or when an upload fails
        /// with a network error.
        /// </summary>
        private static void NoInternetAccess()
        {
            Intent intent = new Intent();
            intent.AddValue(FieldName.InternetIsAvailable, false);
            SendMessage(MessageSource.EVAService, intent);
        }

        /// <summary>
        /// Sends all data from queue list.
        /// </summary>
        public static async void Save()
        {
            QueueElement queueElement = null;
            MobileLogger.Log(EventID.Forms.ServiceEVA.EnterFunction);
            try
            {
                // WaitOne(0) tests the event without blocking; if it is not signalled, Save
                // returns at once and sends nothing.
                if (ServiceQueue.CopyQueueEvent != null)
                {
                    if (!ServiceQueue.CopyQueueEvent.WaitOne(0))
                    {
                        MobileLogger.Log(EventID.Forms.ServiceEVA.CancelSave);
                        return;
                    }
                }

                // firstRunService and issueCreater are passed to every ServiceQueue call and pick
                // which removal, re-add and loop-continuation branches apply below.
                bool firstRunService = false;
                bool issueCreater = false;
                bool nonBlockingElement = false;
                bool sessionNotValid = false;
                bool noneInternet = false;
                bool otherOperatorElemet = false;
                // Remembers the first element found for another operator; meeting an element with
                // the same JOBJECT again ends the pass instead of re-adding foreign elements
                // indefinitely.
                QueueElement firstOtherOperatorElement = null;
                (bool, Exception, object) result = (false, null, null);

                do
                {
                    // Flags are reset per element so the outcome of the previous element cannot
                    // steer the handling of the next one.
                    IsRunning = true;
                    noneInternet = false;
                    nonBlockingElement = false;
                    sessionNotValid = false;
                    otherOperatorElemet = false;
                    result = (false, null, null);
                    // Connectivity is checked before dequeuing, so an offline device leaves the
                    // queue untouched.
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        MobileLogger.Log(EventID.Forms.ServiceEVA.NoInternetConnection);
                        NoInternetAccess();
                        break;
                    }

                    queueElement = null;
                    queueElement = ServiceQueue.GetFirstElement(firstRunService, issueCreater);
                    if (queueElement == null)
                    {
                        MobileLogger.Log(EventID.Forms.ServiceEVA.ElementToSendExist, MobileLogger.Params("false"));
                        break;
                    }
                    // An element with no ID_OPERATOR is sent under any logged-in operator; only an
                    // element with a different operator is set aside.
                    if(queueElement.ID_OPERATOR.HasValue && queueElement.ID_OPERATOR != UserSession.LoggedOperator.ID_OPERATOR)
                    {
                        MobileLogger.Log(EventID.Forms.ServiceEVA.WrongOperator, MobileLogger.Params(UserSession.LoggedOperator.ID_OPERATOR, queueElement.ID_OPERATOR));
                        if (firstOtherOperatorElement != null && firstOtherOperatorElement.JOBJECT == queueElement.JOBJECT)
                        {
                            break;
                        }
                        firstOtherOperatorElement = firstOtherOperatorElement ?? queueElement;
                        // Outside first-run mode the head is first fetched with true and then the
                        // element is re-added, the same pair used for failed non-blocking
                        // elements.
                        if (firstRunService)
                        {
                            ServiceQueue.Add(queueElement, true, issueCreater);
                        }
                        else
                        {
                            ServiceQueue.GetFirstElement(true, issueCreater);
                            ServiceQueue.Add(queueElement, true, issueCreater);
                        }
                        // Keeps the do-while going: continue jumps to the loop condition, which is
                        // true while this flag is set.
                        otherOperatorElemet = true;
                        continue;
                    }
                    MobileLogger.Log(EventID.Forms.ServiceEVA.ElementToSendExist, MobileLogger.Params("true"));

                    // A null object ends the pass, and the element is left as it was.
                    dynamic element = queueElement.GetObject();
                    if (element == null)
                    {
                        MobileLogger.Log(EventID.Forms.ServiceEVA.ElementToSendExist, MobileLogger.Params("is null"));
                        break;
                    }
                    Type type = element.GetType();

                    MobileLogger.Log(EventID.Forms.ServiceEVA.ElementTypeToSend, MobileLogger.Params(type.Name));

                    SavingElementResponse(queueElement);

                    // Checks run in a fixed order: success stops the loop, a network failure or
                    // lost connection stops it, an invalid session stops it, a non-blocking type
                    // stops it, otherwise the loop pauses and tries again. With RepeatCount 2:
                    // attempt 0 fails and sleeps 10000 ms; attempt 1 fails and skips the sleep
                    // because 1 < 1 is false.
                    for (int i = 0; i < RepeatCount; i++)
                    {
                        // objekat za aljanje na server
                        result = await SaveOnServer.Save(UserSession, element);

                        //Validacija Session i logout
                        if (result.Item1)
                        {
                            break;
                        }
                        if (result.Item2 != null)
                        {
                            // An HttpRequestException, whether thrown directly or as the inner
                            // exception, is treated as lost connectivity rather than a rejected
                            // element.
                            if (result.Item2 is HttpRequestException)
                            {
                                noneInternet = true;
                                break;
                            }
                            else if (result.Item2.InnerException != null && result.Item2.InnerException is HttpRequestException)
                            {
                                noneInternet = true;
                                break;
                            }
                        }
                        else if (!CrossConnectivity.Current.IsConnected)
                        {
                            noneInternet = true;
                            break;
                        }

                        if (result.Item2 != null)
                        {
                            if (result.Item2 is SessionNotValidException)
                            {
                                SessionNotValidResponse();
                                sessionNotValid = true;
                                break;
                            }
                            else if (result.Item2.InnerException != null && result.Item2.InnerException is SessionNotValidException)
                            {
                                SessionNotValidResponse();
                                sessionNotValid = true;
                                break;
                            }
                            
                        }
                        if (NonBlockingQueueType != null && NonBlockingQueueType.Length != 0 && NonBlockingQueueType.Contains(type))
                        {
                            nonBlockingElement = true;
                            break;
                        }

                        // Thread.Sleep blocks the current thread instead of awaiting.
                        if (i < RepeatCount - 1)
                        {
                            Thread.Sleep(SleepTimeDueError * (i + 1));
                        }
                    }

                    // Reports the outcome of the last attempt in the retry loop.
                    SavingElementResultResponse(queueElement, element, result.Item1, false);

                    // A successful upload is removed from storage unless issueCreater is set.
                    if (result.Item1 && !issueCreater)
                    {
                        ServiceQueue.RemoveElementFromDatabase(queueElement);
                    }
                    if (result.Item1 && !firstRunService)
                    {
                        ServiceQueue.GetFirstElement(true, issueCreater);
                    }
                    // A failed non-blocking element is re-added without raising its attempt count,
                    // unless the failure came from connectivity or the session.
                    if (!result.Item1 & nonBlockingElement && !issueCreater && !noneInternet && !sessionNotValid)
                    {
                        ServiceQueue.GetFirstElement(true, issueCreater);
                        ServiceQueue.Add(queueElement, true, issueCreater);
                    }
                    else if (!result.Item1 & firstRunService && !noneInternet && !sessionNotValid)
                    {
                        queueElement.SENT_ATTEMPT_COUNT += RepeatCount;
                        ServiceQueue.Add(queueElement, true, issueCreater);
                    }
                    else if (!result.Item1 && !firstRunService && !noneInternet && !sessionNotValid)
                    {
                        queueElement.SENT_ATTEMPT_COUNT += RepeatCount;
                    }
                    // Connectivity failures never create an issue, but an invalid session does not
                    // block this branch. Example: SENT_ATTEMPT_COUNT 12 with a failed send builds
                    // an issue of type Rejected_EVA_Element.
                    if (!result.Item1 && queueElement.SENT_ATTEMPT_COUNT > MaxSendError && !noneInternet)
                    {
                        // kreiranje issuea u bazi
                        OpIssue issue = new OpIssue
                        {
                            CreationDate = DateTime.Now,
                            Actor = UserSession.LoggedOperator.Actor,
                            OperatorRegistering = UserSession.LoggedOperator,
                            Distributor = UserSession.LoggedOperator.Distributor,
                            IdIssueType = (int)IssueType.Rejected_EVA_Element,
                            ShortDescr = queueElement.DESCRIPTION,
                            LongDescr = @"LORROTEC json object",
                            IdIssueStatus = (int)IssueStatusType.New
                        };

                        UI.Business.Objects.CORE.OpFile attachment = new UI.Business.Objects.CORE.OpFile
                        {
                            FileBytes = Encoding.ASCII.GetBytes(queueElement.JOBJECT),
                            Description = issue.ShortDescr,
                            InsertDate = DateTime.Now
                        };

                        IssueAttachment issueAttachment = new IssueAttachment(issue, attachment);
                        // Overwrites result, so a successful issue upload both removes the element
                        // and counts as success in the loop condition.
                        result = await SaveOnServer.Save(UserSession, issueAttachment);

                        if (result.Item1 && !issueCreater)
                        {
                            ServiceQueue.RemoveElementFromDatabase(queueElement);
                        }

                        if (result.Item1 && !firstRunService)
                        {
                            ServiceQueue.GetFirstElement(true, false);
                        }

                        SavingElementResultResponse(queueElement, element, result.Item1, true);

                    }

                    element = null;
                    type = null;
                    //Do this loop if has elements in queue and service not runed by button only for this operator
                } while (otherOperatorElemet || (!firstRunService && result.Item1 && ServiceQueue.ItemsExists()) ||
                         (firstRunService && ServiceQueue.ItemsExists()));

                queueElement = null;
                // CheckAction runs only with a connection, and IsRunning is cleared only after it
                // completes.
                if (CrossConnectivity.Current.IsConnected)
                {
                    await CommandExecute.CheckAction(UserSession);
                }
                IsRunning = false;
                EndOfWork();
            }
            catch (SessionNotValidException e)
            {
                MobileLogger.Log(EventID.Core.Exception, e);
                // Any exception during the pass re-adds the element being handled at that moment.
                ServiceQueue.Add(queueElement, true, false);
            }
            catch (Exception e)
            {
                MobileLogger.Log(EventID.Core.Exception, e);
                ServiceQueue.Add(queueElement, true, false);
            }
            finally
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.ExitFunction);
            }
        }
    }
}
