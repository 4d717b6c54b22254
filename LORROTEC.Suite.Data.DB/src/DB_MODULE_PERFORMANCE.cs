using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One module performance record. Wrapped by OpModulePerformance.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_MODULE_PERFORMANCE
	{
		[DataMember]
		public Int64 ID_MODULE_PERFORMANCE;
		[DataMember]
		public int ID_MODULE;
		[DataMember]
		public int ID_LORROTEC_SERVER;
		[DataMember]
		public int ID_AGGREGATION_TYPE;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public DateTime START_TIME;
		[DataMember]
		public DateTime END_TIME;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_MODULE_PERFORMANCE(DB_MODULE_PERFORMANCE clone)
		{
			ID_MODULE_PERFORMANCE = clone.ID_MODULE_PERFORMANCE;
			ID_MODULE = clone.ID_MODULE;
			ID_LORROTEC_SERVER = clone.ID_LORROTEC_SERVER;
			ID_AGGREGATION_TYPE = clone.ID_AGGREGATION_TYPE;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			START_TIME = clone.START_TIME;
			END_TIME = clone.END_TIME;
			VALUE = clone.VALUE;
		}
		public DB_MODULE_PERFORMANCE() {}
	}//DB_MODULE_PERFORMANCE

}
