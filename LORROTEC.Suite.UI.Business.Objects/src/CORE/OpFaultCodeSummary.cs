/*
 * Exposes a DB_FAULT_CODE_SUMMARY record as a serializable business object, adding only two
 * constructors and no change-state tracking.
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
    /// Business object of fault code summary.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpFaultCodeSummary : DB_FAULT_CODE_SUMMARY
    {
        public OpFaultCodeSummary()
        {
        }

        /// <summary>
        /// Hands an existing record to the base-class constructor; no other state is set here.
        /// </summary>
        public OpFaultCodeSummary(DB_FAULT_CODE_SUMMARY clone)
            : base(clone)
        {
        }
    }
}
