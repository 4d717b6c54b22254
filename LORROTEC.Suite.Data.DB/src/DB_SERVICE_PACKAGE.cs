/*
 * Service package row with a 64-bit key, an optional contract id, a name, a description and a
 * single flag, copied field by field by the copy constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One service package record. Wrapped by OpServicePackage.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SERVICE_PACKAGE
	{
		[DataMember]
		public Int64 ID_SERVICE_PACKAGE;
		[DataMember]
		public int? ID_CONTRACT;
		[DataMember]
		public string NAME;
		[DataMember]
		public string DESCR;
		/// <summary>
		/// Defaults to false on an instance made with the parameterless constructor.
		/// </summary>
		[DataMember]
		public bool IS_SINGLE;

		public DB_SERVICE_PACKAGE(DB_SERVICE_PACKAGE clone)
		{
			ID_SERVICE_PACKAGE = clone.ID_SERVICE_PACKAGE;
			ID_CONTRACT = clone.ID_CONTRACT;
			NAME = clone.NAME;
			DESCR = clone.DESCR;
			IS_SINGLE = clone.IS_SINGLE;
		}
		public DB_SERVICE_PACKAGE() {}
	}//DB_SERVICE_PACKAGE

}
