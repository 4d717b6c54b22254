/*
 * Wraps a TASK_DATA record holding one value of a task, with a data type id, an index, a change
 * state and, optionally, the resolved OpDataType. ConvertList turns records into Loaded objects
 * and, when asked and given a provider, looks up each DataType. AssignReferences performs the same
 * lookup for one object, while Clone and Copy reproduce an existing one. Equality and hashing use
 * IdData, which is the TASK_DATA id, so the task, type, index and value play no part.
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
    /// One typed value of a task (TASK_DATA row), kept in the task DataList.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTaskData : DB_TASK_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpTaskData>
    {
        #region Properties

        [XmlIgnore]
        public long IdTaskData { get { return ID_TASK_DATA; } set { ID_TASK_DATA = value; } }
        [XmlIgnore]
        public int IdTask { get { return ID_TASK; } set { ID_TASK = value; } }
        [XmlIgnore]
        public long IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }
        /// <summary>
        /// Writes pass through OpDataUtil.SetNewValue with the old value, the new one and this
        /// object, and the field takes whatever it returns; reads give the raw field.
        /// </summary>
        [XmlIgnore]
        public object Value { get { return VALUE; } set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); } }
        [XmlIgnore]
        public int Index { get { return INDEX_NBR; } set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); } }
        /// <summary>
        /// Unlike Index, this writes INDEX_NBR directly without going through OpDataUtil.
        /// </summary>
        [XmlIgnore]
        public int IndexNbr { get { return INDEX_NBR; } set { INDEX_NBR = value; } }

        /// <summary>
        /// Serialized for data contracts although private; the public DataType property over it is
        /// XmlIgnore.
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
        /// IOpData view of the id: reading or writing IdData reaches ID_TASK_DATA through
        /// IdTaskData.
        /// </summary>
        [XmlIgnore]
        public long IdData { get { return IdTaskData; } set { IdTaskData = value; } }

        [XmlIgnore]
        public object ReferencedObject { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion IOpData Members

        #region Constructors

        /// <summary>
        /// Instances created in code start as New.
        /// </summary>
        public OpTaskData()
        {
            OpState = OpChangeState.New;
        }

        /// <summary>
        /// Instances built from a record start as Loaded.
        /// </summary>
        public OpTaskData(DB_TASK_DATA clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "TaskData [" + IdData.ToString() + "]";
        }

        public static List<OpTaskData> ConvertList(DB_TASK_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// With loadNavigationProperties false, DataType stays null.
        /// </summary>
        public static List<OpTaskData> ConvertList(DB_TASK_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // The array must not be null, since Length is read before the loop; an empty array
            // gives an empty list.
            List<OpTaskData> ret = new List<OpTaskData>(list.Length);
            foreach (DB_TASK_DATA item in list)
            {
                OpTaskData data = new OpTaskData(item);
                // With a null provider the rows are still converted, only without their types.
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
            // dataProvider must not be null, as it is called directly; an unknown type id leaves
            // DataType and ID_DATA_TYPE as they were.
            OpDataType dataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
            if (dataType != null)
                this.DataType = dataType;
        }

        /// <summary>
        /// The clone keeps the state of the source; with a provider its DataType is looked up again.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpTaskData clone = new OpTaskData();
            clone.IdTaskData = this.IdTaskData;
            clone.IdTask = this.IdTask;
            // The id is set before DataType, whose setter then writes ID_DATA_TYPE again from the
            // type object; with no DataType the copied id stays.
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.Value = this.Value;
            if (this.DataType != null)
                clone.DataType = this.DataType;
            if (dataProvider != null)
                clone.AssignReferences(dataProvider);
            // Assigned last, so the clone ends with the source's state whatever the earlier
            // setters did to it.
            clone.OpState = this.OpState;
            return clone;
        }

        /// <summary>
        /// Copies the values (and, with includeNavigationProperties, the data type) of toCopy.
        /// </summary>
        public void Copy(OpTaskData toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
                return;
            if (includeNavigationProperties && toCopy.DataType != null)
                this.DataType = toCopy.DataType;
            this.IdTaskData = toCopy.IdTaskData;
            this.IdTask = toCopy.IdTask;
            // Set after DataType, so the id from toCopy wins even if the copied type object
            // carries another id; the raw fields are written directly, skipping the OpDataUtil
            // helpers behind Value and Index.
            this.ID_DATA_TYPE = toCopy.ID_DATA_TYPE;
            this.INDEX_NBR = toCopy.INDEX_NBR;
            this.VALUE = toCopy.VALUE;
            this.OpState = toCopy.OpState;
        }

        public int CompareTo(object obj)
        {
            if (obj is OpTaskData)
                return ToString() != null ? ToString().CompareTo((obj as OpTaskData).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpTaskData other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Compares IdData only: values of different tasks or types that share an id are equal,
            // and all objects whose id is still 0 equal each other.
            return this.IdData.Equals(other.IdData);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpTaskData)
                return Equals((obj as OpTaskData));
            return base.Equals(obj);
        }

        public static bool operator ==(OpTaskData left, OpTaskData right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpTaskData left, OpTaskData right)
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
