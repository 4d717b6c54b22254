/*
 * Wraps an action history record as a serializable business object. One constructor hands a record
 * to the base constructor, and the parameterless one adds nothing of its own.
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
    /// Business object of action history.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpActionHistory : DB_ACTION_HISTORY
    {
        public OpActionHistory()
        {
        }

        public OpActionHistory(DB_ACTION_HISTORY clone)
            : base(clone)
        {
        }
    }
}
