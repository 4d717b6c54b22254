using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a payment module type, with a name and an optional description id. Wrapped by
	/// OpPaymentModuleType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PAYMENT_MODULE_TYPE
	{
		[DataMember]
		public int ID_PAYMENT_MODULE_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_PAYMENT_MODULE_TYPE(DB_PAYMENT_MODULE_TYPE clone)
		{
			ID_PAYMENT_MODULE_TYPE = clone.ID_PAYMENT_MODULE_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_PAYMENT_MODULE_TYPE() {}
	}//DB_PAYMENT_MODULE_TYPE

}
