using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a tariff, with its index. Wrapped by OpTariffData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_TARIFF_DATA
	{
		[DataMember]
		public Int64 ID_TARIFF_DATA;
		[DataMember]
		public int ID_TARIFF;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public object VALUE;
		[DataMember]
		public int INDEX_NBR;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_TARIFF_DATA(DB_TARIFF_DATA clone)
		{
			ID_TARIFF_DATA = clone.ID_TARIFF_DATA;
			ID_TARIFF = clone.ID_TARIFF;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			VALUE = clone.VALUE;
			INDEX_NBR = clone.INDEX_NBR;
		}
		public DB_TARIFF_DATA() {}
	}//DB_TARIFF_DATA

}
