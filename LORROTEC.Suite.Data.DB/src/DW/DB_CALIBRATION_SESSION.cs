/*
 * A serializable calibration session row with a name, a start time, an optional end time, a
 * reporter name and an integer status. Every field is a data member, and the copy constructor
 * copies all six.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.DW 
{

	/// <summary>
	/// One calibration session record. Wrapped by OpCalibrationSession.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CALIBRATION_SESSION
	{
		[DataMember]
		public int ID_CALIBRATION_SESSION;
		[DataMember]
		public string NAME;
		[DataMember]
		public DateTime START_TIME;
		/// <summary>
		/// Nullable, unlike START_TIME, so a session row may lack an end time.
		/// </summary>
		[DataMember]
		public DateTime? END_TIME;
		[DataMember]
		public string REPORTER_NAME;
		[DataMember]
		public int STATUS;

		public DB_CALIBRATION_SESSION(DB_CALIBRATION_SESSION clone)
		{
			ID_CALIBRATION_SESSION = clone.ID_CALIBRATION_SESSION;
			NAME = clone.NAME;
			START_TIME = clone.START_TIME;
			END_TIME = clone.END_TIME;
			REPORTER_NAME = clone.REPORTER_NAME;
			STATUS = clone.STATUS;
		}
		public DB_CALIBRATION_SESSION() {}
	}//DB_CALIBRATION_SESSION

}
