/*
 * Resolves which profile applies to an operator and combines per-index profile values from several
 * sources in priority order. GetOperatorProfile reads the profile ids stored as data on the
 * operator, on its distributor and optionally on a module, and loads those profiles through the
 * data provider. It returns one profile whose Parameters merge the profile data, with the operator
 * first, the distributor second and the module last. The two merge helpers reduce dictionaries
 * keyed by index number to one value per index, keeping the value from the source that was added
 * first or has the lowest priority number. The data type group helpers prune a group dictionary in
 * place, down to the groups that carry data for a given profile.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    public partial class ProfileComponent
    {
        /// <summary>
        /// Returns null when either argument is null or when no operator, distributor or module
        /// profile is found. Otherwise it returns the first loaded profile of the highest tier that
        /// has any, and that object's Parameters are changed in place.
        /// </summary>
        public static OpProfile GetOperatorProfile(IDataProvider dataProvider, Objects.CORE.OpOperator opOperator, Common.Enums.Module? module = null)
        {
            OpProfile operatorProfile = null;

            if (dataProvider == null || opOperator == null)
                return operatorProfile;

            // Each tier starts as an empty list, so the later checks see no profiles when a lookup
            // is skipped.
            List<OpProfile> mobileOperatorProfiles = new List<OpProfile>();
            List<OpProfile> mobileDistributorProfiles = new List<OpProfile>();
            List<OpProfile> mobileModuleProfiles = new List<OpProfile>();

            // All three lookups filter by the same profile data type, and each Value read below is
            // converted to an int and used as a profile id.
            List<OpOperatorData> operatorDtas = dataProvider.GetOperatorDataFilter(false,
                                                                false,
                                                                null,
                                                                new int[] { opOperator.IdOperator },
                                                                new long[] { IdDataTypeProfile });

            List<OpDistributorData> distributorDatas = dataProvider.GetDistributorDataFilter(false,
                                                                false,
                                                                null,
                                                                new int[] { opOperator.IdDistributor },
                                                                new long[] { IdDataTypeProfile });
            // Stays empty when no module is given, so in that case the module tier below
            // contributes nothing.
            List<OpModuleData> moduleDatas = new List<OpModuleData>();

            if (module != null)
            {
                moduleDatas = dataProvider.GetModuleDataFilter(false,
                                                                false,
                                                                null,
                                                                new int[] { (int)module },
                                                                new long[] { IdDataTypeProfile });
            }

			if (operatorDtas != null && operatorDtas.Count > 0)
			{
				// Null values are skipped and duplicate ids collapse, so two data rows naming
				// profile 5 lead to one load of it. A value that Convert.ToInt32 cannot convert
				// throws here.
				List<int> operatorProfileIds = operatorDtas.Where(w => w.Value != null).Select(s => Convert.ToInt32(s.Value)).Distinct().ToList();

				if (operatorProfileIds != null && operatorProfileIds.Count > 0)
				{
					// One provider call loads all distinct profile ids of the operator at once.
					mobileOperatorProfiles = dataProvider.GetProfile(operatorProfileIds.ToArray());

					if (mobileOperatorProfiles != null && module != null)
					{
						// With a module given, only profiles whose IdModule equals that module
						// survive, and profiles with no module are dropped as well. Without a
						// module, every loaded profile is kept.
						mobileOperatorProfiles = mobileOperatorProfiles.Where(w => w.IdModule != null && w.IdModule == (int)module).ToList();
					}
				}
			}

			if (distributorDatas != null && distributorDatas.Count > 0)
			{
				List<int> distrubutorProfileIds = distributorDatas.Where(w => w.Value != null).Select(s => Convert.ToInt32(s.Value)).Distinct().ToList();

				if (distrubutorProfileIds != null && distrubutorProfileIds.Count > 0)
				{
					mobileDistributorProfiles = dataProvider.GetProfile(distrubutorProfileIds.ToArray());

					if (mobileDistributorProfiles != null && module != null)
					{
						// The same module filter as for the operator profiles.
						mobileDistributorProfiles = mobileDistributorProfiles.Where(w => w.IdModule != null && w.IdModule == (int)module).ToList();
					}
				}
			}

            if (moduleDatas != null && moduleDatas.Count > 0)
            {
                // Module data rows are turned into profile ids the same way as the operator and
                // distributor rows.
                List<int> operatorModuleProfileCodes = moduleDatas.Where(w => w.Value != null).Select(s => Convert.ToInt32(s.Value)).Distinct().ToList();

                if (operatorModuleProfileCodes != null && operatorModuleProfileCodes.Count > 0)
                {
                    mobileModuleProfiles = dataProvider.GetProfile(operatorModuleProfileCodes.ToArray());

                    if (mobileModuleProfiles != null && module != null)
                    {
                        mobileModuleProfiles = mobileModuleProfiles.Where(w => w.IdModule != null && w.IdModule == (int)module).ToList();
                    }
                }
            }

            // Profile data rows for each tier; they stay empty when a tier has no profiles.
            List<Objects.CORE.OpProfileData> mobileOperatorProfileDta = new List<OpProfileData>();
            List<Objects.CORE.OpProfileData> mobileDistributorProfileDta = new List<OpProfileData>();
            List<Objects.CORE.OpProfileData> mobileOperatorModuleDatas = new List<OpProfileData>();

            // The operator tier has top priority. Its first profile becomes the result, and
            // Parameters is filled with the data of every operator profile that passed the filter,
            // not just the first one.
            if (mobileOperatorProfiles != null && mobileOperatorProfiles.Count > 0)
            {
                operatorProfile = mobileOperatorProfiles.FirstOrDefault();
                mobileOperatorProfileDta = dataProvider.GetProfileDataFilter(false,
                                                                            false,
                                                                            null,
                                                                            mobileOperatorProfiles.Select(s => s.IdProfile).ToArray()).ToList();

                // When the operator profiles have no data rows, Parameters is left as the provider
                // returned it.
                if (operatorProfile != null && mobileOperatorProfileDta != null && mobileOperatorProfileDta.Count > 0)
                    operatorProfile.Parameters = new OpDataList<OpProfileData>(mobileOperatorProfileDta);
            }

            if (mobileDistributorProfiles != null && mobileDistributorProfiles.Count > 0)
            {
                // The distributor's first profile becomes the result only when no operator profile
                // was found, but its data is merged either way.
                if (operatorProfile == null)
                    operatorProfile = mobileDistributorProfiles.FirstOrDefault();

                mobileDistributorProfileDta = dataProvider.GetProfileDataFilter(false,
                                                                            false,
                                                                            null,
                                                                            mobileDistributorProfiles.Select(s => s.IdProfile).ToArray()).ToList();

                if (operatorProfile != null && mobileDistributorProfileDta != null && mobileDistributorProfileDta.Count > 0)
                {
                    // Needed when the result came from the distributor tier, or when the operator
                    // tier set no Parameters.
                    if (operatorProfile.Parameters == null)
                        operatorProfile.Parameters = new OpDataList<OpProfileData>();

                    foreach (OpProfileData pdItem in mobileDistributorProfileDta)
                    {
                        // An item is added only when no parameter with the same IdDataType and
                        // IndexNbr exists yet. So operator values win over distributor values for
                        // the same slot, and among distributor rows the first one read wins.
                        // Example: the operator holds (type 7, index 0) and the distributor
                        // supplies (7, 0) and (7, 1); only (7, 1) is added.
                        if (!operatorProfile.Parameters.Exists(e => e.IdDataType == pdItem.IdDataType && e.IndexNbr == pdItem.IndexNbr))
                        {
                            operatorProfile.Parameters.Add(pdItem);
                        }
                    }
                }
            }

            // The module tier has the lowest priority and only has data when a module was passed
            // in. Its items fill only the slots still free after the operator and distributor
            // merges.
            if (mobileModuleProfiles != null && mobileModuleProfiles.Count > 0)
            {
                if (operatorProfile == null)
                    operatorProfile = mobileModuleProfiles.FirstOrDefault();

                mobileOperatorModuleDatas = dataProvider.GetProfileDataFilter(false,
                                                                            false,
                                                                            null,
                                                                            mobileModuleProfiles.Select(s => s.IdProfile).ToArray()).ToList();

                if (operatorProfile != null && mobileOperatorModuleDatas != null && mobileOperatorModuleDatas.Count > 0)
                {
                    if (operatorProfile.Parameters == null)
                        operatorProfile.Parameters = new OpDataList<OpProfileData>();

                    foreach (OpProfileData pdItem in mobileOperatorModuleDatas)
                    {
                        // Same slot check as for the distributor, so module values never replace
                        // an existing IdDataType and IndexNbr pair.
                        if (!operatorProfile.Parameters.Exists(e => e.IdDataType == pdItem.IdDataType && e.IndexNbr == pdItem.IndexNbr))
                        {
                            operatorProfile.Parameters.Add(pdItem);
                        }
                    }
                }
            }

            // Null here means no tier produced a profile.
            return operatorProfile;
        }

        /// <summary>
        /// This method gets profile data for a single data type (by IdDataType of indexDataFromMeter/indexProfileDataFromMeter)
        /// from meter-location-distributor hierarchy ordered by priority. Profile from meter takes precedense.
        /// At the moment of this writing profile and data is not merged at lower level    
        /// </summary>
        /// <param name="idMeter"></param>
        /// <param name="idLocation"></param>
        /// <param name="idDistributor"></param>
        /// <param name="indexDataFromMeter">Instance data from meter</param>
        /// <param name="indexProfileDataFromMeter">Profile data from meter</param>
        /// <param name="indexDataFromLocation">Instance data from location</param>
        /// <param name="indexProfileDataFromLocation">Profile data from location</param>
        /// <param name="indexDataFromDistributor">Instance data from distributor</param>
        /// <param name="indexProfileDataFromDistributor">Profile data from distributor</param>
        /// <returns></returns>
        public static Dictionary<int, object> MethodGetMergedObjectProfileDataSingleDataType(
            long? idMeter,
            long? idLocation,
            int? idDistributor,
            Dictionary<int, object> indexDataFromMeter,
            Dictionary<int, object> indexProfileDataFromMeter,
            Dictionary<int, object> indexDataFromLocation,
            Dictionary<int, object> indexProfileDataFromLocation,
            Dictionary<int, object> indexDataFromDistributor,
            Dictionary<int, object> indexProfileDataFromDistributor)
        {
            // Delegates to the full overload with no operator id and no operator dictionaries, so
            // the operator tier is skipped and the order becomes meter, location, distributor.
            return MethodGetMergedObjectProfileDataSingleDataType(
                idMeter,
                idLocation,
                idDistributor,
                null,
                indexDataFromMeter,
                indexProfileDataFromMeter,
                indexDataFromLocation,
                indexProfileDataFromLocation,
                indexDataFromDistributor,
                indexProfileDataFromDistributor,
                null,
                null);
        }

        /// <summary>
        /// This method gets profile data for a single data type (by IdDataType of indexDataFromMeter/indexProfileDataFromMeter)
        /// from meter-location-distributor-operator hierarchy ordered by priority. Profile from meter takes precedense.
        /// At the moment of this writing profile and data is not merged at lower level    
        /// </summary>
        /// <param name="idMeter"></param>
        /// <param name="idLocation"></param>
        /// <param name="idDistributor"></param>
        /// <param name="idOperator"></param>
        /// <param name="indexDataFromMeter">Instance data from meter</param>
        /// <param name="indexProfileDataFromMeter">Profile data from meter</param>
        /// <param name="indexDataFromLocation">Instance data from location</param>
        /// <param name="indexProfileDataFromLocation">Profile data from location</param>
        /// <param name="indexDataFromDistributor">Instance data from distributor</param>
        /// <param name="indexProfileDataFromDistributor">Profile data from distributor</param>
        /// <param name="indexDataFromOperator">Instance data from operator</param>
        /// <param name="indexProfileDataFromOperator">Profile data from operator</param>
        /// <returns></returns>
        public static Dictionary<int, object> MethodGetMergedObjectProfileDataSingleDataType(
            long? idMeter,
            long? idLocation,
            int? idDistributor,
            int? idOperator,
            Dictionary<int, object> indexDataFromMeter,
            Dictionary<int, object> indexProfileDataFromMeter,
            Dictionary<int, object> indexDataFromLocation,
            Dictionary<int, object> indexProfileDataFromLocation,
            Dictionary<int, object> indexDataFromDistributor,
            Dictionary<int, object> indexProfileDataFromDistributor,
            Dictionary<int, object> indexDataFromOperator,
            Dictionary<int, object> indexProfileDataFromOperator)
        {
            // Null is returned only when every id is null. If some id is set but all of its
            // dictionaries are empty or null, an empty dictionary comes back instead.
            if (idMeter == null && idLocation == null && idDistributor == null && idOperator == null)
                return null;

            // Each entry is (sequence number, index, value). The sequence number records the order
            // in which sources were appended and serves as the priority.
            List<Tuple<long, int, object>> allProfileDataItems = new List<Tuple<long, int, object>>();

            //
            //priority 1 - profile and/or data from meter specific profile exists for data type
            //

            long tempId = 1;
            // A tier's dictionaries are used only when its id is non-null, so data passed without
            // the matching id has no effect. Instance data is appended before profile data, so
            // within a tier it wins.
            if (idMeter != null && indexDataFromMeter != null && indexDataFromMeter.Count > 0)
            {
                // tempId is captured by the lambda and incremented per item, and AddRange
                // enumerates the Select at once. The numbers therefore run on across all sources:
                // two meter items get 1 and 2, and the next source starts at 3.
                allProfileDataItems.AddRange(indexDataFromMeter.Select(p => new Tuple<long, int, object>(tempId++, p.Key, p.Value)));
            }

            if (idMeter != null && indexProfileDataFromMeter != null && indexProfileDataFromMeter.Count > 0)
            {
                allProfileDataItems.AddRange(indexProfileDataFromMeter.Select(p => new Tuple<long, int, object>(tempId++, p.Key, p.Value)));
            }

            //
            //priority 2 - profile and/or data from location specific profile exists for data type
            //

            if (idLocation != null && indexDataFromLocation != null && indexDataFromLocation.Count > 0)
            {
                allProfileDataItems.AddRange(indexDataFromLocation.Select(p => new Tuple<long, int, object>(tempId++, p.Key, p.Value)));
            }

            if (idLocation != null && indexProfileDataFromLocation != null && indexProfileDataFromLocation.Count > 0)
            {
                allProfileDataItems.AddRange(indexProfileDataFromLocation.Select(p => new Tuple<long, int, object>(tempId++, p.Key, p.Value)));
            }

            //
            //priority 3 - profile and/or data from operator specific profile exists for data type
            //

            if (idOperator != null && indexDataFromOperator != null && indexDataFromOperator.Count > 0)
            {
                // Operator entries are appended before distributor entries, so for the same index
                // an operator value takes precedence over a distributor value.
                allProfileDataItems.AddRange(indexDataFromOperator.Select(p => new Tuple<long, int, object>(tempId++, p.Key, p.Value)));
            }

            if (idOperator != null && indexProfileDataFromOperator != null && indexProfileDataFromOperator.Count > 0)
            {
                allProfileDataItems.AddRange(indexProfileDataFromOperator.Select(p => new Tuple<long, int, object>(tempId++, p.Key, p.Value)));
            }

            if (idDistributor != null && indexDataFromDistributor != null && indexDataFromDistributor.Count > 0)
            {
                allProfileDataItems.AddRange(indexDataFromDistributor.Select(p => new Tuple<long, int, object>(tempId++, p.Key, p.Value)));
            }

            if (idDistributor != null && indexProfileDataFromDistributor != null && indexProfileDataFromDistributor.Count > 0)
            {
                allProfileDataItems.AddRange(indexProfileDataFromDistributor.Select(p => new Tuple<long, int, object>(tempId++, p.Key, p.Value)));
            }

            // Grouping by index and taking the entry with the smallest sequence number keeps the
            // first value appended. Example: meter data {0: A} and location profile {0: B, 1: C}
            // give (1,0,A), (2,0,B) and (3,1,C), so the result is {0: A, 1: C}.
            return allProfileDataItems
                .GroupBy(a => a.Item2)
                .ToDictionary(a => a.Key, a => a.MinBy(b => b.Item1).Item3);
        }

        /// <summary>
        /// Get profile data for single data type for given object profile dictionary where the key is id object and
        /// id profile and data as mapped to the given object. E.g. profile 11111 for meter with an id 111. Note that the 
        /// caller is responsible for taking the priority into account if more than one such mapping exists
        /// </summary>
        /// <param name="objectIndexProfileId">Index to id profile in the case where an object can have more than one profile</param>
        /// <param name="profileData">Profile data dictionary answering the question what profile is the id profile</param>
        /// <returns></returns>
        public static Dictionary<int, object> MethodGetObjectProfileDataSingleDataType(
            Dictionary<int, int> objectIndexProfileId,
            Dictionary<int, List<Tuple<int, object>>> profileData
        )
        {
            // A null for either argument gives null rather than an empty dictionary.
            if (objectIndexProfileId == null || profileData == null)
                return null;

            // Index entries whose profile id is absent from profileData are dropped. For each
            // remaining index, the tuples of its profile are read as (priority, value), and the
            // value with the smallest priority is kept. An index whose profile has an empty list
            // gets no entry. Example: {0: 11111} with 11111 mapped to [(2, x), (1, y)] yields {0:
            // y}. The OrderBy does not change which values are chosen.
            return objectIndexProfileId
                .Where(p=>profileData.ContainsKey(p.Value))
                .OrderBy(p => p.Key)
                .SelectMany(p => profileData[p.Value].Select(pd => new { IndexNbr = p.Key, IdPriority = pd.Item1, Value = pd.Item2 }))
                .GroupBy(a => a.IndexNbr)
                .ToDictionary(a => a.Key, a => a.MinBy(b => b.IdPriority).Value);
        }
        /// <summary>
        /// Both dictionaries are updated through ref only when the profile and both dictionaries
        /// are non-null; otherwise the caller's references stay as they were.
        /// </summary>
        public static void PrepareDataTypeGroupForProfile(OpProfile operatorProfile,
            ref Dictionary<int, OpDataTypeGroup> dataTypeGroupDict,
            ref Dictionary<int, List<OpDataTypeInGroup>> dataTypeInGroupDict)
        {
            if (operatorProfile != null &&
                dataTypeInGroupDict != null &&
                dataTypeGroupDict != null)
            {
                // The in-group step runs first and receives the group dictionary before any group
                // is removed, because the next call removes entries from that same instance.
                dataTypeInGroupDict = PrepareDataTypeInGroupForProfile(operatorProfile, dataTypeGroupDict, dataTypeInGroupDict);
                dataTypeGroupDict = PrepareDataTypeGroupForProfile(operatorProfile, dataTypeGroupDict);
            }
        }

        /// <summary>
        /// Returns the input unchanged for a null profile and a new empty dictionary for a null
        /// dictionary. Otherwise it returns the same dictionary instance after removing the groups
        /// that hold no data for the profile.
        /// </summary>
        public static Dictionary<int, OpDataTypeGroup> PrepareDataTypeGroupForProfile(OpProfile operatorProfile, Dictionary<int, OpDataTypeGroup> dataTypeGroupDict)
        {
            if (operatorProfile == null)
                return dataTypeGroupDict;

            if (dataTypeGroupDict != null)
            {
                // A group is dropped when its ProfileData is null or HasProfileData reports false
                // for this profile. Both queries are materialized with ToList before removal,
                // because removing from a Dictionary while enumerating it throws.
                List<OpDataTypeGroup> profileDataTypeGroup = dataTypeGroupDict.Values.Where(p => p.ProfileData != null ? !p.ProfileData.HasProfileData(operatorProfile) : true).ToList();
                //remove all data type groups that do not have profile data
                foreach (OpDataTypeGroup opDtg in dataTypeGroupDict.Values.Where(q => profileDataTypeGroup.Contains(q)).ToList())
                {
                    // Removal uses IdDataTypeGroup as the key, so the dictionary must be keyed by
                    // that id for the group to actually be removed.
                    dataTypeGroupDict.Remove(opDtg.IdDataTypeGroup);
                }

                return dataTypeGroupDict;
            }

            return new Dictionary<int, OpDataTypeGroup>();
        }

    }
}
