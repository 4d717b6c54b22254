/*
 * Holds one consumer row as public fields for DataContract and binary serialization, with a
 * field-by-field copy constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One consumer record. Wrapped by OpConsumer.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONSUMER
	{
		[DataMember]
		public int ID_CONSUMER;
		/// <summary>
		/// The only nullable id, so a consumer can have no type set, while the actor and
		/// distributor ids, as plain ints, always hold a value.
		/// </summary>
		[DataMember]
		public int? ID_CONSUMER_TYPE;
		[DataMember]
		public int ID_ACTOR;
		[DataMember]
		public int ID_DISTRIBUTOR;
		[DataMember]
		public string DESCRIPTION;
		[DataMember]
		public bool IS_BLOCKED;

		public DB_CONSUMER(DB_CONSUMER clone)
		{
			ID_CONSUMER = clone.ID_CONSUMER;
			ID_CONSUMER_TYPE = clone.ID_CONSUMER_TYPE;
			ID_ACTOR = clone.ID_ACTOR;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			DESCRIPTION = clone.DESCRIPTION;
			IS_BLOCKED = clone.IS_BLOCKED;
		}
		public DB_CONSUMER() {}
	}//DB_CONSUMER

}
