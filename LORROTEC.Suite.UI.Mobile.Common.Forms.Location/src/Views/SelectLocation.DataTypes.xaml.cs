/*
 * Holds one list of data type identifiers for the location-selection page, which is a BasePage
 * that implements IMapPage. The list mixes three kinds of values: enum values for the screens'
 * data types, raw numeric identifiers, and the GPS values from OpDataType. All of them are cast to
 * long so they fit in one array.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views {
    public partial class SelectLocation : BasePage, IMapPage {
        /// <summary>
        /// The field is static, so every SelectLocation instance shares this one array. It is
        /// neither readonly nor copied, so any caller can replace the array or change its elements,
        /// and every page will see the change.
        /// </summary>
        public static long[] LocationDataType = new long[] { (long)DataUIDataType.CUSTOMER,
                                                             (long)DataUIDataType.LOCATION,
                                                             (long)DataUIDataType.EQUIPMENT_INFORMATION,
                                                             (long)DataUIDataType.EQUIPMENT_CONTRACT_MAINTENANCE,
                                                             (long)DataUIDataType.EQUIPMENT_METER,
                                                             (long)DataUIDataType.WORK_ORDER,
                                                             (long)DataUIDataType.EQUIPMENT_DEVICE,
                                                             // The location's own data the page reads: name (1), city (2), address (3), CID (6)
                                                             // for the markers and the work order, and its GPS position for the radius search.
                                                             1, 2, 3, 6,
                                                             (long)OpDataType.Enum.GPSLatitude,
                                                             (long)OpDataType.Enum.GPSLongitude};
    }
}
