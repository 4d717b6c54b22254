/*
 * Gives the DB_ISSUE_GROUP record a serializable business-object type and adds no fields,
 * properties or logic.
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
    /// Business object of issue group.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpIssueGroup : DB_ISSUE_GROUP
    {
        /// <summary>
        /// Adds no setup beyond the base constructor.
        /// </summary>
        public OpIssueGroup()
        {
        }

        /// <summary>
        /// The base copy constructor does all the copying; nothing is added here.
        /// </summary>
        public OpIssueGroup(DB_ISSUE_GROUP clone)
            : base(clone)
        {
        }
    }
}
