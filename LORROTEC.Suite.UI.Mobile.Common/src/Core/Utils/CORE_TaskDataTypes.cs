namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    /// <summary>
    /// Task data type ids the pages look task data up by.
    /// </summary>
    public enum CORE_TaskDataTypes : long
    {
        /// <summary>
        /// The name of a photo taken for the task: TaskComponent.TaskProceedAttachmentPhotoDoneStepLatch
        /// latches the photo name under data type 22610, and TakePhotoPage finds it by that name.
        /// </summary>
        PHOTO_TASK = 22610,
    }
}
