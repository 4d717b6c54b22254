/*
 * Gives the DB_LOCATION_DETAILS record a serializable business-object type and adds no members, so
 * every field is inherited.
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
    /// Business object of location details.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpLocationDetails : DB_LOCATION_DETAILS
    {
        /// <summary>
        /// Adds no setup beyond the base constructor.
        /// </summary>
        public OpLocationDetails()
        {
        }

        /// <summary>
        /// Copies only through the base copy constructor, with nothing added here.
        /// </summary>
        public OpLocationDetails(DB_LOCATION_DETAILS clone)
            : base(clone)
        {
        }
    }
}
