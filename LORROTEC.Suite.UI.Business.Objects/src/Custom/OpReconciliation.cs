/*
 * Holds one reconciliation record as plain settable values, with no logic and no serialization
 * attributes. It stores the meter, location, period, aggregation and data-source identifiers that
 * place the record, a day and a data status, and optional measurements. Every measure is a
 * nullable double, so a missing value stays null rather than reading as zero.
 */
#region NameSpaces...

using System;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;

#endregion

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    public class OpReconciliation
    {
        #region Properties...

        public long? IdMeter { get; set; }

        public long? IdLocation { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public int? IdAggregationType { get; set; }

        public long? IdDataSourceType { get; set; }

        /// <summary>
        /// Day and Status are not nullable, so a record where they are never set reports the
        /// default DateTime and the default DataStatus.
        /// </summary>
        public DateTime Day { get; set; }

        public DataStatus Status { get; set; }

        /// <summary>
        /// The dispensed and outcome quantities come in Gross and Net pairs, and so do the delivery
        /// and volume figures below.
        /// </summary>
        public double? SalesDispencedGross { get; set; }
        public double? SalesDispencedNet { get; set; }
        public double? FlowDispencedGross { get; set; }
        public double? FlowDispencedNet { get; set; }
        public double? OutcomeGross { get; set; }
        public double? OutcomeNet { get; set; }

        public double? DeliveryManualGross { get; set; }
        public double? DeliveryManualNet { get; set; }
        public double? DeliveryCalculatedGross { get; set; }
        public double? DeliveryCalculatedNet { get; set; }
        public double? DeliveryMixedGross { get; set; }
        public double? DeliveryMixedNet { get; set; }

        public double? StartVolumeGross { get; set; }
        public double? StartVolumeNet { get; set; }
        public double? EndVolumeGross { get; set; }
        public double? EndVolumeNet { get; set; }
        public double? EndHeight { get; set; }
        public double? EndTemperature { get; set; }

        public double? FuelDepth { get; set; }
        public double? FuelTemperature { get; set; }
        #endregion
    }
}
