/*
 * Gives the DB_LOCATION_ENTRANCE_FLOOR record a serializable business-object type and adds no
 * members of its own, so every field comes from the base.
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
    /// Business object of location entrance floor.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpLocationEntranceFloor : DB_LOCATION_ENTRANCE_FLOOR
    {
        /// <summary>
        /// Adds no setup beyond the base constructor.
        /// </summary>
        public OpLocationEntranceFloor()
        {
        }

        /// <summary>
        /// Hands the record straight to the base copy constructor; nothing extra is copied.
        /// </summary>
        public OpLocationEntranceFloor(DB_LOCATION_ENTRANCE_FLOOR clone)
            : base(clone)
        {
        }
    }
}
