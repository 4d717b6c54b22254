using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Link between a device (SERIAL_NBR) and one of its reading schedules; the elements of
	/// DB_DEVICE_SCHEDULE_User.DB_DEVICE_SCHEDULE_LIST.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DEVICE_SCHEDULE
	{
		[DataMember]
		public Int64 SERIAL_NBR;
		[DataMember]
		public int ID_SCHEDULE;

		public DB_DEVICE_SCHEDULE(DB_DEVICE_SCHEDULE clone)
		{
			SERIAL_NBR = clone.SERIAL_NBR;
			ID_SCHEDULE = clone.ID_SCHEDULE;
		}
		public DB_DEVICE_SCHEDULE() {}
	}//DB_DEVICE_SCHEDULE

}
