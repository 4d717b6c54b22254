/*
 * Shows a page where the operator picks one or more reasons for aborting a task, and turns that
 * choice into a queue of server-bound items. LoadPageResources builds the reason rows from the
 * profile, and the Continue handler then runs Validate, SaveTask, SaveInstallationTaskLatch and
 * one SaveTaskLatch per checked reason. All of these append to the shared objectToSend queue, so
 * its order is the call order: task creation if needed, the closing status change, leftover task
 * data, attachments, then the reasons. The finished queue travels in the navigation intent. Cancel
 * and the hardware back button both ask the host to step back without saving anything.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Task.Views
{
	using LORROTEC.Suite.Common.Enums;
	using LORROTEC.Suite.Data.DB;
	using LORROTEC.Suite.UI.Business.Components.CORE;
	using LORROTEC.Suite.UI.Business.Components.Custom;
	using LORROTEC.Suite.UI.Business.Objects;
	using LORROTEC.Suite.UI.Business.Objects.CORE;
	using LORROTEC.Suite.UI.Business.Objects.Custom;
	using LORROTEC.Suite.UI.Mobile.Common.Core;
	using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
	using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
	using LORROTEC.Suite.UI.Mobile.Common.Core.Resources;
	using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
	using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
	using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
	using LORROTEC.Suite.UI.Mobile.Common.Forms.Task.Resources;
	using LORROTEC.Suite.UI.Mobile.Common.Logger;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	using FormsControls = LORROTEC.Suite.UI.Mobile.Common.Controls.FormsControls;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TaskAbortPage : BasePage, IBasePage
	{
		/// <summary>
		/// Created by GetOtherEditor and read by Validate and BContinue_Clicked for the free-text
		/// reason; it stays null until PrepareData has run.
		/// </summary>
		private Editor otherEditor;

		/// <summary>
		/// Maps each reason id to its checkbox, with key 0 reserved for the "other" row; Validate
		/// and BContinue_Clicked read the selection only from here.
		/// </summary>
		private Dictionary<long, FormsControls.CheckBox> listElementToDisplay;

		/// <summary>
		/// Reasons in the order PrepareData displays them; BContinue_Clicked looks up the checked
		/// ids here to recover their descriptions.
		/// </summary>
		private List<OpDescr> opDescrs;

		/// <summary>
		/// Task taken from the intent; SaveTask may replace its id with a mapped one, and every
		/// later step uses that updated id.
		/// </summary>
		private OpTask opTask;

		/// <summary>
		/// Items are appended by the save methods and handed whole to the next step; FIFO order
		/// decides the order in which they are processed later.
		/// </summary>
		private Queue<QueueElement> objectToSend = new Queue<QueueElement>();

		public TaskAbortPage() : this(null)
		{
		}

		public TaskAbortPage(Intent intent) : base(intent)
		{
			this.InitializeComponent();
			MobileLogger.Log(EventID.Forms.Task.IntentContent, MobileLogger.Params(base.Intent));
			// Set before the title lookup below and before any row labels, because all of them
			// resolve through LocalResourceManager.
			TranslateExtension.LocalResourceManager = LORROTEC.Suite.UI.Mobile.Common.Forms.Task.Resources.Resources.ResourceManager;
			base.NavigationBarOptions.Title = TranslateExtension.LocalResourceManager.GetString("AbortInstallation");
			this.listElementToDisplay = new Dictionary<long, FormsControls.CheckBox>();
			this.bCancel.Clicked += new EventHandler(this.BCancel_Clicked);
			this.bContinue.Clicked += new EventHandler(this.BContinue_Clicked);
			// The task is read once here; the save methods use this copy for the rest of the
			// page's life.
			this.opTask = (OpTask)base.Intent.TryGetValue(FieldName.OpTask);
		}

		public BottomButton[] GetBottomButtonList()
		{
			// Returns null, so the page supplies no bottom buttons of its own and uses its XAML
			// Cancel/Continue buttons instead.
			return null;
		}

		public void LoadPageResources()
		{
			MobileLogger.Log(EventID.Forms.Task.EnterFunction, null);
			this.PageBackGroud.Source = (ImageSource)base.Intent.TryGetValue(FieldName.PageBackGroundImagePath);
			MobileLogger.Log(EventID.Forms.Task.ExitFunction, null);
			// Rows are built only after resources load, so re-entering the page rebuilds the list
			// rather than appending to it.
			this.PrepareData();
		}

		public Action<IMessagingCenter, object[]> OnMessageReceived()
		{
			// Returns a handler that ignores every message this page receives.
			return delegate(IMessagingCenter q, object[] w)
			{
			};
		}

		protected override bool OnBackButtonPressed()
		{
			MobileLogger.Log(EventID.Forms.Task.EnterFunction, null);
			Intent intent = new Intent();
			intent.AddValue(FieldName.MoveAdditionalStep, true);
			intent.AddValue(FieldName.MoveBack, true);
			base.SendMessage(MessageSource.MenuView, intent, "MainApp");
			MobileLogger.Log(EventID.Forms.Task.ExitFunction, null);
			// Returning true stops the platform's own back navigation; the host reacts to the
			// MoveBack message instead, as it does for Cancel.
			return true;
		}

		private void ShowBusyIndicator()
		{
			base.DisplayActivityIndicator();
		}

		private void HideBusyIndicator()
		{
			base.HideActivityIndicator();
		}

		/// <summary>
		/// Builds the list of abort reasons: one checkbox row per description whose id the
		/// operator's profile lists under the reason data type 22632 (the id SaveTaskLatch stores),
		/// in index order, then the "other" row with its editor.
		/// </summary>
		private void PrepareData()
		{
			try
			{
				MobileLogger.Log(EventID.Forms.Task.EnterFunction, null);
				this.ShowBusyIndicator();
				// Example: parameters with (Index 2, "7"), (Index 1, "5"), (Index 3, "7") give 5,
				// 7, 7 by index and then [5, 7] after Distinct. Entries with a null value are
				// dropped before Convert.ToInt64 sees them.
				long[] idDescrs = (base.UserSession?.Profile?.Parameters == null) ? new long[0] : Enumerable.ToArray<long>(Enumerable.Distinct<long>(
					Enumerable.Select(Enumerable.OrderBy(Enumerable.Where(base.UserSession.Profile.Parameters, (OpProfileData q) => q.IdDataType == 22632L && q.Value != null), (OpProfileData q) => q.Index), (OpProfileData q) => Convert.ToInt64(q.Value))));
				// With no ids the provider is not queried at all, and the page shows only the
				// "other" row.
				List<OpDescr> foundDescrs = (idDescrs.Length > 0) ? base.UserSession.MobileDataProvider.GetDescr(idDescrs) : null;
				// Restores profile order, since the provider's result order is not relied on; with
				// ids [5, 7], descr 7 lands after descr 5.
				this.opDescrs = (foundDescrs == null) ? new List<OpDescr>() : Enumerable.ToList<OpDescr>(Enumerable.OrderBy(foundDescrs, (OpDescr q) => Array.IndexOf(idDescrs, q.IdDescr)));
				// Clearing is required because GetOtherEditor adds key 0 with Dictionary.Add,
				// which would throw on a second build.
				this.listElementToDisplay.Clear();
				this.scrolViewContiner.Children.Clear();
				foreach (OpDescr descr in this.opDescrs)
				{
					ValueTuple<FormsControls.CheckBox, Label> element = this.GetElement(descr);
					// A null checkbox means GetElement skipped a null or already-registered
					// reason, so no row is added for it.
					if (element.Item1 != null)
					{
						this.scrolViewContiner.Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Children = { element.Item1, element.Item2 } });
					}
				}
				ValueTuple<FormsControls.CheckBox, Label, StackLayout> other = this.GetOtherEditor();
				this.scrolViewContiner.Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Children = { other.Item1, other.Item2 } });
				// The editor block goes below the "other" row rather than inside it, so it spans
				// the full width.
				this.scrolViewContiner.Children.Add(other.Item3);
			}
			catch (Exception ex)
			{
				MobileLogger.Log(EventID.Forms.Task.Exception, ex);
				// Errors are logged and queued for reporting instead of rethrown; the page then
				// shows whatever rows were added before the failure.
				ServiceQueue.Add(ex);
			}
			finally
			{
				this.HideBusyIndicator();
				MobileLogger.Log(EventID.Forms.Task.ExitFunction, null);
			}
		}

		private ValueTuple<FormsControls.CheckBox, Label> GetElement(OpDescr descr)
		{
			MobileLogger.Log(EventID.Forms.Task.InputParameters, new object[] { descr?.ToString() ?? "<null>" });
			if (descr == null)
			{
				return (null, null);
			}
			// A repeated id keeps only its first checkbox, so each reason is saved at most once.
			if (this.listElementToDisplay.ContainsKey(descr.IdDescr))
			{
				MobileLogger.Log(EventID.Forms.Task.ItemAlreadyBeenAdded, new object[] { descr?.ToString() ?? "<null>" });
				return (null, null);
			}
			FormsControls.CheckBox checkBox = new FormsControls.CheckBox();
			checkBox.IsChecked = false;
			// Only Android and iOS get explicit layout; any other platform keeps the checkbox
			// defaults.
			switch (Device.RuntimePlatform)
			{
				case "Android":
					checkBox.HorizontalOptions = LayoutOptions.Center;
					checkBox.VerticalOptions = LayoutOptions.Center;
					checkBox.Margin = new Thickness(0, 0, 0, 0);
					break;
				case "iOS":
					checkBox.HeightRequest = 20;
					checkBox.HorizontalOptions = LayoutOptions.Center;
					checkBox.VerticalOptions = LayoutOptions.Center;
					checkBox.Margin = new Thickness(0, 0, 0, 0);
					break;
			}
			Label label = new Label();
			label.Text = descr.Description;
			label.Margin = new Thickness(0, 0, 0, 0);
			label.HorizontalOptions = LayoutOptions.StartAndExpand;
			label.VerticalOptions = LayoutOptions.CenterAndExpand;
			// Registering here is what lets Validate and BContinue_Clicked see this checkbox;
			// returning it alone would not.
			this.listElementToDisplay.Add(descr.IdDescr, checkBox);
			MobileLogger.Log(EventID.Forms.Task.ExitFunction, null);
			return (checkBox, label);
		}

		private ValueTuple<FormsControls.CheckBox, Label, StackLayout> GetOtherEditor()
		{
			MobileLogger.Log(EventID.Forms.Task.EnterFunction, null);
			FormsControls.CheckBox checkBox = new FormsControls.CheckBox();
			checkBox.IsChecked = false;
			// The editor follows the checkbox: checking enables typing and unchecking disables it,
			// though any text already entered is kept.
			checkBox.CheckedChanged += new FormsControls.CheckBox.OnCheckChanged(delegate(FormsControls.CheckBox.CheckChangedArgs q)
			{
				if (this.otherEditor != null)
				{
					this.otherEditor.IsEnabled = q.IsChecked;
				}
			});
			switch (Device.RuntimePlatform)
			{
				case "Android":
					checkBox.HorizontalOptions = LayoutOptions.Center;
					checkBox.VerticalOptions = LayoutOptions.Center;
					checkBox.Margin = new Thickness(0, 0, 0, 0);
					break;
				case "iOS":
					checkBox.HeightRequest = 20;
					checkBox.HorizontalOptions = LayoutOptions.Center;
					checkBox.VerticalOptions = LayoutOptions.Center;
					checkBox.Margin = new Thickness(0, 0, 0, 0);
					break;
			}
			Label label = new Label();
			label.Text = TranslateExtension.LocalResourceManager.GetString("OtherOption");
			label.Margin = new Thickness(0, 0, 0, 0);
			label.HorizontalOptions = LayoutOptions.StartAndExpand;
			label.VerticalOptions = LayoutOptions.CenterAndExpand;
			// Key 0 marks the free-text choice, and BContinue_Clicked builds its description from
			// the editor instead of opDescrs.
			this.listElementToDisplay.Add(0L, checkBox);
			StackLayout stackLayout = new StackLayout();
			stackLayout.BackgroundColor = Color.White;
			StackLayout editorBorder = new StackLayout();
			editorBorder.BackgroundColor = Color.Gray;
			// The gray parent with one unit of padding around the white editor shows as a thin
			// border.
			editorBorder.Padding = new Thickness(1.0);
			this.otherEditor = new Editor();
			this.otherEditor.BackgroundColor = Color.White;
			this.otherEditor.Keyboard = Keyboard.Chat;
			this.otherEditor.VerticalOptions = LayoutOptions.FillAndExpand;
			this.otherEditor.HorizontalOptions = LayoutOptions.FillAndExpand;
			this.otherEditor.HeightRequest = 100;
			// Starts disabled to match the unchecked box next to it.
			this.otherEditor.IsEnabled = false;
			editorBorder.Children.Add(this.otherEditor);
			stackLayout.Children.Add(editorBorder);
			ValueTuple<FormsControls.CheckBox, Label, StackLayout> result = new ValueTuple<FormsControls.CheckBox, Label, StackLayout>(checkBox, label, stackLayout);
			MobileLogger.Log(EventID.Forms.Task.ExitFunction, null);
			return result;
		}

		private bool Validate()
		{
			bool result;
			try
			{
				MobileLogger.Log(EventID.Forms.Task.EnterFunction, null);
				// Rejects a submit with nothing checked, whether that is a listed reason or
				// "other".
				if (!Enumerable.Any<FormsControls.CheckBox>(this.listElementToDisplay.Values, (FormsControls.CheckBox q) => q.IsChecked))
				{
					MobileLogger.Log(EventID.Forms.Task.AtLeastOneOptionMustBeSelected, null);
					base.DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.LocalResourceManager.GetString("AtLeastOneOptionMustBeSelected"), TranslateExtension.ResourceManager.GetString("OK"));
					result = false;
				}
				else
				{
					// Key 0 always exists once PrepareData has completed, since GetOtherEditor
					// registers it on every build.
					if (this.listElementToDisplay[0L].IsChecked)
					{
						string otherText = this.otherEditor.Text;
						string otherReason = ((otherText != null) ? otherText.Trim() : null);
						// Whitespace alone fails here: "   " trims to "" and the alert is shown.
						if (string.IsNullOrEmpty(otherReason))
						{
							MobileLogger.Log(EventID.Forms.Task.OtherTextMustBeFilled, null);
							base.DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.LocalResourceManager.GetString("OtherTextMustBeFilled"), TranslateExtension.ResourceManager.GetString("OK"));
							return false;
						}
					}
					result = true;
				}
			}
			catch (Exception ex)
			{
				MobileLogger.Log(EventID.Forms.Task.Exception, ex);
				ServiceQueue.Add(ex);
				// Any error counts as invalid, so Continue does nothing further.
				result = false;
			}
			finally
			{
				MobileLogger.Log(EventID.Forms.Task.ExitFunction, null);
			}
			return result;
		}

		private void SaveTask()
		{
			try
			{
				MobileLogger.Log(EventID.Forms.Task.EnterFunction, null);
				MobileLogger.Log(EventID.Forms.Installation.CheckTaskHaveMaping, null);
				bool taskKnown = false;
				// Only negative ids are checked; a non-negative id is treated as already known and
				// skips both lookups.
				if (this.opTask != null && this.opTask.IdTask < 0)
				{
					long mappedTaskId;
					if (MappingComponent.CheckIfMappingExsists(base.UserSession.MobileDataProvider, this.opTask.IdTask, ReferenceType.Task, out mappedTaskId))
					{
						MobileLogger.Log(EventID.Forms.Installation.TaskHaveMaping, MobileLogger.Params(this.opTask.IdTask, mappedTaskId));
						// From here on the task uses the mapped id, so the status change,
						// attachments and reason data below all refer to it.
						this.opTask.IdTask = Convert.ToInt32(mappedTaskId);
						taskKnown = true;
					}
					else if (base.UserSession.MobileDataProvider.GetTask(this.opTask.IdTask) != null)
					{
						MobileLogger.Log(EventID.Forms.Installation.TaskExistLocal, null);
						taskKnown = true;
					}
				}
				MobileLogger.Log(EventID.Forms.Installation.CheckTaskExist, null);
				// A negative id with neither a mapping nor a local copy means the task has to be
				// created, so it is registered and queued for creation first.
				if (this.opTask != null && this.opTask.IdTask < 0 && !taskKnown)
				{
					MobileLogger.Log(EventID.Forms.Installation.CreateNewTask, null);
					OpMapping mapping = new OpMapping
					{
						IdSource = this.opTask.IdTask,
						IdDestination = 0L,
						IdLorrotecServer = 0,
						IdMapping = 0L,
						IdReferenceType = (int)ReferenceType.Task,
						Timestamp = DateTime.Now
					};
					MobileLogger.Log(EventID.Forms.Installation.SaveNewTaskLocal, null);
					// The mapping is stored with destination 0; the lookup at
					// CheckIfMappingExsists then finds an entry for this source id on a later
					// pass.
					base.UserSession.MobileDataProvider.SaveMapping(mapping);
					((IDataProvider)base.UserSession.MobileDataProvider).SaveTask(this.opTask);
					MobileLogger.Log(EventID.Forms.Installation.AddNewTaskToQueue, null);
					// Enqueued before the status change below, so the creation item leaves the
					// queue first.
					this.objectToSend.Enqueue(new QueueElement(this.opTask, LORROTEC.Suite.UI.Mobile.Common.Core.Resources.Resources.WorkorderCreation));
					MobileLogger.Log(EventID.Forms.Installation.SaveNewTaskSucces, null);
				}
				MobileLogger.Log(EventID.Forms.Installation.ChangeTaskStatus, MobileLogger.Params(this.opTask.IdTask, "Finished_with_error"));
				MobileLogger.Log(EventID.Forms.Installation.ChangeTaskStatusAddToQueue, null);
				// The closing status change is queued whether the task was known or just created.
				this.objectToSend.Enqueue(new QueueElement(new TaskStatusChange(this.opTask.IdTask, (int)OpTaskStatus.Enum.TaskStatus_Closed), LORROTEC.Suite.UI.Mobile.Common.Core.Resources.Resources.WorkorderStatusChange));
				// The local copy is marked closed as well, and then saved again on the next line.
				this.opTask.IdTaskStatus = (int)OpTaskStatus.Enum.TaskStatus_Closed;
				MobileLogger.Log(EventID.Forms.Installation.ChangeTaskStatusSaveLocal, null);
				((IDataProvider)base.UserSession.MobileDataProvider).SaveTask(this.opTask);
				MobileLogger.Log(EventID.Forms.Installation.ChangeTaskStatusEnd, null);
			}
			catch (Exception ex)
			{
				MobileLogger.Log(EventID.Core.Exception, ex);
				// Failures are logged and reported but not rethrown, so BContinue_Clicked
				// continues with the later steps.
				ServiceQueue.Add(ex);
			}
			finally
			{
				MobileLogger.Log(EventID.Forms.Task.ExitFunction, null);
			}
		}

		private void SaveInstallationTaskLatch()
		{
			try
			{
				MobileLogger.Log(EventID.Forms.Task.EnterFunction, null);
				if (this.opTask != null)
				{
					MobileLogger.Log(EventID.Forms.Installation.SaveTaskDataLatchStart, null);
					// Collects every stored latch for the task so that leftover data can be moved
					// into the outgoing queue.
					List<OpTaskDataLatch> latches = base.UserSession.MobileDataProvider.GetTaskDataLatchesAll(this.opTask.IdTask);
					int lastLatchIndex = 0;
					List<OpTaskDataLatch> unsentLatches = new List<OpTaskDataLatch>();
					foreach (OpTaskDataLatch opTaskDataLatch in latches)
					{
						if (opTaskDataLatch != null && opTaskDataLatch.DataList != null && opTaskDataLatch.DataList.Count > 0)
						{
							// Example: latch A with two negative-id entries, B with none, C with
							// one. A is kept at slot 0, B is added at slot 1 and removed, and C
							// reuses slot 1, leaving two latches.
							unsentLatches.Add(new OpTaskDataLatch(opTaskDataLatch.IdTask, opTaskDataLatch.IndexNbr, opTaskDataLatch.DataList, new DateTime?(opTaskDataLatch.Timestamp)));
							unsentLatches[lastLatchIndex].DataList.Clear();
							foreach (OpTaskData opTaskData in opTaskDataLatch.DataList)
							{
								// Only entries with a negative ID_TASK_DATA are moved into the new
								// latch, and each one moved is deleted from the local store.
								if (opTaskData.ID_TASK_DATA < 0L)
								{
									unsentLatches[lastLatchIndex].DataList.Add(opTaskData);
									base.UserSession.MobileDataProvider.DeleteTaskData(opTaskData);
								}
							}
							// lastLatchIndex always points at the slot of the latch just added. An entry left
							// with no data is removed, so the next latch reuses the same index.
							if (unsentLatches[lastLatchIndex].DataList == null || unsentLatches[lastLatchIndex].DataList.Count < 1)
							{
								unsentLatches.RemoveAt(lastLatchIndex);
							}
							else
							{
								lastLatchIndex++;
							}
						}
					}
					latches = unsentLatches;
					foreach (OpTaskDataLatch unsentLatch in latches)
					{
						foreach (OpTaskData taskData in unsentLatch.DataList)
						{
							MobileLogger.Log(EventID.Forms.Installation.OpTaskDataToSave, MobileLogger.Params(new object[]
							{
								taskData.ID_DATA_TYPE,
								taskData.ID_TASK,
								taskData.INDEX_NBR,
								taskData.VALUE
							}));
							if (taskData != null && taskData.VALUE != null && taskData.IdDataType == 22559L)
							{
								// Rewrites data type 22559 values into the same "yyyy-MM-dd
								// HH:mm:ss.fff" text that SaveTaskLatch writes. A value
								// Convert.ToDateTime cannot read throws, ending the method in the
								// catch before attachments are queued.
								taskData.VALUE = Convert.ToDateTime(taskData.VALUE).ToString("yyyy-MM-dd HH:mm:ss.fff");
							}
						}
					}
					if (latches != null && latches.Count > 0)
					{
						MobileLogger.Log(EventID.Forms.Installation.SaveTaskDataLatchAddToQueue, null);
						// All remaining latches go out as one queue element with an empty label.
						this.objectToSend.Enqueue(new QueueElement(latches, string.Empty));
					}
					// The cache is cleared even when no latch was queued.
					base.UserSession.MobileDataProvider.ClearTaskDataCache();
					MobileLogger.Log(EventID.Forms.Installation.SaveTaskDataLatchEnd, null);
				}
				List<TaskAttachment> attachments = new List<TaskAttachment>();
				List<Tuple<string, string, byte[]>> attachmentFiles;
				// Attachments come from the intent as tuples; without any, this step adds nothing.
				attachmentFiles = base.Intent.TryGetValue<List<Tuple<string, string, byte[]>>>(FieldName.ListOfAttachments, false);
				if (attachmentFiles != null && attachmentFiles.Count > 0)
				{
					MobileLogger.Log(EventID.Forms.Installation.AddTaskAttachmentToQueue, null);
					attachmentFiles.ForEach(delegate(Tuple<string, string, byte[]> q)
					{
						attachments.Add(new TaskAttachment(this.opTask.IdTask, q.Item1, q.Item3, FileExtension.png, q.Item2));
					});
					if (attachments != null && attachments.Count > 0)
					{
						foreach (TaskAttachment taskAttachment in attachments)
						{
							// The task id is set again on each attachment before it is queued;
							// each one goes out as its own element, labelled by its description.
							taskAttachment.IdTask = this.opTask.IdTask;
							this.objectToSend.Enqueue(new QueueElement(taskAttachment, taskAttachment.Description));
						}
					}
					MobileLogger.Log(EventID.Forms.Installation.AddTaskAttachmentToQueue, null);
				}
			}
			catch (Exception ex)
			{
				MobileLogger.Log(EventID.Core.Exception, ex);
				ServiceQueue.Add(ex);
			}
			finally
			{
				MobileLogger.Log(EventID.Forms.Task.ExitFunction, null);
			}
		}

		private void SaveTaskLatch(OpDescr descr)
		{
			try
			{
				MobileLogger.Log(EventID.Forms.Task.InputParameters, new object[] { descr?.ToString() ?? "<null>" });
				if (descr != null)
				{
					MobileLogger.Log(EventID.Forms.Task.SaveTaskDataLatch, null);
					// The text is taken first and parsed back into now below, so the latch
					// Timestamp matches the stored text to the millisecond. If parsing fails,
					// TryParse sets now to DateTime.MinValue.
					string timestampText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
					DateTime now = DateTime.Now;
					DateTime.TryParse(timestampText, out now);
					List<OpTaskData> latchData = new List<OpTaskData>();
					// The first entry's Index becomes the shared index for the whole latch.
					OpTaskData opTaskData = TaskComponent.TaskDataLatch(base.UserSession.MobileDataProvider, this.opTask, 22559L, timestampText, null, null);
					latchData.Add(opTaskData);
					// The reason id is passed as an int and the description as text under 22633.
					// Both reuse the first entry's index, so the three values form one record.
					latchData.Add(TaskComponent.TaskDataLatch(base.UserSession.MobileDataProvider, this.opTask, 22632L, (int)descr.IdDescr, new int?(opTaskData.Index), null));
					latchData.Add(TaskComponent.TaskDataLatch(base.UserSession.MobileDataProvider, this.opTask, 22633L, descr.Description, new int?(opTaskData.Index), null));
					OpTaskDataLatch taskDataLatch = new OpTaskDataLatch
					{
						DataList = latchData,
						IdTask = this.opTask.IdTask,
						IndexNbr = opTaskData.Index,
						Timestamp = now
					};
					MobileLogger.Log(EventID.Forms.Task.AddTaskDataLatchToQueue, null);
					taskDataLatch.DataList.ForEach(delegate(OpTaskData q)
					{
						// All three entries go out with ID_TASK_DATA 0, the task's current id and
						// the shared index, overriding whatever TaskDataLatch assigned.
						q.ID_TASK_DATA = 0L;
					});
					taskDataLatch.DataList.ForEach(delegate(OpTaskData q)
					{
						q.ID_TASK = this.opTask.IdTask;
					});
					taskDataLatch.DataList.ForEach(delegate(OpTaskData q)
					{
						q.INDEX_NBR = opTaskData.Index;
					});
					// Each call queues its own latch, so two checked reasons produce two latch
					// elements with the same label.
					this.objectToSend.Enqueue(new QueueElement(taskDataLatch, string.Format("{0} - {1}", LORROTEC.Suite.UI.Mobile.Common.Core.Resources.Resources.WorkorderParameters, LORROTEC.Suite.UI.Mobile.Common.Forms.Task.Resources.Resources.AbortInstallation)));
				}
			}
			catch (Exception ex)
			{
				MobileLogger.Log(EventID.Core.Exception, ex);
				ServiceQueue.Add(ex);
			}
			finally
			{
				MobileLogger.Log(EventID.Forms.Task.ExitFunction, null);
			}
		}

		private void BCancel_Clicked(object sender, EventArgs e)
		{
			MobileLogger.Log(EventID.Forms.Task.EnterFunction, null);
			Intent intent = new Intent();
			intent.AddValue(FieldName.MoveAdditionalStep, true);
			intent.AddValue(FieldName.MoveBack, true);
			// Sends the same step-back message as the hardware back button; nothing is saved or
			// queued.
			base.SendMessage(MessageSource.MenuView, intent, "MainApp");
			MobileLogger.Log(EventID.Forms.Task.ExitFunction, null);
		}

		private void BContinue_Clicked(object sender, EventArgs e)
		{
			MobileLogger.Log(EventID.Forms.Task.EnterFunction, null);
			// Stops on invalid input, and Validate has already shown the alert.
			if (!this.Validate())
			{
				return;
			}
			// SaveTask must run first: it may remap the task id that SaveInstallationTaskLatch and
			// SaveTaskLatch then use.
			this.SaveTask();
			this.SaveInstallationTaskLatch();
			foreach (long key in this.listElementToDisplay.Keys)
			{
				if (this.listElementToDisplay[key].IsChecked)
				{
					// Finds the reason by id among the displayed descriptions; for key 0 the
					// result is replaced just below.
					OpDescr opDescr = Enumerable.FirstOrDefault<OpDescr>(this.opDescrs, (OpDescr q) => q.ID_DESCR == key);
					if (key == 0L)
					{
						opDescr = new OpDescr();
						opDescr.ID_DESCR = 0L;
						// Validate has already made sure this trimmed text is not empty when the
						// "other" box is checked.
						opDescr.DESCRIPTION = this.otherEditor.Text.Trim();
					}
					// A checked id with no matching description is skipped without saving.
					if (opDescr != null)
					{
						this.SaveTaskLatch(opDescr);
					}
				}
			}
			Intent intent = new Intent();
			intent.AddValue(FieldName.MoveAdditionalStep, true);
			intent.AddValue(FieldName.MoveNext, true);
			// Errors in the save steps are caught inside them, so navigation to the sending step
			// happens even after a failed save.
			intent.AddValue(FieldName.AdditionalStepValue, Constants.JalsarelAdditionalStep.SendDataToServer);
			// The whole accumulated queue is handed over through the intent to the send page.
			// Nothing in this page sends it.
			intent.AddValue(FieldName.CommunicationToServerQueue, this.objectToSend);
			intent.AddValue(FieldName.ComesFromFacifyNotification, false);
			base.SendMessage(MessageSource.MenuView, intent, "MainApp");
			MobileLogger.Log(EventID.Forms.Task.ExitFunction, null);
		}
	}
}
