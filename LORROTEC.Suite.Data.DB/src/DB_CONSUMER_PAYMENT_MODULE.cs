/*
 * Links a consumer id and a payment module id with a payment system number as one serializable
 * row. The copy constructor copies all four fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One consumer payment module record. Wrapped by OpConsumerPaymentModule.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONSUMER_PAYMENT_MODULE
	{
		[DataMember]
		public Int64 ID_CONSUMER_PAYMENT_MODULE;
		/// <summary>
		/// A string, so the copy shares the same instance, which is harmless because strings cannot
		/// be changed in place.
		/// </summary>
		[DataMember]
		public string PAYMENT_SYSTEM_NUMBER;
		[DataMember]
		public int ID_CONSUMER;
		[DataMember]
		public int ID_PAYMENT_MODULE;

		public DB_CONSUMER_PAYMENT_MODULE(DB_CONSUMER_PAYMENT_MODULE clone)
		{
			ID_CONSUMER_PAYMENT_MODULE = clone.ID_CONSUMER_PAYMENT_MODULE;
			PAYMENT_SYSTEM_NUMBER = clone.PAYMENT_SYSTEM_NUMBER;
			ID_CONSUMER = clone.ID_CONSUMER;
			ID_PAYMENT_MODULE = clone.ID_PAYMENT_MODULE;
		}
		public DB_CONSUMER_PAYMENT_MODULE() {}
	}//DB_CONSUMER_PAYMENT_MODULE

}
