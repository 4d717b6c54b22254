/*
 * Holds one data format group row, with its id, name and an optional module id, as serializable
 * public fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One data format group record. Wrapped by OpDataFormatGroup.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DATA_FORMAT_GROUP
	{
		[DataMember]
		public int ID_DATA_FORMAT_GROUP;
		[DataMember]
		public string NAME;
		/// <summary>
		/// Nullable, so a group can have no module id.
		/// </summary>
		[DataMember]
		public int? ID_MODULE;

		public DB_DATA_FORMAT_GROUP(DB_DATA_FORMAT_GROUP clone)
		{
			ID_DATA_FORMAT_GROUP = clone.ID_DATA_FORMAT_GROUP;
			NAME = clone.NAME;
			ID_MODULE = clone.ID_MODULE;
		}
		public DB_DATA_FORMAT_GROUP() {}
	}//DB_DATA_FORMAT_GROUP

}
