/*
 * A serializable row that assigns a consumer type to a consumer over a time span and adds
 * free-text notes. The copy constructor copies all six fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.Objects.CORE 
{

	/// <summary>
	/// One consumer consumer type record. Wrapped by OpConsumerConsumerType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONSUMER_CONSUMER_TYPE
	{
		[DataMember]
		public int ID_CONSUMER_CONSUMER_TYPE;
		[DataMember]
		public int ID_CONSUMER;
		[DataMember]
		public int ID_CONSUMER_TYPE;
		[DataMember]
		public DateTime START_TIME;
		/// <summary>
		/// Nullable, so the span may have no end. START_TIME always holds a value, which is
		/// DateTime.MinValue on a new row.
		/// </summary>
		[DataMember]
		public DateTime? END_TIME;
		[DataMember]
		public string NOTES;

		public DB_CONSUMER_CONSUMER_TYPE(DB_CONSUMER_CONSUMER_TYPE clone)
		{
			ID_CONSUMER_CONSUMER_TYPE = clone.ID_CONSUMER_CONSUMER_TYPE;
			ID_CONSUMER = clone.ID_CONSUMER;
			ID_CONSUMER_TYPE = clone.ID_CONSUMER_TYPE;
			START_TIME = clone.START_TIME;
			END_TIME = clone.END_TIME;
			NOTES = clone.NOTES;
		}
		public DB_CONSUMER_CONSUMER_TYPE() {}
	}//DB_CONSUMER_CONSUMER_TYPE

}
