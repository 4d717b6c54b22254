using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Typed value of one data type attached to a supplier, with its index. Wrapped by OpSupplierData.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_SUPPLIER_DATA
	{
		[DataMember]
		public Int64 ID_SUPPLIER_DATA;
		[DataMember]
		public int ID_SUPPLIER;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public object VALUE;
		[DataMember]
		public int INDEX_NBR;

		/// <summary>
		/// Member-wise copy: object-typed columns end up shared by reference with the source.
		/// </summary>
		public DB_SUPPLIER_DATA(DB_SUPPLIER_DATA clone)
		{
			ID_SUPPLIER_DATA = clone.ID_SUPPLIER_DATA;
			ID_SUPPLIER = clone.ID_SUPPLIER;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			VALUE = clone.VALUE;
			INDEX_NBR = clone.INDEX_NBR;
		}
		public DB_SUPPLIER_DATA() {}
	}//DB_SUPPLIER_DATA

}
