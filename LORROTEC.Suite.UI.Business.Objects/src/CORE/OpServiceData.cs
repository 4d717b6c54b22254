/*
 * Holds one typed value of a service: its own id, the owning service id, a data type id, an index
 * and an untyped value, reachable both as public fields and as wrapping properties. The Value and
 * Index setters pass the old value, the new value and this object to OpDataUtil helpers, while
 * Copy writes the fields directly and so skips those helpers. The DataType setter keeps
 * ID_DATA_TYPE in step with the reference, and AssignReferences fills DataType from a provider by
 * that id. Equality, hashing and IdData all rest on ID_SERVICE_DATA, while ordering compares
 * ToString text.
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
    /// One typed value (service data) of its owner, kept in the owner DataList.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpServiceData : IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpServiceData>
    {
        #region Fields

        [DataMember]
        public long ID_SERVICE_DATA;
        [DataMember]
        public int ID_SERVICE;
        [DataMember]
        public long ID_DATA_TYPE;
        [DataMember]
        public int INDEX_NBR;
        [DataMember]
        public object VALUE;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public long IdServiceData { get { return ID_SERVICE_DATA; } set { ID_SERVICE_DATA = value; } }
        [XmlIgnore]
        public int IdService { get { return ID_SERVICE; } set { ID_SERVICE = value; } }
        [XmlIgnore]
        public long IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }
        [XmlIgnore]
        public object Value { get { return VALUE; } set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); } }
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
        public long IdData { get { return IdServiceData; } set { IdServiceData = value; } }

        [XmlIgnore]
        public object ReferencedObject { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion IOpData Members

        #region Constructors

        /// <summary>
        /// Instances created in code start as New.
        /// </summary>
        public OpServiceData()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "ServiceData [" + IdData.ToString() + "]";
        }

        public void AssignReferences(IDataProvider dataProvider)
        {
            // If the provider finds no type for the id, DataType keeps its current reference and
            // ID_DATA_TYPE is left as it was.
            OpDataType dataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
            if (dataType != null)
                this.DataType = dataType;
        }

        /// <summary>
        /// The clone keeps the state of the source; with a provider its DataType is looked up again.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpServiceData clone = new OpServiceData();
            clone.IdServiceData = this.IdServiceData;
            clone.IdService = this.IdService;
            clone.IdDataType = this.IdDataType;
            // Index and Value go through the property setters, so the OpDataUtil helpers run with
            // the clone as owner.
            clone.Index = this.Index;
            clone.Value = this.Value;
            // The DataType setter rewrites ID_DATA_TYPE from the type's own id, replacing the
            // value copied just above.
            if (this.DataType != null)
                clone.DataType = this.DataType;
            if (dataProvider != null)
                clone.AssignReferences(dataProvider);
            // OpState is set after every setter has run, so the clone ends in the source's state
            // whatever the earlier assignments did.
            clone.OpState = this.OpState;
            return clone;
        }

        /// <summary>
        /// Copies the values (and, with includeNavigationProperties, the data type) of toCopy.
        /// </summary>
        public void Copy(OpServiceData toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
                return;
            if (includeNavigationProperties && toCopy.DataType != null)
                this.DataType = toCopy.DataType;
            this.IdServiceData = toCopy.IdServiceData;
            this.IdService = toCopy.IdService;
            // Assigned after the DataType setter, so the id always ends up as toCopy.ID_DATA_TYPE,
            // even if the copied type carries another id.
            this.ID_DATA_TYPE = toCopy.ID_DATA_TYPE;
            // Index and value are written to the fields directly, so unlike the Clone method no
            // OpDataUtil helper is called.
            this.INDEX_NBR = toCopy.INDEX_NBR;
            this.VALUE = toCopy.VALUE;
            this.OpState = toCopy.OpState;
        }

        public int CompareTo(object obj)
        {
            if (obj is OpServiceData)
                return ToString() != null ? ToString().CompareTo((obj as OpServiceData).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpServiceData other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Identity is the id alone, so two new objects that both still have id 0 count as
            // equal.
            return this.IdData.Equals(other.IdData);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpServiceData)
                return Equals((obj as OpServiceData));
            // The class derives from object, so any other type falls back to reference equality
            // and gives false.
            return base.Equals(obj);
        }

        public static bool operator ==(OpServiceData left, OpServiceData right)
        {
            // ReferenceEquals is used so the null checks do not call this operator again.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpServiceData left, OpServiceData right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // The hash follows IdData, so changing the id while the object is in a hash set or
            // dictionary loses it there.
            return this.IdData.GetHashCode();
        }

        #endregion Methods
    }
}
