/*
 * Resolves profile parameter values for meters, locations and distributors. The obsolete method
 * reads CFG_MODULE_PROFILE data from the location (first in memory, then from the database), falls
 * back to the location's distributor, and passes the positive parsed values as an id filter to
 * GetProfileFilter before picking the parameters of the requested data types. Every GetMerged...
 * overload instead builds a single OpProfileComponentData request and hands it to
 * GetMergedObjectsProfileDataMethod. It groups the returned rows by Index and keeps the first
 * value for each index. The value variants then pick one index and convert the object to T.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    public partial class ProfileComponent
    {
        /// <summary>
        /// Returns an empty list, never null, when any guard fails or no profile ids are found, so
        /// callers can always iterate the result.
        /// </summary>
        [Obsolete("Use GetMerged... methods instead!")]
        public static List<OpProfileData> GetProfileDataForLocation(IDataProvider dataProvider, OpLocation location, Module? module, List<long> dataTypes, bool tryGetFromDistributor = true, bool tryQueryDatabase = true, bool getHierarchicalProfiles = true, bool allowNullValues = false)
        {
            var result = new List<OpProfileData>();

            if (location == null || dataProvider == null || dataTypes == null || dataTypes.Count == 0)
            {
                return result;
            }

            var profiles = new List<OpProfile>();
            // Data already loaded on the location is preferred; the database is only queried when
            // none is present in memory and tryQueryDatabase is set.
            var locationData = location.DataList.Where(d => d.IdDataType == DataTypes.CFG_MODULE_PROFILE).ToList();
            var distributorIds = new List<int>();

            // find location
            if (locationData.Count == 0 && tryQueryDatabase)
            {
                // Asks for CFG_MODULE_PROFILE rows of this one location, restricted by the SQL
                // fragment to rows whose value is not null.
                locationData = dataProvider.GetDataFilter(
                    false,
                    false,
                    null,
                    null,
                    null,
                    new[] { location.IdLocation },
                    new[] { DataTypes.CFG_MODULE_PROFILE },
                    null,
                    null,
                    null,
                    " [VALUE] IS NOT NULL ",
                    true);
            }

            foreach (var d in locationData)
            {
                // Only parsed values above zero are collected, so a stored 0 or negative value
                // adds no id.
                var dValue = GenericConverter.Parse<int>(d.Value);
                if (dValue > 0)
                {
                    distributorIds.Add(dValue);
                }
            }

            // find distributor
            if (distributorIds.Count == 0 && tryGetFromDistributor && location.Distributor != null)
            {
                // The distributor is consulted only when the location produced no usable id, so a
                // location setting fully overrides the distributor one.
                var distributorData = location.Distributor.DataList.Where(d => d.IdDataType == DataTypes.CFG_MODULE_PROFILE).ToList();

                if (distributorData.Count == 0 && tryQueryDatabase)
                {
                    // The database query uses location.IdDistributor, and it runs only when the
                    // distributor object had no matching rows in memory.
                    distributorData = dataProvider.GetDistributorDataFilter(
                        false,
                        false,
                        null,
                        new[] { location.IdDistributor },
                        new[] { DataTypes.CFG_MODULE_PROFILE },
                        null,
                        null,
                        " [VALUE] IS NOT NULL ",
                        true);
                }

                foreach (var d in distributorData)
                {
                    var dValue = GenericConverter.Parse<int>(d.Value);
                    if (dValue > 0)
                    {
                        distributorIds.Add(dValue);
                    }
                }
            }

            // With no collected ids no profile is queried and the result stays empty.
            if (distributorIds.Count > 0)
            {
                if (!module.HasValue)
                {
                    // Without a module only module-less profiles are requested, limited to one
                    // row, and the first returned profile supplies the parameters.
                    profiles = dataProvider.GetProfileFilter(
                        false,
                        false,
                        distributorIds.Distinct().ToArray(),
                        null,
                        null,
                        null,
                        1,
                        "[ID_MODULE] IS NULL");

                    var defaultProfile = profiles.FirstOrDefault();
                    if (defaultProfile != null)
                    {
                        // Parameters are kept only if their data type was requested, and null
                        // values are dropped unless allowNullValues is true.
                        foreach (var d in defaultProfile.Parameters.Where(d => dataTypes.Contains(d.IdDataType) && (allowNullValues || d.Value != null)))
                        {
                            result.Add(d);
                        }
                    }
                }
                else
                {
                    // Hierarchical mode also fetches module-less profiles as a fallback tier; for
                    // a module cast to 3 the filter reads "([ID_MODULE] = 3 OR [ID_MODULE] IS
                    // NULL)".
                    var idModule = getHierarchicalProfiles
                        ? String.Format("([ID_MODULE] = {0} OR [ID_MODULE] IS NULL)", (int)module.Value)
                        : String.Format("[ID_MODULE] = {0}", (int)module.Value);

                    // The row limit is removed in hierarchical mode so both the module-specific
                    // and the module-less profile can come back; otherwise one row is enough.
                    long? top = getHierarchicalProfiles ? (long?)null : 1;

                    profiles = dataProvider.GetProfileFilter(
                        false,
                        false,
                        distributorIds.Distinct().ToArray(),
                        null,
                        null,
                        null,
                        top,
                        idModule);

                    if (getHierarchicalProfiles)
                    {
                        // The module-specific profile is applied first, so its values take
                        // priority over those of the module-less profile added below.
                        var defaultProfileModuleFiltered = profiles.FirstOrDefault(p => p.IdModule == (int)module.Value);

                        if (defaultProfileModuleFiltered != null)
                        {
                            foreach (var d in defaultProfileModuleFiltered.Parameters.Where(d => dataTypes.Contains(d.IdDataType) && (allowNullValues || d.Value != null)))
                            {
                                result.Add(d);
                            }
                        }

                        // Fills gaps from the module-less profile: if the module profile holds
                        // type A and the generic one holds A and B, the result is A from the
                        // module profile plus B from the generic one.
                        var defaultProfilMissingModule = profiles.FirstOrDefault(d => d.IdModule == null);

                        if (defaultProfilMissingModule != null)
                        {
                            foreach (var d in defaultProfilMissingModule.Parameters.Where(d => dataTypes.Contains(d.IdDataType) && (allowNullValues || d.Value != null)))
                            {
                                // The check is per data type, so a type already taken from the
                                // module-specific profile is never added a second time.
                                if (!result.Any(o => o.IdDataType == d.IdDataType))
                                {
                                    result.Add(d);
                                }
                            }
                        }
                    }
                    else
                    {
                        var defaultProfile = profiles.FirstOrDefault();

                        if (defaultProfile != null)
                        {
                            foreach (var d in defaultProfile.Parameters.Where(d => dataTypes.Contains(d.IdDataType) && (allowNullValues || d.Value != null)))
                            {
                                result.Add(d);
                            }
                        }
                    }
                }
            }

            return result;
        }

        // MERGED
        public static bool GetMergedMeterProfileDataValue<T>(IDataProvider dataProvider, long idMeter, long? idLocation, int? idDistributor, long idDataType, out T value, List<Module> modules = null)
        {
            // Passing a null index makes the resolver take the value at the lowest index found.
            return GetMergedMeterProfileDataValue<T>(dataProvider, idMeter, idLocation, idDistributor, idDataType, null, out value, modules);
        }

        public static bool GetMergedMeterProfileDataValue<T>(IDataProvider dataProvider, long idMeter, long? idLocation, int? idDistributor, long idDataType, int? index, out T value, List<Module> modules = null)
        {
            // Meter, location and distributor overloads differ only in which ids they pass;
            // location and distributor variants pass null for the levels they lack.
            return GetMergedObjectProfileDataValueMethod<T>(dataProvider, idMeter, idLocation, idDistributor, idDataType, index, out value, modules);
        }

        public static bool GetMergedLocationProfileDataValue<T>(IDataProvider dataProvider, long idLocation, int? idDistributor, long idDataType, out T value, List<Module> modules = null)
        {
            return GetMergedLocationProfileDataValue<T>(dataProvider, idLocation, idDistributor, idDataType, null, out value, modules);
        }

        public static bool GetMergedLocationProfileDataValue<T>(IDataProvider dataProvider, long idLocation, int? idDistributor, long idDataType, int? index, out T value, List<Module> modules = null)
        {
            return GetMergedObjectProfileDataValueMethod<T>(dataProvider, null, idLocation, idDistributor, idDataType, index, out value, modules);
        }

        public static bool GetMergedDistributorProfileDataValue<T>(IDataProvider dataProvider, int idDistributor, long idDataType, out T value, List<Module> modules = null)
        {
            return GetMergedDistributorProfileDataValue<T>(dataProvider, idDistributor, idDataType, null, out value, modules);
        }

        public static bool GetMergedDistributorProfileDataValue<T>(IDataProvider dataProvider, int idDistributor, long idDataType, int? index, out T value, List<Module> modules = null)
        {
            return GetMergedObjectProfileDataValueMethod<T>(dataProvider, null, null, idDistributor, idDataType, index, out value, modules);
        }

        /// <summary>
        /// Every returned row must carry an Index, because Index.Value on a null Nullable throws;
        /// when several rows share an index, only the first one's value is kept.
        /// </summary>
        private static bool GetMergedObjectProfileDataValueMethod<T>(IDataProvider dataProvider, long? idMeter, long? idLocation, int? idDistributor, long idDataType, int? index, out T value, List<Module> modules = null)
        {
            // Get profile values
            var profileValues = GetMergedObjectsProfileDataMethod(dataProvider, new List<OpProfileComponentData>()
            {
                new OpProfileComponentData(idMeter, idLocation, idDistributor, idDataType, index, null, null)
                {
                    Modules = modules,
                }
            }).GroupBy(d => d.Index.Value).ToDictionary(d => d.Key, d => d.First().Value);

            // The out value is set to default(T) before any return, so it is assigned on every
            // path, including the false ones.
            value = default(T);
            if (profileValues.Count == 0)
            {
                return false;
            }

            // Check if a specific index is requested
            object unboxValue;
            // With no index requested, the smallest index key wins; for keys {2, 0, 5} the value
            // at 0 is returned.
            if (!index.HasValue)
            {
                // Take default value if no index is requested
                unboxValue = profileValues.MinBy(d => d.Key).Value;
            }
            else if (!profileValues.ContainsKey(index.Value))
            {
                // A requested index that is absent from the results gives false, with value left
                // at default(T).
                return false;
            }
            else
            {
                unboxValue = profileValues[index.Value];
            }

            // A stored null still counts as found: the method returns true while value stays
            // default(T), so true does not imply a non-default value.
            if (unboxValue == null)
            {
                return true;
            }

            // Convert.ChangeType cannot target Nullable<T> directly, so for T = int? the value is
            // converted to int and then cast to int?.
            var typeToConvert = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);

            // Conversion errors are not caught; for example, the string "abc" requested as int
            // throws FormatException from Convert.ChangeType.
            value = (T)Convert.ChangeType(unboxValue, typeToConvert);

            return true;
        }

        public static T GetMergedMeterProfileDataValueOrDefault<T>(IDataProvider dataProvider, long idMeter, long? idLocation, int? idDistributor, long idDataType, List<Module> modules = null)
        {
            // When no fallback is given, default(T) is used, so a missing value and a stored
            // default look the same to the caller.
            return GetMergedMeterProfileDataValueOrDefault<T>(dataProvider, idMeter, idLocation, idDistributor, idDataType, default(T), modules);
        }

        public static T GetMergedMeterProfileDataValueOrDefault<T>(IDataProvider dataProvider, long idMeter, long? idLocation, int? idDistributor, long idDataType, T defaultValue, List<Module> modules = null)
        {
            return GetMergedMeterProfileDataValueOrDefault<T>(dataProvider, idMeter, idLocation, idDistributor, idDataType, null, defaultValue, modules);
        }

        public static T GetMergedMeterProfileDataValueOrDefault<T>(IDataProvider dataProvider, long idMeter, long? idLocation, int? idDistributor, long idDataType, int? index, T defaultValue, List<Module> modules = null)
        {
            return GetMergedObjectProfileDataValueOrDefaultMethod<T>(dataProvider, idMeter, idLocation, idDistributor, idDataType, index, defaultValue, modules);
        }

        public static T GetMergedLocationProfileDataValueOrDefault<T>(IDataProvider dataProvider, long idLocation, int? idDistributor, long idDataType, List<Module> modules = null)
        {
            return GetMergedLocationProfileDataValueOrDefault<T>(dataProvider, idLocation, idDistributor, idDataType, default(T), modules);
        }

        public static T GetMergedLocationProfileDataValueOrDefault<T>(IDataProvider dataProvider, long idLocation, int? idDistributor, long idDataType, T defaultValue, List<Module> modules = null)
        {
            return GetMergedLocationProfileDataValueOrDefault<T>(dataProvider, idLocation, idDistributor, idDataType, null, defaultValue, modules);
        }

        public static T GetMergedLocationProfileDataValueOrDefault<T>(IDataProvider dataProvider, long idLocation, int? idDistributor, long idDataType, int? index, T defaultValue, List<Module> modules = null)
        {
            return GetMergedObjectProfileDataValueOrDefaultMethod<T>(dataProvider, null, idLocation, idDistributor, idDataType, index, defaultValue, modules);
        }

        public static T GetMergedDistributorProfileDataValueOrDefault<T>(IDataProvider dataProvider, int idDistributor, long idDataType, List<Module> modules = null)
        {
            return GetMergedDistributorProfileDataValueOrDefault<T>(dataProvider, idDistributor, idDataType, default(T), modules);
        }

        public static T GetMergedDistributorProfileDataValueOrDefault<T>(IDataProvider dataProvider, int idDistributor, long idDataType, T defaultValue, List<Module> modules = null)
        {
            return GetMergedDistributorProfileDataValueOrDefault<T>(dataProvider, idDistributor, idDataType, null, defaultValue, modules);
        }

        public static T GetMergedDistributorProfileDataValueOrDefault<T>(IDataProvider dataProvider, int idDistributor, long idDataType, int? index, T defaultValue, List<Module> modules = null)
        {
            return GetMergedObjectProfileDataValueOrDefaultMethod<T>(dataProvider, null, null, idDistributor, idDataType, index, defaultValue, modules);
        }

        /// <summary>
        /// Unlike the bool variant, defaultValue is also passed into the request object, and it is
        /// returned when there are no rows, when the requested index is missing, or when the stored
        /// value is null.
        /// </summary>
        private static T GetMergedObjectProfileDataValueOrDefaultMethod<T>(IDataProvider dataProvider, long? idMeter, long? idLocation, int? idDistributor, long idDataType, int? index, T defaultValue, List<Module> modules = null)
        {
            // Get profile values
            var profileValues = GetMergedObjectsProfileDataMethod(dataProvider, new List<OpProfileComponentData>()
            {
                new OpProfileComponentData(idMeter, idLocation, idDistributor, idDataType, index, null, defaultValue)
                {
                    Modules = modules,
                }
            }).GroupBy(d => d.Index.Value).ToDictionary(d => d.Key, d => d.First().Value);

            // If we don't have anything back, return default value
            if (profileValues.Count == 0)
            {
                // An empty result means no level supplied the data type, so the caller's fallback
                // is returned unchanged.
                return defaultValue;
            }

            // Check if a specific index is requested
            object value;
            if (!index.HasValue)
            {
                // Take default value if no index is requested
                value = profileValues.MinBy(d => d.Key).Value;
            }
            else if (!profileValues.ContainsKey(index.Value))
            {
                return defaultValue;
            }
            else
            {
                value = profileValues[index.Value];
            }

            // Unbox value
            var typeToConvert = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);

            if (value == null)
            {
                // A null stored value is treated like a missing one here, unlike the bool variant,
                // which returns true with default(T).
                return defaultValue;
            }

            // Conversion failures propagate as exceptions from Convert.ChangeType instead of
            // falling back to defaultValue.
            return (T)Convert.ChangeType(value, typeToConvert);
        }

        public static Dictionary<int, object> GetMergedMeterProfileData(IDataProvider dataProvider, long idMeter, long? idLocation, int? idDistributor, long idDataType, List<Module> modules = null)
        {
            // Delegates with a null operator id to the overload that builds the request with its
            // operator-aware constructor.
            return GetMergedMeterProfileData(dataProvider, idMeter, idLocation, idDistributor, null, idDataType, modules);
        }

        public static Dictionary<int, object> GetMergedMeterProfileData(IDataProvider dataProvider, long idMeter, long? idLocation, int? idDistributor, int? idOperator, long idDataType, List<Module> modules = null)
        {
            // The request leaves the index null, so rows for every index of the data type are
            // returned.
            var profileValues = GetMergedObjectsProfileDataMethod(dataProvider, new List<OpProfileComponentData>()
            {
                new OpProfileComponentData(idMeter, idLocation, idDistributor, idOperator, idDataType, null, null, null)
                {
                    Modules = modules,
                }
            });

            // Returns index to value, keeping the first row's value for each index; with no rows
            // the dictionary is empty.
            return profileValues.GroupBy(d => d.Index.Value).ToDictionary(d => d.Key, d => d.First().Value);
        }

        public static Dictionary<int, object> GetMergedLocationProfileData(IDataProvider dataProvider, long idLocation, int? idDistributor, long idDataType, List<Module> modules = null)
        {
            // Same as the meter variant, but with no meter id, so resolution begins at the
            // location level.
            var profileValues = GetMergedObjectsProfileDataMethod(dataProvider, new List<OpProfileComponentData>()
            {
                new OpProfileComponentData(null, idLocation, idDistributor, idDataType, null, null, null)
                {
                    Modules = modules,
                }
            });

            // Each key is a row Index, and only the first value per index is kept.
            return profileValues.GroupBy(d => d.Index.Value).ToDictionary(d => d.Key, d => d.First().Value);
        }
    }
}
