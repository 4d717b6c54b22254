using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils.Enums;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils
{
	/// <summary>
	/// Class used to add is sortable header functionality
	/// </summary>
	public class SortableHeader
    {
		/// <summary>
		/// sotable header type
		/// </summary>
		public SortableHeaderType HeaderType { get; set; }
		/// <summary>
		/// Sorting type
		/// </summary>
		public SortType SortType { get; set; }

		/// <summary>
		/// Pairs a header kind with its current sort direction, so a list can keep the direction
		/// per header.
		/// </summary>
		public SortableHeader(SortableHeaderType _headerType, SortType _sortType)
		{
			HeaderType = _headerType;
			SortType = _sortType;
		}
	}
}
