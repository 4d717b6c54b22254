/*
 * Holds one typed value of a configuration profile: the profile id, a data type, an index and the
 * value. The Value and Index setters route through OpDataUtil, and the DataType setter keeps
 * ID_DATA_TYPE matched to the object assigned. AssignReferences fetches the data type for
 * ID_DATA_TYPE from an IDataProvider. Clone builds a new instance from this one and Copy pulls
 * another instance's fields into this one. IdData, mapped to ID_CONFIGURATION_PROFILE_DATA, is the
 * sole basis for equality and hashing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// One typed value (configuration profile data) of its owner, kept in the owner DataList.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpConfigurationProfileData : IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpConfigurationProfileData>
    {
        #region Fields

        /// <summary>
        /// These public fields are what DataContract and XmlSerializer write. The wrapping
        /// properties are XmlIgnore, so each value appears only once in XML.
        /// </summary>
        [DataMember]
        public long ID_CONFIGURATION_PROFILE_DATA;
        [DataMember]
        public long ID_CONFIGURATION_PROFILE;
        [DataMember]
        public long ID_DATA_TYPE;
        [DataMember]
        public int INDEX_NBR;
        [DataMember]
        public object VALUE;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public long IdConfigurationProfileData { get { return ID_CONFIGURATION_PROFILE_DATA; } set { ID_CONFIGURATION_PROFILE_DATA = value; } }
        [XmlIgnore]
        public long IdConfigurationProfile { get { return ID_CONFIGURATION_PROFILE; } set { ID_CONFIGURATION_PROFILE = value; } }
        [XmlIgnore]
        public long IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }
        /// <summary>
        /// Value stores the result of OpDataUtil.SetNewValue for the old value, the new value and
        /// this object, rather than the argument itself. Copy bypasses this by writing VALUE
        /// directly.
        /// </summary>
        [XmlIgnore]
        public object Value { get { return VALUE; } set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); } }
        /// <summary>
        /// Index likewise stores what OpDataUtil.SetNewIndex returns.
        /// </summary>
        [XmlIgnore]
        public int Index { get { return INDEX_NBR; } set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); } }

        [DataMember]
        private OpDataType _DataType;
        /// <summary>
        /// Assigning a data type also sets ID_DATA_TYPE (0 for null).
        /// </summary>
        [XmlIgnore]
        public OpDataType DataType { get { return _DataType; } set { _DataType = value; ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE; } }

        #endregion Properties

        #region IOpData Members

        [XmlIgnore]
        public long IdData { get { return IdConfigurationProfileData; } set { IdConfigurationProfileData = value; } }

        /// <summary>
        /// ReferencedObject is left out of serialization and is not copied by Clone or Copy.
        /// </summary>
        [XmlIgnore]
        public object ReferencedObject { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion IOpData Members

        #region Constructors

        /// <summary>
        /// Instances created in code start as New.
        /// </summary>
        public OpConfigurationProfileData()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "ConfigurationProfileData [" + IdData.ToString() + "]";
        }

        /// <summary>
        /// Call this only with a non-null provider, as Clone does. A lookup by ID_DATA_TYPE that
        /// returns null keeps whatever DataType was already set.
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
            OpConfigurationProfileData clone = new OpConfigurationProfileData();
            clone.IdConfigurationProfileData = this.IdConfigurationProfileData;
            clone.IdConfigurationProfile = this.IdConfigurationProfile;
            // The id copied here is replaced by the source DataType's id when that is set.
            // AssignReferences then resolves by the resulting id. Example: a source with
            // IdDataType 7, DataType null, and a provider returning null for 7 leaves the clone
            // with id 7 and no DataType.
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.Value = this.Value;
            if (this.DataType != null)
                clone.DataType = this.DataType;
            if (dataProvider != null)
                clone.AssignReferences(dataProvider);
            // Setting the state last makes the clone match the source's state regardless of what
            // the earlier setters did.
            clone.OpState = this.OpState;
            return clone;
        }

        /// <summary>
        /// Copies the values (and, with includeNavigationProperties, the data type) of toCopy.
        /// </summary>
        public void Copy(OpConfigurationProfileData toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
                return;
            // DataType's setter updates ID_DATA_TYPE, but the next field copy overwrites it with
            // toCopy.ID_DATA_TYPE. The id always ends up as toCopy's, even when the old DataType
            // object is kept.
            if (includeNavigationProperties && toCopy.DataType != null)
                this.DataType = toCopy.DataType;
            this.IdConfigurationProfileData = toCopy.IdConfigurationProfileData;
            this.IdConfigurationProfile = toCopy.IdConfigurationProfile;
            this.ID_DATA_TYPE = toCopy.ID_DATA_TYPE;
            // These fields are written directly, so the OpDataUtil calls in the Index and Value
            // setters do not run.
            this.INDEX_NBR = toCopy.INDEX_NBR;
            this.VALUE = toCopy.VALUE;
            this.OpState = toCopy.OpState;
        }

        public int CompareTo(object obj)
        {
            // Because ToString embeds the id as text, id 100 sorts before id 20. Any other type
            // compares as 0.
            if (obj is OpConfigurationProfileData)
                return ToString() != null ? ToString().CompareTo((obj as OpConfigurationProfileData).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpConfigurationProfileData other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Equality depends only on IdData, so new instances still at the default id 0 all
            // count as equal.
            return this.IdData.Equals(other.IdData);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpConfigurationProfileData)
                return Equals((obj as OpConfigurationProfileData));
            return base.Equals(obj);
        }

        public static bool operator ==(OpConfigurationProfileData left, OpConfigurationProfileData right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpConfigurationProfileData left, OpConfigurationProfileData right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // The hash uses IdData, matching Equals. Changing the id while the object is in a
            // hashed collection leaves it under its old hash.
            return this.IdData.GetHashCode();
        }

        #endregion Methods
    }
}
