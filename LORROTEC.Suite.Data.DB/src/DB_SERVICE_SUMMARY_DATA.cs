using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a service summary, with its index. Wrapped by
	/// OpServiceSummaryData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SERVICE_SUMMARY_DATA
	{
		[DataMember]
		public Int64 ID_SERVICE_SUMMARY_DATA;
		[DataMember]
		public int ID_SERVICE_LIST;
		[DataMember]
		public Int64 ID_SERVICE_PACKAGE;
		[DataMember]
		public double COST;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_SERVICE_SUMMARY_DATA(DB_SERVICE_SUMMARY_DATA clone)
		{
			ID_SERVICE_SUMMARY_DATA = clone.ID_SERVICE_SUMMARY_DATA;
			ID_SERVICE_LIST = clone.ID_SERVICE_LIST;
			ID_SERVICE_PACKAGE = clone.ID_SERVICE_PACKAGE;
			COST = clone.COST;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}
		public DB_SERVICE_SUMMARY_DATA() {}
	}//DB_SERVICE_SUMMARY_DATA

}
