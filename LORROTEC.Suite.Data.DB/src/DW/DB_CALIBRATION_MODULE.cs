/*
 * A serializable row holding an id and a name. The copy constructor copies both, so the new row
 * shares the immutable NAME string.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.DW 
{

	/// <summary>
	/// One calibration module record. Wrapped by OpCalibrationModule.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CALIBRATION_MODULE
	{
		[DataMember]
		public int ID_CALIBRATION_MODULE;
		[DataMember]
		public string NAME;

		public DB_CALIBRATION_MODULE(DB_CALIBRATION_MODULE clone)
		{
			ID_CALIBRATION_MODULE = clone.ID_CALIBRATION_MODULE;
			NAME = clone.NAME;
		}
		/// <summary>
		/// A new row has id 0 and a null NAME until it is filled in.
		/// </summary>
		public DB_CALIBRATION_MODULE() {}
	}//DB_CALIBRATION_MODULE

}
