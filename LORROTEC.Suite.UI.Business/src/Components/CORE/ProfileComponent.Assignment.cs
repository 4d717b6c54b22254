/*
 * Links profiles to meters, locations and distributors by storing data rows of one fixed data type
 * whose value is the profile id, and unlinks them by deleting such rows. Each save or assign
 * method first loads the stored rows of that type for the entities involved and appends them to
 * each entity's DataList. For each link to add, it saves a new row only if no row for that profile
 * exists yet. For each link to remove, it deletes the first matching row. Entity DataLists are
 * changed in place, so callers and later steps see the new state. A lookup at the end filters all
 * profiles by a parameter's type and value.
 */
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    public partial class ProfileComponent
    {
        /// <summary>
        /// Data type of the rows that tie an entity to a profile; the row's value holds the profile
        /// id and is read back as a nullable int when matching.
        /// </summary>
        private const long IdDataTypeProfile = 10020L;

        /// <summary>
        /// Applies one profile to many meters; nothing is queried or written when both sequences
        /// are empty, and each sequence is enumerated more than once.
        /// </summary>
        public static void SaveMeters(IDataProvider dataProvider, IEnumerable<OpMeter> addedMeters, IEnumerable<OpMeter> removedMeters, OpProfile profile)
        {
            if (addedMeters.Count() > 0 || removedMeters.Count() > 0)
            {
                // Union drops repeated elements, but if two elements it keeps share an IdMeter
                // (say meter 42 appears as separate objects in both lists), ToDictionary throws
                // before anything is saved.
                Dictionary<long, OpMeter> metersDict = addedMeters.Union(removedMeters).ToDictionary(q => q.IdMeter);

                // Meter ids go in the meter slot of the filter, restricted to the profile data
                // type; appending the loaded rows lets the checks below see links already stored.
                dataProvider.GetDataFilter(false, false, null, null, metersDict.Keys.ToArray(), null, new long[] { IdDataTypeProfile }).ForEach(q =>
                {
                    // Rows without a meter id, or for a meter not in this batch, are ignored.
                    if (q.IdMeter.HasValue)
                        if (metersDict.ContainsKey(q.IdMeter.Value))
                            metersDict[q.IdMeter.Value].DataList.Add(q);
                });

                foreach (OpMeter mtr in addedMeters)
                {
                    // This check keeps adds from duplicating a link: a meter already holding a row
                    // with value 7 gets no second row for profile 7.
                    if (!mtr.DataList.Exists(q => q.IdDataType == IdDataTypeProfile && q.TryGetNullableValue<int>() == profile.IdProfile))
                    {
                        // The index comes from the meter's current DataList, so it must be
                        // computed after the stored rows were appended above.
                        OpData data = new OpData()
                        {
                            IdMeter = mtr.IdMeter,
                            IdDataType = IdDataTypeProfile,
                            Value = profile.IdProfile,
                            Index = mtr.DataList.GetFirstFreeIndex(IdDataTypeProfile)
                        };

                        dataProvider.SaveData(data, false);
                        // Adding the saved row locally means a meter listed twice in addedMeters
                        // is skipped the second time, and the next free index accounts for this
                        // row.
                        mtr.DataList.Add(data);
                    }
                }

                foreach (OpMeter mtr in removedMeters)
                {
                    // Find returns only the first match, so if a meter holds several rows for the
                    // same profile, one call deletes only one of them.
                    OpData toRemove = mtr.DataList.Find(q => q.IdDataType == IdDataTypeProfile && q.TryGetNullableValue<int>() == profile.IdProfile);

                    if (toRemove != null)
                    {
                        dataProvider.DeleteData(toRemove, false);
                        // Removal is by reference, so only the deleted row object leaves DataList.
                        mtr.DataList.RemoveAll(q => q == toRemove);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as SaveMeters, keyed by IdLocation, with the ids passed in the location slot
        /// of the filter.
        /// </summary>
        public static void SaveLocations(IDataProvider dataProvider, IEnumerable<OpLocation> addedLocations, IEnumerable<OpLocation> removedLocations, OpProfile profile)
        {
            if (addedLocations.Count() > 0 || removedLocations.Count() > 0)
            {
                Dictionary<long, OpLocation> locationsDict = addedLocations.Union(removedLocations).ToDictionary(q => q.IdLocation);

                dataProvider.GetDataFilter(false, false, null, null, null, locationsDict.Keys.ToArray(), new long[] { IdDataTypeProfile }).ForEach(q =>
                {
                    // Rows with no location id or for a location outside the batch are skipped.
                    if (q.IdLocation.HasValue)
                        if (locationsDict.ContainsKey(q.IdLocation.Value))
                            locationsDict[q.IdLocation.Value].DataList.Add(q);
                });

                foreach (OpLocation loc in addedLocations)
                {
                    // A location already linked to this profile gets no new row.
                    if (!loc.DataList.Exists(q => q.IdDataType == IdDataTypeProfile && q.TryGetNullableValue<int>() == profile.IdProfile))
                    {
                        OpData data = new OpData()
                        {
                            IdLocation = loc.IdLocation,
                            IdDataType = IdDataTypeProfile,
                            Value = profile.IdProfile,
                            Index = loc.DataList.GetFirstFreeIndex(IdDataTypeProfile)
                        };

                        dataProvider.SaveData(data, false);
                        loc.DataList.Add(data);
                    }
                }

                foreach (OpLocation loc in removedLocations)
                {
                    OpData toRemove = loc.DataList.Find(q => q.IdDataType == IdDataTypeProfile && q.TryGetNullableValue<int>() == profile.IdProfile);

                    if (toRemove != null)
                    {
                        dataProvider.DeleteData(toRemove, false);
                        loc.DataList.RemoveAll(q => q == toRemove);
                    }
                }
            }
        }

        /// <summary>
        /// Distributor rows go through the distributor data calls and are keyed by an int id; their
        /// IdDistributor is not nullable, so there is no HasValue check.
        /// </summary>
        public static void SaveDistributors(IDataProvider dataProvider, IEnumerable<OpDistributor> addedDistributors, IEnumerable<OpDistributor> removedDistributors, OpProfile profile)
        {
            if (addedDistributors.Count() > 0 || removedDistributors.Count() > 0)
            {
                Dictionary<int, OpDistributor> distributorDict = addedDistributors.Union(removedDistributors).ToDictionary(q => q.IdDistributor);

                dataProvider.GetDistributorDataFilter(false, false, null, distributorDict.Keys.ToArray(), new long[] { IdDataTypeProfile }).ForEach(q =>
                {
                    // Only rows for distributors in this batch are attached.
                    if (distributorDict.ContainsKey(q.IdDistributor))
                        distributorDict[q.IdDistributor].DataList.Add(q);
                });

                foreach (OpDistributor dis in addedDistributors)
                {
                    if (!dis.DataList.Exists(q => q.IdDataType == IdDataTypeProfile && q.TryGetNullableValue<int>() == profile.IdProfile))
                    {
                        OpDistributorData data = new OpDistributorData()
                        {
                            IdDistributor = dis.IdDistributor,
                            IdDataType = IdDataTypeProfile,
                            Value = profile.IdProfile,
                            Index = dis.DataList.GetFirstFreeIndex(IdDataTypeProfile)
                        };

                        dataProvider.SaveDistributorData(data);
                        dis.DataList.Add(data);
                    }
                }

                // Only the first distributor row matching the profile is deleted.
                foreach (OpDistributor dis in removedDistributors)
                {
                    OpDistributorData toRemove = dis.DataList.Find(q => q.IdDataType == IdDataTypeProfile && q.TryGetNullableValue<int>() == profile.IdProfile);

                    if (toRemove != null)
                    {
                        dataProvider.DeleteDistributorData(toRemove);
                        dis.DataList.RemoveAll(q => q == toRemove);
                    }
                }
            }
        }

        /// <summary>
        /// Applies many profiles to many meters. Only the meter sequence guards the work, so empty
        /// meters means no query at all.
        /// </summary>
        public static void AssignProfiles(IDataProvider dataProvider, IEnumerable<OpProfile> profilesToAdd, IEnumerable<OpProfile> profilesToRemove, IEnumerable<OpMeter> meters)
        {
            if (meters.Count() > 0)
            {
                // There is no Union here; two meters with the same IdMeter make ToDictionary
                // throw.
                Dictionary<long, OpMeter> meterDict = meters.ToDictionary(q => q.IdMeter);

                dataProvider.GetDataFilter(false, false, null, null, meterDict.Keys.ToArray(), null, new long[] { IdDataTypeProfile }).ForEach(q =>
                {
                    if (q.IdMeter.HasValue)
                        if (meterDict.ContainsKey(q.IdMeter.Value))
                            meterDict[q.IdMeter.Value].DataList.Add(q);
                });

                // For each meter, adds run before removes. A profile listed in both sequences is
                // therefore saved and then deleted: profile 5 gets a new row, and the remove loop
                // finds that row and deletes it.
                foreach (OpMeter mtr in meters)
                {
                    foreach (OpProfile profile in profilesToAdd)
                    {
                        // The check sees rows added earlier in this loop, so a profile repeated in
                        // profilesToAdd is stored once.
                        if (!mtr.DataList.Exists(q => q.IdDataType == IdDataTypeProfile && q.TryGetNullableValue<int>() == profile.IdProfile))
                        {
                            OpData data = new OpData()
                            {
                                IdMeter = mtr.IdMeter,
                                IdDataType = IdDataTypeProfile,
                                Value = profile.IdProfile,
                                Index = mtr.DataList.GetFirstFreeIndex(IdDataTypeProfile)
                            };

                            dataProvider.SaveData(data, false);
                            mtr.DataList.Add(data);
                        }
                    }

                    // A profile in profilesToRemove that the meter does not hold causes no call.
                    foreach (OpProfile profile in profilesToRemove)
                    {
                        OpData toRemove = mtr.DataList.Find(q => q.IdDataType == IdDataTypeProfile && q.TryGetNullableValue<int>() == profile.IdProfile);

                        if (toRemove != null)
                        {
                            dataProvider.DeleteData(toRemove, false);
                            mtr.DataList.RemoveAll(q => q == toRemove);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Location overload, chosen by the element type of the last argument; it follows the meter
        /// version step for step.
        /// </summary>
        public static void AssignProfiles(IDataProvider dataProvider, IEnumerable<OpProfile> profilesToAdd, IEnumerable<OpProfile> profilesToRemove, IEnumerable<OpLocation> locations)
        {
            if (locations.Count() > 0)
            {
                // Duplicate IdLocation values make ToDictionary throw.
                Dictionary<long, OpLocation> locationDict = locations.ToDictionary(q => q.IdLocation);

                dataProvider.GetDataFilter(false, false, null, null, null, locationDict.Keys.ToArray(), new long[] { IdDataTypeProfile }).ForEach(q =>
                {
                    if (q.IdLocation.HasValue)
                        if (locationDict.ContainsKey(q.IdLocation.Value))
                            locationDict[q.IdLocation.Value].DataList.Add(q);
                });

                // Adds precede removes per location, with the same result for a profile in both
                // sequences.
                foreach (OpLocation loc in locations)
                {
                    foreach (OpProfile profile in profilesToAdd)
                    {
                        if (!loc.DataList.Exists(q => q.IdDataType == IdDataTypeProfile && q.TryGetNullableValue<int>() == profile.IdProfile))
                        {
                            OpData data = new OpData()
                            {
                                IdLocation = loc.IdLocation,
                                IdDataType = IdDataTypeProfile,
                                Value = profile.IdProfile,
                                Index = loc.DataList.GetFirstFreeIndex(IdDataTypeProfile)
                            };

                            dataProvider.SaveData(data, false);
                            loc.DataList.Add(data);
                        }
                    }

                    foreach (OpProfile profile in profilesToRemove)
                    {
                        OpData toRemove = loc.DataList.Find(q => q.IdDataType == IdDataTypeProfile && q.TryGetNullableValue<int>() == profile.IdProfile);

                        if (toRemove != null)
                        {
                            dataProvider.DeleteData(toRemove, false);
                            loc.DataList.RemoveAll(q => q == toRemove);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads every profile and filters in memory, keeping those with at least one parameter of
        /// idDataType whose value OpDataUtil.ValueEquals reports equal to value; an empty list is
        /// returned when none match.
        /// </summary>
        public static List<OpProfile> GetAllWithParameter(IDataProvider dataProvider, long idDataType, object value)
        {
            return dataProvider.GetAllProfile().FindAll(q => q.Parameters.Exists(w => w.IdDataType == idDataType && OpDataUtil.ValueEquals<object>(w.Value, value)));
        }
    }
}
