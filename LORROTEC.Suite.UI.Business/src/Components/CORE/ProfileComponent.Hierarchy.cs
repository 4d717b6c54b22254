/*
 * Prepares profile-related data for screens: it filters and merges data-type groups for one
 * profile, turns hierarchy rows from the data provider into each profile's device, meter, location
 * and distributor collections, and creates or deletes the per-device data records that tie devices
 * to a profile. The hierarchy method gets rows keyed by profile id and loads the profiles. It also
 * loads any referenced entities the caller did not pass in, then walks the rows to attach entities
 * together with the source level that linked them. The save method first loads existing profile
 * data records onto the given devices, then decides which records to create or delete. The methods
 * change the objects and dictionaries passed to them in place.
 */
using LORROTEC.Suite.Common;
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
        /// Prepare a profile's DataTypes in group dictionary to be displayed in screen
        /// </summary>
        /// <param name="dataTypeGroupDict">List of data type groups to display</param>
        /// <param name="dataTypeInGroupDict">List of data type in data type group to display</param>
        /// <returns>Updated DataTypeInGroup dictionary to be displayed</returns>
        public static Dictionary<int, List<OpDataTypeInGroup>> PrepareDataTypeInGroupForProfile(OpProfile operatorProfile, Dictionary<int, OpDataTypeGroup> dataTypeGroupDict, Dictionary<int, List<OpDataTypeInGroup>> dataTypeInGroupDict)
        {
            // A missing profile or group dictionary returns the input unchanged, which may be
            // null; only a null entry dictionary with valid other inputs is turned into an empty
            // dictionary at the end.
            if (operatorProfile == null || dataTypeGroupDict == null)
                return dataTypeInGroupDict;
            //Prepare data type in group dictionary
            var result = dataTypeInGroupDict;
            //Get data type group belong to this operator profile
            if (dataTypeInGroupDict != null)
            {
                // Keeps groups owned by this profile plus shared groups whose IdProfile is null,
                // copied into a list so the dictionary removals below cannot disturb this loop.
                List<OpDataTypeGroup> profileDataTypeGroup = dataTypeGroupDict.Values.Where(q => q.IdProfile == operatorProfile.IdProfile || q.IdProfile == null).ToList();

                // Each group's entries are pushed into its parent's list, so entries climb more
                // than one level only when the parent group is visited after its child in this
                // list.
                foreach (OpDataTypeGroup dtgItem in profileDataTypeGroup)
                {
                    //If current dtg is have datatype in group
                    if (dataTypeInGroupDict.ContainsKey(dtgItem.IdDataTypeGroup))
                    {
                        //For child group inside this dtg
                        List<OpDataTypeInGroup> childDTG = dataTypeInGroupDict[dtgItem.IdDataTypeGroup];

                        //Set is visible to these child dtg
                        childDTG.ForEach(q => q.IsVisible = true);

                        // Top-level groups have no parent, so their entries are only marked
                        // visible and are not copied anywhere.
                        if (dtgItem.IdParentGroup.HasValue)
                        {
                        //If parent dtg of current dtg is not in dict yet
                        if (!dataTypeInGroupDict.ContainsKey(dtgItem.IdParentGroup.Value))
                        {
                            // Creates an empty list for a parent group that has no entries of its
                            // own, so the child entries have somewhere to go.
                            dataTypeInGroupDict[dtgItem.IdParentGroup.Value] = new List<OpDataTypeInGroup>();
                        }

                        dataTypeInGroupDict[dtgItem.IdParentGroup.Value].AddRange(childDTG);
                        // The same entry can reach a parent from several children or from repeated
                        // passes; this rebuilds the parent's list with one item per
                        // IdOpDataTypeInGroup.
                        dataTypeInGroupDict[dtgItem.IdParentGroup.Value] = dataTypeInGroupDict[dtgItem.IdParentGroup.Value].Distinct(q => q.IdOpDataTypeInGroup).ToList();
                        }
                    }
                    //Remove the dtg group that not belong to profile and the datatype in that group
                    List<int> tobeRemove = dataTypeGroupDict.Values.Where(q => q.IdProfile != null && q.IdProfile != operatorProfile.IdProfile).Select(q => q.IdDataTypeGroup).ToList();
                    // Recomputed on every pass of the outer loop, this drops groups owned by other
                    // profiles from both dictionaries, so the caller's group dictionary is trimmed
                    // as well. Shared groups with a null IdProfile are kept.
                    foreach (int idDTG in tobeRemove)
                    {
                        dataTypeInGroupDict.Remove(idDTG);
                        dataTypeGroupDict.Remove(idDTG);
                    }
                }
            }

            // Null here only when the entry dictionary was null, so the caller gets an empty
            // dictionary instead.
            return result ?? new Dictionary<int, List<OpDataTypeInGroup>>();
        }

        /// <summary>
        /// Get hierarchical list of profiles
        /// </summary>
        /// <param name="dataProvider">Data source to retrieve profiles from</param>
        /// <param name="devices">Filter by devices</param>
        /// <param name="meters">Filter by meters</param>
        /// <param name="locations">Filter by locations</param>
        /// <param name="distributors">Filter by distributors</param>
        /// <param name="idProfiles">Filter by id profiles</param>
        /// <param name="queryDatabase">Query profiles from database or just in-memory data</param>
        /// <param name="loadNavigationProperties">Whether to load associated devices, meters, locations, distributors</param>
        /// <param name="loadCustomData">Whether to load customized data</param>
        public static List<OpProfile> GetHierarchicalProfiles(IDataProvider dataProvider,
                                                              IEnumerable<OpDevice> devices = null,
                                                              IEnumerable<OpMeter> meters = null,
                                                              IEnumerable<OpLocation> locations = null,
                                                              IEnumerable<OpDistributor> distributors = null,
                                                              int[] idProfiles = null,
                                                              bool queryDatabase = false,
                                                              bool loadNavigationProperties = true,
                                                              bool loadCustomData = true)
        {
            // Without a provider nothing can be loaded, so an empty list is returned rather than
            // throwing.
            if (dataProvider == null)
                return new List<OpProfile>();

            // Id lists stay null when a filter argument is null and are filled only for passed
            // collections, so the provider can tell "no filter" from "filter by these ids".
            List<long> deviceIds = null, meterIds = null, locationIds = null;
            List<int> distributorIds = null;

            // Null collections are swapped for empty lists so the Except and Union calls below can
            // use them without null checks.
            if (devices == null)
            {
                devices = new List<OpDevice>();
            }
            else
            {
                deviceIds = devices.Select(q => q.SerialNbr).ToList();
            }

            if (meters == null)
            {
                meters = new List<OpMeter>();
            }
            else
            {
                meterIds = meters.Select(q => q.IdMeter).ToList();
            }

            if (locations == null)
            {
                locations = new List<OpLocation>();
            }
            else
            {
                locationIds = locations.Select(q => q.IdLocation).ToList();
            }

            if (distributors == null)
            {
                distributors = new List<OpDistributor>();
            }
            else
            {
                distributorIds = distributors.Select(q => q.IdDistributor).ToList();
            }

            // Result is keyed by profile id; each value holds rows read by position as [0] device
            // serial, [1] meter id, [2] location id, [3] distributor id, where a value of 0 or
            // less means that column is empty.
            var profileBySource = dataProvider.GetHierarchicalProfiles(deviceIds, meterIds, locationIds, distributorIds, idProfiles, IdDataTypeProfile);

            var profiles = dataProvider.GetProfile(profileBySource.Keys.ToArray(), queryDatabase);
            // Navigation collections are cleared so that each profile's contents come only from
            // the rows read in this call.
            profiles.ForEach(q =>
                             {
                                 q.Devices.Clear();
                                 q.Meters.Clear();
                                 q.Locations.Clear();
                                 q.Distributors.Clear();
                             });

            // Profiles whose id is not found by GetProfile are absent here and their rows are
            // skipped in the loop below.
            var profilesDict = profiles.ToDictionary(q => q.IdProfile);
            var hierarchicalList = profileBySource.SelectMany(q => q.Value).ToList();
            // Only ids the caller did not already pass are fetched; the caller's own objects are
            // then added back, so each lookup has one object per id and prefers the instances the
            // caller holds.
            var deviceQueryResults = dataProvider.GetDevice(hierarchicalList.Select(q => q[0]).Except(devices.Select(q => q.SerialNbr)).ToArray(), loadNavigationProperties: loadNavigationProperties, loadCustomData: loadCustomData).Union(devices).ToDictionary(q => q.SerialNbr);
            var meterQueryResults = dataProvider.GetMeter(hierarchicalList.Select(q => q[1]).Except(meters.Select(q => q.IdMeter)).ToArray(), loadNavigationProperties: loadNavigationProperties, loadCustomData: loadCustomData).Union(meters).ToDictionary(q => q.IdMeter);
            var locationQueryResults = dataProvider.GetLocation(hierarchicalList.Select(q => q[2]).Except(locations.Select(q => q.IdLocation)).ToArray(), loadNavigationProperties: loadNavigationProperties, loadCustomData: loadCustomData).Union(locations).ToDictionary(q => q.IdLocation);
            // Distributors are loaded without the navigation and custom-data flags, and ids are
            // narrowed to int to match IdDistributor.
            var distributorQueryResults = dataProvider.GetDistributor(hierarchicalList.Select(q => (int)q[3]).Except(distributors.Select(q => q.IdDistributor)).ToArray()).Union(distributors).ToDictionary(q => q.IdDistributor);

            foreach (var sourceItem in profileBySource)
            {
                //If source item contains a profile
                if (profilesDict.ContainsKey(sourceItem.Key))
                {
                    var profileItem = profilesDict[sourceItem.Key];
                    foreach (var hierarchicalItem in sourceItem.Value)
                    {
                        Tuple<OpProfile.ProfileSource, object> source;
                        // The highest non-empty column decides the source: distributor before
                        // location before meter before device. For example, row [5, 0, 7, 0] gives
                        // a Location source. When the entity was not loaded, the raw id is stored
                        // as the source object instead.
                        if (hierarchicalItem[3] > 0)
                        {
                            source = new Tuple<OpProfile.ProfileSource, object>(OpProfile.ProfileSource.Distributor, (distributorQueryResults.ContainsKey((int)hierarchicalItem[3]) ? (object)distributorQueryResults[(int)hierarchicalItem[3]] : (int)hierarchicalItem[3]));
                        }
                        else if (hierarchicalItem[2] > 0)
                        {
                            source = new Tuple<OpProfile.ProfileSource, object>(OpProfile.ProfileSource.Location, (locationQueryResults.ContainsKey(hierarchicalItem[2]) ? (object)locationQueryResults[hierarchicalItem[2]] : hierarchicalItem[2]));
                        }
                        else if (hierarchicalItem[1] > 0)
                        {
                            source = new Tuple<OpProfile.ProfileSource, object>(OpProfile.ProfileSource.Meter, (meterQueryResults.ContainsKey(hierarchicalItem[1]) ? (object)meterQueryResults[hierarchicalItem[1]] : hierarchicalItem[1]));
                        }
                        else if (hierarchicalItem[0] > 0)
                        {
                            source = new Tuple<OpProfile.ProfileSource, object>(OpProfile.ProfileSource.Device, (deviceQueryResults.ContainsKey(hierarchicalItem[0]) ? (object)deviceQueryResults[hierarchicalItem[0]] : hierarchicalItem[0]));
                        }
                        else
                            continue;

                        //If profile have device in hierarchical list 
                        //And either (it doesn't contain that device yet) or (new source is lower level than old source)
                        if(hierarchicalItem[0] > 0 && deviceQueryResults.ContainsKey(hierarchicalItem[0]))
                        {
                            // A device is attached for any source level, because every row that
                            // names a device reaches its device through some link.
                            var deviceObject = deviceQueryResults[hierarchicalItem[0]];
                            if (profileItem.Devices.ContainsKey(deviceObject))
                            {
                                // When several rows link the same device, the source with the
                                // smaller ProfileSource value is kept and a tie leaves the first
                                // one.
                                if (profileItem.Devices[deviceObject].Item1 > source.Item1)
                                {
                                    profileItem.Devices[deviceObject] = source;
                                }
                            }
                            else
                            {
                                profileItem.Devices.Add(deviceObject, source);
                            }

                            //If device level hierarchical is containing an location, add this location to list locations of this device
                            if (hierarchicalItem[2] > 0 && locationQueryResults.ContainsKey(hierarchicalItem[2]))
                            {
                                // For row [5, 0, 7, 0], device 5 gets source Location and location
                                // 7 is added to its CurrentLocations.
                                deviceObject.CurrentLocations.Add(locationQueryResults[hierarchicalItem[2]]);
                            }
                        }

                        //If profile have meter in hierarchical list
                        //And either (it doesn't contain that meter yet) or (new source is lower level than old source)
                        if(hierarchicalItem[1] > 0 && (int)source.Item1 >= (int)OpProfile.ProfileSource.Meter && meterQueryResults.ContainsKey(hierarchicalItem[1]))
                        {
                            // The check above skips meters whose source value is below Meter's,
                            // and a row with a meter always has a meter, location or distributor
                            // source.
                            var meterObject = meterQueryResults[hierarchicalItem[1]];
                            if (profileItem.Meters.ContainsKey(meterObject))
                            {
                                // Same rule as for devices: the source with the smaller enum value
                                // replaces the stored one.
                                if (profileItem.Meters[meterObject].Item1 > source.Item1)
                                {
                                    profileItem.Meters[meterObject] = source;
                                }
                            }
                            else
                            {
                                profileItem.Meters.Add(meterObject, source);
                            }
                            //If meter level hierarchical is containing an location, add this location to list locations of this meter
                            if (hierarchicalItem[2] > 0 && locationQueryResults.ContainsKey(hierarchicalItem[2]))
                            {
                                meterObject.CurrentLocations.Add(locationQueryResults[hierarchicalItem[2]]);
                            }
                        }

                        //If profile have location in hierarchical list
                        //And either (it doesn't contain that location yet) or (new source is lower level than old source)
                        if (hierarchicalItem[2] > 0 && (int)source.Item1 >= (int)OpProfile.ProfileSource.Location && locationQueryResults.ContainsKey(hierarchicalItem[2]))
                        {
                            // For row [5, 0, 7, 0], location 7 is attached with source Location;
                            // the same location reached through a distributor row keeps whichever
                            // source has the smaller value.
                            var locationObject = locationQueryResults[hierarchicalItem[2]];
                            if (profileItem.Locations.ContainsKey(locationObject))
                            {
                                if (profileItem.Locations[locationObject].Item1 > source.Item1)
                                {
                                    profileItem.Locations[locationObject] = source;
                                }
                            }
                            else
                            {
                                profileItem.Locations.Add(locationObject, source);
                            }
                        }

                        //If profile have distributor in hierarchical list
                        //And either (it doesn't contain that distributor yet) or (new source is lower level than old source)
                        if (hierarchicalItem[3] > 0 && (int)source.Item1 >= (int)OpProfile.ProfileSource.Distributor && distributorQueryResults.ContainsKey((int)hierarchicalItem[3]))
                        {
                            // Distributors are stored by id without their source, and the first
                            // one found is kept.
                            var distributorObject = distributorQueryResults[(int)hierarchicalItem[3]];
                            if (!profileItem.Distributors.ContainsKey(distributorObject.IdDistributor))
                            {
                                profileItem.Distributors.Add(distributorObject.IdDistributor, distributorObject);
                            }
                        }
                    }
                }
            }
            // Every loaded profile is returned, including those whose rows attached nothing.
            return profilesDict.Values.ToList();
        }

        /// <summary>
        /// Links devices to a profile by creating or deleting per-device data records of type
        /// IdDataTypeProfile whose value is the profile id, and keeps each device's DataList in
        /// step with those changes.
        /// </summary>
        public static void SaveDevices(IDataProvider dataProvider, IEnumerable<OpDevice> addedDevices, IEnumerable<OpDevice> removedDevices, OpProfile profile)
        {
            // Both sequences are enumerated here, so neither argument may be null.
            if (addedDevices.Count() > 0 || removedDevices.Count() > 0)
            {
                // Keyed by serial number so fetched records can be routed back to the same device
                // objects used in the loops below; two different objects with the same serial
                // would make this throw.
                var devicesDict = addedDevices.Union(removedDevices).ToDictionary(q => q.SerialNbr);

                //Get data for added and removed devices
                dataProvider.GetDataFilter(loadmodule: false, loadnavigationproperies: false, serialnbr: devicesDict.Keys.ToArray(), iddatatype: new long[] { IdDataTypeProfile })
                            .ForEach(q =>
                                     {
                                         // Records without a serial number, or with one that is
                                         // not in the lookup, are ignored.
                                         if (q.SerialNbr.HasValue)
                                         {
                                             if (devicesDict.ContainsKey(q.SerialNbr.Value))
                                             {
                                                 devicesDict[q.SerialNbr.Value].DataList.Add(q);
                                             }
                                         }
                                     });

                //Create OpData to save if doesn't have
                foreach (var deviceItem in addedDevices)
                {
                    // A device that already has a record pointing to this profile is left alone,
                    // so calling this twice does not create duplicates.
                    if (!deviceItem.DataList.Exists(q => (q.IdDataType == IdDataTypeProfile && q.TryGetNullableValue<int>() == profile.IdProfile)))
                    {
                        // The index comes from GetFirstFreeIndex on the device's own records of
                        // this type, which is why the existing records had to be loaded first.
                        var data = new OpData
                        {
                            SerialNbr = deviceItem.SerialNbr,
                            IdDataType = IdDataTypeProfile,
                            Value = profile.IdProfile,
                            Index = deviceItem.DataList.GetFirstFreeIndex(IdDataTypeProfile)
                        };
                        // Adding the saved record to DataList as well lets later checks in this
                        // session see the link without another query.
                        dataProvider.SaveData(data);
                        deviceItem.DataList.Add(data);
                    }
                }

                foreach(var deviceItem in removedDevices)
                {
                    // Only the first record that links the device to this profile is found and
                    // deleted per call.
                    var toRemove = deviceItem.DataList.Find(q => (q.IdDataType == IdDataTypeProfile && q.TryGetNullableValue<int>() == profile.IdProfile));
                    if(toRemove != null)
                    {
                        dataProvider.DeleteData(toRemove);
                        // The deleted record is also taken out of the in-memory list so DataList
                        // matches the stored data.
                        deviceItem.DataList.RemoveAll(q => q == toRemove);
                    }
                }
            }
        }
    }
}
