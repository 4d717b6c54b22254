/*
 * Carries an amount and a cost for one service list and package id pair. The copy constructor
 * copies all four value fields, so the copy and the source are fully independent.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One service summary record. Wrapped by OpServiceSummary.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SERVICE_SUMMARY
	{
		[DataMember]
		public int ID_SERVICE_LIST;
		[DataMember]
		public Int64 ID_SERVICE_PACKAGE;
		[DataMember]
		public int AMOUNT;
		[DataMember]
		public double COST;

		public DB_SERVICE_SUMMARY(DB_SERVICE_SUMMARY clone)
		{
			ID_SERVICE_LIST = clone.ID_SERVICE_LIST;
			ID_SERVICE_PACKAGE = clone.ID_SERVICE_PACKAGE;
			AMOUNT = clone.AMOUNT;
			COST = clone.COST;
		}
		public DB_SERVICE_SUMMARY() {}
	}//DB_SERVICE_SUMMARY

}
