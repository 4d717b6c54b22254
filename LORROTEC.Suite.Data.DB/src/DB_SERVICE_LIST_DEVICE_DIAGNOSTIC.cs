using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One service list device diagnostic record. Wrapped by OpServiceListDeviceDiagnostic.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SERVICE_LIST_DEVICE_DIAGNOSTIC
	{
		[DataMember]
		public Int64 SERIAL_NBR;
		[DataMember]
		public int ID_SERVICE_LIST;
		[DataMember]
		public int ID_DIAGNOSTIC_ACTION;
		[DataMember]
		public int? ID_DIAGNOSTIC_ACTION_RESULT;
		[DataMember]
		public string INPUT_TEXT;
		[DataMember]
		public object DAMAGE_LEVEL;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_SERVICE_LIST_DEVICE_DIAGNOSTIC(DB_SERVICE_LIST_DEVICE_DIAGNOSTIC clone)
		{
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_SERVICE_LIST = clone.ID_SERVICE_LIST;
			ID_DIAGNOSTIC_ACTION = clone.ID_DIAGNOSTIC_ACTION;
			ID_DIAGNOSTIC_ACTION_RESULT = clone.ID_DIAGNOSTIC_ACTION_RESULT;
			INPUT_TEXT = clone.INPUT_TEXT;
			DAMAGE_LEVEL = clone.DAMAGE_LEVEL;
		}
		public DB_SERVICE_LIST_DEVICE_DIAGNOSTIC() {}
	}//DB_SERVICE_LIST_DEVICE_DIAGNOSTIC

}
