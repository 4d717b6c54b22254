/*
 * Holds one value of type object attached to a consumer transaction through
 * ID_CONSUMER_TRANSACTION, tagged by ID_DATA_TYPE and INDEX_NBR, with a data-contract shape and a
 * shallow copy constructor.
 */
using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.CORE 
{
	[Serializable()]
	[DataContract()]
	public class DB_CONSUMER_TRANSACTION_DATA
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public Int64 ID_CONSUMER_TRANSACTION_DATA;

		[DataMember()]
		public Int64 ID_CONSUMER_TRANSACTION;

		[DataMember()]
		public Int64 ID_DATA_TYPE;

		[DataMember()]
		public int INDEX_NBR;

		[DataMember()]
		public object VALUE;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_CONSUMER_TRANSACTION_DATA(DB_CONSUMER_TRANSACTION_DATA clone)
		{
			// Copy all members
			this.ID_CONSUMER_TRANSACTION_DATA = clone.ID_CONSUMER_TRANSACTION_DATA;
			this.ID_CONSUMER_TRANSACTION = clone.ID_CONSUMER_TRANSACTION;
			this.ID_DATA_TYPE = clone.ID_DATA_TYPE;
			this.INDEX_NBR = clone.INDEX_NBR;
			// VALUE is an object reference, so the copy points at the same instance as the source.
			// A mutable value changed through one copy shows in the other.
			this.VALUE = clone.VALUE;
		
		}

		public DB_CONSUMER_TRANSACTION_DATA()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
