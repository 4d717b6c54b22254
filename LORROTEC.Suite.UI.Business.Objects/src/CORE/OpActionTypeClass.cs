/*
 * Wraps an action type class record as a serializable business object. The record constructor
 * hands its argument to the base class, and the parameterless constructor adds nothing.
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
    /// Business object of action type class.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpActionTypeClass : DB_ACTION_TYPE_CLASS
    {
        public OpActionTypeClass()
        {
        }

        public OpActionTypeClass(DB_ACTION_TYPE_CLASS clone)
            : base(clone)
        {
        }
    }
}
