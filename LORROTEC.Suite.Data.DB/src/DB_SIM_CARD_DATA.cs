using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a sim card, with its index. Wrapped by OpSimCardData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SIM_CARD_DATA
	{
		[DataMember]
		public Int64 ID_SIM_CARD_DATA;
		[DataMember]
		public int ID_SIM_CARD;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_SIM_CARD_DATA(DB_SIM_CARD_DATA clone)
		{
			ID_SIM_CARD_DATA = clone.ID_SIM_CARD_DATA;
			ID_SIM_CARD = clone.ID_SIM_CARD;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}
		public DB_SIM_CARD_DATA() {}
	}//DB_SIM_CARD_DATA

}
