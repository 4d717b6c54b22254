using System;

namespace LORROTEC.Suite.Data.DB
{
	/// <summary>
	/// Date filter handed to the filter methods: a mode saying how a date column is compared, and
	/// one or two bounds. BETWEEN uses both bounds, the other comparing modes only DateTime1; NONE
	/// means no filter and NULL asks for an empty date. Sent to the server as a plain object, so
	/// all three members are public properties.
	/// </summary>
	[Serializable()]
	public class TypeDateTimeCode
	{
		/// <summary>
		/// How the date column is compared with the bounds. NONE is the default (0), so a new
		/// TypeDateTimeCode without a mode filters nothing.
		/// </summary>
		public enum ModeType
		{
			NONE,
			NULL,
			BETWEEN,
			DIFFERENT,
			EQUAL,
			LESSER,
			LESSEREQUAL,
			GREATEREQUAL,
			GREATER,
			AfterExactTime,
			Interval
		}

		/// <summary>
		/// Named modes for comparisons against Mode.
		/// </summary>
		public static class DateTimeCodeMode
		{
			public const ModeType NULL = ModeType.NULL;
		}

		public DateTime? DateTime1 { get; set; }
		public DateTime? DateTime2 { get; set; }
		public ModeType Mode { get; set; }

		public TypeDateTimeCode() {}

		private TypeDateTimeCode(ModeType mode, DateTime? dateTime1 = null, DateTime? dateTime2 = null)
		{
			Mode = mode;
			DateTime1 = dateTime1;
			DateTime2 = dateTime2;
		}

		public static TypeDateTimeCode None() { return new TypeDateTimeCode(ModeType.NONE); }
		public static TypeDateTimeCode Null() { return new TypeDateTimeCode(ModeType.NULL); }
		public static TypeDateTimeCode Between(DateTime dateTime1, DateTime dateTime2) { return new TypeDateTimeCode(ModeType.BETWEEN, dateTime1, dateTime2); }
		public static TypeDateTimeCode Different(DateTime dateTime) { return new TypeDateTimeCode(ModeType.DIFFERENT, dateTime); }
		public static TypeDateTimeCode Equal(DateTime dateTime) { return new TypeDateTimeCode(ModeType.EQUAL, dateTime); }
		public static TypeDateTimeCode Lesser(DateTime dateTime) { return new TypeDateTimeCode(ModeType.LESSER, dateTime); }
		public static TypeDateTimeCode LesserEqual(DateTime dateTime) { return new TypeDateTimeCode(ModeType.LESSEREQUAL, dateTime); }
		public static TypeDateTimeCode GreaterEqual(DateTime dateTime) { return new TypeDateTimeCode(ModeType.GREATEREQUAL, dateTime); }
		public static TypeDateTimeCode Greater(DateTime dateTime) { return new TypeDateTimeCode(ModeType.GREATER, dateTime); }
	}
}
