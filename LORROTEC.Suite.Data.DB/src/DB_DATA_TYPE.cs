/*
 * Holds one data type row as public fields for DataContract and binary serialization, copied one
 * by one by the copy constructor: a name, a class, optional reference type and format ids, a unit
 * id and four flags.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One data type record. Wrapped by OpDataType.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DATA_TYPE
	{
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;
		[DataMember]
		public int ID_DATA_TYPE_CLASS;
		[DataMember]
		public int? ID_REFERENCE_TYPE;
		[DataMember]
		public int? ID_DATA_TYPE_FORMAT;
		/// <summary>
		/// The four flags are plain bools, so a row built with the empty constructor has all of
		/// them false.
		/// </summary>
		[DataMember]
		public bool IS_ARCHIVE_ONLY;
		[DataMember]
		public bool IS_REMOTE_READ;
		[DataMember]
		public bool IS_REMOTE_WRITE;
		[DataMember]
		public bool IS_EDITABLE;
		[DataMember]
		public int ID_UNIT;

		public DB_DATA_TYPE(DB_DATA_TYPE clone)
		{
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
			ID_DATA_TYPE_CLASS = clone.ID_DATA_TYPE_CLASS;
			ID_REFERENCE_TYPE = clone.ID_REFERENCE_TYPE;
			ID_DATA_TYPE_FORMAT = clone.ID_DATA_TYPE_FORMAT;
			IS_ARCHIVE_ONLY = clone.IS_ARCHIVE_ONLY;
			IS_REMOTE_READ = clone.IS_REMOTE_READ;
			IS_REMOTE_WRITE = clone.IS_REMOTE_WRITE;
			IS_EDITABLE = clone.IS_EDITABLE;
			ID_UNIT = clone.ID_UNIT;
		}
		public DB_DATA_TYPE() {}
	}//DB_DATA_TYPE

}
