/*
 * Mirrors DB_DATA_ARCH field for field, adding its own id and a nullable
 * ID_DATA_ARCH_TRASH_STATUS. Neither class derives from the other, so moving a row between the two
 * types means assigning each field by hand.
 */
using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DAQ 
{
	[Serializable()]
	[DataContract()]
	public class DB_DATA_ARCH_TRASH
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public Int64 ID_DATA_ARCH_TRASH;

		[DataMember()]
		public Int64 SERIAL_NBR;

		[DataMember()]
		public Int64 ID_DATA_TYPE;

		[DataMember()]
		public int? INDEX_NBR;

		[DataMember()]
		public object VALUE;

		[DataMember()]
		public DateTime TIME;

		[DataMember()]
		public Int64 ID_PACKET;

		[DataMember()]
		public bool IS_ACTION;

		[DataMember()]
		public bool IS_ALARM;

		/// <summary>
		/// A new instance has a null status, and the copy constructor carries null across
		/// unchanged.
		/// </summary>
		[DataMember()]
		public int? ID_DATA_ARCH_TRASH_STATUS;

		[DataMember()]
		public int? ID_SERVER;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_DATA_ARCH_TRASH(DB_DATA_ARCH_TRASH clone)
		{
			// Copy all members
			this.ID_DATA_ARCH_TRASH = clone.ID_DATA_ARCH_TRASH;
			this.SERIAL_NBR = clone.SERIAL_NBR;
			this.ID_DATA_TYPE = clone.ID_DATA_TYPE;
			this.INDEX_NBR = clone.INDEX_NBR;
			// VALUE is a shared reference after copying, so the source and the copy see the same
			// object.
			this.VALUE = clone.VALUE;
			this.TIME = clone.TIME;
			this.ID_PACKET = clone.ID_PACKET;
			this.IS_ACTION = clone.IS_ACTION;
			this.IS_ALARM = clone.IS_ALARM;
			this.ID_DATA_ARCH_TRASH_STATUS = clone.ID_DATA_ARCH_TRASH_STATUS;
			this.ID_SERVER = clone.ID_SERVER;
		
		}

		public DB_DATA_ARCH_TRASH()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
