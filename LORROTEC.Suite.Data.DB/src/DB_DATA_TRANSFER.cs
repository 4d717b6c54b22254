/*
 * Holds one data transfer row: a batch id, a change type and direction, optional source and
 * destination servers, a table and column name with up to six nullable keys, old and new values,
 * insert and proceed times, and user, host and application text.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One data transfer record. Wrapped by OpDataTransfer.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DATA_TRANSFER
	{
		[DataMember]
		public Int64 ID_DATA_TRANSFER;
		[DataMember]
		public Int64 BATCH_ID;
		[DataMember]
		public int CHANGE_TYPE;
		[DataMember]
		public int CHANGE_DIRECTION;
		/// <summary>
		/// Both server ids are nullable, so a row can name a source, a destination, both or
		/// neither.
		/// </summary>
		[DataMember]
		public int? ID_SOURCE_SERVER;
		[DataMember]
		public int? ID_DESTINATION_SERVER;
		[DataMember]
		public string TABLE_NAME;
		[DataMember]
		public Int64? KEY1;
		[DataMember]
		public Int64? KEY2;
		[DataMember]
		public Int64? KEY3;
		[DataMember]
		public Int64? KEY4;
		[DataMember]
		public Int64? KEY5;
		[DataMember]
		public Int64? KEY6;
		[DataMember]
		public string COLUMN_NAME;
		/// <summary>
		/// Typed as object, so under DataContract serialization the stored value's runtime type
		/// must be one the serializer knows, such as a primitive.
		/// </summary>
		[DataMember]
		public object OLD_VALUE;
		[DataMember]
		public object NEW_VALUE;
		[DataMember]
		public DateTime INSERT_TIME;
		/// <summary>
		/// Nullable while INSERT_TIME is not, so a row can exist with no proceed time set.
		/// </summary>
		[DataMember]
		public DateTime? PROCEED_TIME;
		[DataMember]
		public string USER;
		[DataMember]
		public string HOST;
		[DataMember]
		public string APPLICATION;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_DATA_TRANSFER(DB_DATA_TRANSFER clone)
		{
			ID_DATA_TRANSFER = clone.ID_DATA_TRANSFER;
			BATCH_ID = clone.BATCH_ID;
			CHANGE_TYPE = clone.CHANGE_TYPE;
			CHANGE_DIRECTION = clone.CHANGE_DIRECTION;
			ID_SOURCE_SERVER = clone.ID_SOURCE_SERVER;
			ID_DESTINATION_SERVER = clone.ID_DESTINATION_SERVER;
			TABLE_NAME = clone.TABLE_NAME;
			KEY1 = clone.KEY1;
			KEY2 = clone.KEY2;
			KEY3 = clone.KEY3;
			KEY4 = clone.KEY4;
			KEY5 = clone.KEY5;
			KEY6 = clone.KEY6;
			COLUMN_NAME = clone.COLUMN_NAME;
			OLD_VALUE = clone.OLD_VALUE;
			NEW_VALUE = clone.NEW_VALUE;
			INSERT_TIME = clone.INSERT_TIME;
			PROCEED_TIME = clone.PROCEED_TIME;
			USER = clone.USER;
			HOST = clone.HOST;
			APPLICATION = clone.APPLICATION;
		}
		public DB_DATA_TRANSFER() {}
	}//DB_DATA_TRANSFER

}
