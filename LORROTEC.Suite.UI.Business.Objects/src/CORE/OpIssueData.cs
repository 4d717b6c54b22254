/*
 * Wraps a DB_ISSUE_DATA row as an issue data item that tracks its change state and can resolve its
 * data type through an IDataProvider. ConvertList turns rows into items marked Loaded, then
 * optionally fills DataType with one batched lookup for all distinct type ids. Each navigation
 * setter also rewrites the matching id column from the object it stores. Equality and hashing use
 * only the row id, while sorting compares the ToString text.
 */
using System;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContract()]
    public class OpIssueData : DB_ISSUE_DATA, IOpData, IOpChangeState, IOpDataProvider, global::System.IComparable, IEquatable<OpIssueData>
    {
        #region Variables

        /// <summary>
        /// Backing field for Issue; within this class it is set only by the Issue setter or by
        /// deserialization, never by ConvertList or AssignReferences.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()] private OpIssue _Issue;
        [global::System.Runtime.Serialization.DataMember()] private OpDataType _DataType;

        #endregion Variables

        #region Properties
        public long IdIssueData
        {
            get { return ID_ISSUE_DATA; }
            set { ID_ISSUE_DATA = value; }
        }
        public int IdIssue
        {
            get { return ID_ISSUE; }
            set { ID_ISSUE = value; }
        }
        public long IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }
        public int Index
        {
            get { return INDEX_NBR; }
            // The stored index is whatever OpDataUtil.SetNewIndex returns for the current index,
            // the requested one and this item.
            set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); }
        }
        public object Value
        {
            get { return VALUE; }
            // As with Index, the stored value is the result of OpDataUtil.SetNewValue for the
            // current value, the requested one and this item.
            set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); }
        }
        public OpIssue Issue
        {
            get { return _Issue; }
            // Assigning an issue also rewrites ID_ISSUE from it; assigning null sets ID_ISSUE to 0
            // instead of keeping the old id.
            set { _Issue = value; ID_ISSUE = value == null ? 0 : value.ID_ISSUE; }
        }
        public OpDataType DataType
        {
            get { return _DataType; }
            set { _DataType = value; ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE; }
        }
        /// <summary>
        /// Alias of IdIssueData; Equals(object), GetHashCode and Clone key on it.
        /// </summary>
        public long IdData
        {
            get { return IdIssueData; }
            set { IdIssueData = value; }
        }
        [global::System.Runtime.Serialization.DataMember()]
        public OpChangeState OpState { get; set; }
        public object ReferencedObject{ get; set; }
        #endregion Properties

        #region Constructors
        public OpIssueData()
            : base()
        {
            // A freshly built item is New, rows wrapped by the copying constructor are Loaded, and
            // Clone later overwrites either with the source's state.
            this.OpState = OpChangeState.New;
        }
        public OpIssueData(DB_ISSUE_DATA clone) :
            base(clone)
        {
            this.OpState = OpChangeState.Loaded;
        }
        #endregion Constructors

        #region Methods
        public override string ToString()
        {
            return "IssueData [" + IdIssueData.ToString() + "]";
        }
        public static global::System.Collections.Generic.List<OpIssueData> ConvertList(DB_ISSUE_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }
        public static global::System.Collections.Generic.List<OpIssueData> ConvertList(DB_ISSUE_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            System.Collections.Generic.List<OpIssueData> LstOpIssueData = new System.Collections.Generic.List<OpIssueData>();
            foreach (DB_ISSUE_DATA DBIssueData in list)
            {
                // Every row goes through the copying constructor, so each converted item starts as
                // Loaded; list must not be null, because foreach reads it.
                OpIssueData OpIssueData = new OpIssueData(DBIssueData);
                LstOpIssueData.Add(OpIssueData);
            }

            if (loadNavigationProperties)
                LoadNavigationProperties(ref LstOpIssueData, dataProvider);

            LoadCustomData(ref LstOpIssueData, dataProvider);
            return LstOpIssueData;
        }
        public static void LoadNavigationProperties(ref global::System.Collections.Generic.List<OpIssueData> list, IDataProvider dataProvider, bool autoTransaction = false, global::System.Data.IsolationLevel transactionLevel = global::System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list skips the provider call entirely.
            if (list != null && list.Count > 0)
            {
                // Distinct ids let one provider call serve the whole list: ids 5, 5 and 7 become a
                // request for {5, 7}. ToDictionary throws if the provider returns two types with
                // the same id.
                global::System.Collections.Generic.Dictionary<long, OpDataType> DictDataType = dataProvider.GetDataType(list.Select(l => l.IdDataType).Distinct().ToArray(), false, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout)
                                                                                                .ToDictionary(l => l.IdDataType);

                foreach (OpIssueData l in list)
                {
                    // Goes through the DataType setter, so ID_DATA_TYPE is rewritten from the
                    // looked-up type and becomes 0 if the lookup yields null.
                    l.DataType = DictDataType.TryGetValue(l.ID_DATA_TYPE);
                }    
            }
        }
        private static void LoadCustomData(ref global::System.Collections.Generic.List<OpIssueData> list, IDataProvider dataProvider)
        {
        }
        public int CompareTo(object obj)
        {
            // Ordering is a culture-sensitive comparison of the "IssueData [id]" text, not a
            // numeric one: id 10 gives "IssueData [10]", which sorts before "IssueData [9]"
            // because '1' precedes '9'. Any object that is not an OpIssueData, null included,
            // yields -1.
            if (obj is OpIssueData)
            {
                if (ToString() != null)
                    return ToString().CompareTo((obj as OpIssueData).ToString());
                else
                    return -1;
            }
            else
                return -1;
        }
        /// <summary>
        /// Two items with the same IdIssueData are equal whatever their Index, Value or navigation
        /// objects.
        /// </summary>
        public bool Equals(OpIssueData other)
        {
            if (other == null)
                return false;
            return IdIssueData.Equals(other.IdIssueData);
        }
        public object Clone(IDataProvider dataProvider)
        {
            // Only the id columns, Index and Value are copied; Issue, DataType and
            // ReferencedObject are not. Index and Value go through their setters, so OpDataUtil
            // receives the new item.
            OpIssueData l = new OpIssueData();
            l.IdData = this.IdData;
            l.IdIssue = this.IdIssue;
            l.IdDataType = this.IdDataType;
            l.Index = this.Index;
            l.Value = this.Value;

            if (dataProvider != null)
                l = OpIssueData.ConvertList(new DB_ISSUE_DATA[] { l }, dataProvider)[0];

            // Set last because both the default constructor (New) and ConvertList (Loaded)
            // overwrite the state.
            l.OpState = this.OpState;
            return l;
        }
        public void AssignReferences(IDataProvider dataProvider)
        {
            // Single-id lookup; the DataType setter then rewrites ID_DATA_TYPE from the result, as
            // in the batched path.
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        public override bool Equals(object obj)
        {
            if (obj is OpIssueData)
                return (this.IdData == (obj as OpIssueData).IdData);
            else
                return base.Equals(obj);
        }
        public static bool operator ==(OpIssueData left, OpIssueData right)
        {
            // Checks left for null first, so left == null never calls Equals on a null reference.
            if (left is null)
                return right is null;
            return left.Equals(right);
        }
        public static bool operator !=(OpIssueData left, OpIssueData right)
        {
            if (left is null)
                return !(right is null);
            return !left.Equals(right);
        }
        /// <summary>
        /// Hashes the same id that Equals compares, so equal items hash alike.
        /// </summary>
        public override int GetHashCode() { return this.IdData.GetHashCode(); }
        #endregion Methods

        /// <summary>
        /// Data type ids (ID_DATA_TYPE) of the issue data that OpIssue reads and writes.
        /// </summary>
        public enum TYPE : int
        {
            /// <summary>
            /// No values are given, so members are numbered 0 to 4 in declaration order; inserting
            /// or reordering members changes their numbers.
            /// </summary>
            ID_WORK_ORDER_JALBERIO,
            LORROTEC_MYSC_VISIBLE,
            ID_REPORT,
            ID_TRANSMISSION_DRIVER,
            ID_LORROTEC_SERVER,
        }
    }
}
