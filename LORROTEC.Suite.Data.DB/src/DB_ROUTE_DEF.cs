/*
 * Holds one route definition row, with its dates, type, status, operator and an AD_HOC flag, plus
 * copy and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One route def record. Wrapped by OpRouteDef.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_ROUTE_DEF
	{
		[DataMember]
		public int ID_ROUTE_DEF;
		[DataMember]
		public string NAME;
		[DataMember]
		public string DESCRIPTION;
		[DataMember]
		public DateTime CREATION_DATE;
		[DataMember]
		public DateTime EXPIRATION_DATE;
		/// <summary>
		/// Nullable while CREATION_DATE and EXPIRATION_DATE are not, so a route may have no delete
		/// date stored.
		/// </summary>
		[DataMember]
		public DateTime? DELETE_DATE;
		[DataMember]
		public int ID_ROUTE_TYPE;
		[DataMember]
		public int ID_ROUTE_STATUS;
		[DataMember]
		public int ID_OPERATOR;
		[DataMember]
		public bool AD_HOC;

		/// <summary>
		/// Copies all ten fields. NAME and DESCRIPTION stay shared with the source, and a null
		/// clone throws NullReferenceException.
		/// </summary>
		public DB_ROUTE_DEF(DB_ROUTE_DEF clone)
		{
			ID_ROUTE_DEF = clone.ID_ROUTE_DEF;
			NAME = clone.NAME;
			DESCRIPTION = clone.DESCRIPTION;
			CREATION_DATE = clone.CREATION_DATE;
			EXPIRATION_DATE = clone.EXPIRATION_DATE;
			DELETE_DATE = clone.DELETE_DATE;
			ID_ROUTE_TYPE = clone.ID_ROUTE_TYPE;
			ID_ROUTE_STATUS = clone.ID_ROUTE_STATUS;
			ID_OPERATOR = clone.ID_OPERATOR;
			AD_HOC = clone.AD_HOC;
		}
		public DB_ROUTE_DEF() {}
	}//DB_ROUTE_DEF

}
