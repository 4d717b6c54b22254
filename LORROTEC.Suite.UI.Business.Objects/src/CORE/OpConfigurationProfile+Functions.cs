/*
 * Adds a data-contract-serialized list of function entries to the profile; both constructors shown
 * initialise it to an empty list.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    public partial class OpConfigurationProfile
    {
        #region " Functions "
        [DataMember()]
        public List<OpConfigurationProfileFunction> FunctionList { get; set; }

        #endregion
    }
}
