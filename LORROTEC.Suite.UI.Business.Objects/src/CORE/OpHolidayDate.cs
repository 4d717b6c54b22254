/*
 * Gives the DB_HOLIDAY_DATE record a serializable business-object type and adds no members of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Business object of holiday date.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpHolidayDate : DB_HOLIDAY_DATE
    {
        /// <summary>
        /// Adds no setup beyond the base constructor.
        /// </summary>
        public OpHolidayDate()
        {
        }

        /// <summary>
        /// Passes the record to the base copy constructor and copies nothing more.
        /// </summary>
        public OpHolidayDate(DB_HOLIDAY_DATE clone)
            : base(clone)
        {
        }
    }
}
