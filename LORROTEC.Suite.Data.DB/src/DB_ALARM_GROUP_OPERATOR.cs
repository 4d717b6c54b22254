/*
 * Pairs a non-nullable int ID_ALARM_GROUP with two nullable keys, ID_OPERATOR and ID_DATA_TYPE, in
 * a serializable record.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ALARM_GROUP_OPERATOR
	{
		[DataMember]
		public int ID_ALARM_GROUP;
		/// <summary>
		/// Either nullable key may be null, and cloning keeps that null.
		/// </summary>
		[DataMember]
		public int? ID_OPERATOR;
		[DataMember]
		public Int64? ID_DATA_TYPE;

		public DB_ALARM_GROUP_OPERATOR(DB_ALARM_GROUP_OPERATOR clone)
		{
			ID_ALARM_GROUP = clone.ID_ALARM_GROUP;
			ID_OPERATOR = clone.ID_OPERATOR;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
		}
		public DB_ALARM_GROUP_OPERATOR() {}
	}//DB_ALARM_GROUP_OPERATOR

}
