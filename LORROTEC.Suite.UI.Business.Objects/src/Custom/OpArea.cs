using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Concurrent;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    /// <summary>
    /// Area wrapping one location of an area location type, with the devices and locations that
    /// belong to it. Identity, ordering and equality all rest on Location.IdLocation.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpArea : IComparable, IEquatable<OpArea>
    {
        #region properties

        /// <summary>
        /// The area.
        /// </summary>
        public OpLocation Location { get; set; }

        /// <summary>
        /// Number of locations.
        /// </summary>
        public int NoOfLocations { get { return Locations.Count; } }

        /// <summary>
        /// Number of devices.
        /// </summary>
        public int NoOfDevices { get { return Devices.Count; } }

        /// <summary>
        /// Devices as a single string.
        /// </summary>
        public string DevicesString
        {
            get
            {
                // Each device is prefixed with a space, so a non-empty result always starts with a
                // space.
                string res = "";

                // An area without devices shows " - " rather than an empty string.
                if (Devices.Count == 0) return " - ";

                foreach (OpDevice d in Devices)
                {
                    res += " " + d.ToString();
                }
                return res;
            }
        }

        /// <summary>
        /// Reference to the current supplier.
        /// </summary>
        public OpDistributorSupplier CurrentSupplier { get; set; }

        /// <summary>
        /// Status descriptor.
        /// </summary>
        public string Status { get { return "Operational"; } }

        /// <summary>
        /// Both lists are created by the constructor; the count properties assume they are never
        /// set to null.
        /// </summary>
        public List<OpDevice> Devices { get; set; }
        public List<OpLocation> Locations { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public OpArea()
        {
            Devices         = new List<OpDevice>();
            Locations       = new List<OpLocation>();
        }

        #endregion

        /// <summary>
        /// String representation of the object.
        /// </summary>
        /// <returns>Object as string.</returns>
        public override string ToString()
        {
            // An area may exist without a location, so this guards against a null dereference.
            if (Location == null) return "[empty area]";

            return Location.ToString();
        }

        #region interface implementations

        #region IComparable implementation

        /// <summary>
        /// Compare elements - used for sorting.
        /// </summary>
        /// <param name="obj">Object to be compared.</param>
        /// <returns>Compareable value.</returns>
        public int CompareTo(Object obj)
        {
            // A missing location on either side, or a non-OpArea argument, counts as equal (0), so
            // such items keep no defined order when sorted.
            if (Location == null || (! (obj is OpArea)) || ( (OpArea)obj).Location == null) return 0;

            // Ordering is by location id only, e.g. id 5 sorts before id 12.
            return Location.IdLocation.CompareTo(((OpArea)obj).Location.IdLocation);
        }

        #endregion

        #region IEquatable implementation

        /// <summary>
        /// Check for equality between 2 objects.
        /// </summary>
        /// <param name="other">Object to be checked against.</param>
        /// <returns>True - if the objects represent the same entry | False - otherwise.</returns>
        public bool Equals(OpArea other)
        {
            // Two areas without locations are never equal, so an area without a location is not
            // even equal to itself. A null other throws here.
            if (Location == null || other.Location == null) return false;

            // Two different instances with the same location id count as the same area.
            return Location.IdLocation == other.Location.IdLocation;
        }

        #endregion

        #endregion

        #region helper methods

        #region GetAreaDictionary

        /// <summary>
        /// Fill up the Area cache and retrieve the collection.
        /// </summary>
        /// <returns>The Area dictionary, accessible by OpLocation.IdLocation.</returns>
        private static Dictionary<long, OpArea> GetAreaDictionary(IDataProvider dataProvider, List<OpLocation> locations, int[] areaLocationTypes)
        {
            // Keys are location ids, so two input locations with the same id make ToDictionary
            // throw.
            return locations
                .Where(t => t.IdLocationType.In(areaLocationTypes))
                .Select(t =>
                {
                    // Cached areas are reused so existing references stay valid. The cache is
                    // searched only when it holds entries.
                    if (dataProvider.AreaCount > 0)
                    {
                        // A cached area with a null Location would throw inside this lambda.
                        OpArea a = dataProvider.Area.Find(r => r.Location.IdLocation == t.IdLocation);

                        if (a != null)
                        {
                            // A reused area keeps its devices but loses its locations, so the
                            // caller has to refill them.
                            a.Locations.Clear();
                            return a;
                        }
                    }

                    // A location with no cached area gets a fresh, empty area.
                    return new OpArea() { Location = t };
                })
                .ToDictionary(t => t.Location.IdLocation);
        }

        #endregion

        #region GetAreaConcurrentDictionary

        /// <summary>
        /// Fill up the Area cache and retrieve the collection.
        /// </summary>
        /// <returns>The Area dictionary, accessible by OpLocation.IdLocation.</returns>
        private static ConcurrentDictionary<long, OpArea> GetAreaConcurrentDictionary(IDataProvider dataProvider, List<OpLocation> locations, int[] areaLocationTypes)
        {
            // Same filtering and cache reuse as GetAreaDictionary. The dictionary is built first
            // and then copied into the concurrent one, so duplicate ids still throw.
            return new ConcurrentDictionary<long, OpArea>(locations
                .Where(t => t.IdLocationType.In(areaLocationTypes))
                .Select(t =>
                {
                    if (dataProvider.AreaCount > 0)
                    {
                        OpArea a = dataProvider.Area.Find(r => r.Location.IdLocation == t.IdLocation);

                        if (a!= null)
                        {
                            a.Locations.Clear();
                            return a;
                        }
                    }

                    return new OpArea() { Location = t };
                })
                .ToDictionary(t => t.Location.IdLocation));
        }

        #endregion

        #region GetDistributorsInHierarchy

        /// <summary>
        /// Get all IDs of distributors in one distributor hierarchy.
        /// </summary>
        /// <param name="distributorId">Distributor ID used as parent.</param>
        /// <returns>All underlaying distributors (each Ids).</returns>
        private static int[] GetDistributorsInHierarchy(IDataProvider dataProvider, int distributorId)
        {
            // The requested distributor is always included, even if the hierarchy cannot be
            // loaded.
            List<int> distributorsTree = new List<int>() { distributorId };

            List<OpDistributorHierarchy> lstDialerDistributors;
            try
            {
                lstDialerDistributors = dataProvider.GetAllDistributorHierarchy();
                // If the full hierarchy load yields nothing, the filtered query is tried as a
                // fallback.
                if (!lstDialerDistributors.IsNotEmpty())
                {
                    lstDialerDistributors = dataProvider.GetDistributorHierarchyFilter(false, false, null, null, new int[0], null, null, null, true, IsolationLevel.Serializable).ToList();
                }
            }
            catch (Exception)
            {
                // Any load failure falls back to the requested distributor alone.
                return distributorsTree.ToArray();
            }

            if (lstDialerDistributors == null || lstDialerDistributors.Count == 0)
            {
                return distributorsTree.ToArray();
            }

            // Descendants are found by path text, e.g. for id 7 any HIERARCHY containing ".7."
            // matches. Matching needs dots on both sides, so 17 or 70 do not match.
            distributorsTree.AddRange(lstDialerDistributors.Where(p => p.HIERARCHY.Contains(string.Format(".{0}.", distributorId.ToString()))).Select(r => r.ID_DISTRIBUTOR));

            // Distinct drops the requested id if its own path also contains ".{id}.".
            return distributorsTree.Distinct().ToArray();
        }

        #endregion

        #endregion
    }
}
