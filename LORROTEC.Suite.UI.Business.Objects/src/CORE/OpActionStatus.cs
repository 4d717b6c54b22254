/*
 * Wraps an action status record as a serializable business object. The record constructor passes
 * its argument to the base class, and the parameterless constructor does nothing more.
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
    /// Business object of action status.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpActionStatus : DB_ACTION_STATUS
    {
        public OpActionStatus()
        {
        }

        public OpActionStatus(DB_ACTION_STATUS clone)
            : base(clone)
        {
        }
    }
}
