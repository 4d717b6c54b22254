/*
 * Wraps a database view record together with its reference type, typed columns, custom data values
 * and host servers, and loads these in bulk from an IDataProvider. ConvertList turns raw records
 * into views marked Loaded, then optionally attaches reference types and custom data. Columns
 * arrive only through a separate LoadViewColumns call. Settings such as database name and type are
 * read from and written to DataList entries keyed by data type id, so they reflect only what
 * DataList holds. Equality and hashing rest on IdView alone, while ordering uses the name.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE {
    [Serializable()]
    [System.Runtime.Serialization.DataContract()]
    public class OpView : DB_VIEW, IComparable, IEquatable<OpView>, IOpChangeState, IReferenceType, IOpDescription, IOpObject<OpViewData> {
        /// <summary>
        /// Backing field for ReferenceType; only the object is serialized here, while its id lives
        /// in the base record's ID_REFERENCE_TYPE.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private OpReferenceType _ReferenceType;

        #region properties
        public Int32 IdView {
            get {
                return this.ID_VIEW;
            }
            set {
                this.ID_VIEW = value;
            }
        }

        public String Name {
            get {
                return this.NAME;
            }
            set {
                this.NAME = value;
            }
        }

        public Int32 IdReferenceType {
            get {
                return this.ID_REFERENCE_TYPE;
            }
            set {
                this.ID_REFERENCE_TYPE = value;
            }
        }
        public OpReferenceType ReferenceType {
            get {
                return _ReferenceType;
            }
            set {
                // Keeps ID_REFERENCE_TYPE in step with the object; assigning null sets the id to
                // 0.
                _ReferenceType = value;
                this.ID_REFERENCE_TYPE = (value == null ? 0 : value.ID_REFERENCE_TYPE);
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public OpChangeState OpState { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public List<OpViewColumn> Columns { get; set; }
        public OpViewColumn PrimaryKeyColumn {
            get {
                // First primary-key column whose data type is not 10089; null when Columns is null
                // or nothing matches.
                return this.Columns?.Find(c => c.PrimaryKey && c.IdDataType != 10089L);
            }
        }
        public OpViewColumn LorrotecServerColumn {
            get {
                // Complement of PrimaryKeyColumn: the first primary-key column whose data type is
                // exactly 10089.
                return this.Columns?.Find(c => c.PrimaryKey && c.IdDataType == 10089L);
            }
        }

        /// <summary>
        /// List of LorrotecServer where this View reside 
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public List<OpLorrotecServer> LorrotecServers { get; set; }

        /// <summary>
        /// rappresent a Table associated at this view
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public Tables Table { get; set; }

        /// <summary>
        /// Like the properties below, stores its value as a DataList entry keyed by a fixed data
        /// type id rather than as a field of the record.
        /// </summary>
        public String DatabaseName {
            get {
                return DataList.TryGetValue<String>(34508L);
            }
            set {
                DataList.SetValue(34508L, value);
            }
        }
        public Boolean IsSynchronizable {
            get {
                return DataList.TryGetValue<Boolean>(34506L);
            }
            set {
                DataList.SetValue(34506L, value);
            }
        }
        public Boolean SimpleColumnNames {
            get {
                return DataList.TryGetValue<Boolean>(34509L);
            }
            set {
                DataList.SetValue(34509L, value);
            }
        }
        public LORROTEC.Suite.Common.Enums.DatabaseType DatabaseType {
            get {
                // Stored as an int and cast back, so a stored number outside the enum still casts
                // without error.
                return (LORROTEC.Suite.Common.Enums.DatabaseType)DataList.TryGetValue<int>(34507L);
            }
            set {
                DataList.SetValue(34507L, (Int32)value);
            }
        }

        public IEnumerable<OpViewColumn> ColumnsWithAssociativeTable {
            get {
                // Columns carrying at least one data entry of type 34704; evaluated lazily on each
                // enumeration, and throws if Columns is null.
                return Columns.Where((OpViewColumn x) => x.DataList.Any((OpViewColumnData y) => y.IdDataType == 34704L));
            }
        }

        /// <summary>
        /// Read-only here; the value can only come from DataList entries, for example through
        /// LoadCustomData.
        /// </summary>
        public Boolean IgnoreRebuildCommand {
            get {
                return DataList.TryGetValue<Boolean>(34513L);
            }
        }
        public String RebuildConstraint {
            get {
                return DataList.TryGetValue<String>(34514L);
            }
        }
        public Boolean SkipRebuildReportGeneration {
            get {
                return DataList.TryGetValue<Boolean>(34515L);
            }
        }


        #endregion

        #region constructors
        /// <summary>
        /// A view built in code starts as New with empty collections.
        /// </summary>
        public OpView() {
            OpState = OpChangeState.New;
            DataList = new OpDataList<OpViewData>();
            Columns = new List<OpViewColumn>();
            LorrotecServers = new List<OpLorrotecServer>();
        }

        /// <summary>
        /// Record fields come from clone through the base constructor; the view is marked Loaded
        /// because it mirrors stored data.
        /// </summary>
        public OpView(DB_VIEW clone) : base(clone) {
            OpState = OpChangeState.Loaded;
            DataList = new OpDataList<OpViewData>();
            Columns = new List<OpViewColumn>();
            LorrotecServers = new List<OpLorrotecServer>();
        }

        #endregion
        #region ToString override
        public override string ToString() {
            return GetDescription();
        }
        #endregion
        #region methods
        /// <summary>
        /// executed to build a List<OpView> starting from an array of DB_VIEW
        /// </summary>
        /// <param name="db_objects"></param>
        /// <param name="dataProvider"></param>
        /// <returns></returns>
        public static List<OpView> ConvertList(DB_VIEW[] db_objects, IDataProvider dataProvider) {
            // Forwards to the full overload with no auto transaction, ReadUncommitted isolation
            // and a command timeout of 0.
            return ConvertList(db_objects, dataProvider, true, true, null);
        }
        public static List<OpView> ConvertList(DB_VIEW[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, List<Int64> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) {
            // Preallocated to the input size; a null array throws here.
            var ret = new List<OpView>(db_objects.Length);
            // Each view starts as Loaded with empty DataList, Columns and LorrotecServers, which
            // the loaders below then fill.
            db_objects.ToList().ForEach(db_object => {
                ret.Add(new OpView(db_object));
            });
            if (loadNavigationProperties) {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            if (loadCustomData) {
                LoadCustomData(ref ret, dataProvider, customDataTypes, autoTransaction, transactionLevel, commandTimeout);
            }
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpView> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) {
            if (list != null && list.Count > 0) {
                // One provider call for the distinct ids: five views sharing two reference types
                // send an array of two ids.
                var references = dataProvider.GetReferenceType(list.Select((l => l.ID_REFERENCE_TYPE)).Distinct().ToArray());
                // ToDictionary throws if the provider returns the same ID_REFERENCE_TYPE twice.
                var referencesDict = references.ToDictionary(l => l.ID_REFERENCE_TYPE);
                foreach (var l in list) {
                    // Goes through the ReferenceType setter, so ID_REFERENCE_TYPE is rewritten
                    // from the found object; if the lookup yields null the id becomes 0.
                    l.ReferenceType = referencesDict.TryGetValue(l.ID_REFERENCE_TYPE);
                }
            }
        }
        public static void LoadCustomData(ref List<OpView> list, IDataProvider dataProvider, List<Int64> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) {
            if (list != null && list.Count > 0) {
                var idViews = list.Select((l => l.ID_VIEW)).ToList();
                var idViewDatas = new List<OpViewData>();
                // Explicit data types take precedence; otherwise the provider's ILocationDataTypes
                // are used, and when both are empty no query runs and DataList stays as it was.
                if (customDataTypes != null && customDataTypes.Count > 0) {
                    idViewDatas = dataProvider.GetViewDataFilter(true, false, null, idViews.ToArray(), customDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
                }
                else {
                    if (dataProvider.ILocationDataTypes != null && dataProvider.ILocationDataTypes.Count > 0) {
                        idViewDatas = dataProvider.GetViewDataFilter(true, false, null, idViews.ToArray(), dataProvider.ILocationDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
                    }
                }

                if (idViewDatas.Count > 0) {
                    // Keyed by IdView, so a list holding two views with the same id throws here.
                    var viewsDict = list.ToDictionary(l => l.IdView);
                    idViewDatas.ForEach(w => {
                        // Each returned entry is appended to its view's DataList; an entry whose
                        // IdView is not in the list makes the indexer throw KeyNotFoundException.
                        viewsDict[w.IdView].DataList.Add(w);
                    });
                }

                // Runs even when no data was loaded; Table is set from Name only when Name exactly
                // matches a Tables member name, else None.
                foreach (var l in list) {
                    if (Enum.IsDefined(typeof(Tables), l.Name))
                        l.Table = (Tables)Enum.Parse(typeof(Tables), l.Name);
                    else
                        l.Table = Tables.None;
                }
            }
        }

        public static void LoadViewColumns(ref List<OpView> list, IDataProvider dataProvider, List<Int64> customViewColumnDataType = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) {
            if (list != null && list.Count > 0) {
                var idViews = list.Select((l => l.ID_VIEW)).ToList();
                // One query fetches the columns of every view in the list.
                var columns = dataProvider.GetViewColumnFilter(true, true, false, null, idViews.ToArray(), null, null, null, null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                // Column custom data is loaded on the whole column list before the columns are
                // split among views.
                OpViewColumn.LoadCustomData(ref columns, dataProvider, customViewColumnDataType, autoTransaction, transactionLevel, commandTimeout);
                //prepare Column List
                list.ForEach(v => {
                    // Every view gets a fresh list first, so a view with no returned columns ends
                    // with an empty list and any earlier columns are dropped.
                    v.Columns = new List<OpViewColumn>();
                });
                if (columns.Count > 0) {
                    var viewsDict = list.ToDictionary(l => l.IdView);
                    columns.ForEach(w => {
                        // A column whose IdView is not in the list makes the indexer throw
                        // KeyNotFoundException.
                        viewsDict[w.IdView].Columns.Add(w);
                    });
                }
            }
        }
        /// <summary>
        /// Copies toCopy into this view, building new instances for the reference type, columns and
        /// data entries instead of sharing them; a null source leaves this view unchanged.
        /// </summary>
        public void Copy(OpView toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues) {
            if (toCopy == null)
                return;

            if (this.DataList == null)
                this.DataList = new OpDataList<OpViewData>();

            // The setter also writes ID_REFERENCE_TYPE, but that is overwritten by IdReferenceType
            // at the end of the method.
            if (includeNavigationProperties && toCopy.ReferenceType != null) {
                this.ReferenceType = new OpReferenceType();
                this.ReferenceType.Copy(toCopy.ReferenceType, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
            }
            // Columns and Table are copied only together with the custom properties; without that
            // flag this view keeps its own columns.
            if (includeCustomProperties) {
                this.DatabaseType = toCopy.DatabaseType;
                this.SimpleColumnNames = toCopy.SimpleColumnNames;
                this.IsSynchronizable = toCopy.IsSynchronizable;
                this.DatabaseName = toCopy.DatabaseName;
                this.Table = toCopy.Table;

                if (toCopy.Columns != null) {
                    this.Columns = toCopy.Columns.Select(x => {
                        var tmp = new OpViewColumn();
                        tmp.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                        return tmp;
                    }).ToList();
                }
            }
            if (includeDataList && toCopy.DataList != null) {
                // Existing entries are cleared first so the result holds only the source's data,
                // not a mix.
                this.DataList.Clear();
                foreach (var tmp in toCopy.DataList) {
                    var dataTmp = new OpViewData();
                    dataTmp.Copy(tmp, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    this.DataList.Add(dataTmp);
                }
            }

            // Scalar fields are always copied last, so the source's IdReferenceType and OpState
            // win; a copy of a Loaded view is Loaded too.
            this.IdView = toCopy.IdView;
            this.Name = toCopy.Name;
            this.IdReferenceType = toCopy.IdReferenceType;
            this.OpState = toCopy.OpState;

        }

        #region column public methods
        public OpViewColumn GetViewColumn(long idDataType, string columnName = null, int indexNbr = 0, ViewColumnType viewColumnType = ViewColumnType.None, OpViewColumn keyColumn = null) {
            // SingleOrDefault throws InvalidOperationException when more than one column matches.
            // indexNbr must match exactly, with a default of 0; the name filter is skipped when
            // the name is null or empty, and the column type filter applies only when IdView is
            // non-zero and the type is not None. Example: GetViewColumn(5, "A") matches only a
            // column of data type 5 named "A" with index 0.
            return this.Columns.SingleOrDefault(delegate (OpViewColumn c) {
                return (c.IdDataType == idDataType
                    && (!String.IsNullOrEmpty(columnName) ? String.Equals(columnName, c.Name) : true)
                    && (this.IdView != 0 && viewColumnType != ViewColumnType.None ? c.IdViewColumnType == (Int32)viewColumnType : true)
                    && c.ColumnIndexNbr == indexNbr
                    && (keyColumn != null ? c.IdKeyViewColumn == keyColumn.IdViewColumn : true)
                );
            });
        }

        /// <summary>
        /// Data type id of the column with this name; a name not in the view is read as a column
        /// name ("PREFIX_ID_INDEX" or "ID").
        /// </summary>
        public long GetIDDataType(string columnName) {
            // Also falls back to the name parsing when Columns is null; if several columns share
            // the name, the first one wins.
            return this.Columns?.FirstOrDefault(c => c.Name == columnName)?.IdDataType ?? OpViewColumn.GetColumnIdDataType(columnName);
        }

        public List<OpViewColumn> GetViewColumns(long idDataType, string columnName = null, int indexNbr = 0, ViewColumnType viewColumnType = ViewColumnType.None, OpViewColumn keyColumn = null) {
            // Same filters as GetViewColumn, but returns every match, or an empty list when none,
            // so duplicates cause no exception.
            return this.Columns.FindAll(delegate (OpViewColumn c) {
                return (c.IdDataType == idDataType
                    && (!String.IsNullOrEmpty(columnName) ? String.Equals(columnName, c.Name) : true)
                    && (this.IdView != 0 && viewColumnType != ViewColumnType.None ? c.IdViewColumnType == (Int32)viewColumnType : true)
                    && c.ColumnIndexNbr == indexNbr
                    && (keyColumn != null ? c.IdKeyViewColumn == keyColumn.IdViewColumn : true)
                );
            });
        }

        #endregion


        #endregion
        #region interfaces implementation
        #region IComparable
        public int CompareTo(object obj) {
            var tmp = obj as OpView;
            if (tmp != null) {
                // Orders by name through ToString and GetDescription using culture-sensitive
                // string comparison; a null name on this view gives 0.
                return ToString()?.CompareTo(tmp.ToString()) ?? 0;
            }
            else {
                // Non-OpView or null arguments compare as equal.
                return 0;
            }
        }
        #endregion
        #region IEquatable
        public bool Equals(OpView other) {
            if (other == null)
                return false;

            // Only IdView counts, so two unsaved views both with id 0 are equal whatever their
            // names.
            return this.IdView.Equals(other.IdView);
        }

        #endregion
        #region IReferenceObject
        public object GetReferenceKey() {
            // The key is the IdView boxed as an object.
            return this.IdView;
        }
        public object GetReferenceValue() {
            return this;
        }
        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType() {
            return LORROTEC.Suite.Common.Enums.ReferenceType.REF_VIEW;
        }
        #endregion
        #region IOpDescriptionObject
        public string GetDescription(CultureInfo cultureInfo = null) {
            // cultureInfo is ignored; the description is always the raw NAME.
            return this.NAME;
        }
        #endregion
        #region IOpObject
        [System.Xml.Serialization.XmlIgnore]
        public object IdObject {
            get {
                return this.IdView;
            }
            set {
                // Convert.ToInt32 accepts numbers and numeric strings, so "42" gives 42 and null
                // gives 0; a value that cannot convert throws.
                IdView = Convert.ToInt32(value);
            }
        }

        [System.Runtime.Serialization.DataMember()]
        public OpDataList<OpViewData> DataList { get; set; }

        public String CustomFormatString { get; set; }

        #endregion
        #endregion
        #region operator override
        public override bool Equals(object obj) {
            // Matches the IEquatable rule for views; any other object is left to the base class
            // comparison.
            if (obj is OpView) {
                var tmp = (OpView)obj;
                return this.IdView == tmp.IdView;
            }
            else {
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpView left, OpView right) {
            // Null-safe: two null references are equal, and a null compared with a view is not.
            if (ReferenceEquals(left, null)) {
                return ReferenceEquals(right, null);
            }
            else {
                return left.Equals(right);
            }
        }

        public static bool operator !=(OpView left, OpView right) {
            if (ReferenceEquals(left, null)) {
                return !ReferenceEquals(right, null);
            }
            else {
                return !left.Equals(right);
            }
        }

        public override int GetHashCode() {
            // Hash comes from IdView, consistent with Equals; changing IdView while the view sits
            // in a hash set or dictionary key makes it unfindable.
            return IdView.GetHashCode();
        }
        #endregion
    }
}
