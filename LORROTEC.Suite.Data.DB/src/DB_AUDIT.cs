/*
 * Carries one audit row as public fields, so it can travel through both DataContract serialization
 * and binary serialization. The copy constructor gives a separate row whose key, text and time
 * fields can be reassigned without touching the source.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One audit record. Wrapped by OpAudit.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_AUDIT
	{
		[DataMember]
		public Int64 ID_AUDIT;
		[DataMember]
		public Int64 BATCH_ID;
		[DataMember]
		public int CHANGE_TYPE;
		[DataMember]
		public string TABLE_NAME;
		/// <summary>
		/// KEY1 to KEY6 are each nullable, so a row can leave any of them empty.
		/// </summary>
		[DataMember]
		public Int64? KEY1;
		[DataMember]
		public Int64? KEY2;
		[DataMember]
		public Int64? KEY3;
		[DataMember]
		public Int64? KEY4;
		[DataMember]
		public Int64? KEY5;
		[DataMember]
		public Int64? KEY6;
		[DataMember]
		public string COLUMN_NAME;
		/// <summary>
		/// Typed as object, so under DataContract serialization its runtime type must be one the
		/// serializer knows, such as a primitive.
		/// </summary>
		[DataMember]
		public object OLD_VALUE;
		[DataMember]
		public object NEW_VALUE;
		[DataMember]
		public DateTime TIME;
		[DataMember]
		public string USER;
		[DataMember]
		public string HOST;
		[DataMember]
		public string APPLICATION;
		[DataMember]
		public string CONTEXTINFO;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_AUDIT(DB_AUDIT clone)
		{
			ID_AUDIT = clone.ID_AUDIT;
			BATCH_ID = clone.BATCH_ID;
			CHANGE_TYPE = clone.CHANGE_TYPE;
			TABLE_NAME = clone.TABLE_NAME;
			KEY1 = clone.KEY1;
			KEY2 = clone.KEY2;
			KEY3 = clone.KEY3;
			KEY4 = clone.KEY4;
			KEY5 = clone.KEY5;
			KEY6 = clone.KEY6;
			COLUMN_NAME = clone.COLUMN_NAME;
			OLD_VALUE = clone.OLD_VALUE;
			NEW_VALUE = clone.NEW_VALUE;
			TIME = clone.TIME;
			USER = clone.USER;
			HOST = clone.HOST;
			APPLICATION = clone.APPLICATION;
			CONTEXTINFO = clone.CONTEXTINFO;
		}
		public DB_AUDIT() {}
	}//DB_AUDIT

}
