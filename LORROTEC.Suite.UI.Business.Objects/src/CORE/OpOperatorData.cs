/*
 * Wraps one operator data row, meaning a typed, indexed value attached to an operator with an
 * optional distributor, as a business object that tracks its change state and keeps resolved
 * DataType and Distributor objects. Rows read from the database become objects through
 * ConvertList, which marks them Loaded and then resolves their references in one batch through
 * LoadNavigationProperties. Each object-valued property setter also writes the matching ID column,
 * so IDs and objects stay in step. Equality, hashing and the == and != operators all compare the
 * identifier only.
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
    /// Operator Data object implementation
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpOperatorData : DB_OPERATOR_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable
    {
        #region Serialized properties

        /// <summary>
        /// Navigation objects are held in private fields marked DataMember so they travel with data
        /// contract serialization, while the public properties below are XmlIgnore.
        /// </summary>
        [DataMember] private OpOperator _Operator;
        [DataMember] private OpDataType _DataType;
        [DataMember] private OpDistributor _Distributor;

        #endregion

        #region IOpData Members

        [XmlIgnore]
        public long IdOperatorData
        {
            get { return ID_OPERATOR_DATA; }
            set { ID_OPERATOR_DATA = value; }
        }

        [XmlIgnore]
        public int IdOperator
        {
            get { return ID_OPERATOR; }
            set { ID_OPERATOR = value; }
        }

        [XmlIgnore]
        public long IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }

        [XmlIgnore]
        public int Index
        {
            get { return INDEX_NBR; }
            set
            {
                // The stored index is whatever OpDataUtil.SetNewIndex returns, given the old
                // index, the new one and this object.
                INDEX_NBR = OpDataUtil.SetNewIndex<OpOperatorData>(INDEX_NBR, value, this);
            }
        }

        [XmlIgnore]
        public object Value
        {
            get { return VALUE; }
            set
            {
                VALUE = OpDataUtil.SetNewValue<object, OpOperatorData>(VALUE, value, this);
            }
        }

        [XmlIgnore]
        public int? IdDistributor
        {
            get { return ID_DISTRIBUTOR; }
            set { ID_DISTRIBUTOR = value; }
        }

        [XmlIgnore]
        public OpOperator Operator
        {
            get { return _Operator; }
            set
            {
                _Operator = value;
                // A null operator resets the ID column to 0 rather than leaving the previous ID
                // behind.
                ID_OPERATOR = value == null ? 0 : value.ID_OPERATOR;
            }
        }

        [XmlIgnore]
        public OpDataType DataType
        {
            get { return _DataType; }
            set
            {
                _DataType = value;
                ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
            }
        }

        [XmlIgnore]
        public OpDistributor Distributor
        {
            get { return _Distributor; }
            set
            {
                _Distributor = value;
                // Unlike the other two, the distributor link is optional, so a null distributor
                // clears the column to null instead of 0.
                ID_DISTRIBUTOR = value == null ? null : (int?)value.ID_DISTRIBUTOR;
            }
        }

        [XmlIgnore]
        public long IdData
        {
            // IdData is the interface-level alias for IdOperatorData, and Equals, GetHashCode and
            // Clone all go through it.
            get { return IdOperatorData; }
            set { IdOperatorData = value; }
        }

        [DataMember]
        [XmlIgnore]
        public OpChangeState OpState { get; set; }

        public object ReferencedObject
        {
            get; set;
        }
        #endregion

        #region Constructors

        public OpOperatorData()
            : base()
        {
            // A parameterless construction is treated as a new, unsaved record.
            this.OpState = OpChangeState.New;
        }

        public OpOperatorData(DB_OPERATOR_DATA clone)
            : base(clone)
        {
            // Building from an existing DB row marks the object as Loaded, which is how
            // ConvertList tags everything it creates.
            this.OpState = OpChangeState.Loaded;
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return "OperatorData [" + this.IdOperatorData.ToString() + "]";
        }

        #endregion

        #region Static getters
        /// <summary>
        /// Gets OperatorData list from an array of DB_OPERATOR_DATA objects
        /// </summary>
        /// <param name="db_objects">DB_OPERATOR_DATA array</param>
        /// <returns>List of OpOperatorData</returns>
        public static List<OpOperatorData> ConvertList(DB_OPERATOR_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Gets OperatorData list from an array of DB_OPERATOR_DATA objects
        /// </summary>
        /// <param name="db_objects">DB_OPERATOR_DATA array</param>
        /// <returns>List of OpOperatorData</returns>
        public static List<OpOperatorData> ConvertList(DB_OPERATOR_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // A null array throws here at Length, while an empty array yields an empty list.
            List<OpOperatorData> ret = new List<OpOperatorData>(db_objects.Length);

            db_objects.ToList().ForEach(delegate (DB_OPERATOR_DATA db_object)
            {
                ret.Add(new OpOperatorData(db_object));
            });

            // Passing false skips the batch lookup and leaves DataType and Distributor unset, with
            // only their ID columns filled.
            if (loadNavigationProperties)
                OpOperatorData.LoadNavigationProperties(ref ret, dataProvider);

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        #endregion

        #region Navigation Properties Loader and Assigner
        /// <summary>
        /// Loads navigation properties for the OperatorData list
        /// </summary>
        /// <param name="list">OpOperatorData list</param>
        /// <param name="dataProvider"></param>
        public static void LoadNavigationProperties(ref List<OpOperatorData> list, IDataProvider dataProvider)
        {
            // The list is passed by ref but never replaced, and a null or empty list returns
            // before any provider call.
            if ((list == null) || (list.Count <= 0))
                return;

            // Load data types
            Dictionary<long, OpDataType> _dataTypes = dataProvider.GetDataType(
                (from l in list
                 select l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);

            // Load the distributors
            Dictionary<int, OpDistributor> _distributors = dataProvider.GetDistributor(
                                          (from l in list
                                           where l.ID_DISTRIBUTOR != null
                                           select (int)l.ID_DISTRIBUTOR).Distinct().ToArray()).ToDictionary(l => l.ID_DISTRIBUTOR);

            // Only DataType and Distributor are resolved here, and the Operator object is left as
            // it was. IDs are deduplicated, so the provider gets one batched call per kind. For
            // rows with data types 5, 5 and 7 it is asked for [5, 7] only. If the provider
            // returned the same ID twice, ToDictionary would throw.
            foreach (OpOperatorData l in list)
            {
                l.DataType = _dataTypes.TryGetValue(l.ID_DATA_TYPE);
                // Rows without a distributor are skipped, so their Distributor stays null.
                if (l.ID_DISTRIBUTOR != null)
                    l.Distributor = _distributors.TryGetValue((int)l.ID_DISTRIBUTOR);
            }
        }

        private static void LoadCustomData(ref List<OpOperatorData> list, IDataProvider dataProvider)
        {

        }
        #endregion

        #region Copy between objects
        /// <summary>
        /// Copies the properties of a OpOperatorData object to this object
        /// </summary>
        /// <param name="toCopy">object to copy the properties from</param>
        public void Copy(OpOperatorData toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
                return;
            //navigation properties
            if (includeNavigationProperties)
            {
                if (toCopy.DataType != null)
                {
                    this.DataType = new OpDataType();
                    this.DataType.Copy(toCopy.DataType, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }

                if (toCopy.Distributor != null)
                {
                    this.Distributor = new OpDistributor();
                    this.Distributor.Copy(toCopy.Distributor, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }
            }

            if (includeCustomProperties)
            {
                this.ReferencedObject = toCopy.ReferencedObject;
            }

            // The scalar IDs are assigned after the navigation setters, so the ID columns always
            // end up equal to the source's, even where a navigation object was skipped or missing.
            this.IdOperatorData = toCopy.IdOperatorData;
            this.IdOperator = toCopy.IdOperator;
            this.IdDataType = toCopy.IdDataType;
            this.Index = toCopy.Index;
            // Index and Value go through their OpDataUtil-backed setters, not the raw columns.
            this.Value = toCopy.Value;
            this.IdDistributor = toCopy.IdDistributor;
            // OpState is set last, so the copy carries the source's state whatever the Index and
            // Value setters do before it.
            this.OpState = toCopy.OpState;
        }

        #endregion

        public void AssignReferences(IDataProvider dataProvider)
        {
            // This resolves one object per provider call. For many objects,
            // LoadNavigationProperties batches the same lookups.
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);

            if (ID_DISTRIBUTOR != null)
                this.Distributor = dataProvider.GetDistributor((int)this.ID_DISTRIBUTOR);
        }

        public object Clone(IDataProvider dataProvider)
        {
            // The clone starts as New and gets only the ID, index and value columns.
            // ReferencedObject and the navigation objects are not carried over directly.
            OpOperatorData ret = new OpOperatorData();
            ret.IdData = this.IdData;
            ret.IdOperator = this.IdOperator;
            ret.IdDistributor = this.IdDistributor;
            ret.IdDataType = this.IdDataType;
            ret.Index = this.Index;
            ret.Value = this.Value;

            if (dataProvider != null)
            {
                // With a provider, the clone is re-wrapped through ConvertList, which builds a
                // second instance from it and loads DataType and Distributor. Without a provider,
                // the navigation objects stay unset.
                ret = OpOperatorData.ConvertList(new DB_OPERATOR_DATA[] { ret }, dataProvider)[0];
            }

            // The source's state overwrites the New or Loaded state set by the constructors above.
            ret.OpState = this.OpState;

            return ret;
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj is OpOperatorData)
            {
                // The comparison is an ordinal-looking but string-based sort of the ToString text,
                // so IDs do not sort numerically. "OperatorData [10]" comes before "OperatorData
                // [9]" because '1' sorts before '9'. Any object that is not an OpOperatorData
                // compares as equal (0).
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpOperatorData).ToString());
                }
                return 0;
            }
            return 0;
        }

        #endregion

        #region Equality

        /// <summary>
        /// Equals the specified <paramref name="obj"/>. Overrides the Object.Equals(object)
        /// </summary>
        /// <param name="obj">The obj to compare.</param>
        /// <returns>
        ///   <c>true</c> if the specified <paramref name="obj"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Two instances are equal when their IDs match, regardless of value or index. Two
            // unsaved objects that both still have ID 0 therefore compare equal.
            if (obj is OpOperatorData)
                return this.IdData == ((OpOperatorData)obj).IdData;
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(OpOperatorData left, OpOperatorData right)
        {
            // The casts to object are what keep the null checks from calling this operator again
            // recursively. A null left side is equal only to a null right side.
            return (object)left == null ? (object)right == null : (left.Equals(right));
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(OpOperatorData left, OpOperatorData right)
        {
            return (object)left == null ? (object)right != null : (!left.Equals(right));
        }

        #endregion

        #region Hash Code method

        public override int GetHashCode()
        {
            // The hash uses the same ID that Equals compares, so equal objects hash alike.
            // Changing IdData while an object sits in a hash set or dictionary key moves it to
            // another bucket.
            return this.IdData.GetHashCode();
        }
        #endregion
    }
}
