/*
 * Holds one contract row with its name, description text, distributor id and dates, as public
 * fields for DataContract or binary serialization.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One contract record. Wrapped by OpContract.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONTRACT
	{
		[DataMember]
		public int ID_CONTRACT;
		[DataMember]
		public string NAME;
		[DataMember]
		public string DESCR;
		[DataMember]
		public int ID_DISTRIBUTOR;
		[DataMember]
		public DateTime START_DATE;
		/// <summary>
		/// Nullable, so a row can carry a start date with no end date.
		/// </summary>
		[DataMember]
		public DateTime? END_DATE;

		public DB_CONTRACT(DB_CONTRACT clone)
		{
			ID_CONTRACT = clone.ID_CONTRACT;
			NAME = clone.NAME;
			DESCR = clone.DESCR;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			START_DATE = clone.START_DATE;
			END_DATE = clone.END_DATE;
		}
		public DB_CONTRACT() {}
	}//DB_CONTRACT

}
