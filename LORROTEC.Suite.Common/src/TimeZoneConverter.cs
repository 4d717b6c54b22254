using System;

namespace LORROTEC.Suite.Common
{
    /// <summary>
    /// Gives the current time in one time zone. Without a zone, the local zone of the machine is
    /// used.
    /// </summary>
    public class TimeZoneConverter
    {
        public TimeZoneInfo TimeZone { get; set; }

        public TimeZoneConverter()
        {
        }

        public TimeZoneConverter(TimeZoneInfo timeZone)
        {
            this.TimeZone = timeZone;
        }

        /// <summary>
        /// The time zone id is looked up with TimeZoneInfo.FindSystemTimeZoneById, which throws for
        /// an unknown id.
        /// </summary>
        public TimeZoneConverter(string timeZoneId)
        {
            this.TimeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
        }

        public DateTime GetDateTimeNow()
        {
            return TimeZoneInfo.ConvertTime(DateTime.UtcNow, TimeZone ?? TimeZoneInfo.Local);
        }
    }
}
