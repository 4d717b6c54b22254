/*
 * A serializable unit row whose fields are all data members. The copy constructor copies each
 * field, and the new row shares the immutable NAME string.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One unit record. Wrapped by OpUnit.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_UNIT
	{
		[DataMember]
		public int ID_UNIT;
		[DataMember]
		public int ID_UNIT_BASE;
		[DataMember]
		public double SCALE;
		[DataMember]
		public double BIAS;
		[DataMember]
		public string NAME;
		/// <summary>
		/// Nullable, so a unit row may carry no description id.
		/// </summary>
		[DataMember]
		public Int64? ID_DESCR;

		public DB_UNIT(DB_UNIT clone)
		{
			ID_UNIT = clone.ID_UNIT;
			ID_UNIT_BASE = clone.ID_UNIT_BASE;
			SCALE = clone.SCALE;
			BIAS = clone.BIAS;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_UNIT() {}
	}//DB_UNIT

}
