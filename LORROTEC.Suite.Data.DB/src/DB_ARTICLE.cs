/*
 * Holds one article row as public fields for DataContract and binary serialization. Each
 * DataMember takes its field name as its contract name, so renaming a field changes the serialized
 * form.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One article record.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ARTICLE
	{
		[DataMember]
		public Int64 ID_ARTICLE;
		[DataMember]
		public Int64? EXTERNAL_ID;
		[DataMember]
		public string NAME;
		[DataMember]
		public string DESCRIPTION;
		[DataMember]
		public bool IS_UNIQUE;
		/// <summary>
		/// Nullable, so it has three states: true, false or no value.
		/// </summary>
		[DataMember]
		public bool? VISIBLE;
		[DataMember]
		public bool IS_VELVIRA;

		public DB_ARTICLE(DB_ARTICLE clone)
		{
			ID_ARTICLE = clone.ID_ARTICLE;
			EXTERNAL_ID = clone.EXTERNAL_ID;
			NAME = clone.NAME;
			DESCRIPTION = clone.DESCRIPTION;
			IS_UNIQUE = clone.IS_UNIQUE;
			VISIBLE = clone.VISIBLE;
			IS_VELVIRA = clone.IS_VELVIRA;
		}
		public DB_ARTICLE() {}
	}//DB_ARTICLE

}
