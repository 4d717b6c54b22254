/*
 * Ties a data format group to a data type as one serializable row with a field-by-field copy
 * constructor, adding optional input and output format ids and input and output unit ids.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One data format group details record. Wrapped by OpDataFormatGroupDetails.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DATA_FORMAT_GROUP_DETAILS
	{
		[DataMember]
		public int ID_DATA_FORMAT_GROUP;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		/// <summary>
		/// The four format and unit ids are each nullable, so any of them can be left empty
		/// independently.
		/// </summary>
		[DataMember]
		public int? ID_DATA_TYPE_FORMAT_IN;
		[DataMember]
		public int? ID_DATA_TYPE_FORMAT_OUT;
		[DataMember]
		public int? ID_UNIT_IN;
		[DataMember]
		public int? ID_UNIT_OUT;

		public DB_DATA_FORMAT_GROUP_DETAILS(DB_DATA_FORMAT_GROUP_DETAILS clone)
		{
			ID_DATA_FORMAT_GROUP = clone.ID_DATA_FORMAT_GROUP;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			ID_DATA_TYPE_FORMAT_IN = clone.ID_DATA_TYPE_FORMAT_IN;
			ID_DATA_TYPE_FORMAT_OUT = clone.ID_DATA_TYPE_FORMAT_OUT;
			ID_UNIT_IN = clone.ID_UNIT_IN;
			ID_UNIT_OUT = clone.ID_UNIT_OUT;
		}
		public DB_DATA_FORMAT_GROUP_DETAILS() {}
	}//DB_DATA_FORMAT_GROUP_DETAILS

}
