/*
 * Records one change row as public fields for DataContract and binary serialization: a table name,
 * up to four nullable changed ids, an index, a change type, a TIME, a USER and a HOST. The copy
 * constructor duplicates all eleven fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One data change record. Wrapped by OpDataChange.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DATA_CHANGE
	{
		[DataMember]
		public Int64 ID_DATA_CHANGE;
		[DataMember]
		public string TABLE_NAME;
		[DataMember]
		public Int64? CHANGED_ID;
		[DataMember]
		public Int64? CHANGED_ID2;
		[DataMember]
		public Int64? CHANGED_ID3;
		[DataMember]
		public Int64? CHANGED_ID4;
		[DataMember]
		public int INDEX_NBR;
		/// <summary>
		/// A plain int; no enum here fixes the values it takes.
		/// </summary>
		[DataMember]
		public int CHANGE_TYPE;
		[DataMember]
		public DateTime TIME;
		[DataMember]
		public string USER;
		[DataMember]
		public string HOST;

		public DB_DATA_CHANGE(DB_DATA_CHANGE clone)
		{
			ID_DATA_CHANGE = clone.ID_DATA_CHANGE;
			TABLE_NAME = clone.TABLE_NAME;
			CHANGED_ID = clone.CHANGED_ID;
			CHANGED_ID2 = clone.CHANGED_ID2;
			CHANGED_ID3 = clone.CHANGED_ID3;
			CHANGED_ID4 = clone.CHANGED_ID4;
			INDEX_NBR = clone.INDEX_NBR;
			CHANGE_TYPE = clone.CHANGE_TYPE;
			TIME = clone.TIME;
			USER = clone.USER;
			HOST = clone.HOST;
		}
		public DB_DATA_CHANGE() {}
	}//DB_DATA_CHANGE

}
