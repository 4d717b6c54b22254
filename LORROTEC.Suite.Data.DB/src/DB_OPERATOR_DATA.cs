using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a operator, with its index. Wrapped by OpOperatorData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_OPERATOR_DATA
	{
		[DataMember]
		public Int64 ID_OPERATOR_DATA;
		[DataMember]
		public int ID_OPERATOR;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;
		[DataMember]
		public int? ID_DISTRIBUTOR;
		[DataMember]
		public int? ID_SERVER;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_OPERATOR_DATA(DB_OPERATOR_DATA clone)
		{
			ID_OPERATOR_DATA = clone.ID_OPERATOR_DATA;
			ID_OPERATOR = clone.ID_OPERATOR;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			ID_SERVER = clone.ID_SERVER;
		}
		public DB_OPERATOR_DATA() {}
	}//DB_OPERATOR_DATA

}
