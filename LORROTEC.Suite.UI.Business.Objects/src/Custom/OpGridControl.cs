/*
 * Describes a dashboard grid: column definitions, rows, per-option visibility flags and header
 * alignment. Like the gauge, it is built from a template dashboard control whose settings go to
 * the base with the item class forced to grid. Columns and rows always start empty, while options
 * are copied from the template when the template is itself a grid that has them. Nested types
 * describe a column by name, caption, type name and format id, and an option by its GridOption
 * value plus a Visible flag.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	[DataContract]
	public class OpGridControl : OpDashboardControl
	{
		public const string ReferenceValueArray = "ReferenceValueArray";
		public const string RowColor = "RowColor";
		public const string RowTooltip = "RowTooltip";
		public const string RowTooltipParams = "RowTooltipParams";
		public const string CellColor = "CellColor";

		[DataMember]
		public List<OpGridColumn> Columns { get; set; }
		[DataMember]
		public List<OpGridRow> DataSource { get; set; }
		[DataMember]
		public List<OpGridOption> Options { get; set; }
		[DataMember]
		public TextAlign HeaderTextAlign { get; set; }
		[DataMember]
		public bool ContextMenuEnabled { get; set; }
		[DataMember]
		public bool ShortDetailsEnabled { get; set; }

		public OpGridControl(OpDashboardControl DashboardControl, TextAlign TextAlign = TextAlign.TT_CENTER, bool ContextMenuEnabled = false) : base(DashboardControl.Type, DashboardItemClass.TP_GRID, DashboardControl.Procedure, DashboardControl.ReferenceType, DashboardControl.Group, DashboardControl.IndexNbr, DashboardControl.Script, DashboardControl.IsTemplate, DashboardControl.ConfigurationSourceLevel, DashboardControl.ReferenceData, false, Common.Enums.Module.TL_NONE, DashboardControl.IsCustomizable, DashboardControl.DatabaseType, DashboardControl.CorrelationType)
		{
			Width = DashboardControl.Width;
			// The base receives Module.TL_NONE, so width and module are taken from the template
			// here.
			Module = DashboardControl.Module;
			Columns = new List<OpGridColumn>();
			DataSource = new List<OpGridRow>();
			HeaderTextAlign = TextAlign;
			this.ContextMenuEnabled = ContextMenuEnabled;

			// A template that is not a grid, or a grid whose Options is null, yields an empty
			// option list.
			if (!(DashboardControl is OpGridControl gridControl) || gridControl.Options == null)
			{
				Options = new List<OpGridOption>();
			}
			else
			{
				// Each option is rebuilt, so toggling Visible on this control leaves the
				// template's options as they were.
				Options = gridControl.Options.Select(x => new OpGridOption(x.Option) { Visible = x.Visible }).ToList();
			}
		}

		[DataContract]
		public class OpGridColumn
		{
			[DataMember]
			public string Name { get; private set; }
			[DataMember]
			public OpDescr Caption { get; set; }
			[DataMember]
			public string TypeName { get; set; }
			[DataMember]
			public long? IdDataTypeFormat { get; set; }
			/// <summary>
			/// Resolves TypeName each time it is read. Empty text, or a name that Type.GetType
			/// can't find, gives null.
			/// </summary>
			public System.Type Type
			{
				get
				{
					if (!string.IsNullOrEmpty(TypeName))
					{
						return System.Type.GetType(TypeName);
					}
					return null;
				}
			}
			[DataMember]
			public OpDescr Tooltip { get; set; }

			/// <summary>
			/// Leaves every field null. Name has a private setter, so it can only be set through
			/// the other constructor or by deserialization.
			/// </summary>
			public OpGridColumn()
			{
				Name = null;
				Caption = null;
				TypeName = null;
				IdDataTypeFormat = null;
				Tooltip = null;
			}

			public OpGridColumn(string Name, OpDescr Caption, string TypeName, long? IdDataTypeFormat = null, OpDescr Tooltip = null)
			{
				this.Name = Name;
				this.Caption = Caption;
				this.TypeName = TypeName;
				this.IdDataTypeFormat = IdDataTypeFormat;
				this.Tooltip = Tooltip;
			}
		}

		[DataContract]
		public class OpGridOption
        {
			[DataMember]
			public GridOption Option { get; private set;}
			[DataMember]
			public bool Visible { get; set;}

			/// <summary>
			/// Visible starts false until a caller sets it.
			/// </summary>
			public OpGridOption(GridOption Option)
            {
				this.Option = Option;
            }
        }
	}
}
