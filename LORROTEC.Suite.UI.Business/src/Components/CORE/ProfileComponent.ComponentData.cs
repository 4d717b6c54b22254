/*
 * Builds, for each requested profile component datum, the profile data that applies to it at
 * meter, location, distributor and operator level. For each scope it reads the profile-type data
 * values of the referenced entities and turns each entity into a map from index to profile id,
 * pooling all those ids. One profile query then supplies each profile's module, and one
 * profile-data query supplies the (index, value) rows per data type and profile. A final pass
 * filters each entity's profiles by module and passes the matching pieces to
 * MethodGetObjectProfileDataSingleDataType. Its result is stored under the datum in the dictionary
 * for that scope.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    public partial class ProfileComponent
    {
        /// <summary>
        /// Returns false only when componentDatas is null or empty; otherwise it returns true, even
        /// when no output dictionary gains an entry. A datum with several ids set can appear in
        /// more than one output dictionary, with one entry per scope whose entity has profile
        /// assignments.
        /// </summary>
        public static bool GetProfileDataForProfileComponentData(IDataProvider dataProvider, List<OpProfileComponentData> componentDatas,
            out Dictionary<OpProfileComponentData, Dictionary<int, object>> indexProfileDataFromMeter,
            out Dictionary<OpProfileComponentData, Dictionary<int, object>> indexProfileDataFromLocation,
            out Dictionary<OpProfileComponentData, Dictionary<int, object>> indexProfileDataFromDistributor,
            out Dictionary<OpProfileComponentData, Dictionary<int, object>> indexProfileDataFromOperator)
        {
            // The out dictionaries are created before the empty-input check, so callers receive
            // non-null, possibly empty, dictionaries on both return paths.
            indexProfileDataFromMeter = new Dictionary<OpProfileComponentData, Dictionary<int, object>>();
            indexProfileDataFromLocation = new Dictionary<OpProfileComponentData, Dictionary<int, object>>();
            indexProfileDataFromDistributor = new Dictionary<OpProfileComponentData, Dictionary<int, object>>();
            indexProfileDataFromOperator = new Dictionary<OpProfileComponentData, Dictionary<int, object>>();

            if (componentDatas == null || componentDatas.Count == 0)
                return false;

            //find distinct components datas
            var distinctComponentDatas = componentDatas.Distinct().ToList();

            // Each id array holds the distinct non-null ids of one scope; a scope with no ids
            // skips its query below, which leaves its temporary dictionary empty.
            var ids = distinctComponentDatas.Where(d => d.IdMeter.HasValue).Select(d => d.IdMeter.Value).Distinct().
                ToArray();
            var idsLocations = distinctComponentDatas.Where(d => d.IdLocation.HasValue).Select(d => d.IdLocation.Value).
                Distinct().ToArray();
            var idsDistributors = distinctComponentDatas.Where(d => d.IdDistributor.HasValue).Select(
                d => d.IdDistributor.Value).Distinct().ToArray();
            var idsOperators = distinctComponentDatas.Where(d => d.IdOperator.HasValue).Select(
                    d => d.IdOperator.Value).Distinct().ToArray();

            // Data types are collected from every distinct datum, including ones with no scope id,
            // so the profile-data query covers all requested types.
            var idsDataType = distinctComponentDatas.Select(d => d.IdDataType).Distinct().ToArray();

            // Keyed by meter id, then by index, with the profile id as value; the location
            // dictionary has the same shape, while distributor and operator use int keys. They
            // start empty so the lookups in the final loop still work when a query was skipped.
            Dictionary<long, Dictionary<int, int>> tempDict = new Dictionary<long, Dictionary<int, int>>();
            Dictionary<long, Dictionary<int, int>> tempDictLocation = new Dictionary<long, Dictionary<int, int>>();
            Dictionary<int, Dictionary<int, int>> tempDictDistributor = new Dictionary<int, Dictionary<int, int>>();
            Dictionary<int, Dictionary<int, int>> tempDictOperator = new Dictionary<int, Dictionary<int, int>>();
            // Collects profile ids from all four scopes and may hold repeats, which are removed
            // with Distinct before each profile query.
            List<int> currentProfileIDs = new List<int>();
            // Keyed by data type, then by profile id, with the list of (index, value) rows of that
            // profile as value.
            Dictionary<long, Dictionary<int, List<Tuple<int, object>>>> tempDictCompleteProfileDataPerDataType;
 
            if (ids.Any())
            {
                // Rows with a null value are dropped, and the rest are grouped by meter and then
                // by index. For each index only the first row's value is converted with
                // Convert.ToInt32, so stored values must be convertible to int. For example, meter
                // 5 with rows (index 0, "10") and (index 1, "11") becomes 5 → {0 → 10, 1 → 11}.
                tempDict = dataProvider.GetDataFilter(false, false, null, null,
                    ids, null, new[] { IdDataTypeProfile }, null,
                    null, null, null, false, IsolationLevel.ReadUncommitted, dataProvider.LongTimeout, false)
                    .Where(d => d.Value != null)
                    .GroupBy(d => d.IdMeter.Value)
                    .ToDictionary(d => d.Key, d => d
                                                       .GroupBy(v => v.Index)
                                                       .ToDictionary(v => v.Key,
                                                       v => Convert.ToInt32(v.First().Value)));

                // Only profile ids referenced by a fetched meter reach the later profile queries.
                currentProfileIDs.AddRange(tempDict.SelectMany(m => m.Value.Select(v => v.Value)));
            }

            if (idsLocations.Any())
            {
                tempDictLocation = dataProvider.GetDataFilter(false, false, null, null,
                    null, idsLocations.ToArray(), new[] { IdDataTypeProfile }, null,
                    null, null, null, false, IsolationLevel.ReadUncommitted, dataProvider.LongTimeout, false)
                    .Where(d => d.Value != null)
                    .GroupBy(d => d.IdLocation.Value)
                    .ToDictionary(d => d.Key, d => d
                                                       .GroupBy(v => v.Index)
                                                       .ToDictionary(v => v.Key,
                                                       v => Convert.ToInt32(v.First().Value)));

                currentProfileIDs.AddRange(tempDictLocation.SelectMany(m => m.Value.Select(v => v.Value)));
            }

            if (idsDistributors.Any())
            {
                // Distributor and operator rows come from their own provider methods and carry
                // plain int ids, so grouping uses the id directly instead of .Value.
                tempDictDistributor = dataProvider.GetDistributorDataFilter(false, false, null,
                    idsDistributors.ToArray(), new[] { IdDataTypeProfile }, null,
                    null, null, false, IsolationLevel.ReadUncommitted, dataProvider.LongTimeout)
                    .Where(d => d.Value != null)
                    .GroupBy(d => d.IdDistributor)
                    .ToDictionary(d => d.Key, d => d
                                                       .GroupBy(v => v.Index)
                                                       .ToDictionary(v => v.Key,
                                                       v => Convert.ToInt32(v.First().Value)));

                currentProfileIDs.AddRange(tempDictDistributor.SelectMany(m => m.Value.Select(v => v.Value)));
            }

            if (idsOperators.Any())
            {
                tempDictOperator = dataProvider.GetOperatorDataFilter(false, false, null,
                    idsOperators.ToArray(), new[] { IdDataTypeProfile }, null,
                    null, null, null, false, IsolationLevel.ReadUncommitted, dataProvider.LongTimeout)
                    .Where(d => d.Value != null)
                    .GroupBy(d => d.IdOperator)
                    .ToDictionary(d => d.Key, d => d
                                                       .GroupBy(v => v.Index)
                                                       .ToDictionary(v => v.Key,
                                                       v => Convert.ToInt32(v.First().Value)));

                currentProfileIDs.AddRange(tempDictOperator.SelectMany(m => m.Value.Select(v => v.Value)));
            }

            //get all records for all profiles found above with indexnbr order by profile
            //organize in dictionary where key is id profile and value is another dictionary with key indexnbr and valeu value
            var profiles = dataProvider.GetProfileFilter(false, false, currentProfileIDs.Distinct().ToArray(),
                null, null, null, null, null, false, IsolationLevel.ReadUncommitted, dataProvider.LongTimeout, false);
            // Maps each profile id to its module, or to null when the profile has no module.
            // Profile ids with no returned profile are absent, and the module filters below drop
            // them.
            Dictionary<int, int?> profileModuleDict = profiles.ToDictionary(p => p.IdProfile, p => p.IdModule);

            // Fetches only rows whose profile is in the pooled ids and whose data type was
            // requested.
            tempDictCompleteProfileDataPerDataType = dataProvider.GetProfileDataFilter(false, false,
                null, currentProfileIDs.Distinct().ToArray(), idsDataType, null, null,
                null, false, IsolationLevel.ReadUncommitted, dataProvider.LongTimeout, false)
                .GroupBy(d => d.IdDataType)
                .ToDictionary(d => d.Key, d => d
                .GroupBy(p => p.IdProfile)
                .ToDictionary(p => p.Key, p => p
                                .Select(v => new { index = v.IndexNbr, value = v.Value })
                                .Select(v => new Tuple<int, object>(v.index, v.value)).ToList()));

            // This loop walks the distinct list, so a datum the caller passed twice is added to the
            // output dictionaries once.
            foreach (var data in distinctComponentDatas)
            {
                //we have data defined for this data type
                if (tempDictCompleteProfileDataPerDataType.ContainsKey(data.IdDataType))
                {
                    // Each scope is checked on its own. An entity whose query returned no non-null
                    // profile value has no entry, so the datum is left out of that scope's output.
                    if (data.IdMeter != null)
                    {
                        if (tempDict.ContainsKey(data.IdMeter.Value))
                        {
                            // Keeps an index only when its profile is known and either has no
                            // module or has a module listed in data.Modules, so a null
                            // data.Modules admits only module-free profiles. For example, with 0 →
                            // 10 (module null) and 1 → 11 (module X), Modules {X} keeps both
                            // indexes, while null Modules keeps only index 0.
                            var valuesDict = tempDict[data.IdMeter.Value].Where(
                                    p => profileModuleDict.ContainsKey(p.Value) &&
                                        (!profileModuleDict[p.Value].HasValue || (data.Modules != null &&
                                            data.Modules.Contains((Common.Enums.Module)profileModuleDict[p.Value].Value))))
                                .ToDictionary(p => p.Key, p => p.Value);
                            // Several indexes can point to the same profile, so ids are
                            // deduplicated before that profile's rows are selected.
                            var profileIds = valuesDict.Select(d => d.Value).Distinct().ToArray();

                            // Narrows the rows of the datum's data type to the surviving profiles.
                            // A profile with no rows of that type is absent here even though
                            // valuesDict still references it.
                            var valuesDataDict = tempDictCompleteProfileDataPerDataType[data.IdDataType].
                                Where(p => profileIds.Contains(p.Key))
                                .ToDictionary(p => p.Key, p => p.Value);

                            // The filtered index-to-profile map and the matching profile rows both
                            // go to MethodGetObjectProfileDataSingleDataType, whose result is
                            // stored as this datum's meter-level data.
                            indexProfileDataFromMeter.Add(data, MethodGetObjectProfileDataSingleDataType(
                                valuesDict, valuesDataDict));
                        }
                    }
                    // Same filtering as the meter branch, using the location map.
                    if (data.IdLocation != null)
                    {
                        if (tempDictLocation.ContainsKey(data.IdLocation.Value))
                        {
                            var valuesDict = tempDictLocation[data.IdLocation.Value].Where(
                                    p => profileModuleDict.ContainsKey(p.Value) &&
                                        (!profileModuleDict[p.Value].HasValue || (data.Modules != null &&
                                            data.Modules.Contains((Common.Enums.Module)profileModuleDict[p.Value].Value))))
                                .ToDictionary(p => p.Key, p => p.Value);
                            var profileIds = valuesDict.Select(d => d.Value).Distinct().ToArray();

                            var valuesDataDict = tempDictCompleteProfileDataPerDataType[data.IdDataType].
                                Where(p => profileIds.Contains(p.Key))
                                .ToDictionary(p => p.Key, p => p.Value);

                            indexProfileDataFromLocation.Add(data, MethodGetObjectProfileDataSingleDataType(
                                valuesDict, valuesDataDict));
                        }
                    }
                    // Same again, using the distributor map keyed by int.
                    if (data.IdDistributor != null)
                    {
                        if (tempDictDistributor.ContainsKey(data.IdDistributor.Value))
                        {
                            var valuesDict = tempDictDistributor[data.IdDistributor.Value].Where(
                                    p => profileModuleDict.ContainsKey(p.Value) &&
                                        (!profileModuleDict[p.Value].HasValue || (data.Modules != null &&
                                            data.Modules.Contains((Common.Enums.Module)profileModuleDict[p.Value].Value))))
                                .ToDictionary(p => p.Key, p => p.Value);
                            var profileIds = valuesDict.Select(d => d.Value).Distinct().ToArray();

                            var valuesDataDict = tempDictCompleteProfileDataPerDataType[data.IdDataType].
                                Where(p => profileIds.Contains(p.Key))
                                .ToDictionary(p => p.Key, p => p.Value);

                            indexProfileDataFromDistributor.Add(data, MethodGetObjectProfileDataSingleDataType(
                                valuesDict, valuesDataDict));
                        }
                    }
                    // And once more for the operator map.
                    if (data.IdOperator != null)
                    {
                        if (tempDictOperator.ContainsKey(data.IdOperator.Value))
                        {
                            var valuesDict = tempDictOperator[data.IdOperator.Value].Where(
                                    p => profileModuleDict.ContainsKey(p.Value) &&
                                        (!profileModuleDict[p.Value].HasValue || (data.Modules != null &&
                                            data.Modules.Contains((Common.Enums.Module)profileModuleDict[p.Value].Value))))
                                .ToDictionary(p => p.Key, p => p.Value);
                            var profileIds = valuesDict.Select(d => d.Value).Distinct().ToArray();

                            var valuesDataDict = tempDictCompleteProfileDataPerDataType[data.IdDataType].
                                Where(p => profileIds.Contains(p.Key))
                                .ToDictionary(p => p.Key, p => p.Value);

                            indexProfileDataFromOperator.Add(data, MethodGetObjectProfileDataSingleDataType(
                                valuesDict, valuesDataDict));
                        }
                    }
                }
            }

            // True means only that the input was non-empty and the queries ran, not that any data
            // was found.
            return true;
        }
    }
}
