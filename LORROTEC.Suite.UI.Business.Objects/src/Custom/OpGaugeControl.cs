/*
 * Describes a dashboard gauge: a fixed minimum and maximum, a label, a current value and a list of
 * named sub-ranges. The constructor takes an existing dashboard control as a template and passes
 * its settings to the base with the item class forced to gauge. It then copies the template's
 * width and module across.
 */
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using System;
using System.Collections.Generic;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	[DataContract]
	public class OpGaugeControl : OpDashboardControl
	{
		[DataMember]
		public List<OpGaugeRange> Ranges { get; set; }

		[DataMember]
		public double MinValue { get; private set; }
		[DataMember]
		public double MaxValue { get; private set; }
		[DataMember]
		public OpDescr Label { get; set; }
		[DataMember]
		public object Value { get; set; }

		public OpGaugeControl(double MinValue, double MaxValue, OpDescr Label, object Value, OpDashboardControl DashboardControl) : base(DashboardControl.Type, DashboardItemClass.TP_GAUGE, DashboardControl.Procedure, DashboardControl.ReferenceType, DashboardControl.Group, DashboardControl.IndexNbr, DashboardControl.Script, DashboardControl.IsTemplate, DashboardControl.ConfigurationSourceLevel, DashboardControl.ReferenceData, false, Common.Enums.Module.TL_NONE, DashboardControl.IsCustomizable, DashboardControl.DatabaseType, DashboardControl.CorrelationType)
		{
			Width = DashboardControl.Width;
			// The base receives Module.TL_NONE, so the template's module is restored here.
			Module = DashboardControl.Module;
			this.MinValue = MinValue;
			this.MaxValue = MaxValue;
			this.Label = Label;
			this.Value = Value;
			// Starts empty; callers add OpGaugeRange entries afterwards.
			Ranges = new List<OpGaugeRange>();
		}

		[DataContract]
		public class OpGaugeRange
		{
			[DataMember]
			public double MinValue { get; private set; }
			[DataMember]
			public double MaxValue { get; private set; }
			[DataMember]
			public OpDescr Name { get; set; }

			/// <summary>
			/// The bounds are fixed at construction; only Name can change later.
			/// </summary>
			public OpGaugeRange(double MinValue, double MaxValue)
			{
				this.MinValue = MinValue;
				this.MaxValue = MaxValue;
			}
		}
	}
}
