/*
 * Wraps a work-type database row in a business object that links to its description, its work type
 * class and its work data records. Objects sort by name and are equal when they share an id.
 * ConvertList copies each row into a new object, then can batch-load the linked objects and work
 * data values through the data provider. The setters for the linked objects keep the matching id
 * columns in step with the objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Under DataContractSerializer only the [DataMember] members declared here are written, so the
    /// linked objects travel in their private fields and the id wrapper properties add nothing.
    /// </summary>
    [DataContract]
    [Serializable]
    public class OpWorkType : DB_WORK_TYPE, IOpChangeState, IComparable, IEquatable<OpWorkType>
    {
        #region ctor
        public OpWorkType()
        {
            OpState = OpChangeState.New;
            DataList = new OpDataList<OpWorkData>();
        }

        /// <summary>
        /// Even a copy of an existing row is marked New and gets a fresh empty data list, so the
        /// state is not taken from the row.
        /// </summary>
        public OpWorkType(DB_WORK_TYPE clone)
            : base(clone)
        {
            OpState = OpChangeState.New;
            DataList = new OpDataList<OpWorkData>();
        }
        #endregion

        #region public propeties
        public long IdWorkType
        {
            get { return ID_WORK_TYPE; }
            set { ID_WORK_TYPE = value; }
        }

        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        public string PluginName
        {
            get { return PLUGIN_NAME; }
            set { PLUGIN_NAME = value; }
        }

        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }

        public Int32 IdWorkTypeClass
        {
            get { return ID_WORK_TYPE_CLASS; }
            set { ID_WORK_TYPE_CLASS = value; }
        }

        public long? IdWorkData
        {
            get { return ID_WORK_DATA; }
            set { ID_WORK_DATA = value; }
        }

        public bool IsActive
        {
            get { return IS_ACTIVE; }
            set { IS_ACTIVE = value; }
        }

        [DataMember]
        private OpDescr _Descr;
        public OpDescr Descr
        {
            get { return _Descr; }
            // Keeps ID_DESCR in step: null clears the id to null, otherwise the id is copied from
            // the description.
            set
            {
                _Descr = value;
                ID_DESCR = value == null ? default(long?) : value.ID_DESCR;
            }
        }

        [DataMember]
        private OpWorkTypeClass _WorkTypeClass;
        public OpWorkTypeClass WorkTypeClass
        {
            get { return _WorkTypeClass; }
            // Assigning null writes 0, because ID_WORK_TYPE_CLASS is a non-nullable Int32.
            set
            {
                _WorkTypeClass = value;
                ID_WORK_TYPE_CLASS = value == null ? 0 : value.ID_WORK_TYPE_CLASS;
            }
        }

        [DataMember]
        private OpWorkData _WorkData;
        public OpWorkData WorkData
        {
            get { return _WorkData; }
            set
            {
                _WorkData = value;
                ID_WORK_DATA = value == null ? default(long?) : value.ID_WORK_DATA;
            }
        }

        #endregion

        #region other properties

        [DataMember]
        public OpChangeState OpState { get; set; }
        /// <summary>
        /// LoadCustomData appends to this list every fetched work data record whose IdWorkData
        /// matches this object's.
        /// </summary>
        [DataMember]
        public OpDataList<OpWorkData> DataList { get; set; }

        #endregion

        #region public methods

        public override string ToString() => this.NAME;

        /// <summary>
        /// A call with only these two arguments binds to this overload, which requests both loading
        /// steps.
        /// </summary>
        public static List<OpWorkType> ConvertList(DB_WORK_TYPE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Throws on a null array, because its Length is read first; an empty array gives an empty
        /// list.
        /// </summary>
        public static List<OpWorkType> ConvertList(DB_WORK_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var ret = new List<OpWorkType>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpWorkType(db_object)));

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpWorkType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Fetches all needed classes in one call for the distinct ids and indexes them by
                // id; ToDictionary throws if the provider returns two records with the same key.
                var wtc_items = dataProvider.GetWorkTypeClass(list.Select(l => l.ID_WORK_TYPE_CLASS).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_WORK_TYPE_CLASS);
                var descr_items = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);

                foreach (var item in list)
                {
                    item.WorkTypeClass = wtc_items.TryGetValue(item.ID_WORK_TYPE_CLASS);
                    if (item.ID_DESCR.HasValue)
                        item.Descr = descr_items.TryGetValue(item.ID_DESCR.Value);
                }
            }
        }

        private static void LoadCustomData(ref List<OpWorkType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Only types that have a work data id take part, and with none the provider is not
                // called.
                var work_data_ids = list.Where(l => l.IdWorkData.HasValue).Select(l => l.IdWorkData.Value).ToList();

                if (work_data_ids.Count > 0)
                {
                    var data_list = dataProvider.GetWorkDataFilter(true, work_data_ids.ToArray(), null, null, null, null, true, System.Data.IsolationLevel.Serializable);

                    if (data_list != null && data_list.Count > 0)
                    {
                        var l = list.ToList();
                        // If two types both hold work data id 7, each record fetched for id 7 is
                        // added to both types' DataLists.
                        foreach (var dataValue in data_list)
                        {
                            l.Where(a => a.IdWorkData == dataValue.IdWorkData).ToList().ForEach(ad =>
                            {
                                ad.DataList.Add(dataValue);
                            });
                        }
                    }
                }
            }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by NAME through ToString, using the culture-sensitive string comparison, so Alpha
        /// before Beta gives a negative result. A non-OpWorkType argument or a null own name gives
        /// 0, and a null name on the other object sorts it first.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpWorkType)
            {
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpWorkType).ToString());
                else
                    return 0;
            }
            return 0;
        }

        #endregion

        #region IEquatable<OpWorkType> Members

        /// <summary>
        /// Identity is IdWorkType alone. The other == null test runs through the overloaded
        /// operator, which for a non-null argument calls back here with null and stops at its null
        /// branch.
        /// </summary>
        public bool Equals(OpWorkType other)
        {
            if (other == null)
                return false;
            else
                return this.IdWorkType.Equals(other.IdWorkType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpWorkType)
                return this.IdWorkType == ((OpWorkType)obj).IdWorkType;
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// A null left operand is handled here, so Equals is never called on null; two nulls count
        /// as equal.
        /// </summary>
        public static bool operator ==(OpWorkType left, OpWorkType right)
        {
            if (left is null)
                return right is null;

            return left.Equals(right);
        }

        public static bool operator !=(OpWorkType left, OpWorkType right)
        {
            if (left is null)
                return !(right is null);
            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so changing IdWorkType while the object is a
        /// key in a hash-based collection would lose it.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdWorkType.GetHashCode();
        }

        #endregion
    }
}
