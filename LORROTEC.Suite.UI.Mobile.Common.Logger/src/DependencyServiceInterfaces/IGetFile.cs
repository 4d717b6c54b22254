/*
 * Returns logs, optionally filtered by date range or last file only, reporting failure through the
 * out exception.
 */
using System;
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    public interface IGetFile
    {
        List<string> GetLogs(out Exception exception, DateTime? startDate = null, DateTime? endDate = null, bool getLastFileOnly = false);
    }
}
