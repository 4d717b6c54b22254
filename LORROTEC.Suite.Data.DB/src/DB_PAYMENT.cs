/*
 * Holds one payment row, with the consumer, operator, two distributor ids, the date and the total,
 * plus copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One payment record. Wrapped by OpPayment.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PAYMENT
	{
		[DataMember]
		public int ID_PAYMENT;
		[DataMember]
		public int ID_CONSUMER;
		[DataMember]
		public int ID_OPERATOR;
		[DataMember]
		public int ID_DISTRIBUTOR;
		[DataMember]
		public int ID_DISTRIBUTOR_SUPPLIER;
		[DataMember]
		public DateTime DATE;
		/// <summary>
		/// Stored as double, so values pass through binary floating-point representation.
		/// </summary>
		[DataMember]
		public double TOTAL_PAYMENT;

		/// <summary>
		/// Copies all seven value-typed fields. A null clone throws NullReferenceException.
		/// </summary>
		public DB_PAYMENT(DB_PAYMENT clone)
		{
			ID_PAYMENT = clone.ID_PAYMENT;
			ID_CONSUMER = clone.ID_CONSUMER;
			ID_OPERATOR = clone.ID_OPERATOR;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			ID_DISTRIBUTOR_SUPPLIER = clone.ID_DISTRIBUTOR_SUPPLIER;
			DATE = clone.DATE;
			TOTAL_PAYMENT = clone.TOTAL_PAYMENT;
		}
		public DB_PAYMENT() {}
	}//DB_PAYMENT

}
