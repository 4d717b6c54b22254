using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Business object of operator activity.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpOperatorActivity
    {
    }
}
