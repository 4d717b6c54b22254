/*
 * Describes one schedule entry for a device function of type Schedule. It records whether the
 * entry is enabled, whether it uses local time, the command to run, and when to run it as a day of
 * month, a list of weekdays, an hour and a minute. DaysOfWeekFlags converts between the weekday
 * list and a bit mask with Sunday in bit 0 through Saturday in bit 6. ToString builds a readable
 * summary from the resource texts. Several fields use 0xff to mean that part of the timing is not
 * set, and ToString chooses its wording from which of them hold that value.
 */
#region NameSpaces...

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;

#endregion

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    [DataContract]
    public class OpScheduleConfiguration : OpConfigurationProfileFunction
    {
        #region DataMembers...

        [DataMember]
        public Boolean IsEnable { get; set; }

        [DataMember]
        public Boolean IsLocalTime { get; set; }

        [DataMember]
        public CommandCode Command { get; set; }

        [DataMember]
        public Int32 DayOfMonth { get; set; }

        [DataMember]
        public List<WeekDay> DayOfWeek { get; set; }

        [DataMember]
        public Int32 HourOfDay { get; set; }

        [DataMember]
        public Int32 MinutesOfHour { get; set; }

        /// <summary>
        /// DayOfWeek property converted to internal bit flags format
        /// </summary>
        public Int32 DaysOfWeekFlags
        {
            // Sets one bit for each listed day. Everyday short-circuits to 0xFF, and a mask
            // holding all seven day bits (0x7F) is also reported as 0xFF, so callers see a single
            // value for every day. Example: Monday and Friday give 0x02 | 0x20 = 0x22. An empty
            // list gives 0.
            get
            {
                int i = 0;
                foreach (WeekDay d in DayOfWeek)
                {
                    if (d == WeekDay.Everyday)
                    {
                        i = 0xFF;
                        break;
                    }

                    switch (d)
                    {
                        case WeekDay.Sunday:
                            i = i | 1;
                            continue;

                        case WeekDay.Monday:
                            i = i | 2;
                            continue;

                        case WeekDay.Tuesday:
                            i = i | 4;
                            continue;

                        case WeekDay.Wednesday:
                            i = i | 8;
                            continue;

                        case WeekDay.Thursday:
                            i = i | 0x10;
                            continue;

                        case WeekDay.Friday:
                            i = i | 0x20;
                            continue;

                        case WeekDay.Saturday:
                            i = i | 0x40;
                            continue;
                    }
                }

                if (i == 0x7F)
                {
                    i = 0xFF;
                }
                return i;
            }
            set
            {
                // A value of 0xff expands to the seven WeekDay values 1 through 7. Any other value
                // rebuilds the list from bits 0x1 to 0x40 and ignores higher bits, so 0x22 yields
                // Monday then Friday, and 0x7F yields all seven days listed by name.
                if (value == 0xff)
                {
                    DayOfWeek = Enumerable.Range(1, 7).Select(x => (WeekDay)x).ToList();
                }
                else
                {
                    DayOfWeek = new List<WeekDay>();
                    if ((value & 0x1) != 0)
                    {
                        DayOfWeek.Add(WeekDay.Sunday);
                    }
                    if ((value & 0x2) != 0)
                    {
                        DayOfWeek.Add(WeekDay.Monday);
                    }
                    if ((value & 0x4) != 0)
                    {
                        DayOfWeek.Add(WeekDay.Tuesday);
                    }
                    if ((value & 0x8) != 0)
                    {
                        DayOfWeek.Add(WeekDay.Wednesday);
                    }
                    if ((value & 0x10) != 0)
                    {
                        DayOfWeek.Add(WeekDay.Thursday);
                    }
                    if ((value & 0x20) != 0)
                    {
                        DayOfWeek.Add(WeekDay.Friday);
                    }
                    if ((value & 0x40) != 0)
                    {
                        DayOfWeek.Add(WeekDay.Saturday);
                    }
                }
            }
        }
        #endregion

        #region Constructors...

        public OpScheduleConfiguration()
            : base(DeviceFunctionType.Schedule)
        {
        }
        #endregion

        #region Overrides...

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Each part below gets a comma separator only when something has already been written,
            // so the summary never starts with a comma.
            if (!IsEnable)
            {
                sb.Append(ResourcesText.Disabled);
            }

            if (IsLocalTime)
            {
                sb.Append(sb.Length > 0 ? ", " : string.Empty).Append(ResourcesText.LocalTime);
            }

            if (Command > 0)
            {
                // Shows the command as both its enum name and its numeric value.
                sb.Append(sb.Length > 0 ? ", " : string.Empty).AppendFormat("{0} ({1})", Command, (Int32)Command);
            }

            // DayOfMonth 0xff means no day of month is set, so the weekday list is shown instead,
            // unless it covers every day. A DayOfMonth of 0 writes nothing.
            if (DayOfMonth != 0xff)
            {
                if (DayOfMonth != 0)
                {
                    sb.Append(sb.Length > 0 ? ", " : string.Empty);

                    if (DayOfMonth < 0)
                    {
                        // Negative values count from the end of the month: i = DayOfMonth + 129.
                        // So -127 gives i = 2 and the text every 2 day from the end of month,
                        // while -129 gives i = 0 and the last-day wording.
                        Int32 i = DayOfMonth + 129;
                        sb.Append(ResourcesText.Every + " " + (i != 0 ? i.ToString() : ResourcesText.Last) + " " + ResourcesText.Day + (i != 0 ? " " + ResourcesText.FromTheEnd : string.Empty) + " " + ResourcesText.OfMonth);
                    }
                    else
                    {
                        sb.Append(string.Format("{0} {1} {2} {3}", ResourcesText.Every, DayOfMonth, ResourcesText.Day, ResourcesText.OfMonth));
                    }
                }
            }
            else if (DaysOfWeekFlags != 0xff)
            {
                // Maps each listed day to its resource text. Any value other than the seven named
                // days, including Everyday, falls through to Unknown.
                Func<WeekDay, string> func = (day) =>
                {
                    switch (day)
                    {
                        case WeekDay.Sunday:
                            return ResourcesText.Sunday;

                        case WeekDay.Monday:
                            return ResourcesText.Monday;

                        case WeekDay.Tuesday:
                            return ResourcesText.Tuesday;

                        case WeekDay.Wednesday:
                            return ResourcesText.Wednesday;

                        case WeekDay.Thursday:
                            return ResourcesText.Thursday;

                        case WeekDay.Friday:
                            return ResourcesText.Friday;

                        case WeekDay.Saturday:
                            return ResourcesText.Saturday;

                        default:
                            return ResourcesText.Unknown;
                    }
                };

                sb.Append(sb.Length > 0 ? ", " : string.Empty).Append(string.Join(", ", DayOfWeek.Select(func)));
            }

            // An hour below 0xff is printed with two digits, so 7 becomes 07.
            if (HourOfDay < 0xff)
            {
                sb.Append(sb.Length > 0 ? ", " : string.Empty).Append(string.Format("{0} {1:00}", ResourcesText.On, HourOfDay));
            }

            // Minutes 0 to 59 complete the hour as :MM only when an hour is set. Minutes 0x3e to
            // 0x7f (62 to 127) are printed as an interval of MinutesOfHour minus 60 when day,
            // weekdays and hour are all unset, so 75 gives 15. Otherwise a set hour gets :00.
            if (MinutesOfHour <= 0x3b && HourOfDay < 0xff)
            {
                sb.Append(string.Format(":{0:00}", MinutesOfHour));
            }
            else if (MinutesOfHour >= 0x3e && MinutesOfHour <= 0x7f && DaysOfWeekFlags == 0xff && HourOfDay == 0xff && DayOfMonth == 0xff)
            {
                sb.Append(sb.Length > 0 ? ", " : string.Empty).Append(string.Format("{0} {1:0} {2}", ResourcesText.On2, MinutesOfHour - 0x3c, ResourcesText.Minute2));
            }
            else if (HourOfDay < 0xff)
            {
                sb.Append(":00");
            }

            return sb.ToString();
        }
        #endregion
    }
}
