/*
 * Exposes an ALARM_GROUP_OPERATOR row as a business object with no members of its own. Unlike its
 * neighbours it tracks no change state and keeps the equality of its base.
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
    /// Business object of alarm group operator.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpAlarmGroupOperator : DB_ALARM_GROUP_OPERATOR
    {
        public OpAlarmGroupOperator()
        {
        }

        public OpAlarmGroupOperator(DB_ALARM_GROUP_OPERATOR clone)
            : base(clone)
        {
        }
    }
}
