/*
 * Wraps one profile data record as a business object: a typed value with an index, linked to a
 * profile by IdProfile and to a data type whose id is kept in ID_DATA_TYPE. ConvertList turns raw
 * records into Loaded instances and, given a provider, resolves each DataType; AssignReferences
 * does the same lookup for a single instance, and Clone reuses it. Value and Index writes go
 * through OpDataUtil with the instance passed in, while Copy and IndexNbr write the fields
 * directly. Identity, ordering and hashing rest on IdData, an alias of IdProfileData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// One typed value (profile data) of its owner, kept in the owner DataList.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpProfileData : DB_PROFILE_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpProfileData>
    {
        #region Properties

        [XmlIgnore]
        public long IdProfileData { get { return ID_PROFILE_DATA; } set { ID_PROFILE_DATA = value; } }
        [XmlIgnore]
        public int IdProfile { get { return ID_PROFILE; } set { ID_PROFILE = value; } }
        [XmlIgnore]
        public long IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }
        /// <summary>
        /// The setter hands the old value, the new value and this instance to
        /// OpDataUtil.SetNewValue and stores whatever it returns.
        /// </summary>
        [XmlIgnore]
        public object Value { get { return VALUE; } set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); } }
        /// <summary>
        /// Index goes through OpDataUtil.SetNewIndex like Value, whereas IndexNbr below writes
        /// INDEX_NBR with no such call.
        /// </summary>
        [XmlIgnore]
        public int Index { get { return INDEX_NBR; } set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); } }
        [XmlIgnore]
        public int IndexNbr { get { return INDEX_NBR; } set { INDEX_NBR = value; } }
        [XmlIgnore]
        public int? IdServer { get { return ID_SERVER; } set { ID_SERVER = value; } }

        /// <summary>
        /// Only this backing field carries the DataMember attribute; the public DataType property
        /// is excluded from XML.
        /// </summary>
        [DataMember]
        private OpDataType _DataType;
        /// <summary>
        /// Assigning a data type also sets ID_DATA_TYPE (0 for null).
        /// </summary>
        [XmlIgnore]
        public OpDataType DataType { get { return _DataType; } set { _DataType = value; ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE; } }

        #endregion Properties

        #region IOpData Members

        /// <summary>
        /// IdData is the IOpData view of IdProfileData; reading or writing either one touches
        /// ID_PROFILE_DATA.
        /// </summary>
        [XmlIgnore]
        public long IdData { get { return IdProfileData; } set { IdProfileData = value; } }

        [XmlIgnore]
        public object ReferencedObject { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion IOpData Members

        #region Constructors

        /// <summary>
        /// Instances created in code start as New.
        /// </summary>
        public OpProfileData()
        {
            OpState = OpChangeState.New;
        }

        /// <summary>
        /// Instances built from a record start as Loaded.
        /// </summary>
        public OpProfileData(DB_PROFILE_DATA clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "ProfileData [" + IdData.ToString() + "]";
        }

        public static List<OpProfileData> ConvertList(DB_PROFILE_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// With loadNavigationProperties false, DataType stays null.
        /// </summary>
        public static List<OpProfileData> ConvertList(DB_PROFILE_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // list must not be null, since its Length is read first; an empty array gives an empty
            // list, and the capacity is set to the array length.
            List<OpProfileData> ret = new List<OpProfileData>(list.Length);
            foreach (DB_PROFILE_DATA item in list)
            {
                OpProfileData data = new OpProfileData(item);
                if (loadNavigationProperties && dataProvider != null)
                {
                    // A type the provider does not know leaves DataType null and keeps the id.
                    OpDataType dataType = dataProvider.GetDataType(item.ID_DATA_TYPE);
                    if (dataType != null)
                        data.DataType = dataType;
                }
                ret.Add(data);
            }
            return ret;
        }

        /// <summary>
        /// dataProvider must not be null; when the provider returns null for the id, the current
        /// DataType is left unchanged.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            OpDataType dataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
            if (dataType != null)
                this.DataType = dataType;
        }

        /// <summary>
        /// The clone keeps the state of the source; with a provider its DataType is looked up again.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            // The parameterless constructor sets New, which is replaced from the source at the
            // end.
            OpProfileData clone = new OpProfileData();
            clone.IdProfileData = this.IdProfileData;
            clone.IdProfile = this.IdProfile;
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.Value = this.Value;
            if (this.DataType != null)
                clone.DataType = this.DataType;
            if (dataProvider != null)
                clone.AssignReferences(dataProvider);
            // Assigned last so the clone ends with the source state whatever the earlier setters
            // did.
            clone.OpState = this.OpState;
            return clone;
        }

        /// <summary>
        /// Copies the values (and, with includeNavigationProperties, the data type) of toCopy.
        /// </summary>
        public void Copy(OpProfileData toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
                return;
            // DataType is set before the raw fields, and ID_DATA_TYPE is then overwritten from
            // toCopy, so the id always matches the source even when its DataType is null.
            if (includeNavigationProperties && toCopy.DataType != null)
                this.DataType = toCopy.DataType;
            this.IdProfileData = toCopy.IdProfileData;
            this.IdProfile = toCopy.IdProfile;
            // Fields are written directly here, so none of these copies pass through OpDataUtil,
            // unlike the Index and Value assignments in Clone.
            this.ID_DATA_TYPE = toCopy.ID_DATA_TYPE;
            this.INDEX_NBR = toCopy.INDEX_NBR;
            this.VALUE = toCopy.VALUE;
            this.OpState = toCopy.OpState;
        }

        /// <summary>
        /// True when this entry belongs to the given profile.
        /// </summary>
        public bool HasProfileData(OpProfile profile)
        {
            return profile != null && this.IdProfile == profile.IdProfile;
        }

        /// <summary>
        /// Sorts on the "ProfileData [id]" text, so id 12 sorts before id 3.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpProfileData)
                return ToString() != null ? ToString().CompareTo((obj as OpProfileData).ToString()) : 0;
            return 0;
        }

        /// <summary>
        /// Only IdData is compared, so two unsaved instances that both still have IdProfileData 0
        /// are equal even with different values.
        /// </summary>
        public bool Equals(OpProfileData other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdData.Equals(other.IdData);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpProfileData)
                return Equals((obj as OpProfileData));
            return base.Equals(obj);
        }

        public static bool operator ==(OpProfileData left, OpProfileData right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpProfileData left, OpProfileData right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.IdData.GetHashCode();
        }

        #endregion Methods
    }
}
