/*
 * Holds one record in public fields. Each field is marked [DataMember], so DataContractSerializer
 * writes it, and [Serializable] also opens the type to runtime serialization. A copy constructor
 * duplicates the record field by field.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION
	{
		[DataMember]
		public Int64 ID_ACTION;
		/// <summary>
		/// Nullable fields like this one stay null when unset, whereas the non-nullable int and
		/// Int64 fields default to 0.
		/// </summary>
		[DataMember]
		public Int64? SERIAL_NBR;
		[DataMember]
		public Int64? ID_METER;
		[DataMember]
		public Int64? ID_LOCATION;
		[DataMember]
		public int ID_ACTION_TYPE;
		[DataMember]
		public int ID_ACTION_STATUS;
		[DataMember]
		public Int64 ID_ACTION_DATA;
		[DataMember]
		public Int64? ID_ACTION_PARENT;
		[DataMember]
		public Int64? ID_DATA_ARCH;
		[DataMember]
		public int? ID_MODULE;
		[DataMember]
		public int? ID_OPERATOR;
		[DataMember]
		public System.DateTime CREATION_DATE;
		[DataMember]
		public int? ID_SERVER;

		/// <summary>
		/// Throws NullReferenceException when clone is null.
		/// </summary>
		public DB_ACTION(DB_ACTION clone)
		{
			ID_ACTION = clone.ID_ACTION;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_METER = clone.ID_METER;
			ID_LOCATION = clone.ID_LOCATION;
			ID_ACTION_TYPE = clone.ID_ACTION_TYPE;
			ID_ACTION_STATUS = clone.ID_ACTION_STATUS;
			ID_ACTION_DATA = clone.ID_ACTION_DATA;
			ID_ACTION_PARENT = clone.ID_ACTION_PARENT;
			ID_DATA_ARCH = clone.ID_DATA_ARCH;
			ID_MODULE = clone.ID_MODULE;
			ID_OPERATOR = clone.ID_OPERATOR;
			CREATION_DATE = clone.CREATION_DATE;
			ID_SERVER = clone.ID_SERVER;
		}
		public DB_ACTION() {}
	}//DB_ACTION

}
