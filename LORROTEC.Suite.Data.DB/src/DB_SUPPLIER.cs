/*
 * Supplier row holding an int key, a name and a supplier code. The copy constructor copies all
 * three, and the two strings are immutable, so the copy cannot change the source through them.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One supplier record. Wrapped by OpSupplier.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SUPPLIER
	{
		[DataMember]
		public int ID_SUPPLIER;
		[DataMember]
		public string NAME;
		[DataMember]
		public string SUPPLIER_CODE;

		public DB_SUPPLIER(DB_SUPPLIER clone)
		{
			ID_SUPPLIER = clone.ID_SUPPLIER;
			NAME = clone.NAME;
			SUPPLIER_CODE = clone.SUPPLIER_CODE;
		}
		public DB_SUPPLIER() {}
	}//DB_SUPPLIER

}
