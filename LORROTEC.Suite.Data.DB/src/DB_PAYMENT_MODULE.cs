/*
 * Holds one payment module row, with its name, its type id and an optional description id, plus
 * copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One payment module record. Wrapped by OpPaymentModule.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PAYMENT_MODULE
	{
		[DataMember]
		public int ID_PAYMENT_MODULE;
		[DataMember]
		public string NAME;
		[DataMember]
		public int ID_PAYMENT_MODULE_TYPE;
		/// <summary>
		/// Null when the module has no description id.
		/// </summary>
		[DataMember]
		public Int64? ID_DESCR;

		/// <summary>
		/// Copies all four fields. A null clone throws NullReferenceException.
		/// </summary>
		public DB_PAYMENT_MODULE(DB_PAYMENT_MODULE clone)
		{
			ID_PAYMENT_MODULE = clone.ID_PAYMENT_MODULE;
			NAME = clone.NAME;
			ID_PAYMENT_MODULE_TYPE = clone.ID_PAYMENT_MODULE_TYPE;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_PAYMENT_MODULE() {}
	}//DB_PAYMENT_MODULE

}
