using System;
using System.Collections.Generic;
using System.Linq;

using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    public partial class ProfileComponent
    {
        /// <summary>
        /// Adds each parameter whose value all profiles in this source agree on to the item's list,
        /// unless the list already holds that data type. The caller decides precedence by the order
        /// in which it calls this for each source.
        /// </summary>
        static void AddHierarchicalData(IEnumerable<IOpData> dataToAdd, OpDataList<OpData> itemDataList)
        {
            foreach (var data in dataToAdd)
            {
                // A data type whose values differ anywhere in this one source is skipped entirely,
                // for example values 5 and 7 for the same type. The check only looks within one
                // source, so a later source can still supply a value for a type that conflicts
                // here.
                if (dataToAdd.Any(q => q.IdDataType == data.IdDataType && !OpDataUtil.ValueEquals(q.Value, data.Value)))
                {
                    //El parámetro pesenta varios valores distintos entre los jerarquicos
                    //Por tanto, no se puede determinar su valor hierarquico
                    continue;
                }

                // Equal values repeated across profiles are added once, because after the first
                // copy is added this check finds it. Whatever an earlier source already placed in
                // the list also wins over this source.
                if (itemDataList.Exists(q => q.IdDataType == data.IdDataType))
                {
                    //Ya existe información anterior
                    //No se sobreesciren los datos de perfil
                    continue;
                }

                itemDataList.Add(new OpData()
                {
                    IdDataType = data.IdDataType,
                    Index = data.Index,
                    Value = data.Value,
                    OpState = OpChangeState.Loaded,
                });
            }
        }

        /// <summary>
        /// Clears the profile-managed parameters on each device, then refills them from the
        /// profiles linked to that device. Parameter types that no profile manages are left
        /// untouched.
        /// </summary>
        public static void AssignDeviceParameters(IEnumerable<OpProfile> profiles, IEnumerable<OpDevice> devices, IEnumerable<long> profileParamIdDataTypes = null)
        {
            // When no list is given, the managed types are every type found in any profile's
            // parameters. A type that no profile mentions is then never removed from an item.
            if(profileParamIdDataTypes == null)
            {
                profileParamIdDataTypes = profiles.SelectMany(q => q.Parameters.Select(w => w.IdDataType)).Distinct();
            }
            
            foreach (var device in devices)
            {
                //Se borran de la colección del artículo (Device) todos los parámetros pertenencientes a perfiles que pueden ser añadidos
                device.DataList.RemoveAll(q => profileParamIdDataTypes.Contains(q.IdDataType));
                
                // Groups parameters by the source through which each profile reaches this device.
                // Profiles that reach it through the same source are checked together for
                // conflicting values.
                var dataToAdd = new Dictionary<OpProfile.ProfileSource, List<IOpData>>();

                foreach (var profile in profiles)
                {
                    if(profile.Devices.ContainsKey(device))
                    {
                        var profileSource = profile.Devices[device].Item1;
                        if (dataToAdd.ContainsKey(profileSource))
                        {
                            dataToAdd[profileSource].AddRange(profile.Parameters);
                        }
                        else
                        {
                            dataToAdd.Add(profileSource, new List<IOpData>(profile.Parameters));
                        }
                    }
                }

                // This order sets precedence: OpmeterBilling, then AccessHierarchy, then
                // DistributionHierarchy, then GasStations. A value added first is never replaced
                // by a later source, so reordering these blocks changes results.
                if(dataToAdd.ContainsKey(OpProfile.ProfileSource.OpmeterBilling))
                {
                    //Se añaden datos en el artículo pero no en ninguna de las colecciones de ninguna jarquía
                    AddHierarchicalData(dataToAdd[OpProfile.ProfileSource.OpmeterBilling], device.DataList);
                }
                if (dataToAdd.ContainsKey(OpProfile.ProfileSource.AccessHierarchy))
                {
                    //Se añaden datos en el artículo pero no en ninguna de las colecciones de ninguna jarquía
                    AddHierarchicalData(dataToAdd[OpProfile.ProfileSource.AccessHierarchy], device.DataList);
                }
                if (dataToAdd.ContainsKey(OpProfile.ProfileSource.DistributionHierarchy))
                {
                    //Se añaden datos en el artículo pero no en ninguna de las colecciones de ninguna jarquía
                    AddHierarchicalData(dataToAdd[OpProfile.ProfileSource.DistributionHierarchy], device.DataList);
                }
                if (dataToAdd.ContainsKey(OpProfile.ProfileSource.GasStations))
                {
                    //Se añaden datos en el artículo pero no en ninguna de las colecciones de ninguna jarquía
                    AddHierarchicalData(dataToAdd[OpProfile.ProfileSource.GasStations], device.DataList);
                }
            }
        }
        /// <summary>
        /// Same procedure as for devices, but OpmeterBilling is not consulted for meters.
        /// </summary>
        public static void AssignMeterParameters(IEnumerable<OpProfile> profiles, IEnumerable<OpMeter> meters, IEnumerable<long> profileParamIdDataTypes = null)
        {
            if (profileParamIdDataTypes == null)
            {
                profileParamIdDataTypes = profiles.SelectMany(q => q.Parameters.Select(w => w.IdDataType)).Distinct();
            }

            foreach (var meter in meters)
            {
                //Se borran de la colección del artículo (Meter) todos los parámetros pertenencientes a perfiles que pueden ser añadidos
                meter.DataList.RemoveAll(q => profileParamIdDataTypes.Contains(q.IdDataType));
                
                var dataToAdd = new Dictionary<OpProfile.ProfileSource, List<IOpData>>();

                foreach (var profile in profiles)
                {
                    if(profile.Meters.ContainsKey(meter))
                    {
                        var profileSource = profile.Meters[meter].Item1;
                        if (dataToAdd.ContainsKey(profileSource))
                        {
                            dataToAdd[profileSource].AddRange(profile.Parameters);
                        }
                        else 
                        {
                            dataToAdd.Add(profileSource, new List<IOpData>(profile.Parameters));
                        }
                    }
                }

                // Precedence for meters runs from AccessHierarchy to DistributionHierarchy to
                // GasStations. An earlier source's values are kept.
                if (dataToAdd.ContainsKey(OpProfile.ProfileSource.AccessHierarchy))
                {
                    //Se añaden datos en el artículo pero no en ninguna de las colecciones de ninguna jarquía
                    AddHierarchicalData(dataToAdd[OpProfile.ProfileSource.AccessHierarchy], meter.DataList);
                }
                if (dataToAdd.ContainsKey(OpProfile.ProfileSource.DistributionHierarchy))
                {
                    //Se añaden datos en el artículo pero no en ninguna de las colecciones de ninguna jarquía
                    AddHierarchicalData(dataToAdd[OpProfile.ProfileSource.DistributionHierarchy], meter.DataList);
                }
                if (dataToAdd.ContainsKey(OpProfile.ProfileSource.GasStations))
                {
                    //Se añaden datos en el artículo pero no en ninguna de las colecciones de ninguna jarquía
                    AddHierarchicalData(dataToAdd[OpProfile.ProfileSource.GasStations], meter.DataList);
                }
            }
        }
        /// <summary>
        /// Same procedure as for devices, with only DistributionHierarchy and GasStations
        /// consulted.
        /// </summary>
        public static void AssignLocationParameters(IEnumerable<OpProfile> profiles, IEnumerable<OpLocation> locations, IEnumerable<long> profileParamIdDataTypes = null)
        {
            if (profileParamIdDataTypes == null)
            {
                profileParamIdDataTypes = profiles.SelectMany(q => q.Parameters.Select(w => w.IdDataType)).Distinct();
            }

            foreach (var location in locations)
            {
                //Se borran de la colección del artículo (Location) todos los parámetros pertenencientes a perfiles que pueden ser añadidos
                location.DataList.RemoveAll(q => profileParamIdDataTypes.Contains(q.IdDataType));
                
                var dataToAdd = new Dictionary<OpProfile.ProfileSource, List<IOpData>>();

                foreach (var profile in profiles)
                {
                    if(profile.Locations.ContainsKey(location))
                    {
                        var profileSource = profile.Locations[location].Item1;
                        if (dataToAdd.ContainsKey(profileSource))
                        {
                            dataToAdd[profileSource].AddRange(profile.Parameters);
                        }
                        else 
                        {
                            dataToAdd.Add(profileSource, new List<IOpData>(profile.Parameters));
                        }
                    }
                }
                
                // DistributionHierarchy takes precedence over GasStations for locations.
                if (dataToAdd.ContainsKey(OpProfile.ProfileSource.DistributionHierarchy))
                {
                    //Se añaden datos en el artículo pero no en ninguna de las colecciones de ninguna jarquía
                    AddHierarchicalData(dataToAdd[OpProfile.ProfileSource.DistributionHierarchy], location.DataList);
                }
                if (dataToAdd.ContainsKey(OpProfile.ProfileSource.GasStations))
                {
                    //Se añaden datos en el artículo pero no en ninguna de las colecciones de ninguna jarquía
                    AddHierarchicalData(dataToAdd[OpProfile.ProfileSource.GasStations], location.DataList);
                }
            }
        }
        /// <summary>
        /// Distributors are matched by IdDistributor rather than by object. All linked profiles are
        /// pooled into one list with no source ordering.
        /// </summary>
        public static void AssignDistributorParameters(IEnumerable<OpProfile> profiles, IEnumerable<OpDistributor> distributors, IEnumerable<long> profileParamIdDataTypes = null)
        {
            if (profileParamIdDataTypes == null)
            {
                profileParamIdDataTypes = profiles.SelectMany(q => q.Parameters.Select(w => w.IdDataType)).Distinct();
            }

            foreach (var distributor in distributors)
            {
                //Se borran de la colección del artículo (Distributor) todos los parámetros pertenencientes a perfiles que pueden ser añadidos
                distributor.DataList.RemoveAll(q => profileParamIdDataTypes.Contains(q.IdDataType));
                
                var dataToAdd = new List<IOpData>();

                foreach (var profile in profiles)
                {
                    // Unlike the other item kinds, this lookup uses the distributor's id as the
                    // key.
                    if(profile.Distributors.ContainsKey(distributor.IdDistributor))
                    {
                        dataToAdd.AddRange(profile.Parameters);
                    }
                }
                
                // Any data type with differing values across all linked profiles is left unset. A
                // data type already in the list is not added again.
                foreach (var data in dataToAdd)
                {
                    if (dataToAdd.Any(q => q.IdDataType == data.IdDataType && !OpDataUtil.ValueEquals(q.Value, data.Value)))
                    {
                        //El parámetro pesenta varios valores distintos entre los jerarquicos
                        //Por tanto, no se puede determinar su valor hierarquico
                        continue;
                    }

                    if (distributor.DataList.Any(q => q.IdDataType == data.IdDataType))
                    {
                        //Ya existe información anterior
                        continue;
                    }

                    //Se añaden datos en el artículo pero no en ninguna de las colecciones de ninguna jarquía
                    distributor.DataList.Add(new OpDistributorData()
                    {
                        IdDataType = data.IdDataType,
                        Index = data.Index,
                        Value = data.Value,
                        OpState = OpChangeState.Loaded,
                    });
                }
            }
        }
    }
}
