/*
 * Holds one content row with module and language ids and three text fields, serializable by
 * DataContract or binary formatters.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One content record. Wrapped by OpContent.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONTENT
	{
		[DataMember]
		public int ID_CONTENT;
		[DataMember]
		public int ID_MODULE;
		[DataMember]
		public string NAME;
		[DataMember]
		public string DESCRIPTION;
		/// <summary>
		/// A plain string whose type sets no length limit; the copy constructor shares the same
		/// immutable instance.
		/// </summary>
		[DataMember]
		public string CONTENT;
		[DataMember]
		public int ID_LANGUAGE;

		public DB_CONTENT(DB_CONTENT clone)
		{
			ID_CONTENT = clone.ID_CONTENT;
			ID_MODULE = clone.ID_MODULE;
			NAME = clone.NAME;
			DESCRIPTION = clone.DESCRIPTION;
			CONTENT = clone.CONTENT;
			ID_LANGUAGE = clone.ID_LANGUAGE;
		}
		public DB_CONTENT() {}
	}//DB_CONTENT

}
