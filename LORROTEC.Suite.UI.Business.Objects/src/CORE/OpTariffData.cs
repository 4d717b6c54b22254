/*
 * Wraps one typed data entry of a tariff: a row that ties a tariff ID and a data type ID to a
 * value and an index. Value and Index pass through OpDataUtil before they are stored, and the
 * Tariff and DataType setters keep the matching ID columns in step. ConvertList wraps raw rows and
 * resolves each entry's DataType from the provider, and Clone reuses it to rebuild copies.
 * Equality, hashing and the operators use the entry ID alone.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.CodeDom;
using LORROTEC.Suite.UI.Business.Objects;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Data.SqlTypes;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Represents a DB_TariffDATA Entity
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTariffData : DB_TARIFF_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpTariffData>
    {
        [DataMember]
        private OpTariff _Tariff;

        [DataMember]
        private OpDataType _DataType;

        #region Properties

        /// <summary>
        /// Gets or sets Id
        /// </summary>
        public long IdTariffData
        {
            get { return this.ID_TARIFF_DATA; }
            set { this.ID_TARIFF_DATA = value; }
        }

        /// <summary>
        /// Gets or sets IdTariff
        /// </summary>
        public int IdTariff
        {
            get { return this.ID_TARIFF; }
            set { this.ID_TARIFF = value; }
        }

        /// <summary>
        /// Gets or sets IdDataType
        /// </summary>
        public long IdDataType
        {
            get { return this.ID_DATA_TYPE; }
            set { this.ID_DATA_TYPE = value; }
        }

        /// <summary>
        /// Gets or sets Value
        /// </summary>
        public object Value
        {
            get { return this.VALUE; }
            // The stored value is whatever OpDataUtil.SetNewValue returns when given the old
            // value, the new value and this entry.
            set { this.VALUE = OpDataUtil.SetNewValue<object, OpTariffData>(this.VALUE, value, this); }
        }

        /// <summary>
        /// Gets or sets Index
        /// </summary>
        public int Index
        {
            get { return this.INDEX_NBR; }
            // Same as Value: the index kept is the result of OpDataUtil.SetNewIndex.
            set { this.INDEX_NBR = OpDataUtil.SetNewIndex<OpTariffData>(this.INDEX_NBR, value, this); }
        }

        /// <summary>
        /// Setting null resets ID_TARIFF to 0; otherwise the tariff's ID is copied.
        /// </summary>
        public OpTariff Tariff
        {
            get
            {
                return _Tariff;
            }
            set
            {
                _Tariff = value;
                this.ID_TARIFF = value == null ? 0 : value.ID_TARIFF;
            }
        }

        /// <summary>
        /// Same rule for the data type: null gives ID_DATA_TYPE 0, otherwise its ID is copied.
        /// </summary>
        public OpDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
                this.ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
            }
        }

        /// <summary>
        /// A second name for IdTariffData; Clone, Equals(object) and GetHashCode use it.
        /// </summary>
        public long IdData
        {
            get
            {
                return this.IdTariffData;
            }
            set
            {
                this.IdTariffData = value;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public object ReferencedObject { get; set; }


        #endregion
        #region Constructors

        /// <summary>
        /// New entries are marked New, while entries built from a row are marked Loaded.
        /// </summary>
        public OpTariffData()
        {
            OpState = OpChangeState.New;

        }

        public OpTariffData(DB_TARIFF_DATA clone) : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion

        #region Public Methods
        public override String ToString()
        {
            return "TariffData [" + IdTariffData.ToString() + "]";
        }

        public static List<OpTariffData> ConvertList(DB_TARIFF_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// LoadCustomData resolves DataType for each entry, with one GetDataType call per entry.
        /// </summary>
        public static List<OpTariffData> ConvertList(DB_TARIFF_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpTariffData> ret = new List<OpTariffData>(list.Length);

            foreach (DB_TARIFF_DATA loop in list)
            {
                OpTariffData newItem = new OpTariffData(loop);
                ret.Add(newItem);
            }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static void LoadCustomData(ref List<OpTariffData> list, IDataProvider dataProvider)
        {
            foreach (var loop in list)
            {
                loop.DataType = dataProvider.GetDataType(loop.ID_DATA_TYPE);
            }
        }

        public void AssignReferences(IDataProvider dataProvider)
        {
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        /// <summary>
        /// Copies the fields through the property setters, so Value and Index pass through
        /// OpDataUtil for the clone too.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpTariffData clone = new OpTariffData();
            clone.IdData = this.IdData;
            clone.IdTariff = this.IdTariff;
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.Value = this.Value;

            // With a provider, ConvertList rewraps the clone as a new Loaded object with DataType
            // resolved.
            if (dataProvider != null)
            {
                clone = ConvertList(new DB_TARIFF_DATA[] { clone }, dataProvider)[0];
            }

            // Assigned last, so the clone carries the source's state rather than the New or Loaded
            // state its constructors set.
            clone.OpState = this.OpState;
            return clone;
        }


        #region IComparable Members

        /// <summary>
        /// Compares the text "TariffData [id]", so the order follows characters rather than
        /// numbers: ID 10 sorts before ID 9.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpTariffData)
            {
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpTariffData).ToString());
            }
            return 0;
        }

        #endregion

        #region IEquatable Membera

        /// <summary>
        /// Equal when IdTariffData matches; Value, Index and data type are not compared.
        /// </summary>
        public bool Equals(OpTariffData other)
        {
            if (other == null)
            {
                return false;
            }
            return this.IdTariffData.Equals(other.IdTariffData);
        }

        /// <summary>
        /// Objects of other types fall back to base.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpTariffData)
            {
                return this.IdData == (obj as OpTariffData).IdData;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls are equal and a null never equals an object; otherwise Equals decides. Casting
        /// to object avoids calling this operator recursively.
        /// </summary>
        public static bool operator ==(OpTariffData left, OpTariffData right)
        {
            if ((object)left == null)
            {
                return ((object)right == null);
            }
            else
            {
                return left.Equals(right);
            }
        }

        public static bool operator !=(OpTariffData left, OpTariffData right)
        {
            if ((object)left == null)
            {
                return ((object)right != null);
            }
            else
            {
                return !left.Equals(right);
            }
        }

        /// <summary>
        /// Hashes the same ID that Equals compares, so equal entries share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdData.GetHashCode();
        }
        #endregion


        #endregion
    }
}
