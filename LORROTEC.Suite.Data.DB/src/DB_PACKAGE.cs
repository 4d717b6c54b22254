/*
 * Holds one package row as serializable public fields, with a copy constructor over all eleven
 * fields and an empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One package record. Wrapped by OpPackage.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PACKAGE
	{
		[DataMember]
		public int ID_PACKAGE;
		[DataMember]
		public string NAME;
		[DataMember]
		public DateTime CREATION_DATE;
		[DataMember]
		public string CODE;
		/// <summary>
		/// Null while no send date is stored; CREATION_DATE, by contrast, is always present.
		/// </summary>
		[DataMember]
		public DateTime? SEND_DATE;
		[DataMember]
		public int ID_OPERATOR_CREATOR;
		/// <summary>
		/// Nullable, unlike ID_OPERATOR_CREATOR, so a package may have a creator but no receiver
		/// yet.
		/// </summary>
		[DataMember]
		public int? ID_OPERATOR_RECEIVER;
		[DataMember]
		public bool RECEIVED;
		/// <summary>
		/// Kept separately from the RECEIVED flag, so the two can be set independently of each
		/// other.
		/// </summary>
		[DataMember]
		public DateTime? RECEIVE_DATE;
		[DataMember]
		public int ID_DISTRIBUTOR;
		[DataMember]
		public int ID_PACKAGE_STATUS;

		/// <summary>
		/// Copies every field. A null clone throws NullReferenceException.
		/// </summary>
		public DB_PACKAGE(DB_PACKAGE clone)
		{
			ID_PACKAGE = clone.ID_PACKAGE;
			NAME = clone.NAME;
			CREATION_DATE = clone.CREATION_DATE;
			CODE = clone.CODE;
			SEND_DATE = clone.SEND_DATE;
			ID_OPERATOR_CREATOR = clone.ID_OPERATOR_CREATOR;
			ID_OPERATOR_RECEIVER = clone.ID_OPERATOR_RECEIVER;
			RECEIVED = clone.RECEIVED;
			RECEIVE_DATE = clone.RECEIVE_DATE;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			ID_PACKAGE_STATUS = clone.ID_PACKAGE_STATUS;
		}
		public DB_PACKAGE() {}
	}//DB_PACKAGE

}
