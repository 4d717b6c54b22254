/*
 * Wraps a database row that places one data type inside a data type group, adding change tracking,
 * linked objects and display flags. Each scalar setter writes the underlying column and marks the
 * object Modified only when the value actually changes, so assigning the same value leaves a
 * Loaded row untouched. The object setters copy the linked object's id into the matching column
 * through those same setters, so they share that tracking. ConvertList wraps raw rows as Loaded
 * objects and then, by default, fills the linked objects with one batched provider query per kind.
 */
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using LORROTEC.Suite.Common;
    using LORROTEC.Suite.Data.DB;

    [Serializable]
    [DataContract]
    public class OpDataTypeInGroup : DB_DATA_TYPE_IN_GROUP, IComparable, IOpChangeState
    {
        #region Fields
        /// <summary>
        /// Linked objects are held next to the id columns and set only through the matching
        /// properties, which also rewrite the ids.
        /// </summary>
        [DataMember] private OpDataTypeGroup _DataTypeGroup = null;
        [DataMember] private OpDataType _DataType = null;
        [DataMember] private OpDescr _Descr = null;
        #endregion

        #region Properties
        public Int32 IdDataTypeGroup
        {
            get { return ID_DATA_TYPE_GROUP; }
            // The equality check keeps OpState unchanged when the same id is assigned again; only
            // a real change marks the row Modified.
            set { if (ID_DATA_TYPE_GROUP != value) { ID_DATA_TYPE_GROUP = value; OpState = OpChangeState.Modified; } }
        }
        public Int64 IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { if (ID_DATA_TYPE != value) { ID_DATA_TYPE = value; OpState = OpChangeState.Modified; } }
        }
        /// <summary>
        /// Identity of the row: the table has no single id, a row is its group and data type.
        /// </summary>
        public Tuple<Int32, Int64> IdOpDataTypeInGroup
        {
            get { return Tuple.Create(ID_DATA_TYPE_GROUP, ID_DATA_TYPE); }
        }
        public Int32? OrderNbr
        {
            get { return ORDER_NBR; }
            set { if (ORDER_NBR != value) { ORDER_NBR = value; OpState = OpChangeState.Modified; } }
        }
        public Int64? IdDescr
        {
            get { return ID_DESCR; }
            set { if (ID_DESCR != value) { ID_DESCR = value; OpState = OpChangeState.Modified; } }
        }
        public OpDataTypeGroup DataTypeGroup
        {
            get { return _DataTypeGroup; }
            // A null group stores id 0 rather than clearing the column, and goes through
            // IdDataTypeGroup, so it marks the row Modified whenever the id differs.
            set { _DataTypeGroup = value; IdDataTypeGroup = (value == null) ? 0 : value.ID_DATA_TYPE_GROUP; }
        }
        public OpDataType DataType
        {
            get { return _DataType; }
            set { _DataType = value; IdDataType = (value == null) ? (Int64)0 : value.ID_DATA_TYPE; }
        }
        public OpDescr Descr
        {
            get { return _Descr; }
            // Unlike the group and type ids, the description id is nullable, so clearing the
            // object also sets IdDescr back to null.
            set { _Descr = value; IdDescr = (value == null) ? null : (Int64?)value.ID_DESCR; }
        }

        //Oggetti di stato
        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Whether the data type is shown for the current operator profile.
        /// </summary>
        [DataMember]
        public bool IsVisible { get; set; }

        /// <summary>
        /// Whether a value of this data type must be entered; forms list mandatory members first.
        /// </summary>
        [DataMember]
        public bool Mandatory { get; set; }

        /// <summary>
        /// Position of the data type in its group (ORDER_NBR; 0 when not set).
        /// </summary>
        public int Index
        {
            get { return ORDER_NBR ?? 0; }
        }
        #endregion

        #region Constructors
        public OpDataTypeInGroup()
        {
            // Objects built in code start as New, while rows wrapped from the database start as
            // Loaded through the other constructor.
            OpState = OpChangeState.New;
        }

        public OpDataTypeInGroup(DB_DATA_TYPE_IN_GROUP clone) : base(clone)
        {
            // The base constructor copies the columns first; setting the state afterwards makes
            // the object start as Loaded whatever the copy did.
            OpState = OpChangeState.Loaded;
        }
        #endregion

        #region Override methods
        public override string ToString()
        {
            // The text holds only the group id, so two members of the same group give equal
            // strings.
            return "DataTypeInGroup [" + this.IdDataTypeGroup + "]";
        }
        #endregion

        #region Static Members
        public static List<OpDataTypeInGroup> ConvertList(DB_DATA_TYPE_IN_GROUP[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, loadNavigationProperties: true, loadCustomData: true);
        }

        public static List<OpDataTypeInGroup> ConvertList(DB_DATA_TYPE_IN_GROUP[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties = true, Boolean loadCustomData = true, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            List<OpDataTypeInGroup> ret = new List<OpDataTypeInGroup>(db_objects.Length);
            // Each row goes through the copying constructor, so every result starts as Loaded
            // before the optional loaders run.
            db_objects.ToList().ForEach(db_object => ret.Add(new OpDataTypeInGroup(db_object)));
            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData) LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDataTypeInGroup> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // One query per linked kind uses the distinct ids of the whole list; five rows
                // spread over two groups and three types make one group query for two ids and one
                // type query for three, instead of ten single lookups.
                Dictionary<long, OpDataType> dicOpDataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);
                Dictionary<int, OpDataTypeGroup> dicOpDataTypeGroup = dataProvider.GetDataTypeGroup(list.Select(l => l.ID_DATA_TYPE_GROUP).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE_GROUP);
                // Only rows with a description id take part, and the transaction settings are
                // passed to this description query alone.
                Dictionary<long, OpDescr> dicOpDescr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR != null).Select(l => l.ID_DESCR.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);
                foreach (OpDataTypeInGroup o in list)
                {
                    // If the lookup gives no object, the setter writes id 0 and the row turns
                    // Modified; a found object carries the same id, so the state stays as it was.
                    o.DataType = dicOpDataType.TryGetValue(o.ID_DATA_TYPE);
                    o.DataTypeGroup = dicOpDataTypeGroup.TryGetValue(o.ID_DATA_TYPE_GROUP);
                    // Rows without a description id are skipped, so their IdDescr stays null and
                    // their state does not change.
                    if (o.ID_DESCR != null) o.Descr = dicOpDescr.TryGetValue(o.ID_DESCR.Value);
                }
            }
        }

        private static void LoadCustomData(ref List<OpDataTypeInGroup> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
        }
        #endregion

        #region Interface IComparable

        public int CompareTo(object obj)
        {
            // Ordering compares the ToString text, so ids sort as text: "DataTypeInGroup [10]"
            // comes before "DataTypeInGroup [9]" because '1' sorts before '9'. Any other kind of
            // object compares as equal (0).
            if (obj is OpDataTypeInGroup)
            {
                if (this.ToString() == null)
                    return 0;
                else
                    return this.ToString().CompareTo((obj as OpDataTypeInGroup).ToString());
            }
            else
                return 0;
        }

        #endregion
    }
}
