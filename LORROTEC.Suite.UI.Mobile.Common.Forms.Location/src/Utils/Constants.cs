/*
 * Groups numeric data type identifiers into public static arrays under the nested Meter and
 * Location classes, so callers read them without creating an instance.
 */
using System;
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils
{
    public class Constants
    {
        public Constants()
        {
        }
        public class Meter
        {
            public Meter() { }
            public static long[] DefaultMeterDataTypes = new long[]
            {
                1092, 1093, 100102, 100510, 100084, 2147, 2148, 104786, 168 // default meter data
            };
            public static long[] MeterDataTypesToFetch = new long[]
            {
                2006, 2005, 100001, 100111
            };
            public static long[] SingleMeterDataTypesToFetch = new long[]
            {
                101472
            };
            /// <summary>
            /// Each pair links two identifiers. Both first values and the shared second value
            /// 100084 also appear in DefaultMeterDataTypes.
            /// </summary>
            public static Tuple<long, long>[] CustomMeterDataTypesToFetch = new Tuple<long, long>[]
            {
                // get custom value from other datatypes
                new Tuple<long, long>(100510, 100084),
                new Tuple<long, long>(104786, 100084)
            };
            public static long[] BatteryDataTypes = new long[]
            {
                104785, 100172
            };
        }
        public class Location
        {
            public Location() { }

            /// <summary>
            /// 2005 also appears in Meter.MeterDataTypesToFetch, and 101472 appears in
            /// Meter.SingleMeterDataTypesToFetch.
            /// </summary>
            public static long[] SummaryDataTypesToFetch = new long[]
            {
                2005, 101476, 101472
            };
        }
    }
}
