using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a contract, with its index. Wrapped by OpContractData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONTRACT_DATA
	{
		[DataMember]
		public Int64 ID_CONTRACT_DATA;
		[DataMember]
		public int ID_CONTRACT;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_CONTRACT_DATA(DB_CONTRACT_DATA clone)
		{
			ID_CONTRACT_DATA = clone.ID_CONTRACT_DATA;
			ID_CONTRACT = clone.ID_CONTRACT;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}
		public DB_CONTRACT_DATA() {}
	}//DB_CONTRACT_DATA

}
