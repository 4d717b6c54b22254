/*
 * Defines a serializable record with nullable Int64 keys, an object-typed VALUE and a copy
 * constructor that duplicates every field.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ACTION_DEF
	{
		[DataMember]
		public Int64 ID_ACTION_DEF;
		[DataMember]
		public Int64? SERIAL_NBR;
		[DataMember]
		public Int64? ID_METER;
		[DataMember]
		public Int64? ID_LOCATION;
		[DataMember]
		public Int64? ID_DATA_TYPE;
		[DataMember]
		public int ID_ACTION_TYPE;
		[DataMember]
		public Int64 ID_ACTION_DATA;
		/// <summary>
		/// Because VALUE is typed object, DataContractSerializer can write a runtime type outside
		/// the primitives only if that type is registered as a known type.
		/// </summary>
		[DataMember]
		public System.Object VALUE;
		[DataMember]
		public Int64? ID_DESCR;
		[DataMember]
		public int? ID_SERVER;

		public DB_ACTION_DEF(DB_ACTION_DEF clone)
		{
			ID_ACTION_DEF = clone.ID_ACTION_DEF;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_METER = clone.ID_METER;
			ID_LOCATION = clone.ID_LOCATION;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			ID_ACTION_TYPE = clone.ID_ACTION_TYPE;
			ID_ACTION_DATA = clone.ID_ACTION_DATA;
			// The copy is shallow: the object in VALUE is shared with clone.
			VALUE = clone.VALUE;
			ID_DESCR = clone.ID_DESCR;
			ID_SERVER = clone.ID_SERVER;
		}
		public DB_ACTION_DEF() {}
	}//DB_ACTION_DEF

}
