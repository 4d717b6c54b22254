/*
 * Holds one code row as public serializable fields. The copy constructor duplicates every field.
 * The explicit empty constructor is needed because declaring the copy constructor removes the
 * compiler's default one.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One code record. Wrapped by OpCode.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CODE
	{
		[DataMember]
		public Int64 ID_CODE;
		/// <summary>
		/// SERIAL_NBR, ID_METER and ID_LOCATION are each nullable, so they can be set or left empty
		/// independently.
		/// </summary>
		[DataMember]
		public Int64? SERIAL_NBR;
		[DataMember]
		public Int64? ID_METER;
		[DataMember]
		public Int64? ID_LOCATION;
		[DataMember]
		public int ID_CODE_TYPE;
		[DataMember]
		public int CODE_NBR;
		[DataMember]
		public string CODE;
		[DataMember]
		public bool IS_ACTIVE;
		[DataMember]
		public DateTime? ACTIVATION_TIME;

		public DB_CODE(DB_CODE clone)
		{
			ID_CODE = clone.ID_CODE;
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_METER = clone.ID_METER;
			ID_LOCATION = clone.ID_LOCATION;
			ID_CODE_TYPE = clone.ID_CODE_TYPE;
			CODE_NBR = clone.CODE_NBR;
			CODE = clone.CODE;
			IS_ACTIVE = clone.IS_ACTIVE;
			ACTIVATION_TIME = clone.ACTIVATION_TIME;
		}
		public DB_CODE() {}
	}//DB_CODE

}
