using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    /// <summary>
    /// Business object of report type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpReportType
    {
    }
}
