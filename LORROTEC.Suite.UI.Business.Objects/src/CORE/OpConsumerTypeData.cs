/*
 * Wraps one extra-value row of a consumer type (type id, data type id, index and value) in a
 * change-tracked business object. The constructors set the change state to New for rows created in
 * code and to Loaded for rows copied from the database. ConvertList copies rows and can attach
 * each row's data type with one provider call per row. Clone copies the columns and, when given a
 * provider, re-runs the copy through ConvertList to attach the data type. It then restores the
 * source's change state.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    public class OpConsumerTypeData : DB_CONSUMER_TYPE_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpConsumerTypeData>
    {
        #region Properties

        [XmlIgnore]
        public Int64 IdConsumerTypeData
        {
            get { return ID_CONSUMER_TYPE_DATA; }
            set { ID_CONSUMER_TYPE_DATA = value; }
        }

        [XmlIgnore]
        public Int32 IdConsumerType
        {
            get { return ID_CONSUMER_TYPE; }
            set { ID_CONSUMER_TYPE = value; }
        }

        [XmlIgnore]
        public Int64 IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }

        [XmlIgnore]
        public Int32 Index
        {
            get { return INDEX_NBR; }
            // The stored index is whatever OpDataUtil.SetNewIndex returns for the old index, the
            // new index and this row; Value goes through SetNewValue the same way.
            set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); }
        }

        [XmlIgnore]
        public Object Value
        {
            get { return VALUE; }
            set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); }
        }

        [System.Runtime.Serialization.DataMember]
        private OpConsumerType _ConsumerType;
        [XmlIgnore]
        public OpConsumerType ConsumerType
        {
            get { return _ConsumerType; }
            // Assigning ConsumerType rewrites ID_CONSUMER_TYPE, and null stores 0; DataType does
            // the same for ID_DATA_TYPE.
            set { _ConsumerType = value; ID_CONSUMER_TYPE = value == null ? 0 : value.ID_CONSUMER_TYPE; }
        }

        [System.Runtime.Serialization.DataMember]
        private OpDataType _DataType;
        [XmlIgnore]
        public OpDataType DataType
        {
            get { return _DataType; }
            set { _DataType = value; ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE; }
        }

        /// <summary>
        /// IdData is a second name for IdConsumerTypeData, so both change the same column.
        /// </summary>
        [XmlIgnore]
        public Int64 IdData
        {
            get { return IdConsumerTypeData; }
            set { IdConsumerTypeData = value; }
        }

        [XmlIgnore]
        [System.Runtime.Serialization.DataMember]
        public OpChangeState OpState { get; set; }

        public Object ReferencedObject { get; set; }

        #endregion

        #region Constructors

        public OpConsumerTypeData()
        {
            // A row built in code starts as New, and one copied from a database row starts as
            // Loaded.
            this.OpState = OpChangeState.New;
        }

        public OpConsumerTypeData(DB_CONSUMER_TYPE_DATA clone)
            : base(clone)
        {
            this.OpState = OpChangeState.Loaded;
        }

        #endregion

        #region Methods

        public override string ToString() { return "ConsumerTypeData [" + IdConsumerTypeData.ToString() + "]"; }

        public static List<OpConsumerTypeData> ConvertList(DB_CONSUMER_TYPE_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        public static List<OpConsumerTypeData> ConvertList(DB_CONSUMER_TYPE_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpConsumerTypeData> ret = new List<OpConsumerTypeData>(list.Length);

            foreach (DB_CONSUMER_TYPE_DATA db_object in list)
            {
                OpConsumerTypeData ctd = new OpConsumerTypeData(db_object);

                // With navigation loading on, GetDataType is called once for each row, not once
                // per batch.
                if (loadNavigationProperties) ctd.DataType = dataProvider.GetDataType(db_object.ID_DATA_TYPE);
                ret.Add(ctd);
            }

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        private static void LoadCustomData(ref List<OpConsumerTypeData> list, IDataProvider dataProvider) { }

        #endregion

        #region Interfaces

        #region IOpDataProvider

        public void AssignReferences(IDataProvider dataProvider)
        {
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        #endregion

        #region ICloneable

        public Object Clone(IDataProvider dataProvider)
        {
            // Only the id columns, index and value are copied; navigation objects come from the
            // provider step below.
            OpConsumerTypeData clone = new OpConsumerTypeData();

            clone.IdData = this.IdData;
            clone.IdConsumerType = this.IdConsumerType;
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.Value = this.Value;

            // ConvertList builds yet another object through the copy constructor and loads its
            // DataType. That object replaces clone, with OpState reset to Loaded.
            if (dataProvider != null)
                clone = ConvertList(new DB_CONSUMER_TYPE_DATA[] { clone }, dataProvider)[0];

            // OpState is restored last, so the clone reports the same change state as the source
            // whether or not a provider was used.
            clone.OpState = this.OpState;

            return clone;
        }

        #endregion

        #region IComparable

        public int CompareTo(object obj)
        {
            // Compares ToString text, which embeds the id as text; so "ConsumerTypeData [10]"
            // sorts before "ConsumerTypeData [9]". Other types give 0.
            if (obj is OpConsumerTypeData)
                return ToString() == null ? 0 : ToString().CompareTo((obj as OpConsumerTypeData).ToString());
            else return 0;
        }

        #endregion

        #region IEquatable

        public bool Equals(OpConsumerTypeData other)
        {
            if (other == null)
                return false;

            return (this.IdConsumerTypeData.Equals(other.IdConsumerTypeData));
        }

        public override bool Equals(Object obj)
        {
            // This compares IdData while the typed Equals compares IdConsumerTypeData; both read
            // the same field.
            if (obj is OpConsumerTypeData)
                return (this.IdData == (obj as OpConsumerTypeData).IdData);

            return base.Equals(obj);
        }

        public static bool operator ==(OpConsumerTypeData left, OpConsumerTypeData right)
        {
            // The object cast gives a reference null check without re-entering this operator.
            if (((object)left) == null)
                return ((object)right) == null;

            return left.Equals(right);
        }

        public static bool operator !=(OpConsumerTypeData left, OpConsumerTypeData right)
        {
            if (((object)left) == null)
                return ((object)right) != null;

            return !(left.Equals(right));
        }

        public override int GetHashCode()
        {
            // Hashes the same id that equality compares.
            return this.IdData.GetHashCode();
        }

        #endregion

        #endregion
    }
}
