using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.DAQ
{
    /// <summary>
    /// Business object of route table backup.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpRouteTableBackup
    {
    }
}
