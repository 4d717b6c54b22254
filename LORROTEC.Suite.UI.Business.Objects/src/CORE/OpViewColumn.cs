/*
 * Wraps one view column row in a business object that keeps its related view, data type, column
 * source and column type objects in step with their ids, and carries a list of per-column data
 * entries. ConvertList turns raw rows into objects and can then batch-load the related objects and
 * the data entries from an IDataProvider. Several read-only properties are parsed from the
 * underscore-separated Name or looked up in DataList by a fixed data type id. Identity, equality
 * and hashing use IdViewColumn alone, while sorting and ToString use Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using System.Data;
using LORROTEC.Suite.Common.Enums;
using System.Globalization;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Serialized both as a data contract and by the XML serializer, so members that are only
    /// computed carry XmlIgnore or have no setter.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpViewColumn : DB_VIEW_COLUMN, IComparable, IEquatable<OpViewColumn>, IOpChangeState, IReferenceType, IOpDescription, IOpObject<OpViewColumnData>
    {
        /// <summary>
        /// Backing fields for the related objects are serialized with the object, so a deserialized
        /// column keeps its links without another provider call.
        /// </summary>
        [DataMember]
        private OpView _View;

        [DataMember]
        private OpDataType _DataType;

        [DataMember]
        private OpViewColumnSource _ViewColumnSource;

        [DataMember]
        private OpViewColumnType _ViewColumnType;

        /// <summary>
        /// Each `new` property below hides the base member of the same name and reads or writes the
        /// upper-case base field directly, so both names always see one value.
        /// </summary>
        public new int IdViewColumn { get { return ID_VIEW_COLUMN; } set { ID_VIEW_COLUMN = value; } }

        public new int IdView { get { return ID_VIEW; } set { ID_VIEW = value; } }

        public new long IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }

        public new string Name { get { return NAME; } set { NAME = value; } }

        public new string Table { get { return TABLE; } set { TABLE = value; } }
        public new bool PrimaryKey { get { return PRIMARY_KEY; } set { PRIMARY_KEY = value; } }

        public new object DefaultValue { get { return DEFAULT_VALUE; } set { DEFAULT_VALUE = value; } }

        public new long? Size { get { return SIZE; } set { SIZE = value; } }

        public new int IdViewColumnSource { get { return ID_VIEW_COLUMN_SOURCE; } set { ID_VIEW_COLUMN_SOURCE = value; } }

        public new int IdViewColumnType { get { return ID_VIEW_COLUMN_TYPE; } set { ID_VIEW_COLUMN_TYPE = value; } }

        public new bool Key { get { return KEY; } set { KEY = value; } }

        public new int? IdKeyViewColumn { get { return ID_KEY_VIEW_COLUMN; } set { ID_KEY_VIEW_COLUMN = value; } }

        [DataMember]
        public OpChangeState OpState
        {
            get;
            set;
        }

        /// <summary>
        /// Setting a related object also rewrites its id field, and null resets the id to 0; this
        /// setter and the three below keep the object and the id from disagreeing.
        /// </summary>
        public OpView View
        {
            get
            {
                return _View;
            }
            set
            {
                _View = value;
                ID_VIEW = (value == null ? 0 : value.ID_VIEW);
            }
        }

        public OpDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
                ID_DATA_TYPE = (value == null ? 0 : value.ID_DATA_TYPE);
            }
        }

        public OpViewColumnSource ViewColumnSource
        {
            get
            {
                return _ViewColumnSource;
            }
            set
            {
                _ViewColumnSource = value;
                ID_VIEW_COLUMN_SOURCE = (value == null ? 0 : value.ID_VIEW_COLUMN_SOURCE);
            }
        }

        public OpViewColumnType ViewColumnType
        {
            get
            {
                return _ViewColumnType;
            }
            set
            {
                _ViewColumnType = value;
                ID_VIEW_COLUMN_TYPE = (value == null ? 0 : value.ID_VIEW_COLUMN_TYPE);
            }
        }

        /// <summary>
        /// Splits Name on underscores, drops empty parts and joins all but the last two; for
        /// example "ABC_DEF_1000_2" gives "ABC_DEF". A name with two or fewer parts gives an empty
        /// string, because Take with a zero or negative count yields nothing.
        /// </summary>
        public string ColumnPrefix
        {
            get
            {
                var nameSplitted = Name.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);

                return string.Join("_", nameSplitted.Take(nameSplitted.Count() - 2));

            }
        }

        /// <summary>
        /// Both values are parsed from Name on every read rather than stored, so renaming a column
        /// changes them at once.
        /// </summary>
        public long ColumnIdDataType { get { return GetColumnIdDataType(Name); } }

        public int ColumnIndexNbr { get { return GetColumnIndexNbr(Name); } }

        /// <summary>
        /// These getters read single entries from DataList by a fixed data type id; the
        /// null-conditional yields null when DataList itself is null.
        /// </summary>
        public bool? ShouldSkipTranslation
        {
            get
            {
                return DataList?.TryGetNullableValue<bool>(34710L);
            }
        }

        public string AssociativeTable
        {
            get
            {
                return DataList?.TryGetValue<string>(34704L);
            }
        }

        public long? AssociativeTableIdDataType
        {
            get
            {
                return DataList?.TryGetNullableValue<long>(34705L);
            }
        }

        public int? AssociativeTableIndexNbr
        {
            get
            {
                return DataList?.TryGetNullableValue<int>(34706L);
            }
        }

        public object Tag
        {
            get; set;
        }

        public bool? IsNullable
        {
            get
            {
                return DataList?.TryGetNullableValue<bool>(34708L);
            }
        }

        public string ExtendedHelperMode
        {
            get
            {
                return DataList?.TryGetValue<string>(34709L);
            }
        }

        /// <summary>
        /// True when either list holds at least one value; each read rebuilds both lists from
        /// DataList.
        /// </summary>
        [XmlIgnore]
        public bool HasValueConstraints
        {
            get
            {
                return (AllowedValues != null && AllowedValues.Count > 0) || (NotAllowedValues != null && NotAllowedValues.Count > 0);
            }
        }

        /// <summary>
        /// Collects the Value of every DataList entry with this data type id, in list order, so one
        /// column may carry several allowed values; the result is empty when none match and null
        /// only when DataList is null.
        /// </summary>
        [XmlIgnore]
        public List<object> AllowedValues
        {
            get
            {
                if (DataList != null)
                {
                    return DataList.Where(x => x.IdDataType == 34707L).Select(x => x.Value).ToList();
                }
                return null;
            }
        }

        [XmlIgnore]
        public List<object> NotAllowedValues
        {
            get
            {
                if (DataList != null)
                {
                    return DataList.Where(x => x.IdDataType == 34712L).Select(x => x.Value).ToList();
                }
                return null;
            }
        }


        /// <summary>
        /// DataList is created here so new columns can take data entries and the DataList-based
        /// getters start from an empty list.
        /// </summary>
        public OpViewColumn()
        {
            DataList = new OpDataList<OpViewColumnData>();
        }

        /// <summary>
        /// Copies the base row fields through the base constructor; related objects are not set and
        /// stay null until LoadNavigationProperties or the property setters fill them.
        /// </summary>
        public OpViewColumn(DB_VIEW_COLUMN clone)
            : base(clone)
        {
            DataList = new OpDataList<OpViewColumnData>();
        }

        /// <summary>
        /// Returns Name through GetDescription, so sorting by CompareTo orders columns by name.
        /// </summary>
        public override string ToString()
        {
            return this.GetDescription();
        }

        #region convertList Static functions
        /// <summary>
        /// Same as the full overload with navigation properties and custom data both loaded.
        /// </summary>
        public static List<OpViewColumn> ConvertList(DB_VIEW_COLUMN[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Wraps every row first, then runs the two load steps over the whole list, so each step
        /// makes one batch of provider calls for all rows instead of one per row.
        /// </summary>
        public static List<OpViewColumn> ConvertList(DB_VIEW_COLUMN[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, List<long> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var ret = new List<OpViewColumn>(db_objects.Length);
            db_objects.ToList().ForEach(db_object =>
            {
                ret.Add(new OpViewColumn(db_object));
            });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, customDataTypes, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        /// <summary>
        /// Fills View, DataType, ViewColumnSource and ViewColumnType for each column from four
        /// batched provider calls.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpViewColumn> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Ids are made distinct before each call and the results keyed by id, so many
                // columns sharing one view cost a single fetch.
                var views = dataProvider.GetView(list.Select(l => l.ID_VIEW).Distinct().ToArray()).ToDictionary(l => l.ID_VIEW);
                var dataTypes = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);
                var viewColumnSources = dataProvider.GetViewColumnSource(list.Select(l => l.ID_VIEW_COLUMN_SOURCE).Distinct().ToArray()).ToDictionary(l => l.ID_VIEW_COLUMN_SOURCE);
                var viewColumnTypes = dataProvider.GetViewColumnType(list.Select(l => l.ID_VIEW_COLUMN_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_VIEW_COLUMN_TYPE);

                // Assigning through the property setters also rewrites each id field from the
                // object found.
                foreach (var viewColumn in list)
                {
                    viewColumn.View = views.TryGetValue(viewColumn.ID_VIEW);
                    viewColumn.DataType = dataTypes.TryGetValue(viewColumn.ID_DATA_TYPE);
                    viewColumn.ViewColumnSource = viewColumnSources.TryGetValue(viewColumn.ID_VIEW_COLUMN_SOURCE);
                    viewColumn.ViewColumnType = viewColumnTypes.TryGetValue(viewColumn.ID_VIEW_COLUMN_TYPE);


                }
            }
        }

        /// <summary>
        /// Attaches OpViewColumnData entries to the columns in the list, filtered by data type.
        /// </summary>
        public static void LoadCustomData(ref List<OpViewColumn> list, IDataProvider dataProvider, List<long> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                var idViewColumns = list.Select(l => l.IdViewColumn).ToList();
                var data = new List<OpViewColumnData>();

                // An explicit customDataTypes list takes precedence; otherwise the provider's
                // ILocationDataTypes is used, and when both are null or empty no query runs and
                // nothing is attached.
                if (customDataTypes != null && customDataTypes.Count > 0)
                {
                    data = dataProvider.GetViewColumnDataFilter(true, false, null, idViewColumns.ToArray(), customDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
                }
                else if (dataProvider.ILocationDataTypes != null && dataProvider.ILocationDataTypes.Count > 0)
                {
                    data = dataProvider.GetViewColumnDataFilter(true, false, null, idViewColumns.ToArray(), dataProvider.ILocationDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
                }

                if (data.Count > 0)
                {
                    // ToDictionary throws if two columns in the list share an IdViewColumn, so the
                    // list must hold each column once; every returned entry is appended to the
                    // DataList of the column whose id it names.
                    var viewColumnsDict = list.ToDictionary(l => l.IdViewColumn);
                    data.ForEach(w =>
                    {
                        viewColumnsDict[w.IdViewColumn].DataList.Add(w);
                    });
                }

            }
        }
        #endregion

        /// <summary>
        /// Copies field values from toCopy into this instance; the flags choose which related
        /// objects, custom properties and data entries are deep-copied. A null source leaves this
        /// object unchanged.
        /// </summary>
        public void Copy(OpViewColumn toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null) return;

            // DataList may be null after deserialization, since data contract deserialization does
            // not run constructors, and the steps below add to it.
            if (DataList == null)
            {
                DataList = new OpDataList<OpViewColumnData>();
            }

            // Each related object present on the source is rebuilt as a new instance and copied,
            // so the two columns do not share them; View is not copied here, only IdView further
            // down.
            if (includeNavigationProperties)
            {
                if (toCopy.ViewColumnSource != null)
                {
                    this.ViewColumnSource = new OpViewColumnSource();
                    this.ViewColumnSource.Copy(toCopy.ViewColumnSource, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }
                if (toCopy.ViewColumnType != null)
                {
                    this.ViewColumnType = new OpViewColumnType();
                    this.ViewColumnType.Copy(toCopy.ViewColumnType, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }
                if (toCopy.DataType != null)
                {
                    this.DataType = new OpDataType();
                    this.DataType.Copy(toCopy.DataType, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }
            }

            if (includeCustomProperties)
            {
                this.Tag = toCopy.Tag;
            }

            // When copying the list, existing entries are cleared and each source entry is cloned,
            // so later changes to one column's entries do not show in the other.
            if (includeDataList && toCopy.DataList != null)
            {
                DataList.Clear();
                foreach (var item in toCopy.DataList)
                {
                    var itempClone = new OpViewColumnData();
                    itempClone.Copy(item, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    DataList.Add(itempClone);
                }
            }

            // The ids are assigned after the related objects, so the source's id values win even
            // where a related object on the source was null and the old one was kept.
            this.IdViewColumn = toCopy.IdViewColumn;
            this.IdView = toCopy.IdView;
            this.IdDataType = toCopy.IdDataType;
            this.Name = toCopy.Name;
            this.Table = toCopy.Table;
            this.PrimaryKey = toCopy.PrimaryKey;
            this.DefaultValue = toCopy.DefaultValue;
            this.Size = toCopy.Size;
            this.IdViewColumnSource = toCopy.IdViewColumnSource;
            this.IdViewColumnType = toCopy.IdViewColumnType;
            this.Key = toCopy.Key;
            this.IdKeyViewColumn = toCopy.IdKeyViewColumn;

            this.OpState = toCopy.OpState;
        }

        /// <summary>
        /// Returns the last underscore-separated part of the name as an int, or 0 when the name has
        /// one part or that part is not a number; "ABC_1000_2" gives 2, "ABC" gives 0 and "ABC_x"
        /// gives 0.
        /// </summary>
        public static int GetColumnIndexNbr(string columnName)
        {
            var columnNameSplit = columnName.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);

            int retIndex = 0;

            return (columnNameSplit.Length > 1 && int.TryParse(columnNameSplit[columnNameSplit.Length - 1], out retIndex)) ? retIndex : 0;
        }

        /// <summary>
        /// Strips square brackets, splits on underscores and converts the part before the last one,
        /// or the only part when there is one; "[ABC_1000_2]" gives 1000 and "1000" gives 1000.
        /// Convert.ToInt64 throws FormatException when that part is not numeric.
        /// </summary>
        public static long GetColumnIdDataType(string columnName)
        {
            var columnNameSplit = columnName.Replace("[", "").Replace("]", "").Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            return ((columnNameSplit.Length == 1)) ? Convert.ToInt64(columnNameSplit[0]) : Convert.ToInt64(columnNameSplit[columnNameSplit.Length - 2]);
        }

        #region IComparable
        /// <summary>
        /// Orders by ToString, that is by Name, with the current culture's string comparison; any
        /// non-column argument and a null name both compare as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpViewColumn)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpViewColumn).ToString());
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region IEquatable<OpViewColumn> Members

        /// <summary>
        /// Identity is the id alone, so two different columns that both still have IdViewColumn 0
        /// are equal.
        /// </summary>
        public bool Equals(OpViewColumn other)
        {
            // This uses the overloaded == operator, which returns as soon as its left side is null
            // without calling Equals again, so there is no recursion.
            if (other == null) { return false; }
            return this.IdViewColumn.Equals(other.IdViewColumn);
        }

        #endregion

        #region IReferenceType Members

        public object GetReferenceKey()
        {
            return IdViewColumn;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.UI_ViewColumn;
        }

        #endregion

        #region IOpDescription Members

        /// <summary>
        /// The culture argument is ignored; the description is always the raw NAME.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            return NAME;
        }

        #endregion

        #region IOpDataObject Members

        /// <summary>
        /// Exposes the id as an object; the setter uses Convert.ToInt32, which throws when the
        /// value cannot be converted or does not fit in an int.
        /// </summary>
        [XmlIgnore]
        public object IdObject { get { return IdViewColumn; } set { IdViewColumn = Convert.ToInt32(value); } }

        [DataMember]
        public OpDataList<OpViewColumnData> DataList { get; set; }

        public string CustomFormatString { get; set; }
        #endregion

        /// <summary>
        /// Any other object type falls back to the base class comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpViewColumn)
            {
                return this.IdViewColumn == ((OpViewColumn)obj).IdViewColumn;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Both operators handle a null left side by reference check before calling Equals, so null
        /// == null is true and a column never equals null.
        /// </summary>
        public static bool operator ==(OpViewColumn left, OpViewColumn right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpViewColumn left, OpViewColumn right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the id alone, matching Equals, so columns used as dictionary keys must not change
        /// id while stored.
        /// </summary>
        public override int GetHashCode()
        {
            return IdViewColumn.GetHashCode();
        }
    }
}
