using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.DW 
{

	/// <summary>
	/// Typed value of one data type attached to a calibration, with its index. Wrapped by
	/// OpCalibrationData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CALIBRATION_DATA
	{
		[DataMember]
		public Int64 ID_CALIBRATION_DATA;
		[DataMember]
		public int ID_CALIBRATION_SESSION;
		[DataMember]
		public int? ID_CALIBRATION_MODULE;
		[DataMember]
		public Int64? ID_CALIBRATION_TEST;
		[DataMember]
		public int INDEX_NBR;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public object VALUE;
		[DataMember]
		public DateTime START_TIME;
		[DataMember]
		public DateTime? END_TIME;
		[DataMember]
		public int STATUS;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_CALIBRATION_DATA(DB_CALIBRATION_DATA clone)
		{
			ID_CALIBRATION_DATA = clone.ID_CALIBRATION_DATA;
			ID_CALIBRATION_SESSION = clone.ID_CALIBRATION_SESSION;
			ID_CALIBRATION_MODULE = clone.ID_CALIBRATION_MODULE;
			ID_CALIBRATION_TEST = clone.ID_CALIBRATION_TEST;
			INDEX_NBR = clone.INDEX_NBR;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			VALUE = clone.VALUE;
			START_TIME = clone.START_TIME;
			END_TIME = clone.END_TIME;
			STATUS = clone.STATUS;
		}
		public DB_CALIBRATION_DATA() {}
	}//DB_CALIBRATION_DATA

}
