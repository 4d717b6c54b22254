/*
 * Field container for a service row, exchanged through data contract serialization. The copy
 * constructor duplicates every field, and the nullable ones stay null when the source has no
 * value.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One service record. Wrapped by OpService.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SERVICE
	{
		[DataMember]
		public int ID_SERVICE;
		[DataMember]
		public string NAME;
		[DataMember]
		public int? ID_DEVICE_ORDER_NUMBER;
		[DataMember]
		public DateTime? DELETE_DATE;
		[DataMember]
		public Int64? ID_DESCR;

		/// <summary>
		/// A null clone throws NullReferenceException on the first field read.
		/// </summary>
		public DB_SERVICE(DB_SERVICE clone)
		{
			ID_SERVICE = clone.ID_SERVICE;
			NAME = clone.NAME;
			ID_DEVICE_ORDER_NUMBER = clone.ID_DEVICE_ORDER_NUMBER;
			DELETE_DATE = clone.DELETE_DATE;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_SERVICE() {}
	}//DB_SERVICE

}
