using System.Collections.Generic;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models
{
    /// <summary>
    /// The average page of a location with several meters: the whole location's values and
    /// measurements (no single meter), with the summary values given by the page.
    /// </summary>
    public class LocationDetailsAvgModel : LocationDetailsModel
    {
        private readonly List<ValueItem> summaryValues;

        public LocationDetailsAvgModel(UserSession session, OpLocation location, List<ValueItem> summaryValues, int? meterCount)
            : base(session, location, null)
        {
            this.summaryValues = summaryValues;
            MeterCount = meterCount;
        }

        /// <summary>
        /// Number of meters of the location.
        /// </summary>
        public int? MeterCount { get; private set; }

        /// <summary>
        /// The number of meters the average is taken over.
        /// </summary>
        public override string MeterIndex => MeterCount?.ToString() ?? string.Empty;

        public override List<ValueItem> Values => summaryValues ?? new List<ValueItem>();
    }
}
