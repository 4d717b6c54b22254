/*
 * Serializable data holder for a seal row: an Int64 key plus serial number and description
 * strings, with a copy constructor that copies each field.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One seal record. Wrapped by OpSeal.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SEAL
	{
		[DataMember]
		public Int64 ID_SEAL;
		[DataMember]
		public string SERIAL_NBR;
		[DataMember]
		public string DESCRIPTION;

		public DB_SEAL(DB_SEAL clone)
		{
			ID_SEAL = clone.ID_SEAL;
			SERIAL_NBR = clone.SERIAL_NBR;
			DESCRIPTION = clone.DESCRIPTION;
		}
		public DB_SEAL() {}
	}//DB_SEAL

}
