/*
 * Holds one history entry for a delivery order as serializable public fields, with a
 * field-by-field copy constructor and an empty one.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One delivery order history record. Wrapped by OpDeliveryOrderHistory.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DELIVERY_ORDER_HISTORY
	{
		[DataMember]
		public Int64 ID_DELIVERY_ORDER_HISTORY;
		[DataMember]
		public int ID_DELIVERY_ORDER;
		[DataMember]
		public int ID_OPERATOR;
		/// <summary>
		/// Unlike DB_DELIVERY_ORDER.IS_SUCCESFULL this is not nullable, so every history row
		/// records either true or false.
		/// </summary>
		[DataMember]
		public bool IS_SUCCESFULL;
		[DataMember]
		public DateTime COMMIT_DATE;
		[DataMember]
		public string COMMIT_RESULT;
		[DataMember]
		public string NOTES;

		/// <summary>
		/// Copies all seven fields. A null clone throws NullReferenceException, and the two strings
		/// are shared rather than duplicated.
		/// </summary>
		public DB_DELIVERY_ORDER_HISTORY(DB_DELIVERY_ORDER_HISTORY clone)
		{
			ID_DELIVERY_ORDER_HISTORY = clone.ID_DELIVERY_ORDER_HISTORY;
			ID_DELIVERY_ORDER = clone.ID_DELIVERY_ORDER;
			ID_OPERATOR = clone.ID_OPERATOR;
			IS_SUCCESFULL = clone.IS_SUCCESFULL;
			COMMIT_DATE = clone.COMMIT_DATE;
			COMMIT_RESULT = clone.COMMIT_RESULT;
			NOTES = clone.NOTES;
		}
		public DB_DELIVERY_ORDER_HISTORY() {}
	}//DB_DELIVERY_ORDER_HISTORY

}
