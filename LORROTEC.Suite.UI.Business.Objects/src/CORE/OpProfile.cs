/*
 * Wraps a DB_PROFILE row in a profile object with typed accessors, reference properties for its
 * description and module, and collections for its parameters and for linked devices, meters,
 * locations and distributors. ConvertList wraps each row. It can then resolve Descr and Module for
 * the whole list in one batch through LoadNavigationProperties. It always ends with
 * LoadCustomData, which fills Parameters with profile data fetched through the data provider,
 * either grouped by server or keyed by profile id alone. Equality and hashing use IdProfile only,
 * while ToString and ordering use NAME.
 */
using LORROTEC.Suite.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	[Serializable]
	[DataContract]
	public class OpProfile : LORROTEC.Suite.Data.DB.DB_PROFILE, IComparable, IEquatable<OpProfile>, IReferenceType, IOpDescription,IOpChangeState
    {
        /// <summary>
        /// The first five members have explicit values; the rest follow on by the C# enum rule, so
        /// DistributionHierarchy is 5, GasStations 6, AccessHierarchy 7 and OpmeterBilling 8. These
        /// values are the first item of the tuples held in Devices, Meters and Locations.
        /// </summary>
        public enum ProfileSource { Unknown = 0, Device = 1, Meter = 2, Location = 3, Distributor = 4, DistributionHierarchy, GasStations, AccessHierarchy, OpmeterBilling }

        /// <summary>
        /// The backing fields of Descr and Module carry DataMember, so data-contract serialization
        /// carries the referenced objects themselves and not just their ids.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;

        [DataMember]
        private OpModule _Module;

        /// <summary>
        /// Principal Key for PROFILE Profile table. 
        /// </summary>
        [XmlIgnore]
        public Int32 IdProfile
        {
            get { return this.ID_PROFILE; }
            set { this.ID_PROFILE = value; }
        }

        /// <summary>
        /// Profile name
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get { return this.NAME; }
            set { this.NAME = value; }
        }

        /// <summary>
        /// Foreign Key for description
        /// </summary>
        [XmlIgnore]
        public Nullable<Int64> IdDescr
        {
            get { return this.ID_DESCR; }
            set { this.ID_DESCR = value; }
        }

        /// <summary>
        /// Foreign Key for module
        /// </summary>
        [XmlIgnore]
        public Nullable<Int32> IdModule
        {
            get { return this.ID_MODULE; }
            set { this.ID_MODULE = value; }
        }

        /// <summary>
        /// Reference to OpDescr object
        /// </summary>
        public OpDescr Descr
        {
            get { return this._Descr; }
            set 
            {
                this._Descr = value;
                // Assigning null sets ID_DESCR to null, because default(Int64?) is null, not zero.
                // A non-null object passes on its own ID_DESCR, so the foreign key always follows
                // the referenced object.
                this.ID_DESCR = (value == null ? default(Int64?) : value.ID_DESCR);
            }
        }

        /// <summary>
        /// Reference to Module object
        /// </summary>
        public OpModule Module {
            get { return this._Module; }
            set
            {
                this._Module = value;
                // Same rule as Descr: null clears ID_MODULE to null, otherwise the module's
                // ID_MODULE is copied into this row.
                this.ID_MODULE = (value == null ? default(Int32?) : value.ID_MODULE);
            }
        }

        /// <summary>
        /// List of profile parameters related to the profile.
        /// </summary>
        [DataMember()]
        public OpDataList<OpProfileData> Parameters { get; set; }

        /// <summary>
        /// Contains references to devices linked to the profile.
        /// </summary>
        [XmlIgnore]
        public Dictionary<OpDevice, System.Tuple<ProfileSource, object>> Devices { get; set; }

        /// <summary>
        /// Contains references to meters linked to the profile.
        /// </summary>
        [XmlIgnore]
        public Dictionary<OpMeter, System.Tuple<ProfileSource, object>> Meters { get; set; }

        /// <summary>
        /// Contains references to locations linked to the profile.
        /// </summary>
        [XmlIgnore]
        public Dictionary<OpLocation, System.Tuple<ProfileSource, object>> Locations { get; set; }

        /// <summary>
        /// Contains references to distributors linked to the profile.
        /// </summary>
        [XmlIgnore]
        public Dictionary<Int32, OpDistributor> Distributors { get; set; }

        /// <summary>
        /// Op Change State.
        /// </summary>
        [DataMember()]
        public OpChangeState OpState { get; set; }

        public OpProfile()
		{
            // The collections are created here so that LoadCustomData and callers can add to them
            // without null checks. The clone constructor repeats the same set, and the two must be
            // kept in step.
            this.Parameters = new OpDataList<OpProfileData>();
            this.Devices = new Dictionary<OpDevice, System.Tuple<ProfileSource, object>>();
            this.Meters = new Dictionary<OpMeter, System.Tuple<ProfileSource, object>>();
            this.Locations = new Dictionary<OpLocation, System.Tuple<ProfileSource, object>>();
            this.Distributors = new Dictionary<int, OpDistributor>();
        }

        /// <summary>
        /// Hands the row to the base DB_PROFILE constructor, then starts with the same empty
        /// collections as the parameterless constructor; nothing from the row fills them.
        /// </summary>
        public OpProfile(LORROTEC.Suite.Data.DB.DB_PROFILE clone) : base (clone)
		{
            this.Parameters = new OpDataList<OpProfileData>();
            this.Devices = new Dictionary<OpDevice, System.Tuple<ProfileSource, object>>();
            this.Meters = new Dictionary<OpMeter, System.Tuple<ProfileSource, object>>();
            this.Locations = new Dictionary<OpLocation, System.Tuple<ProfileSource, object>>();
            this.Distributors = new Dictionary<int, OpDistributor>();
        }

        /// <summary>
        /// Returns NAME through GetDescription, so the result is null when the profile has no name;
        /// CompareTo relies on this.
        /// </summary>
        public override string ToString()
        {
            return this.GetDescription();
        }

        #region Data Converters
        /// <summary>
        /// Converts a DB_PROFILE array an OpProfile list.
        /// Uses the default values from Profile.
        /// </summary>
        /// <param name="list">DB_PROFILE array.</param>
        /// <param name="dataProvider">Data Provider to be used.</param>
        public static System.Collections.Generic.List<OpProfile> ConvertList(LORROTEC.Suite.Data.DB.DB_PROFILE[] db_objects, IDataProvider dataProvider)
        {
            // The short overload resolves Descr and Module but passes useDBCollector as false to
            // LoadCustomData.
            return ConvertList(db_objects, dataProvider, true, false);
        }

        /// <summary>
        /// Converts a DB_PROFILE array an OpProfile list.
        /// </summary>
        /// <param name="list">DB_PROFILE array.</param>
        /// <param name="dataProvider">Data Provider to be used.</param>
        /// <param name="loadNavigationProperties">Determines if the navigation properties sholud be preloaded.</param>
        /// <param name="useDBCollector">Determines if the DB collector should be used when loading the custom data.</param>
        public static System.Collections.Generic.List<OpProfile> ConvertList(LORROTEC.Suite.Data.DB.DB_PROFILE[] db_objects, 
            IDataProvider dataProvider, bool loadNavigationProperties, bool useDBCollector = false)
        {
            // db_objects must not be null, since its Length is read directly. An empty array
            // yields an empty list, and both loaders then do nothing.
            System.Collections.Generic.List<OpProfile> ret = new System.Collections.Generic.List<OpProfile>(db_objects.Length);

            db_objects.ToList().ForEach(db_object => ret.Add(new OpProfile(db_object)));

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }

            // Runs whatever loadNavigationProperties is, so a non-empty list always has its
            // parameters queried.
            LoadCustomData(ref ret, dataProvider, useDBCollector);

            return ret;
        }

        /// <summary>
        /// Loads the navigation properties for a list of OpProfile.
        /// </summary>
        /// <param name="list">List of OpProfile to load data for.</param>
        /// <param name="dataProvider">Data Provider.</param>
        public static void LoadNavigationProperties(ref System.Collections.Generic.List<OpProfile> list, IDataProvider dataProvider)
        {
            // A null or empty list makes this method a no-op.
            if (list != null && list.Count > 0)
            {
                #region List of referenced objects to load

                //Load all objects into dictionary.
                var descriptions = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DESCR);
                // Like the descriptions above, module ids are collected distinct from the profiles
                // that have one, so each call fetches the whole list at once. The result is keyed
                // by id for the assignment loop below.
                var modules = dataProvider.GetModule(list.Where(l => l.ID_MODULE.HasValue).Select(l => l.ID_MODULE.Value).Distinct().ToArray()).ToDictionary(l => l.ID_MODULE);

                #endregion

                #region Assign Objects to Items

                //Assign objects to list.
                foreach (OpProfile profile in list)
                {
                    // Only profiles whose foreign key has a value are looked up, so the setter is
                    // never invoked for the others and their reference stays as it was.
                    if(profile.ID_DESCR.HasValue)
                        profile.Descr = descriptions.TryGetValue(profile.ID_DESCR.Value);

                    if (profile.ID_MODULE.HasValue)
                        profile.Module = modules.TryGetValue(profile.ID_MODULE.Value);
                }

                #endregion
            }
        }

        /// <summary>
        /// Loads the custom data for a List of OpProfile.
        /// </summary>
        /// <param name="list">List of OpProfile to load data for.</param>
        /// <param name="dataProvider">Data Provider.</param>
        /// <param name="useDBCollector">Determines if the profile data that need to be loaded should be collected onlty from the default database.</param>
        private static void LoadCustomData(ref System.Collections.Generic.List<OpProfile> list, IDataProvider dataProvider, bool useDBCollector = false)
        {
            // Unlike LoadNavigationProperties, this reads list.Count without a null check, so the
            // list must not be null; ConvertList always passes a created list.
            if (list.Count > 0)
            {
                // The provider's answer is three-way: true takes the collector branch, false takes
                // the direct branch, and null skips loading, so Parameters stay empty.
                bool? useDB = dataProvider.IsDBCollectorEnabled(useDBCollector, true);

                System.Collections.Generic.List<OpProfileData> tmpList = new System.Collections.Generic.List<OpProfileData>();
                if (useDB.HasValue && useDB.Value)
                {

                    // When IProfileDataTypes has entries, the query is limited to those data
                    // types; otherwise null is passed for the type argument.
                    if (dataProvider.IProfileDataTypes != null && dataProvider.IProfileDataTypes.Count > 0)
                    {
                        // The collector branch passes autoTransaction false, ReadUncommitted,
                        // timeout 0, and forwards useDBCollector.
                        tmpList = dataProvider.GetProfileDataFilter(true, false, null, list.Select(p => p.IdProfile).ToArray(), dataProvider.IProfileDataTypes.ToArray(),
                            null, null, null, false, System.Data.IsolationLevel.ReadUncommitted, 0, useDBCollector);
                    }
                    else
                    {
                        tmpList = dataProvider.GetProfileDataFilter(true, false, null, list.Select(p => p.IdProfile).ToArray(), null,
                            null, null, null, false, System.Data.IsolationLevel.ReadUncommitted, 0, useDBCollector);
                    }

                    if (tmpList != null && tmpList.Count > 0)
                    {
                        // Profiles are indexed first by server id and then by IdProfile, with key
                        // 0 for profiles without ID_SERVER. For example, a profile with server 3
                        // and id 10 goes to profilesDict[3][10], and one with no server and id 10
                        // goes to profilesDict[0][10].
                        System.Collections.Generic.Dictionary<Int32, System.Collections.Generic.Dictionary<int, OpProfile>> profilesDict = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, OpProfile>>();
                        profilesDict.Add(0, new System.Collections.Generic.Dictionary<Int32, OpProfile>());
                        list.Where(p=> p.ID_SERVER.HasValue).Select(p => p.ID_SERVER.Value).Distinct().ToList().ForEach(p => profilesDict.Add(p, new System.Collections.Generic.Dictionary<Int32, OpProfile>()));

                        foreach (OpProfile profile in list)
                        {
                            if (profile.ID_SERVER.HasValue)
                                profilesDict[profile.ID_SERVER.Value].Add(profile.IdProfile, profile);
                            else
                                profilesDict[0].Add(profile.IdProfile, profile);
                        }
                        // Each data row is routed by its own ID_SERVER and IdProfile. A row naming
                        // a server or profile missing from the index makes the indexer throw
                        // KeyNotFoundException.
                        foreach (OpProfileData t in tmpList)
                        {
                            if (t.ID_SERVER.HasValue)
                                profilesDict[t.ID_SERVER.Value][t.IdProfile].Parameters.Add(t);
                            else
                                profilesDict[0][t.IdProfile].Parameters.Add(t);
                        }
                    }
                }
                else if (useDB.HasValue && !useDB.Value)
                {
                    // The direct branch passes autoTransaction true, Serializable isolation,
                    // timeout 0 and useDBCollector false.
                    if (dataProvider.IProfileDataTypes != null && dataProvider.IProfileDataTypes.Count > 0)
                    {
                        tmpList = dataProvider.GetProfileDataFilter(true, false, null, list.Select(p => p.IdProfile).ToArray(), dataProvider.IProfileDataTypes.ToArray(),
                            null, null, null, true, System.Data.IsolationLevel.Serializable, 0, false);
                    }
                    else
                    {
                        tmpList = dataProvider.GetProfileDataFilter(true, false, null, list.Select(p => p.IdProfile).ToArray(), null,
                            null, null, null, true, System.Data.IsolationLevel.Serializable, 0, false);
                    }

                    if (tmpList != null && tmpList.Count > 0)
                    {
                        // Keyed by IdProfile alone, so two profiles in the list with the same
                        // IdProfile make ToDictionary throw ArgumentException.
                        System.Collections.Generic.Dictionary<Int32, OpProfile> profilesDict = list.ToDictionary(l => l.IdProfile);

                        // Appends each row to its profile's Parameters. A row whose IdProfile is
                        // not in the list throws KeyNotFoundException.
                        tmpList.ForEach(w => profilesDict[w.IdProfile].Parameters.Add(w));
                    }
                }
            }
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by NAME through ToString, using String.CompareTo, which is culture-sensitive. It
        /// returns 0 when this name is null or obj is not an OpProfile, so those cases sort as
        /// equal. "Alpha" against "Beta" gives a negative result, and a non-null name against a
        /// null one gives 1.
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            if (obj is OpProfile)
            {
                return (this.ToString() == null) ? 0 : this.ToString().CompareTo((obj as OpProfile).ToString());
            }
            return 0;
        }
        #endregion
        #region IEquatable Members
        /// <summary>
        /// Only IdProfile is compared, and ID_SERVER is ignored, so profiles from different servers
        /// that share an id are equal.
        /// </summary>
        public Boolean Equals(OpProfile other)
        {
            if (other == null)
                return false;

            return this.IdProfile.Equals(other.IdProfile);
        }
		#endregion

		#region IReferenceType Members

		/// <summary>
		/// Returns IdProfile boxed as the key under which this profile is referenced.
		/// </summary>
		public object GetReferenceKey()
		{
			return this.IdProfile;
		}

		public object GetReferenceValue()
		{
			return this;
		}

        /// <summary>
        /// Tags the object as a PROFILE reference, alongside the key and value methods above.
        /// </summary>
        public Suite.Common.Enums.ReferenceType GetReferenceType()
		{
			return LORROTEC.Suite.Common.Enums.ReferenceType.PROFILE;
		}

		#endregion
        #region IOpDescription Members

        /// <summary>
        /// Returns the description for a specific culture.
        /// </summary>
        /// <param name="cultureInfo">The culture for which the description is required.</param>
        /// <returns>The string description of the object according to the given culture.</returns>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            // cultureInfo is ignored, and NAME is returned unchanged, including null.
            return this.NAME;
        }

        #endregion
        #region Object and Operators overloading

        /// <summary>
        /// Any argument that is not an OpProfile, including null, falls back to the base Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpProfile)
                return this.IdProfile == ((OpProfile)obj).IdProfile;
            else
                return base.Equals(obj);
        }
        /// <summary>
        /// Two nulls are equal and a null left with a non-null right is not. Otherwise
        /// Equals(OpProfile) decides, which returns false for a null right.
        /// </summary>
        public static bool operator ==(OpProfile left, OpProfile right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);

            return left.Equals(right);
        }

        /// <summary>
        /// Mirrors operator ==: a null left is unequal only to a non-null right, otherwise the
        /// result is the negated Equals.
        /// </summary>
        public static bool operator !=(OpProfile left, OpProfile right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);

            return !left.Equals(right);
        }

        /// <summary>
        /// The hash uses IdProfile alone, matching Equals, so OpProfile objects hash consistently
        /// as dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdProfile.GetHashCode();
        }
        #endregion
    }
}
