/*
 * Holds one operator row as serializable public fields, with a copy constructor and an empty
 * constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One operator record. Wrapped by OpOperator.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_OPERATOR
	{
		[DataMember]
		public int ID_OPERATOR;
		[DataMember]
		public int ID_ACTOR;
		[DataMember]
		public int ID_DISTRIBUTOR;
		/// <summary>
		/// The only nullable field here, so an operator row may have no serial number.
		/// </summary>
		[DataMember]
		public Int64? SERIAL_NBR;
		[DataMember]
		public string LOGIN;
		[DataMember]
		public string PASSWORD;
		[DataMember]
		public bool IS_BLOCKED;
		[DataMember]
		public string DESCRIPTION;

		/// <summary>
		/// Copies all eight fields, including LOGIN and PASSWORD as shared string references. A
		/// null clone throws NullReferenceException.
		/// </summary>
		public DB_OPERATOR(DB_OPERATOR clone)
		{
			ID_OPERATOR = clone.ID_OPERATOR;
			ID_ACTOR = clone.ID_ACTOR;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			SERIAL_NBR = clone.SERIAL_NBR;
			LOGIN = clone.LOGIN;
			PASSWORD = clone.PASSWORD;
			IS_BLOCKED = clone.IS_BLOCKED;
			DESCRIPTION = clone.DESCRIPTION;
		}
		public DB_OPERATOR() {}
	}//DB_OPERATOR

}
