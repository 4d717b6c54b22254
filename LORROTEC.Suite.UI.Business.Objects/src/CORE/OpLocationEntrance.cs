/*
 * Gives the DB_LOCATION_ENTRANCE record a serializable business-object type and adds no members,
 * so all state is the inherited record.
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
    /// Business object of location entrance.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpLocationEntrance : DB_LOCATION_ENTRANCE
    {
        /// <summary>
        /// Adds no setup beyond the base constructor.
        /// </summary>
        public OpLocationEntrance()
        {
        }

        /// <summary>
        /// Passes the record to the base copy constructor and copies nothing more.
        /// </summary>
        public OpLocationEntrance(DB_LOCATION_ENTRANCE clone)
            : base(clone)
        {
        }
    }
}
