/*
 * Describes a serializable record with an int key, NAME and DESCRIPTION strings, an int
 * ID_DISTRIBUTOR and an IS_ENABLED flag.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	[DataContract]
	[Serializable()]
	public class DB_ALARM_GROUP
	{
		[DataMember]
		public int ID_ALARM_GROUP;
		[DataMember]
		public string NAME;
		[DataMember]
		public string DESCRIPTION;
		[DataMember]
		public int ID_DISTRIBUTOR;
		[DataMember]
		public bool IS_ENABLED;

		/// <summary>
		/// Strings are immutable, so sharing them does not tie the two records together.
		/// </summary>
		public DB_ALARM_GROUP(DB_ALARM_GROUP clone)
		{
			ID_ALARM_GROUP = clone.ID_ALARM_GROUP;
			NAME = clone.NAME;
			DESCRIPTION = clone.DESCRIPTION;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			IS_ENABLED = clone.IS_ENABLED;
		}
		public DB_ALARM_GROUP() {}
	}//DB_ALARM_GROUP

}
