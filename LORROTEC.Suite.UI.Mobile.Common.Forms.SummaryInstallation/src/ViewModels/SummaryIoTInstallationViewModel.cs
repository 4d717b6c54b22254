/*
 * Holds the title and value rows of an IoT installation summary list and works out the list's
 * height from the row count and the platform. Rows with a null title or a blank value are dropped
 * only when passed to the constructor, not when added later.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Models;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.ViewModels
{
    public class SummaryIoTInstallationViewModel
    {
        public ObservableCollection<InformationModel> InformationListViewItems { get; set; }

        public int ListViewHeight
        {
            get
            {
                var itemSize = 20;
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        itemSize = (int)Device.GetNamedSize(NamedSize.Small, typeof(Label)) + 10;
                        break;
                    case Device.iOS:
                        itemSize = 35;
                        break;
                }
                // The row height is 20 by default, the small Label font size plus 10 on Android,
                // and 35 on iOS, so three iOS rows give 3*35+1 = 106.
                return InformationListViewItems.Count * itemSize + 1;
            }
        }

        /// <summary>
        /// Leaves InformationListViewItems null, so ListViewHeight and the add methods need it to
        /// be set first.
        /// </summary>
        public SummaryIoTInstallationViewModel()
        {

        }

        public SummaryIoTInstallationViewModel(List<InformationModel> informationModels)
        {
            // A null list also leaves InformationListViewItems null.
            if (informationModels != null)
            {
                InformationListViewItems = new ObservableCollection<InformationModel>(
                    informationModels.Where(q => !string.IsNullOrWhiteSpace(q.Title) && !string.IsNullOrWhiteSpace(q.Value)));
            }
        }

        public void AddInformationToList(InformationModel informationModel)
        {
            InformationListViewItems.Add(informationModel);
        }

        public void AddInformationToList(List<InformationModel> informationModels)
        {
            InformationListViewItems.AddRange(informationModels);
        }
    }
}
