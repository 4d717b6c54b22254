/*
 * Holds one conversion row as public serializable fields, copied one by one by the copy
 * constructor: a reference type and value, a data type with its index, and two double
 * coefficients.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One conversion record. Wrapped by OpConversion.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_CONVERSION
	{
		[DataMember]
		public Int64 ID_CONVERSION;
		[DataMember]
		public int ID_REFERENCE_TYPE;
		[DataMember]
		public Int64 REFERENCE_VALUE;
		[DataMember]
		public Int64 ID_DATA_TYPE;
		[DataMember]
		public int INDEX_NBR;
		/// <summary>
		/// SLOPE and BIAS are plain doubles, so a row built with the empty constructor holds 0.0
		/// for both.
		/// </summary>
		[DataMember]
		public double SLOPE;
		[DataMember]
		public double BIAS;

		public DB_CONVERSION(DB_CONVERSION clone)
		{
			ID_CONVERSION = clone.ID_CONVERSION;
			ID_REFERENCE_TYPE = clone.ID_REFERENCE_TYPE;
			REFERENCE_VALUE = clone.REFERENCE_VALUE;
			ID_DATA_TYPE = clone.ID_DATA_TYPE;
			INDEX_NBR = clone.INDEX_NBR;
			SLOPE = clone.SLOPE;
			BIAS = clone.BIAS;
		}
		public DB_CONVERSION() {}
	}//DB_CONVERSION

}
