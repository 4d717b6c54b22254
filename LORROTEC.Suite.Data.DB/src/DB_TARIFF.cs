/*
 * Tariff row that ties a name to a distributor id. The copy constructor copies the three fields,
 * and a parameterless instance starts with both ids at 0 and a null name.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One tariff record. Wrapped by OpTariff.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_TARIFF
	{
		[DataMember]
		public int ID_TARIFF;
		[DataMember]
		public int ID_DISTRIBUTOR;
		[DataMember]
		public string NAME;

		public DB_TARIFF(DB_TARIFF clone)
		{
			ID_TARIFF = clone.ID_TARIFF;
			ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			NAME = clone.NAME;
		}
		public DB_TARIFF() {}
	}//DB_TARIFF

}
