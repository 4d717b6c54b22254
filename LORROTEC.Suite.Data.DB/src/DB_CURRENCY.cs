/*
 * Holds one currency row, with its symbol, name and optional description id, as public fields for
 * DataContract and binary serialization.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One currency record. Wrapped by OpCurrency.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CURRENCY
	{
		[DataMember]
		public int ID_CURRENCY;
		[DataMember]
		public string SYMBOL;
		[DataMember]
		public string NAME;
		/// <summary>
		/// Nullable, so a currency can have no description id.
		/// </summary>
		[DataMember]
		public Int64? ID_DESCR;

		public DB_CURRENCY(DB_CURRENCY clone)
		{
			ID_CURRENCY = clone.ID_CURRENCY;
			SYMBOL = clone.SYMBOL;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_CURRENCY() {}
	}//DB_CURRENCY

}
