/*
 * Wraps one DATA record as a business object: typed properties read and write the inherited record
 * fields, and the DataType link is filled from an IDataProvider when lists are converted,
 * references are assigned or a clone is made. OpState starts as New for objects built in code and
 * as Loaded for objects built from a record, and Clone and Copy carry it over from the source.
 * Equality, hashing and the == operators use IdData alone, while ordering compares ToString text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// One typed value of a device, meter or location (DATA row), kept in the owner DataList. STATUS holds the DataStatus flags.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpData : DB_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpData>
    {
        #region Properties

        [XmlIgnore]
        public long IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }
        [XmlIgnore]
        public object Value { get { return VALUE; } set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); } }
        [XmlIgnore]
        public int Index { get { return INDEX_NBR; } set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); } }
        [XmlIgnore]
        public long? IdLocation { get { return ID_LOCATION; } set { ID_LOCATION = value; } }
        [XmlIgnore]
        public long? IdMeter { get { return ID_METER; } set { ID_METER = value; } }
        [XmlIgnore]
        public long? SerialNbr { get { return SERIAL_NBR; } set { SERIAL_NBR = value; } }
        [XmlIgnore]
        public int IndexNbr { get { return INDEX_NBR; } set { INDEX_NBR = value; } }
        [XmlIgnore]
        public int Status { get { return STATUS; } set { STATUS = value; } }
        [XmlIgnore]
        public DataStatus DataStatus { get { return (DataStatus)STATUS; } set { STATUS = (int)value; } }

        [DataMember]
        private OpDataType _DataType;
        /// <summary>
        /// Assigning a data type also sets ID_DATA_TYPE (0 for null).
        /// </summary>
        [XmlIgnore]
        public OpDataType DataType { get { return _DataType; } set { _DataType = value; ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE; } }
        /// <summary>
        /// Null whenever DataType is null, for example after ConvertList with
        /// loadNavigationProperties false.
        /// </summary>
        public OpUnit Unit { get { return DataType?.Unit; } }

        #endregion Properties

        #region IOpData Members

        [XmlIgnore]
        public long IdData { get { return ID_DATA; } set { ID_DATA = value; } }

        [XmlIgnore]
        public object ReferencedObject { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion IOpData Members

        #region Constructors

        /// <summary>
        /// Instances created in code start as New.
        /// </summary>
        public OpData()
        {
            OpState = OpChangeState.New;
        }

        /// <summary>
        /// Instances built from a record start as Loaded.
        /// </summary>
        public OpData(DB_DATA clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // Built from IdData alone, so CompareTo orders instances by this text.
            return "Data [" + IdData.ToString() + "]";
        }

        public static List<OpData> ConvertList(DB_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// With loadNavigationProperties false, DataType stays null.
        /// </summary>
        public static List<OpData> ConvertList(DB_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // list must not be null, because its Length is read first; an empty array gives an
            // empty list. Each record becomes a Loaded OpData, kept in input order.
            List<OpData> ret = new List<OpData>(list.Length);
            foreach (DB_DATA item in list)
            {
                OpData data = new OpData(item);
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

        public void AssignReferences(IDataProvider dataProvider)
        {
            // dataProvider is used without a null check, so it must not be null; when the lookup
            // returns null, the current DataType and ID_DATA_TYPE stay as they are.
            OpDataType dataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
            if (dataType != null)
                this.DataType = dataType;
        }

        /// <summary>
        /// The clone keeps the state of the source; with a provider its DataType is looked up again.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpData clone = new OpData();
            clone.IdData = this.IdData;
            // Order matters: this sets ID_DATA_TYPE, then the DataType setter below overwrites it
            // with that type's own id, and a provider lookup may replace both. For example, a
            // source with IdDataType 7 and no DataType and no provider leaves 7 in the clone.
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.Value = this.Value;
            clone.ID_LOCATION = this.ID_LOCATION;
            clone.ID_METER = this.ID_METER;
            clone.SERIAL_NBR = this.SERIAL_NBR;
            clone.STATUS = this.STATUS;
            if (this.DataType != null)
                clone.DataType = this.DataType;
            if (dataProvider != null)
                clone.AssignReferences(dataProvider);
            // Set last, so the clone reports the source's state rather than the New given by the
            // parameterless constructor or anything the setters above did.
            clone.OpState = this.OpState;
            return clone;
        }

        /// <summary>
        /// Copies the values (and, with includeNavigationProperties, the data type) of toCopy.
        /// </summary>
        public void Copy(OpData toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
                return;
            // DataType is assigned before the raw id, so ID_DATA_TYPE ends as toCopy.ID_DATA_TYPE;
            // without navigation properties the existing DataType object is kept.
            if (includeNavigationProperties && toCopy.DataType != null)
                this.DataType = toCopy.DataType;
            this.IdData = toCopy.IdData;
            this.ID_DATA_TYPE = toCopy.ID_DATA_TYPE;
            this.INDEX_NBR = toCopy.INDEX_NBR;
            this.VALUE = toCopy.VALUE;
            this.ID_LOCATION = toCopy.ID_LOCATION;
            this.ID_METER = toCopy.ID_METER;
            this.SERIAL_NBR = toCopy.SERIAL_NBR;
            this.STATUS = toCopy.STATUS;
            this.OpState = toCopy.OpState;
        }

        public int CompareTo(object obj)
        {
            // Compares text, so ids sort as strings: "Data [12]" comes before "Data [3]" because
            // '1' precedes '3'. A null argument or one that is not an OpData yields 0.
            if (obj is OpData)
                return ToString() != null ? ToString().CompareTo((obj as OpData).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpData other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Identity is IdData only: two objects with the same id are equal whatever their
            // values, and two unsaved objects that both have id 0 are equal too.
            return this.IdData.Equals(other.IdData);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpData)
                return Equals((obj as OpData));
            return base.Equals(obj);
        }

        public static bool operator ==(OpData left, OpData right)
        {
            // Two null operands are equal; a null left operand against a non-null right one is
            // not.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpData left, OpData right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing IdData, so IdData must not change while the object is in a
            // hash-based collection.
            return this.IdData.GetHashCode();
        }

        #endregion Methods
    }
}
