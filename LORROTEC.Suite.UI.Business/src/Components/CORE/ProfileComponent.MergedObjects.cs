/*
 * Expands a list of profile-component requests into concrete data rows by loading stored values
 * for the meters, locations, distributors and operators the requests name, then merging them per
 * request. Distinct ids per entity kind, plus the distinct data types, drive one bulk query per
 * kind, and each result becomes a nested map of entity id, data type and index to value. A second
 * call fills per-request maps keyed by the request item itself. Each request then gets its eight
 * candidate maps resolved and passed to the merge step, whose index-to-value result becomes one
 * output row per index, or a single default row when it yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using System.Data;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    public partial class ProfileComponent
    {
        /// <summary>
        /// Output rows follow the order of dataList, and each request contributes one or more rows;
        /// an empty dataList runs no queries and returns an empty list.
        /// </summary>
        public static List<OpProfileComponentData> GetMergedObjectsProfileDataMethod(IDataProvider dataProvider, List<OpProfileComponentData> dataList)
        {
            // Requests without a meter are skipped and duplicates removed, so each meter is
            // fetched once; for example meters 5, 5 and null give [5].
            long[] idMeters = dataList.Where(d => d.IdMeter.HasValue).Select(d => d.IdMeter.Value).Distinct().ToArray();
            long[] idLocations = dataList.Where(d => d.IdLocation.HasValue).Select(d => d.IdLocation.Value).Distinct().ToArray();
            int[] idDistributors = dataList.Where(d => d.IdDistributor.HasValue).Select(d => d.IdDistributor.Value).Distinct().ToArray();
            int[] idOperators = dataList.Where(d => d.IdOperator.HasValue).Select(d => d.IdOperator.Value).Distinct().ToArray();
            // Data types are collected from every request, so each entity query asks for the union
            // of types, not only the types paired with that entity.
            long[] idDataTypes = dataList.Select(d => d.IdDataType).Distinct().ToArray();

            // A single-data map stays null when no request names that entity kind; the lookups
            // below touch it only after HasValue is true, which means the matching query ran.
            Dictionary<long, Dictionary<long, Dictionary<int, object>>> meterSingleData = null;
            Dictionary<OpProfileComponentData, Dictionary<int, object>> meterMultipleData = null;
            Dictionary<long, Dictionary<long, Dictionary<int, object>>> locationSingleData = null;
            Dictionary<OpProfileComponentData, Dictionary<int, object>> locationMultipleData = null;
            Dictionary<int, Dictionary<long, Dictionary<int, object>>> distributorSingleData = null;
            Dictionary<OpProfileComponentData, Dictionary<int, object>> distributorMultipleData = null;
            Dictionary<int, Dictionary<long, Dictionary<int, object>>> operatorSingleData = null;
            Dictionary<OpProfileComponentData, Dictionary<int, object>> operatorMultipleData = null;

            if (idMeters.Length > 0)
            {
                // Rows are grouped by meter, then by data type, then reduced to one value per
                // Index so ToDictionary cannot throw on a repeated index; a value is read as
                // meterSingleData[meter][dataType][index].
                meterSingleData = dataProvider.GetDataFilter(false, false, null, null, idMeters, null, idDataTypes, null, null, null, null, false, IsolationLevel.ReadUncommitted, dataProvider.LongTimeout, false).GroupBy(d => d.IdMeter.Value).ToDictionary(d => d.Key, d => d.GroupBy(t => t.IdDataType).ToDictionary(t => t.Key, t => t.Distinct(v => v.Index).ToDictionary(v => v.Index, v => v.Value)));
            }

            if (idLocations.Length > 0)
            {
                locationSingleData = dataProvider.GetDataFilter(false, false, null, null, null, idLocations, idDataTypes, null, null, null, null, false, IsolationLevel.ReadUncommitted, dataProvider.LongTimeout, false).GroupBy(d => d.IdLocation.Value).ToDictionary(d => d.Key, d => d.GroupBy(t => t.IdDataType).ToDictionary(t => t.Key, t => t.Distinct(v => v.Index).ToDictionary(v => v.Index, v => v.Value)));
            }

            if (idDistributors.Length > 0)
            {
                // Distributor and operator rows come from their own provider methods but are
                // shaped into the same id, type and index nesting.
                distributorSingleData = dataProvider.GetDistributorDataFilter(false, false, null, idDistributors, idDataTypes, null, null, null, false, IsolationLevel.ReadUncommitted, dataProvider.LongTimeout).GroupBy(d => d.IdDistributor).ToDictionary(d => d.Key, d => d.GroupBy(t => t.IdDataType).ToDictionary(t => t.Key, t => t.Distinct(v => v.Index).ToDictionary(v => v.Index, v => v.Value)));
            }

            if (idOperators.Length > 0)
            {
                operatorSingleData = dataProvider.GetOperatorDataFilter(false, false, null, idOperators, idDataTypes, null, null, null, null, false, IsolationLevel.ReadUncommitted, dataProvider.LongTimeout).GroupBy(d => d.IdOperator).ToDictionary(d => d.Key, d => d.GroupBy(t => t.IdDataType).ToDictionary(t => t.Key, t => t.Distinct(v => v.Index).ToDictionary(v => v.Index, v => v.Value)));
            }

            // The multiple-data maps are keyed by the request item rather than by an id, so the
            // lookups below pass data itself; when this call is skipped all four stay null, which
            // the null checks in the loop cover.
            if (idMeters.Length > 0 || idLocations.Length > 0 || idDistributors.Length > 0 || idOperators.Length > 0)
                GetProfileDataForProfileComponentData(dataProvider, dataList, out meterMultipleData, out locationMultipleData, out distributorMultipleData, out operatorMultipleData);

            List<OpProfileComponentData> returnList = new List<OpProfileComponentData>();
            foreach (var data in dataList)
            {
                // A missing entity id, entity or data type yields null instead of an exception,
                // and the merge step decides what a missing source means.
                Dictionary<int, object> meterSingle = data.IdMeter.HasValue
                    && meterSingleData.ContainsKey(data.IdMeter.Value)
                    && meterSingleData[data.IdMeter.Value].ContainsKey(data.IdDataType)
                    ? meterSingleData[data.IdMeter.Value][data.IdDataType] : null;
                Dictionary<int, object> meterMultiple = meterMultipleData != null && data.IdMeter.HasValue && meterMultipleData.ContainsKey(data)
                    ? meterMultipleData[data] : null;

                Dictionary<int, object> locationSingle = data.IdLocation.HasValue
                    && locationSingleData.ContainsKey(data.IdLocation.Value)
                    && locationSingleData[data.IdLocation.Value].ContainsKey(data.IdDataType)
                    ? locationSingleData[data.IdLocation.Value][data.IdDataType] : null;
                Dictionary<int, object> locationMultiple = locationMultipleData != null && data.IdLocation.HasValue && locationMultipleData.ContainsKey(data)
                    ? locationMultipleData[data] : null;

                Dictionary<int, object> distributorSingle = data.IdDistributor.HasValue
                    && distributorSingleData.ContainsKey(data.IdDistributor.Value)
                    && distributorSingleData[data.IdDistributor.Value].ContainsKey(data.IdDataType)
                    ? distributorSingleData[data.IdDistributor.Value][data.IdDataType] : null;
                // The distributor and operator multiple lookups do not test the id, so only the
                // map's keys decide whether a value is found.
                Dictionary<int, object> distributorMultiple = distributorMultipleData != null && distributorMultipleData.ContainsKey(data)
                    ? distributorMultipleData[data] : null;

                Dictionary<int, object> operatorSingle = data.IdOperator.HasValue
                    && operatorSingleData.ContainsKey(data.IdOperator.Value)
                    && operatorSingleData[data.IdOperator.Value].ContainsKey(data.IdDataType)
                    ? operatorSingleData[data.IdOperator.Value][data.IdDataType] : null;
                Dictionary<int, object> operatorMultiple = operatorMultipleData != null && operatorMultipleData.ContainsKey(data)
                    ? operatorMultipleData[data] : null;

                // All four ids go along with the eight maps, so the merge step can tell which
                // entity kinds this request involves even where their maps are null.
                Dictionary<int, object> mergedData = MethodGetMergedObjectProfileDataSingleDataType(data.IdMeter, data.IdLocation, data.IdDistributor, data.IdOperator,
                    meterSingle, meterMultiple, locationSingle, locationMultiple, distributorSingle, distributorMultiple, operatorSingle, operatorMultiple);

                if (mergedData != null)
                {
                    // Each index in the merged map becomes its own row carrying the request's ids
                    // and data type; Modules is copied with ToList per row, so rows do not share
                    // one list instance.
                    returnList.AddRange(mergedData.Select(r => new OpProfileComponentData(data.IdMeter, data.IdLocation, data.IdDistributor, data.IdOperator, data.IdDataType, r.Key, r.Value, null)
                    {
                        Modules = data.Modules != null ? data.Modules.ToList() : null
                    }));
                }
                else
                {
                    // With nothing merged, one row is still emitted with the request's default
                    // value, and a null Index becomes 0; for example Index null with default 10
                    // gives a row at index 0 holding 10.
                    returnList.Add(new OpProfileComponentData(data.IdMeter, data.IdLocation, data.IdDistributor, data.IdOperator, data.IdDataType, data.Index ?? 0, data.DefaultValue, null)
                    {
                        Modules = data.Modules != null ? data.Modules.ToList() : null
                    });
                }
            }

            return returnList;
        }
    }
}
