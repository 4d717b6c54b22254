/*
 * Reads one distributor's profile values for a single data type and returns one value per index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.Common.Enums;
using System.Reflection;
using Module = LORROTEC.Suite.Common.Enums.Module;

namespace LORROTEC.Suite.UI.Business.Components.CORE {
    public partial class ProfileComponent {
        #region Get
        public static Dictionary<int, object> GetMergedDistributorProfileData(IDataProvider dataProvider, int idDistributor, long idDataType, List<Module> modules = null) {
            var dataRetrievalOperation = new List<OpProfileComponentData>();
            // Builds a single request with only the distributor id, data type and optional module
            // filter set; every other field stays null.
            dataRetrievalOperation.Add(new OpProfileComponentData(null, null, idDistributor, idDataType, null, null, null) { Modules = modules });
            // Grouping keeps the first value returned for each index, so duplicate indexes never
            // make ToDictionary throw.
            return GetMergedObjectsProfileDataMethod(dataProvider, dataRetrievalOperation).GroupBy(d => d.Index.Value)
                    .ToDictionary(d => d.Key, d => d.First().Value);
        }
        #endregion
    }
}
