/*
 * Wraps an action def record as a serializable business object. The record constructor passes its
 * argument to the base constructor, and the parameterless constructor adds nothing.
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
    /// Business object of action def.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpActionDef : DB_ACTION_DEF
    {
        public OpActionDef()
        {
        }

        public OpActionDef(DB_ACTION_DEF clone)
            : base(clone)
        {
        }
    }
}
