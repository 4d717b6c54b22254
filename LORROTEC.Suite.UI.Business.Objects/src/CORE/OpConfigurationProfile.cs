/*
 * Wraps a DB_CONFIGURATION_PROFILE row as a business object. Its primitive properties pass
 * straight through to the base columns, and each navigation property stores the related object and
 * copies that object's ID into the matching column. ConvertList turns an array of rows into
 * profiles and fetches each profile's data list with its own provider query. It can then
 * batch-load the related type, distributor, description and creating operator. Equals, the == and
 * != operators and GetHashCode compare the profile ID alone, while ToString and CompareTo use
 * NAME.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [DataContract()]
    public partial class OpConfigurationProfile : DB_CONFIGURATION_PROFILE, IComparable, IEquatable<OpConfigurationProfile>, IReferenceType, IOpDescription, IOpChangeState, IOpObject<OpConfigurationProfileData>
    {
        #region "  Primary  primitive  Properties  "
        /// <summary>
        /// Primary key.
        /// </summary>
        [XmlIgnore()]
        public long IdConfigurationProfile
        {
            get { return base.ID_CONFIGURATION_PROFILE; }
            set { base.ID_CONFIGURATION_PROFILE = value; }
        }
        [XmlIgnore()]
        public int IdConfigurationProfileType
        {
            get { return base.ID_CONFIGURATION_PROFILE_TYPE; }
            // Writing this ID directly leaves ConfigurationProfileType untouched, so the ID and
            // the cached object can disagree until the navigation property is assigned again.
            set { base.ID_CONFIGURATION_PROFILE_TYPE = value; }
        }
        [XmlIgnore()]
        public int IdDistributor
        {
            get { return base.ID_DISTRIBUTOR; }
            set { base.ID_DISTRIBUTOR = value; }
        }
        [XmlIgnore()]
        public string Name
        {
            get { return base.NAME; }
            set { base.NAME = value; }
        }
        [XmlIgnore()]
        public long? IdDescr
        {
            get { return base.ID_DESCR; }
            set { base.ID_DESCR = value; }
        }
        [XmlIgnore()]
        public int IdOperatorCreated
        {
            get { return base.ID_OPERATOR_CREATED; }
            set { base.ID_OPERATOR_CREATED = value; }
        }
        [XmlIgnore()]
        public DateTime CreatedTime
        {
            get { return base.CREATED_TIME; }
            set { base.CREATED_TIME = value; }
        }

        #endregion
        #region  "  Primary  navigation  Properties  "
        /// <summary>
        /// Primary navigation property.
        /// </summary>
        [DataMember()]
        private OpConfigurationProfileType _ConfigurationProfileType;
        /// <summary>
        /// Primary navigation property.
        /// </summary>
        [XmlIgnore()]
        public OpConfigurationProfileType ConfigurationProfileType
        {
            get { return this._ConfigurationProfileType; }
            set
            {
                this._ConfigurationProfileType = value;
                // Keeps the foreign key in step with the object: assigning null stores 0, and any
                // other type copies its own ID.
                this.ID_CONFIGURATION_PROFILE_TYPE = value == default(OpConfigurationProfileType) ? 0 : value.ID_CONFIGURATION_PROFILE_TYPE;
            }
        }
        /// <summary>
        /// Primary navigation property.
        /// </summary>
        [DataMember()]
        private OpDistributor _Distributor;
        /// <summary>
        /// Primary navigation property.
        /// </summary>
        [XmlIgnore()]
        public OpDistributor Distributor
        {
            get { return this._Distributor; }
            set
            {
                this._Distributor = value;
                // Null stores 0 in ID_DISTRIBUTOR; any other distributor copies its ID.
                this.ID_DISTRIBUTOR = value == default(OpDistributor) ? 0 : value.ID_DISTRIBUTOR;
            }
        }
        /// <summary>
        /// Primary navigation property.
        /// </summary>
        [DataMember()]
        private OpDescr _Descr;
        /// <summary>
        /// Primary navigation property.
        /// </summary>
        [XmlIgnore()]
        public OpDescr Descr
        {
            get { return this._Descr; }
            set
            {
                this._Descr = value;
                // Unlike the other keys this column is nullable, so clearing Descr stores null
                // rather than 0.
                this.ID_DESCR = value == default(OpDescr) ? new long?() : value.ID_DESCR;
            }
        }
        /// <summary>
        /// Primary navigation property.
        /// </summary>
        [DataMember()]
        private OpOperator _OperatorCreated;
        /// <summary>
        /// Primary navigation property.
        /// </summary>
        [XmlIgnore()]
        public OpOperator OperatorCreated
        {
            get { return this._OperatorCreated; }
            set
            {
                this._OperatorCreated = value;
                // The operator's ID_OPERATOR is copied into ID_OPERATOR_CREATED; null stores 0.
                this.ID_OPERATOR_CREATED = value == default(OpOperator) ? 0 : value.ID_OPERATOR;
            }
        }
        #endregion
        #region  "  Constructors  "
        public OpConfigurationProfile()
            : base()
        {
            // Starting with empty collections lets the accessor properties and FunctionList be
            // used before any data is loaded.
            DataList = new OpDataList<OpConfigurationProfileData>();
            FunctionList = new List<OpConfigurationProfileFunction>();
        }

        public OpConfigurationProfile(DB_CONFIGURATION_PROFILE clone)
            : base(clone)
        {
            // Whatever the row carries, DataList and FunctionList start empty here; ConvertList
            // fills DataList afterwards.
            DataList = new OpDataList<OpConfigurationProfileData>();
            FunctionList = new List<OpConfigurationProfileFunction>();
        }
        #endregion
        #region  "   Overrides  "
        public override string ToString()
        {
            // Returns NAME through GetDescription, so the result can be null.
            return GetDescription();
        }
        public static List<OpConfigurationProfile> ConvertList(DB_CONFIGURATION_PROFILE[] db_objects, IDataProvider dataProvider)
        {
            // This overload always loads navigation properties.
            return OpConfigurationProfile.ConvertList(db_objects, dataProvider, true);
        }
        #endregion
        #region "   Conversions  and Custom Methods    "
        public static List<OpConfigurationProfile> ConvertList(DB_CONFIGURATION_PROFILE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {

            // db_objects must not be null. The result keeps the input order and holds one profile
            // per row.
            List<OpConfigurationProfile> ret = new List<OpConfigurationProfile>(db_objects.Length);
            db_objects.ToList().ForEach(db_object =>
            {
                OpConfigurationProfile op_configuration_profile = new OpConfigurationProfile(db_object);
                // Runs one data query per profile, passing only this profile's ID, so converting N
                // rows issues N data queries before the batched navigation queries.
                op_configuration_profile.DataList = dataProvider.GetConfigurationProfileDataFilter(true, false, null, new long[] { op_configuration_profile.IdConfigurationProfile})
                .ToOpDataList(); // Load Data's Collection Property
                ret.Add(op_configuration_profile);
            });
            if (loadNavigationProperties)
            {
                // Skipping this leaves all four navigation properties null while the ID columns
                // keep their stored values.
                LoadNavigationProperties(ref ret, dataProvider);
            }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }


        public static void LoadNavigationProperties(ref List<OpConfigurationProfile> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Each related set is fetched with one query over the distinct IDs in the list.
                // For example, ten profiles sharing two types issue one type query for two IDs.
                // ToDictionary throws if the provider returns two objects with the same key.
                Dictionary<int, OpConfigurationProfileType> idConfigurationProfileType2ConfigurationProfileType = dataProvider.GetConfigurationProfileType(list.Select(l => l.ID_CONFIGURATION_PROFILE_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_CONFIGURATION_PROFILE_TYPE);
                Dictionary<int, OpDistributor> idDistributor2Distributor = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray()).ToDictionary(l => l.ID_DISTRIBUTOR);
                // Only profiles that have a description ID contribute IDs to this query.
                Dictionary<long, OpDescr> idDescr2Descr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DESCR);
                Dictionary<int, OpOperator> idOperator2Operator = dataProvider.GetOperator(list.Select(l => l.ID_OPERATOR_CREATED).Distinct().ToArray()).ToDictionary(l => l.ID_OPERATOR);
                foreach (OpConfigurationProfile profile in list)
                {
                    // Assigning through the setters also rewrites the ID columns, so if a lookup
                    // yields null the matching ID becomes 0.
                    profile.ConfigurationProfileType = idConfigurationProfileType2ConfigurationProfileType.TryGetValue(profile.ID_CONFIGURATION_PROFILE_TYPE);
                    profile.Distributor = idDistributor2Distributor.TryGetValue(profile.ID_DISTRIBUTOR);
                    profile.OperatorCreated = idOperator2Operator.TryGetValue(profile.IdOperatorCreated);
                    // Profiles without a description ID are skipped here, leaving both Descr and
                    // ID_DESCR null.
                    if (profile.ID_DESCR.HasValue) profile.Descr = idDescr2Descr.TryGetValue(profile.ID_DESCR.Value);
                }


            }
        }

        static void LoadCustomData(ref List<OpConfigurationProfile> list, IDataProvider dataProvider)
        {
        }
        #endregion
        #region "   IComparable  Impelemantation  "
        public int CompareTo(object obj)
        {

            // Any object that is not a profile, including null, compares as equal (0).
            if (obj is OpConfigurationProfile)
            {
                // Orders by NAME using the current culture's string comparison. When this NAME is
                // null the result is 0; when the other profile's NAME is null, this one sorts
                // after it.
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpConfigurationProfile).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }
        #endregion
        #region "   IEquatable<OpConfigurationProfile>  Impelemantation  "
        public bool Equals(OpConfigurationProfile other)
        {
            // The null check goes through the overloaded ==. For a non-null other, that operator
            // calls other.Equals(null), whose own check sees a null left side and returns false,
            // so the recursion stops after one step.
            if (other == default(OpConfigurationProfile)) return false;
            else return this.IdConfigurationProfile.Equals(other.IdConfigurationProfile);
        }
        #endregion
        #region "  IReferenceType impelemantation  "

        public object GetReferenceKey()
        {
            // The key is the profile ID boxed as a long.
            return this.IdConfigurationProfile;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OpConfigurationProfile;
        }
        #endregion
        #region "  IOpDescription  impelemantation  "

        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            // cultureInfo is not used; the description is always NAME.
            return this.NAME;
        }
        #endregion
        #region "  IOpChangeState Impelemantation  "
        [DataMember()]
        public OpChangeState OpState { get; set; }

        [XmlIgnore()]
        public object IdObject
        {
            get { return this.IdConfigurationProfile; }
            // The value goes through Convert.ToInt32 before widening to long, so it must fit in
            // the int range or Convert throws.
            set { this.IdConfigurationProfile = Convert.ToInt32(value); }
        }
        #endregion
        #region  "  IOpObject  Impelemantation  "
        /// <summary>
        /// List of data linked with the configuration profile.
        /// </summary>
        [DataMember]
        public OpDataList<OpConfigurationProfileData> DataList { get; set; }
        #endregion

        public string CustomFormatString { get; set; }

        #region "   System.Object  "
        /// <summary>
        /// Tests whether an instance of <see cref="OpConfigurationProfile"/> is equal to
        /// another object.
        /// </summary>
        /// <param name="obj">The <see cref="OpConfigurationProfile"/> to test for equality.</param>
        /// <returns><code>True</code> the 
        /// objects are the  same.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Two profiles are equal when their IDs match, even if their names or data differ.
            // Objects that are not profiles fall back to the base comparison.
            if (obj is OpConfigurationProfile)
            {
                return this.IdConfigurationProfile == (obj as OpConfigurationProfile).IdConfigurationProfile;
            }
            else return base.Equals(obj);
        }
        public static Boolean operator ==(OpConfigurationProfile left, OpConfigurationProfile right)
        {
            // Two nulls are equal and null never equals an instance; otherwise
            // Equals(OpConfigurationProfile) decides by ID.
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }
        public static Boolean operator !=(OpConfigurationProfile left, OpConfigurationProfile right)
        {
            if (ReferenceEquals(left, null))
            {
                return !ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }
        /// <summary>
        /// Returns a hash code for a <see cref="OpConfigurationProfile"/>.
        /// </summary>
        /// <returns>The hashCode.</returns>
        public override int GetHashCode()
        {
            // Matches Equals by hashing only the ID. Changing IdConfigurationProfile while the
            // profile sits in a hashed collection makes it unfindable there.
            return this.IdConfigurationProfile.GetHashCode();
        }
        #endregion
    }
}
