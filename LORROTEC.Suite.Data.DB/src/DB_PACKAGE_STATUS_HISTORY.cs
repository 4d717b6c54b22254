/*
 * Holds one status period of a package, with a start, an optional end and the status id, plus copy
 * and empty constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One package status history record. Wrapped by OpPackageStatusHistory.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PACKAGE_STATUS_HISTORY
	{
		[DataMember]
		public int ID_PACKAGE_STATUS_HISTORY;
		[DataMember]
		public int ID_PACKAGE;
		[DataMember]
		public int ID_PACKAGE_STATUS;
		[DataMember]
		public DateTime START_DATE;
		/// <summary>
		/// Null means the period has no end date stored, while START_DATE is always set.
		/// </summary>
		[DataMember]
		public DateTime? END_DATE;

		/// <summary>
		/// Copies all five fields. A null clone throws NullReferenceException.
		/// </summary>
		public DB_PACKAGE_STATUS_HISTORY(DB_PACKAGE_STATUS_HISTORY clone)
		{
			ID_PACKAGE_STATUS_HISTORY = clone.ID_PACKAGE_STATUS_HISTORY;
			ID_PACKAGE = clone.ID_PACKAGE;
			ID_PACKAGE_STATUS = clone.ID_PACKAGE_STATUS;
			START_DATE = clone.START_DATE;
			END_DATE = clone.END_DATE;
		}
		public DB_PACKAGE_STATUS_HISTORY() {}
	}//DB_PACKAGE_STATUS_HISTORY

}
