/*
 * Shows the logged operator's pending upload queue as a list and keeps each row's busy indicator
 * and status icon in step with messages from a background service. The constructor shows an
 * activity indicator, and LoadPageResources wires the buttons, sets the background and calls
 * PrepareData. PrepareData reads the local queue, keeps the current operator's rows, fills
 * _allElementsOnList on the main thread, hides the indicator and asks "EVAService" to check
 * status. The handler from OnMessageReceived then starts or stops row indicators, marks finished
 * rows, and has RemoveFromList drop successful ones after a delay, switching to the empty-state
 * label once none remain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using LORROTEC.Suite.UI.Mobile.Common.Forms.ListPage.Models;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.ListPage.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadingList : BasePage, IBasePage
    {
        /// <summary>
        /// Bound as the list's ItemsSource and left null until PrepareData finds queue rows, so
        /// every reader checks for null or empty first; it also serves as the lock object shared by
        /// the message handler and RemoveFromList.
        /// </summary>
        private ObservableCollection<UploadingListModel> _allElementsOnList;

        /// <summary>
        /// One-shot gate: an idle report (no queue element, service not running) sends StartService
        /// only while this is true, and sending clears it; pressing the upload button sets it
        /// again.
        /// </summary>
        private bool RunServices = true;

        /// <summary>
        /// Delegates to the intent constructor with a null intent.
        /// </summary>
        public UploadingList() : this(null)
        {

        }

        public UploadingList(Intent intent) : base(intent)
        {
            InitializeComponent();

            MobileLogger.Log(EventID.Forms.UploadingList.IntentContent, MobileLogger.Params(Intent));

            // Stays visible until the finally block of PrepareData hides it.
            DisplayActivityIndicator();
        }

        /// <summary>
        /// Retrieves the models for BottomSheetFooter buttons.
        /// </summary>
        /// <returns>An array con models</returns>
        public BottomButton[] GetBottomButtonList()
        {
            // Returns null, so this page supplies no footer button models.
            return null;
        }

        public void LoadPageResources()
        {
            MobileLogger.Log(EventID.Forms.UploadingList.EnterFunction);

            // Handlers are attached here rather than in the constructor; each call adds another
            // subscription, so this should run once per page.
            bBack.Clicked += BBack_Clicked;
            bUploadFiles.Clicked += BUploadFiles_Clicked;

            PageBackGroud.Source = (ImageSource) Intent.TryGetValue(FieldName.BackgroundImage);

            // PrepareData has no await of its own, so it runs to completion before this returns,
            // but the list filling it posts to the main thread happens afterwards.
            PrepareData();

            MobileLogger.Log(EventID.Forms.UploadingList.ExitFunction);
        }

        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            // Expects args[0] to be a MessageSource and args[1] an Intent; a shorter array or
            // other types throw and are logged by the catch below.
            return (sender, args) =>
            {
                try
                {
                    MessageSource sourceMessage = (MessageSource)args[0];
                    Intent receivedIntent = (Intent)args[1];

                    if (receivedIntent == null)
                    {
                        return;
                    }

                    // Flags are tested in this order: an invalid session, then end of work, then
                    // combinations of queue element and result.
                    var runningService = receivedIntent.TryGetValue<bool>(FieldName.IsRunning, false);
                    var queueElement = receivedIntent.TryGetValue<QueueElement>(FieldName.QueueElement, false);
                    var successByService = receivedIntent.TryGetValue<bool?>(FieldName.Result, false);
                    var createIssue = receivedIntent.TryGetValue<bool?>(FieldName.CreateIssue, false);
                    var endOfWork = receivedIntent.TryGetValue<bool?>(FieldName.EndOfWork, false);
                    var sessionDenied = receivedIntent.TryGetValue<bool?>(FieldName.SessionNotValid, false);

                    // An invalid session overrides every other flag; Logout runs only after the
                    // user dismisses the alert, because the alert is awaited first.
                    if (sessionDenied != null && sessionDenied.Value)
                    {
                        /// no existe session válida, se vuelve a la página principal
                        MobileLogger.Log(EventID.Forms.UploadingList.ReceivedMessage, MobileLogger.Params("session not valid"));

                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"),
                                TranslateExtension.ResourceManager.GetString("SessionExpired"),
                                TranslateExtension.ResourceManager.GetString("OK"));
                            Logout();
                        });

                        return;
                    }

                    if (endOfWork != null && endOfWork.Value)
                    {
                        MobileLogger.Log(EventID.Forms.UploadingList.ReceivedMessage, MobileLogger.Params("service end his work"));

                        /// el servicio ha notificado que ha terminado la tarea, se paran los indicadores de la lista
                        if (_allElementsOnList == null || _allElementsOnList.Count == 0)
                            return;

                        // Iterates over a copy, so a removal by RemoveFromList during the loop
                        // cannot change the sequence being walked.
                        _allElementsOnList.ToList().ForEach((q) =>
                        {
                            q.StartIndicator(false);
                        });
                    }
                    else
                    {
                        // Not chained to the next check, so an idle report can start the service
                        // and still fall through. Example: the first idle report sends
                        // StartService and clears RunServices; later idle reports do nothing until
                        // the upload button is pressed.
                        if (queueElement == null && (runningService == false && RunServices))
                        {
                            RunServices = false;
                            MobileLogger.Log(EventID.Forms.UploadingList.ReceivedMessage, MobileLogger.Params("service is sleeping"));

                            Intent intent = new Intent();

                            SendMessage(MessageSource.StartService, intent, "MainApp");
                        }

                        // A running service with no element named puts the indicator on the first
                        // row, on the assumption that the head of the list is being processed.
                        if (queueElement == null && runningService)
                        {
                            /// el servicio está ejecutando
                            MobileLogger.Log(EventID.Forms.UploadingList.ReceivedMessage, MobileLogger.Params("service is running"));

                            /// el servicio está ejecutando alguna petición, se pone el indicador en el primer elemento
                            if (_allElementsOnList == null || _allElementsOnList.Count == 0)
                                return;

                            _allElementsOnList.First().StartIndicator(true);
                        }
                        else if (queueElement != null && successByService == null)
                        {
                            if (_allElementsOnList == null || _allElementsOnList.Count == 0)
                                return;

                            MobileLogger.Log(EventID.Forms.UploadingList.ReceivedMessage, MobileLogger.Params(string.Format("start sending element to server: {1} ({0})", queueElement.ID_OBJECT, queueElement.DESCRIPTION)));

                            // Rows are matched by ID_OBJECT; a message for an element not in this
                            // list, such as another operator's or one already removed, is ignored.
                            var model = _allElementsOnList.FirstOrDefault((q) => q.ElementObject.ID_OBJECT == queueElement.ID_OBJECT);

                            if (model == null) return;

                            Device.BeginInvokeOnMainThread(() =>
                            {
                                // Shares the lock with RemoveFromList so the indicator does not
                                // change while a row is being removed.
                                lock (_allElementsOnList)
                                {
                                    model.StartIndicator(true);
                                }
                            });
                        }
                        else if (queueElement != null && successByService != null)
                        {
                            if (_allElementsOnList == null || _allElementsOnList.Count == 0)
                                return;

                            MobileLogger.Log(EventID.Forms.UploadingList.ReceivedMessage, MobileLogger.Params(string.Format("end sending element to server with result {2}: {1} ({0})", queueElement.ID_OBJECT, queueElement.DESCRIPTION, successByService.Value)));

                            if (createIssue != null && createIssue.Value)
                            {
                                MobileLogger.Log(EventID.Forms.UploadingList.ReceivedMessage, MobileLogger.Params(string.Format("end sending element to server with creating new issue")));
                            }

                            /// un servicio ha terminado de enviar una request con datos, se marca como enviado en la lista
                            var model = _allElementsOnList.FirstOrDefault((q) => q.ElementObject.ID_OBJECT == queueElement.ID_OBJECT);

                            if (model == null) return;

                            // On success the icon becomes partial when an issue was created and OK
                            // otherwise, then the row is scheduled for removal; RemoveFromList is
                            // called outside the posted block, so the two run independently.
                            if (successByService.Value)
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    model.StartIndicator(false);

                                    /// cambiamos el icono del model de enviando a enviado
                                    if (createIssue != null && createIssue.Value)
                                    {
                                        model.ChangeStatusIcon(StyleManager.GetImageSource("sendStatusPartial.png"));
                                    }
                                    else
                                    {
                                        model.ChangeStatusIcon(StyleManager.GetImageSource("sendStatusOk.png"));
                                    }
                                });

                                RemoveFromList(queueElement.ID_OBJECT);
                            }
                            else
                            {
                                // On failure only the indicator stops; the row stays in the list
                                // so it can be sent again with the upload button.
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    model.StartIndicator(false);
                                });

                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    MobileLogger.Log(EventID.Forms.UploadingList.Exception, MobileLogger.Params(e?.ToString()));
                }
            };
        }

        /// <summary>
        /// Returning true consumes the hardware back press so the platform does not pop the page
        /// itself; navigation goes through the same ReturnToMain message that the back button
        /// sends.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            MobileLogger.Log(EventID.Forms.Task.EnterFunction);

            Intent intent = new Intent();
            intent.AddValue(FieldName.HeaderVisible, true);
            intent.AddValue(FieldName.BottomMenuVisible, true);
            intent.AddValue(FieldName.BackButtonVisible, true);

            SendMessage(MessageSource.ReturnToMain, intent, "MainApp");

            MobileLogger.Log(EventID.Forms.Task.ExitFunction);

            return true;
        }

        /// <summary>
        /// When offline, only an alert is shown and nothing is sent.
        /// </summary>
        private void BUploadFiles_Clicked(object sender, EventArgs e)
        {
            if (!IsOnline)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"),
                        TranslateExtension.ResourceManager.GetString("RestoreInternetConnection"),
                        TranslateExtension.ResourceManager.GetString("OK"));
                });
                return;
            }

            // Re-arms the one-shot start so the next idle report can start the service again, then
            // asks for the same status check that PrepareData sends.
            RunServices = true;
            Intent intent = new Intent();
            intent.AddValue(FieldName.CheckStatus, true);
            SendMessage(MessageSource.EVAService, intent, "EVAService");
        }

        private void BBack_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Task.EnterFunction);

            Intent intent = new Intent();
            intent.AddValue(FieldName.HeaderVisible, true);
            intent.AddValue(FieldName.BottomMenuVisible, true);
            intent.AddValue(FieldName.BackButtonVisible, true);

            SendMessage(MessageSource.ReturnToMain, intent, "MainApp");

            MobileLogger.Log(EventID.Forms.Task.ExitFunction);
        }

        /// <summary>
        /// Also runs the service check and the connectivity alert whether or not any rows were
        /// found.
        /// </summary>
        private async void PrepareData()
        {
            try
            {
                List<QUEUE_LIST> queue = null;
                // The "as" cast turns a result of any other type into null, which is then handled
                // like an empty queue.
                queue = UserSession.MobileDataProvider.GetQueue() as List<QUEUE_LIST>;

                // Keeps only rows whose ID_OPERATOR matches the logged operator, so other
                // operators' pending items never show.
                queue = queue?.FindAll(q => q.ID_OPERATOR == UserSession.LoggedOperator.IdOperator);

                MobileLogger.Log(EventID.Forms.UploadingList.FoundInDB, MobileLogger.Params(queue == null ? "<null>" : queue.Count.ToString()));

                if (queue != null && queue.Count > 0)
                {
                    /// hay datos en local de envío, se pintan en la lista
                    Device.BeginInvokeOnMainThread(async () =>
                   {
	                 ItemsListView.BeginRefresh();
	                 // A new collection is created and bound on every call, replacing any list
	                 // bound earlier.
	                 _allElementsOnList = new ObservableCollection<UploadingListModel>();
	                          
	                 for (int i = 0; i < queue.Count; i++)
	                 {
			_allElementsOnList.Add(new UploadingListModel(queue[i], false));
	                 }
	                          
	                 ItemsListView.ItemsSource = _allElementsOnList;
	                 ItemsListView.EndRefresh();
                   });
                }
                else
                {
                    /// no hay datos en local de envío o no son del operario actual, se pone el glifo en la lista
                    /// de elementos indicando que no hay datos pendientes
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Empty state: the info label replaces the list and the upload button is
                        // hidden, since there is nothing to send.
                        listviewInfoLabel.IsVisible = true;
                        ItemsListView.IsVisible = false;
                        bUploadFiles.IsVisible = false;
                    });
                }

                /// llamamos al servicio para que procese la cola
                Intent intent = new Intent();
                intent.AddValue(FieldName.CheckStatus, true);
                // Sent after either branch, so the service checks the queue even when the list is
                // empty.
                SendMessage(MessageSource.EVAService, intent, "EVAService");
            }
            catch (Exception e)
            {
                if (e != null)
                    MobileLogger.Log(EventID.Core.Exception, MobileLogger.Params(e.ToString()));
            }
            finally
            {
                // Runs whether or not loading threw, so the constructor's activity indicator is
                // always hidden; the offline alert follows on the main thread.
                HideActivityIndicator();

                if (!IsOnline)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"),
                            TranslateExtension.ResourceManager.GetString("RestoreInternetConnection"),
                        TranslateExtension.ResourceManager.GetString("OK"));
                    });
                }
            }
        }

        /// <summary>
        /// Async void, so the caller does not wait; any exception is caught and logged here.
        /// </summary>
        private async void RemoveFromList(long modelID)
        {
            try
            {
                // Waits 1500 ms so the new status icon stays visible for about 1.5 s before the
                // row is removed.
                await System.Threading.Tasks.Task.Delay(1500);
                lock (_allElementsOnList)
                {
                    if (_allElementsOnList != null && _allElementsOnList.Count > 0)
                    {
                        // Also skips rows whose ElementObject is null, unlike the lookups in the
                        // message handler.
                        var model = _allElementsOnList.FirstOrDefault(q => q.ElementObject != null && q.ElementObject.ID_OBJECT == modelID);
                        if (model != null)
                        {
                            _allElementsOnList.Remove(model);
                        }
                    }
                }

                // After the last row is removed the page switches to the same empty state that
                // PrepareData uses when the queue is empty.
                if (_allElementsOnList == null || _allElementsOnList.Count == 0)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        ItemsListView.IsVisible = false;
                        listviewInfoLabel.IsVisible = true;
                        bUploadFiles.IsVisible = false;
                    });
                }
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.UploadingList.Exception, MobileLogger.Params(ex?.ToString()));
            }
        }
    }
}
