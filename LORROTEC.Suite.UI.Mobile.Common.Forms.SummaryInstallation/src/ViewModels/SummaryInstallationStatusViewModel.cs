/*
 * Builds the state of an installation result screen from values carried in an Intent: a status
 * icon, header text, navigation bar title and a numbered list of remarks. The constructor checks
 * three outcomes in order. Partial success comes first and wins over the success flag, then
 * success, and otherwise error. Only the partial-success path fills the remarks, by matching the
 * task's data entries against a list of remark data-type ids through FindAndAddRemarks and then
 * adding a fixed translated remark through AddRemark. Each remark's number comes from the list's
 * current count, so remarks must be added in display order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.ViewModels
{
    public class SummaryInstallationStatusViewModel
    {
        public UserSession UserSession { get; set; }
        public NavigationBar NavigationBar { get; set; }
        public NavigationBarOptions NavigationBarOptions { get; set; }
        public ObservableCollection<string> RemarksList { get; set; }
        public ImageSource PageBackgroundImageSource { get; set; }
        public ImageSource IimageSource { get; set; }
        public string HeaderText { get; set; }
        public string NavigationBarTitle { get; set; }
        /// <summary>
        /// Stays null when no moveNextEvent is passed, because this get-only property is assigned
        /// only in the constructor.
        /// </summary>
        public ICommand MoveNextClick { get; }

        public Style RemarksStyle { get; set; }
        public Style HeaderTextStyle { get; set; }

        public SummaryInstallationStatusViewModel(Intent intent, UserSession userSession, System.Action moveNextEvent, NavigationBar navigationBar, NavigationBarOptions navigationBarOptions)
        {
            UserSession = userSession;
            RemarksList = new ObservableCollection<string>();
            PageBackgroundImageSource = intent.TryGetValue<ImageSource>(FieldName.TasksBackgroundImage, false);
            NavigationBar = navigationBar;
            NavigationBarOptions = navigationBarOptions;
            // This runs before any outcome branch, so the arrow is disabled whatever the result.
            NavigationBar.EnableNavigationArrow(false);
            if (moveNextEvent != null)
            {
                MoveNextClick = new Command(moveNextEvent);
            }


            // The flag picks a matching pair of styles, so the remarks and the header text always
            // share one placement, top or bottom.
            if (intent.TryGetValue<bool>(FieldName.WithRemarksOnTop, false))
            {
                RemarksStyle = StyleManager.GetStyleElement<Style>("RemarksOnTop");
                HeaderTextStyle = StyleManager.GetStyleElement<Style>("DescriptionOnTop");
            }
            else
            {
                RemarksStyle = StyleManager.GetStyleElement<Style>("RemarksOnBottom");
                HeaderTextStyle = StyleManager.GetStyleElement<Style>("DescriptionOnBottom");
            }

            // Read before the partial-success check but used only when that check fails; when all
            // flags are missing, the false defaults lead to the error outcome.
            bool isSuccessful = intent.TryGetValue<bool>(FieldName.IsSuccessful, false);
            if (intent.TryGetValue<bool>(FieldName.IsPartialSuccess, false))
            {
                var opTask = intent.TryGetValue<OpTask>(FieldName.Task, false);
                List<long> remarksIdDataType = intent.TryGetValue<List<long>>(FieldName.RemarksIdDataType, false);

                FindAndAddRemarks(opTask, remarksIdDataType);

                var deviceLeftOnTank = TranslateExtension.GetString("DeviceLeftOnTank");
                // Added after the task remarks, so it takes the last number, for example 3 when
                // two task remarks were found.
                AddRemark(deviceLeftOnTank);

                IimageSource = StyleManager.GetImageSource("InstallationPartialSuccessIcon.png");
                HeaderText = TranslateExtension.GetString("InstallationIncomplete");
                // Partial success reuses the error navigation title, while its icon and header
                // text are its own.
                NavigationBarOptions.Title = TranslateExtension.GetString("InstallationErrorHeader");
                // Returning here keeps the success branch from overwriting the partial result even
                // when IsSuccessful is also true.
                return;
            }

            if (isSuccessful)
            {
                IimageSource = StyleManager.GetImageSource("InstallationSuccessIcon.png");
                HeaderText = TranslateExtension.GetString("InstallationSuccess");
                NavigationBarOptions.Title = TranslateExtension.GetString("InstallationSuccessHeader");
                return;
            }

            IimageSource = StyleManager.GetImageSource("InstallationErrorIcon.png");
            HeaderText = TranslateExtension.GetString("InstallationError");
            NavigationBarOptions.Title = TranslateExtension.GetString("InstallationErrorHeader");
        }

        /// <summary>
        /// Adds at most one remark per data type id that is in remarksIdDataType and whose task
        /// entry holds boolean true; entries holding false or a non-bool value are skipped.
        /// </summary>
        public void FindAndAddRemarks(OpTask task, List<long> remarksIdDataType)
        {
            // A null task, null or empty task data, or a null or empty id list is only logged with
            // the counts, or "null", and no remark is added.
            if (task?.DataList == null || task.DataList.Count == 0 || remarksIdDataType == null || remarksIdDataType.Count == 0)
            {
                MobileLogger.Log(EventID.Forms.Installation.RemarksOrTaskIsNullOrEmpty,
                    MobileLogger.Params(task == null, task?.DataList != null ? task.DataList.Count.ToString() : "null",
                        remarksIdDataType != null ? remarksIdDataType.Count.ToString() : "null"));
                return;
            }

            // Records the ids already written, so two true entries with the same id give a single
            // numbered remark.
            List<long> writedRemarksList = new List<long>();
            foreach (var taskData in task.DataList)
            {
                if (remarksIdDataType.Contains(taskData.IdDataType) &&
                    taskData.Value is bool value && value)
                {
                    if (taskData.DataType == null)
                    {
                        // A missing data type is loaded through the session's data provider and
                        // stored back on the task entry, which changes the passed task and
                        // requires UserSession to be set.
                        taskData.DataType = UserSession.MobileDataProvider.GetDataType(taskData.IdDataType);
                    }
                    if (!writedRemarksList.Contains(taskData.IdDataType))
                    {
                        AddRemarks(taskData.DataType);
                        writedRemarksList.Add(taskData.IdDataType);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the data type's string form as the remark text; a null data type adds nothing.
        /// </summary>
        private void AddRemarks(OpDataType dataType)
        {
            try
            {
                MobileLogger.Log(EventID.Core.EnterFunction);
                string remark = string.Empty;
                if (dataType != null)
                {
                    remark = dataType.ToString();
                    // For this one id, an empty string form is replaced by a translated fallback
                    // text.
                    if (string.IsNullOrEmpty(remark) && dataType.IdDataType == 22844L)
                    {
                        remark = TranslateExtension.GetString("TASK_IOT_TEST_SKIPPED");
                    }

                    // Empty text is logged and skipped, and the finally block still logs the exit.
                    if (string.IsNullOrEmpty(remark))
                    {
                        MobileLogger.Log(EventID.Forms.Installation.DescrIsNullOrEmpty);
                        return;
                    }
                    AddRemark(remark);
                }
            }
            catch (System.Exception exception)
            {
                MobileLogger.Log(EventID.Core.Exception, exception);
            }
            finally
            {
                MobileLogger.Log(EventID.Core.ExitFunction);
            }
        }

        public void AddRemark(string remark)
        {
            if (!string.IsNullOrEmpty(remark))
            {
                // Numbering starts at 1 and follows the current count, so with two entries the
                // next one reads "3. text"; null or empty remarks are dropped and take no number.
                var remarkNumber = RemarksList.Count + 1;
                RemarksList.Add($"{remarkNumber}. {remark}");
            }
        }
    }
}
