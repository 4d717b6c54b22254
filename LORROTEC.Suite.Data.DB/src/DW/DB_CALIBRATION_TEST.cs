/*
 * A serializable calibration test row that ties a test to a session, an optional module, a meter
 * and a location, and adds a name and an optional parent test. The copy constructor copies all
 * seven fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB.DW 
{

	/// <summary>
	/// One calibration test record. Wrapped by OpCalibrationTest.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CALIBRATION_TEST
	{
		[DataMember]
		public Int64 ID_CALIBRATION_TEST;
		[DataMember]
		public int? ID_CALIBRATION_MODULE;
		[DataMember]
		public int ID_CALIBRATION_SESSION;
		/// <summary>
		/// ID_METER and ID_LOCATION are plain int here, while other warehouse rows hold them as
		/// nullable Int64, so copying from those rows needs a cast.
		/// </summary>
		[DataMember]
		public int ID_METER;
		[DataMember]
		public int ID_LOCATION;
		[DataMember]
		public string NAME;
		/// <summary>
		/// A nullable reference to another test id of the same type, so tests can nest. Null marks
		/// a test with no parent.
		/// </summary>
		[DataMember]
		public Int64? ID_CALIBRATION_TEST_PARENT;

		public DB_CALIBRATION_TEST(DB_CALIBRATION_TEST clone)
		{
			ID_CALIBRATION_TEST = clone.ID_CALIBRATION_TEST;
			ID_CALIBRATION_MODULE = clone.ID_CALIBRATION_MODULE;
			ID_CALIBRATION_SESSION = clone.ID_CALIBRATION_SESSION;
			ID_METER = clone.ID_METER;
			ID_LOCATION = clone.ID_LOCATION;
			NAME = clone.NAME;
			ID_CALIBRATION_TEST_PARENT = clone.ID_CALIBRATION_TEST_PARENT;
		}
		public DB_CALIBRATION_TEST() {}
	}//DB_CALIBRATION_TEST

}
