/*
 * Holds one chart data point (a timestamp, a numeric value and its unit), which the constructor
 * sets and the public properties can change later.
 */
using System;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models
{
    public class ChartSource
    {
        DateTime _date;

        public DateTime Date { get; set; }

        public double Value { get; set; }

        public string Unit { get; set; }

        public ChartSource(DateTime date, double value, string unit)
        {
            Date = date;
            Value = value;
            Unit = unit;
        }

        public override string ToString()
        {
            // Value 3.5 with unit "kg" gives "3.5kg [date]", with the number and date formatted in
            // the current culture.
            return string.Format("{0}{1} [{2}]", Value, Unit, Date);
        }

    }
}
