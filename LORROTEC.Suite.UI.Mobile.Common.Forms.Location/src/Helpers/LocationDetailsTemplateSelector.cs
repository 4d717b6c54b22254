/*
 * Picks a row template by the item's exact runtime type: LocationDetailsModel gets
 * NormalMeterTemplate, LocationDetailsAvgModel gets AvgMeterTemplate, and any other type gets
 * null.
 */
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Helpers
{
    public class LocationDetailsTemplateSelector : DataTemplateSelector
    {
        // Average Meter Template
        public DataTemplate AvgMeterTemplate { get; set; }

        // Regular Meter Template
        public DataTemplate NormalMeterTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Exact type equality is used, so a subclass of either model matches neither branch.
            if (item.GetType() == typeof(LocationDetailsModel))
            {
                return NormalMeterTemplate;
            }

            if (item.GetType() == typeof(LocationDetailsAvgModel))
            {
                return AvgMeterTemplate;
            }

            return null;
        }
    }
}
