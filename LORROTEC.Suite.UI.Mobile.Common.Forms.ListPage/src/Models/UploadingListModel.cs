/*
 * Holds the display state of one queued upload row, wrapping a QUEUE_LIST record. Each UI property
 * setter stores its value and raises OnPropertyChanged so bound views update. The constructor
 * derives the description, timestamp and initial icon from the record. Afterwards, StartIndicator
 * switches between the running indicator and the pause marker, while ChangeStatusIcon swaps the
 * status image.
 */
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.ListPage.Models
{
    internal class UploadingListModel : ViewModelBase
    {
        #region private
        private bool indicatorRuning;
        private bool indicatorVisible;
        private bool pauseVisible;
        private ImageSource statusImageSource;
        /// <summary>
        /// The status image is 20 by 20 until a caller changes it.
        /// </summary>
        private double widthRequest = 20;
        private double heightRequest = 20;
        private string description;
        private string timestamp;
        #endregion

        #region UI
        public bool IndicatorRuning
        {
            get { return indicatorRuning; }
            set
            {
                indicatorRuning = value;
                OnPropertyChanged(nameof(IndicatorRuning));
            }
        }
        public bool IndicatorVisible
        {
            get { return indicatorVisible; }
            set
            {
                indicatorVisible = value;
                OnPropertyChanged(nameof(IndicatorVisible));
            }
        }
        public bool PauseVisible
        {
            get { return pauseVisible; }
            set
            {
                pauseVisible = value;
                OnPropertyChanged(nameof(PauseVisible));
            }
        }
        public ImageSource StatusImageSource
        {
            get { return statusImageSource; }
            set
            {
                statusImageSource = value;
                OnPropertyChanged(nameof(StatusImageSource));
            }
        }
        public double HeightRequest
        {
            get { return heightRequest; }
            set
            {
                heightRequest = value;
                OnPropertyChanged(nameof(HeightRequest));
            }
        }
        public double WidthRequest
        {
            get { return widthRequest; }
            set
            {
                widthRequest = value;
                OnPropertyChanged(nameof(WidthRequest));
            }
        }
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                OnPropertyChanged(nameof(Description));
            }
        }
        public string Timestamp
        {
            get { return timestamp; }
            set
            {
                timestamp = value;
                OnPropertyChanged(nameof(Timestamp));
            }
        }
        #endregion

        #region ElementObject
        public QUEUE_LIST ElementObject { get; set; }
        #endregion

        #region Constructor
        public UploadingListModel(QUEUE_LIST element, bool indicatorRuning)
        {
            // A null element leaves every flag false and Description, Timestamp and the status
            // icon null.
            if(element == null)
                return;
            ElementObject = element;
            IndicatorRuning = indicatorRuning;
            IndicatorVisible = indicatorRuning;
            // The indicator and the pause marker are kept mutually exclusive: a running upload
            // shows the indicator, a stopped one shows pause.
            PauseVisible = !indicatorRuning;

            // Falls back to the record's ID_OBJECT when DESCRIPTION is null or empty.
            if(string.IsNullOrEmpty(element.DESCRIPTION))
                Description = element.ID_OBJECT.ToString();
            else
                Description = element.DESCRIPTION;

            // Produces the day and month name on one line and the year on the next, formatted with
            // the current culture; a missing CREATION_DATE shows the current time instead.
            Timestamp = string.Format("{0:dd MMMM}\n{0:yyyy}", element.CREATION_DATE.HasValue ? element.CREATION_DATE.Value : System.DateTime.Now);

            // Starts with the pause image regardless of indicatorRuning, until ChangeStatusIcon
            // replaces it.
            StatusImageSource = StyleManager.GetImageSource("pause.png", ResourceType.PopUp, true);
        }
        #endregion

        /// <summary>
        /// Applies the same flag rule as the constructor, so passing false stops the indicator and
        /// shows the pause marker again, and each assignment raises its own change notification.
        /// </summary>
        public void StartIndicator(bool indicatorRuning)
        {
            IndicatorRuning = indicatorRuning;
            IndicatorVisible = indicatorRuning;
            PauseVisible = !indicatorRuning;
        }

        public void ChangeStatusIcon(ImageSource imageSource)
        {
            StatusImageSource = imageSource;
        }
    }
}
