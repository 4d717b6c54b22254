using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DAQ 
{
	/// <summary>
	/// A status lookup with a name and an optional description key.
	/// </summary>
	[Serializable()]
	[DataContract()]
	public class DB_DATA_ARCH_TRASH_STATUS
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public int ID_DATA_ARCH_TRASH_STATUS;

		[DataMember()]
		public string NAME;

		[DataMember()]
		public Int64? ID_DESCR;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_DATA_ARCH_TRASH_STATUS(DB_DATA_ARCH_TRASH_STATUS clone)
		{
			// Copy all members
			this.ID_DATA_ARCH_TRASH_STATUS = clone.ID_DATA_ARCH_TRASH_STATUS;
			this.NAME = clone.NAME;
			this.ID_DESCR = clone.ID_DESCR;
		
		}

		public DB_DATA_ARCH_TRASH_STATUS()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
