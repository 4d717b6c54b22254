/*
 * Holds one typed value of a fault code over a DB_FAULT_CODE_DATA record, with a change state and
 * an optional link to its OpDataType. ConvertList builds Loaded objects from records and can look
 * up their data types through an IDataProvider. AssignReferences repeats that lookup for one
 * object. Clone sets Index and Value through the setters that call OpDataUtil, whereas Copy writes
 * the raw fields. IdData, the ID_FAULT_CODE_DATA id, drives equality, hashing and ordering.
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
    /// One typed value (fault code data) of its owner, kept in the owner DataList.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpFaultCodeData : DB_FAULT_CODE_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpFaultCodeData>
    {
        #region Properties

        [XmlIgnore]
        public long IdFaultCodeData { get { return ID_FAULT_CODE_DATA; } set { ID_FAULT_CODE_DATA = value; } }
        [XmlIgnore]
        public int IdFaultCode { get { return ID_FAULT_CODE; } set { ID_FAULT_CODE = value; } }
        [XmlIgnore]
        public long IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }
        /// <summary>
        /// Each write hands the old value, the new value and this object to OpDataUtil.SetNewValue
        /// and keeps its result.
        /// </summary>
        [XmlIgnore]
        public object Value { get { return VALUE; } set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); } }
        /// <summary>
        /// Index writes go through OpDataUtil.SetNewIndex in the same way as Value writes.
        /// </summary>
        [XmlIgnore]
        public int Index { get { return INDEX_NBR; } set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); } }

        /// <summary>
        /// As a data member, the linked data type object is written by a data contract serializer
        /// along with the row.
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
        /// This is the IOpData alias of ID_FAULT_CODE_DATA, the key for ToString, Equals and
        /// GetHashCode.
        /// </summary>
        [XmlIgnore]
        public long IdData { get { return IdFaultCodeData; } set { IdFaultCodeData = value; } }

        /// <summary>
        /// A plain holder that neither Clone nor Copy carries over.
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
        public OpFaultCodeData()
        {
            OpState = OpChangeState.New;
        }

        /// <summary>
        /// Instances built from a record start as Loaded.
        /// </summary>
        public OpFaultCodeData(DB_FAULT_CODE_DATA clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "FaultCodeData [" + IdData.ToString() + "]";
        }

        /// <summary>
        /// Equivalent to the three-argument overload with data types loaded.
        /// </summary>
        public static List<OpFaultCodeData> ConvertList(DB_FAULT_CODE_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// With loadNavigationProperties false, DataType stays null.
        /// </summary>
        public static List<OpFaultCodeData> ConvertList(DB_FAULT_CODE_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // The list must not be null, because its Length sizes the result; an empty array gives
            // an empty list in the same order as the input.
            List<OpFaultCodeData> ret = new List<OpFaultCodeData>(list.Length);
            foreach (DB_FAULT_CODE_DATA item in list)
            {
                // The record constructor marks each item Loaded.
                OpFaultCodeData data = new OpFaultCodeData(item);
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
        /// DataType changes only when the provider returns a type for ID_DATA_TYPE; otherwise the
        /// object is left as it was.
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
            OpFaultCodeData clone = new OpFaultCodeData();
            // Ids are copied first; an existing source DataType then sets ID_DATA_TYPE again from
            // that type's id.
            clone.IdFaultCodeData = this.IdFaultCodeData;
            clone.IdFaultCode = this.IdFaultCode;
            clone.IdDataType = this.IdDataType;
            // These go through the setters and so through OpDataUtil, unlike in Copy.
            clone.Index = this.Index;
            clone.Value = this.Value;
            if (this.DataType != null)
                clone.DataType = this.DataType;
            if (dataProvider != null)
                clone.AssignReferences(dataProvider);
            // Assigned last so the clone's final state is the source's, whatever the setters above
            // did with the clone.
            clone.OpState = this.OpState;
            return clone;
        }

        /// <summary>
        /// Copies the values (and, with includeNavigationProperties, the data type) of toCopy.
        /// </summary>
        public void Copy(OpFaultCodeData toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            // A null source leaves this object unchanged.
            if (toCopy == null)
                return;
            if (includeNavigationProperties && toCopy.DataType != null)
                this.DataType = toCopy.DataType;
            // The ids are always written, so without navigation properties this object keeps its
            // own DataType beside the source's ID_DATA_TYPE.
            this.IdFaultCodeData = toCopy.IdFaultCodeData;
            this.IdFaultCode = toCopy.IdFaultCode;
            this.ID_DATA_TYPE = toCopy.ID_DATA_TYPE;
            // Raw field writes that skip OpDataUtil.
            this.INDEX_NBR = toCopy.INDEX_NBR;
            this.VALUE = toCopy.VALUE;
            this.OpState = toCopy.OpState;
        }

        /// <summary>
        /// Sorts by the text "FaultCodeData [id]", so 10 sorts before 9 as a string. Any other type
        /// compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpFaultCodeData)
                return ToString() != null ? ToString().CompareTo((obj as OpFaultCodeData).ToString()) : 0;
            return 0;
        }

        /// <summary>
        /// Equal when IdData matches; two unsaved values both at id 0 are equal whatever their
        /// Value.
        /// </summary>
        public bool Equals(OpFaultCodeData other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdData.Equals(other.IdData);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpFaultCodeData)
                return Equals((obj as OpFaultCodeData));
            return base.Equals(obj);
        }

        /// <summary>
        /// A null left side equals only a null right side; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(OpFaultCodeData left, OpFaultCodeData right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpFaultCodeData left, OpFaultCodeData right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The hash follows IdData, as Equals does.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdData.GetHashCode();
        }

        #endregion Methods
    }
}
