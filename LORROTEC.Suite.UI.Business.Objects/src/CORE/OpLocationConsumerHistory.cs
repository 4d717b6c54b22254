/*
 * Gives the DB_LOCATION_CONSUMER_HISTORY record a serializable business-object type and adds
 * nothing of its own, so all data comes from the base record.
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
    /// Business object of location consumer history.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpLocationConsumerHistory : DB_LOCATION_CONSUMER_HISTORY
    {
        /// <summary>
        /// Adds no setup beyond the base constructor.
        /// </summary>
        public OpLocationConsumerHistory()
        {
        }

        /// <summary>
        /// Hands the record straight to the base copy constructor.
        /// </summary>
        public OpLocationConsumerHistory(DB_LOCATION_CONSUMER_HISTORY clone)
            : base(clone)
        {
        }
    }
}
