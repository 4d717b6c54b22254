/*
 * Holds one delivery order row as public fields that both DataContract and binary serialization
 * carry. A copy constructor duplicates every field, and a parameterless one leaves each field at
 * its default.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One delivery order record. Wrapped by OpDeliveryOrder.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DELIVERY_ORDER
	{
		[DataMember]
		public int ID_DELIVERY_ORDER;
		[DataMember]
		public DateTime CREATION_DATE;
		[DataMember]
		public int ID_DELIVERY_BATCH;
		[DataMember]
		public Int64 ID_LOCATION;
		[DataMember]
		public Int64? ID_METER;
		[DataMember]
		public int ID_OPERATOR;
		[DataMember]
		public int ID_DELIVERY_ADVICE;
		[DataMember]
		public int? DELIVERY_VOLUME;
		/// <summary>
		/// Nullable, so an order can carry no outcome at all, which is distinct from false.
		/// </summary>
		[DataMember]
		public bool? IS_SUCCESFULL;
		[DataMember]
		public string ORDER_NO;

		/// <summary>
		/// Copies all ten fields in declaration order. A null clone throws NullReferenceException
		/// at the first read, and ORDER_NO ends up referring to the same immutable string.
		/// </summary>
		public DB_DELIVERY_ORDER(DB_DELIVERY_ORDER clone)
		{
			ID_DELIVERY_ORDER = clone.ID_DELIVERY_ORDER;
			CREATION_DATE = clone.CREATION_DATE;
			ID_DELIVERY_BATCH = clone.ID_DELIVERY_BATCH;
			ID_LOCATION = clone.ID_LOCATION;
			ID_METER = clone.ID_METER;
			ID_OPERATOR = clone.ID_OPERATOR;
			ID_DELIVERY_ADVICE = clone.ID_DELIVERY_ADVICE;
			DELIVERY_VOLUME = clone.DELIVERY_VOLUME;
			IS_SUCCESFULL = clone.IS_SUCCESFULL;
			ORDER_NO = clone.ORDER_NO;
		}
		/// <summary>
		/// Leaves ints at 0, the nullables and ORDER_NO at null, and CREATION_DATE at
		/// DateTime.MinValue.
		/// </summary>
		public DB_DELIVERY_ORDER() {}
	}//DB_DELIVERY_ORDER

}
