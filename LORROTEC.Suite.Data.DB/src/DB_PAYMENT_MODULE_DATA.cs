using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a payment module, with its index. Wrapped by
	/// OpPaymentModuleData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PAYMENT_MODULE_DATA
	{
		[DataMember]
		public Int64 ID_PAYMENT_MODULE_DATA;
		[DataMember]
		public int ID_PAYMENT_MODULE;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public object VALUE;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_PAYMENT_MODULE_DATA(DB_PAYMENT_MODULE_DATA clone)
		{
			ID_PAYMENT_MODULE_DATA = clone.ID_PAYMENT_MODULE_DATA;
			ID_PAYMENT_MODULE = clone.ID_PAYMENT_MODULE;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			VALUE = clone.VALUE;
		}
		public DB_PAYMENT_MODULE_DATA() {}
	}//DB_PAYMENT_MODULE_DATA

}
