/*
 * Holds one data type format row as public serializable fields: optional text length bounds,
 * number precision, scale and value bounds, a date-time format string, a regular expression, a
 * required flag and a unique type id.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// One data type format record. Wrapped by OpDataTypeFormat.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_DATA_TYPE_FORMAT
	{
		[DataMember]
		public int ID_DATA_TYPE_FORMAT;
		[DataMember]
		public Int64? ID_DESCR;
		/// <summary>
		/// Each bound below is nullable and can be left empty on its own, and nothing here checks
		/// that a minimum is at most its maximum.
		/// </summary>
		[DataMember]
		public int? TEXT_MIN_LENGTH;
		[DataMember]
		public int? TEXT_MAX_LENGTH;
		[DataMember]
		public int? NUMBER_MIN_PRECISION;
		[DataMember]
		public int? NUMBER_MAX_PRECISION;
		[DataMember]
		public int? NUMBER_MIN_SCALE;
		[DataMember]
		public int? NUMBER_MAX_SCALE;
		[DataMember]
		public double? NUMBER_MIN_VALUE;
		[DataMember]
		public double? NUMBER_MAX_VALUE;
		[DataMember]
		public string DATETIME_FORMAT;
		[DataMember]
		public string REGULAR_EXPRESSION;
		/// <summary>
		/// A bool? has three states, true, false or no value, unlike the plain bool flags of
		/// DB_DATA_TYPE.
		/// </summary>
		[DataMember]
		public bool? IS_REQUIRED;
		[DataMember]
		public int? ID_UNIQUE_TYPE;

		public DB_DATA_TYPE_FORMAT(DB_DATA_TYPE_FORMAT clone)
		{
			ID_DATA_TYPE_FORMAT = clone.ID_DATA_TYPE_FORMAT;
			ID_DESCR = clone.ID_DESCR;
			TEXT_MIN_LENGTH = clone.TEXT_MIN_LENGTH;
			TEXT_MAX_LENGTH = clone.TEXT_MAX_LENGTH;
			NUMBER_MIN_PRECISION = clone.NUMBER_MIN_PRECISION;
			NUMBER_MAX_PRECISION = clone.NUMBER_MAX_PRECISION;
			NUMBER_MIN_SCALE = clone.NUMBER_MIN_SCALE;
			NUMBER_MAX_SCALE = clone.NUMBER_MAX_SCALE;
			NUMBER_MIN_VALUE = clone.NUMBER_MIN_VALUE;
			NUMBER_MAX_VALUE = clone.NUMBER_MAX_VALUE;
			DATETIME_FORMAT = clone.DATETIME_FORMAT;
			REGULAR_EXPRESSION = clone.REGULAR_EXPRESSION;
			IS_REQUIRED = clone.IS_REQUIRED;
			ID_UNIQUE_TYPE = clone.ID_UNIQUE_TYPE;
		}
		public DB_DATA_TYPE_FORMAT() {}
	}//DB_DATA_TYPE_FORMAT

}
