/*
 * Wraps a DB_METER row as a meter object in which the id columns, the resolved reference objects
 * and a list of typed data items are kept in step. Serial number, tank fields and the product-code
 * id are not columns; they live in DataList under fixed data-type ids. ConvertList turns rows into
 * meters and can then resolve meter types and distributors with one provider call per kind
 * (LoadNavigationProperties) and attach data items and product codes (LoadCustomData). The
 * description text depends on MeterType, so it reads differently before and after navigation
 * loading. Equality and hashing use IdMeter alone, while ordering and display use the description
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    #region Meter
    /// <summary>
    /// Keeps three views of a meter consistent: the inherited DB columns, the reference objects
    /// whose setters write the matching id back, and DataList, which holds the typed data items.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpMeter : DB_METER, IOpChangeState, IComparable, IReferenceType, IOpDescription, IOpDynamic, IOpObject<OpData>
    {
        #region Fields, constructors and Properties
        /// <summary>
        /// Backing fields for the reference properties. Only the property setters keep the id
        /// columns in step, so assign through MeterType, Distributor and ProductCode rather than
        /// through these fields.
        /// </summary>
        [DataMember]
        private OpMeterType _MeterType;
        [DataMember]
        private OpDistributor _Distributor;
        [DataMember]
        private OpProductCode _ProductCode;
        /// <summary>
        /// Both constructors create this list and CurrentDevices empty, and CurrentLocation and
        /// CurrentDevice read their first element. In this class, only Copy replaces them.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public List<OpLocation> CurrentLocations;
        [DataMember]
        public List<OpDevice> CurrentDevices;
        /// <summary>
        /// Exposed through DynamicValues and created empty by both constructors; Copy can swap in a
        /// new dictionary.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        private Dictionary<string, object> dynamicValues;

        #region DB_METER
        /// <summary>
        /// Meter Id
        /// </summary>
        [XmlIgnore]
        public long IdMeter
        {
            get { return ID_METER; }
            // OpDataUtil.SetNewValue is called only when the value actually differs, so assigning
            // the current id again does nothing.
            set { if (ID_METER != value) ID_METER = OpDataUtil.SetNewValue(ID_METER, value, this); }
        }
        /// <summary>
        /// OpMeterType reference
        /// </summary>
        [XmlIgnore]
        public int IdMeterType
        {
            get { return ID_METER_TYPE; }
            set { if (ID_METER_TYPE != value) ID_METER_TYPE = OpDataUtil.SetNewValue(ID_METER_TYPE, value, this); }
        }
        /// <summary>
        /// OpMeterPattern reference
        /// </summary>
        [XmlIgnore]
        public long? IdMeterPattern
        {
            get { return ID_METER_PATTERN; }
            set { if (ID_METER_PATTERN != value) ID_METER_PATTERN = OpDataUtil.SetNewValue(ID_METER_PATTERN, value, this); }
        }
        /// <summary>
        /// OpDescrPattern reference
        /// </summary>
        [XmlIgnore]
        public long? IdDescrPattern
        {
            get { return ID_DESCR_PATTERN; }
            set { if (ID_DESCR_PATTERN != value) ID_DESCR_PATTERN = OpDataUtil.SetNewValue(ID_DESCR_PATTERN, value, this); }
        }
        /// <summary>
        /// OpDistributor reference
        /// </summary>
        [XmlIgnore]
        public int IdDistributor
        {
            get { return ID_DISTRIBUTOR; }
            set { if (ID_DISTRIBUTOR != value) ID_DISTRIBUTOR = OpDataUtil.SetNewValue(ID_DISTRIBUTOR, value, this); }
        }
        [XmlIgnore]
        [DataMember]
        public OpMeterType MeterType
        {
            get { return _MeterType; }
            set
            {
                _MeterType = value;
                // A null type writes 0 because the column is a non-nullable int; for example,
                // clearing MeterType on a meter of type 5 leaves IdMeterType at 0.
                IdMeterType = value == null ? 0 : value.ID_METER_TYPE;
            }
        }
        [XmlIgnore]
        public OpDistributor Distributor
        {
            get { return _Distributor; }
            set
            {
                _Distributor = value;
                // Same rule as MeterType: a null distributor stores 0 in the non-nullable id
                // column.
                IdDistributor = value == null ? 0 : value.ID_DISTRIBUTOR;
            }
        }
        #endregion

        [DataMember]
        [XmlIgnore]
        public OpChangeState OpState { get; set; }
        [XmlIgnore]
        public string GridLookUpEditString
        {
            get
            {
                return ToString();
            }
        }
        [XmlIgnore]
        public string MeterSerialNbr
        {
            // Not a column. The value is read from and written to DataList under data-type id
            // 2006, so it reflects whatever ConvertList, LoadCustomData, Copy or this setter put
            // there.
            get { return DataList.TryGetValue<string>(2006L); }
            set { DataList.SetValue(2006L, value); }
        }

        [XmlIgnore]
        public double? TankCapacity
        {
            get { return DataList.TryGetNullableValue<double>(2005L); }
            set { DataList.SetValue(2005L, value); }
        }
        [XmlIgnore]
        public int? IdProductCode
        {
            // Stored in DataList like the tank fields. The ProductCode setter writes it, and
            // LoadCustomData reads it afterwards to fetch the matching OpProductCode.
            get { return DataList.TryGetNullableValue<int>(100031L); }
            set { DataList.SetValue(100031L, value); }
        }
        [XmlIgnore]
        public int? TankNbr
        {
            get { return DataList.TryGetNullableValue<int>(100030L); }
            set { DataList.SetValue(100030L, value); }
        }
        [XmlIgnore]
        public string TankName
        {
            get { return DataList.TryGetValue<string>(2002L); }
            set { DataList.SetValue(2002L, value); }
        }

        [XmlIgnore]
        public OpProductCode ProductCode
        {
            get { return _ProductCode; }
            set
            {
                _ProductCode = value;
                // Clearing ProductCode sets the id to null rather than 0, unlike MeterType and
                // Distributor, because this id is nullable and lives in DataList.
                if (value != null)
                    IdProductCode = value.IdProductCode;
                else
                    IdProductCode = null;
            }
        }
        [XmlIgnore]
        public DateTime? InstallationDate { get; set; }
        [XmlIgnore]
        public OpDevice CurrentDevice
        {
            // Returns the first entry of CurrentDevices, or null when the list is empty.
            get { return CurrentDevices.FirstOrDefault(); }
        }
        [XmlIgnore]
        public OpLocation CurrentLocation
        {
            get { return CurrentLocations.FirstOrDefault(); }
        }
        [XmlIgnore]
        [DataMember]
        public List<OpAlarmDef> CurrentAlarmDefs { get; set; }

        /// <summary>
        /// A new meter starts in state New with empty collections. The row constructor below builds
        /// the same collections but marks the object Loaded, which is the state ConvertList hands
        /// back.
        /// </summary>
        public OpMeter()
        {
            OpState = OpChangeState.New;
            DataList = new OpDataList<OpData>();
            CurrentDevices = new List<OpDevice>();
            CurrentLocations = new List<OpLocation>();
            CurrentAlarmDefs = new List<OpAlarmDef>();
            dynamicValues = new Dictionary<string, object>();
        }

        public OpMeter(DB_METER clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
            DataList = new OpDataList<OpData>();
            CurrentDevices = new List<OpDevice>();
            CurrentLocations = new List<OpLocation>();
            CurrentAlarmDefs = new List<OpAlarmDef>();
            dynamicValues = new Dictionary<string, object>();
        }

        public override string ToString()
        {
            return GetDescription();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Each row becomes a Loaded meter whose DataList is seeded from its U_DATA_ARRAY, and then
        /// the two optional loaders run in place over the whole list. A non-empty customDataTypes
        /// replaces the provider's IMeterDataTypes as the data filter, and every provider call gets
        /// the same transaction settings and timeout.
        /// </summary>
        public static List<OpMeter> ConvertList(DB_METER[] db_objects, IDataProvider dataProvider,
            bool loadNavigationProperties = true, bool loadCustomData = true, List<long> customDataTypes = null,
            bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpMeter> ret = new List<OpMeter>(db_objects.Length);
            db_objects.ToList().ForEach(db_object =>
            {
                OpMeter obj = new OpMeter(db_object);
                // A row without U_DATA_ARRAY items keeps an empty DataList here and can still gain
                // items in LoadCustomData.
                if (obj.U_DATA_ARRAY != null && obj.U_DATA_ARRAY.Length > 0)
                    obj.DataList.AddRange(OpData.ConvertList(obj.U_DATA_ARRAY, dataProvider));
                ret.Add(obj);
            });

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, customDataTypes, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        /// <summary>
        /// Collects the distinct type ids and distributor ids over the whole list and fetches each
        /// set with one provider call, then indexes the results by id so each meter is matched by
        /// lookup. For example, three meters of types 4, 4 and 7 request only [4, 7].
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpMeter> list, IDataProvider dataProvider,
            bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                Dictionary<int, OpMeterType> meterTypes =
                    dataProvider.GetMeterType((list.Select(l => l.ID_METER_TYPE).Distinct())
                        .ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_METER_TYPE);
                Dictionary<int, OpDistributor> distributors =
                    dataProvider.GetDistributor((list.Select(l => l.ID_DISTRIBUTOR).Distinct()).ToArray(), false,
                        autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR);

                foreach (OpMeter obj in list)
                {
                    // Assigning through the properties also rewrites ID_METER_TYPE and
                    // ID_DISTRIBUTOR from the fetched objects.
                    obj.MeterType = meterTypes.TryGetValue(obj.ID_METER_TYPE);
                    obj.Distributor = distributors.TryGetValue(obj.ID_DISTRIBUTOR);
                }
            }
        }

        /// <summary>
        /// Fetches data items for every meter in one GetDataFilter call, filtered by
        /// customDataTypes when it is non-empty and otherwise by the provider's IMeterDataTypes.
        /// When neither filter has entries no items are fetched, but product codes are still
        /// resolved from whatever DataList already holds.
        /// </summary>
        public static void LoadCustomData(ref List<OpMeter> list, IDataProvider dataProvider,
            List<long> customDataTypes = null,
            bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                List<long> idMeters = list.Select(l => l.IdMeter).ToList();

                List<OpData> datas = new List<OpData>();
                if (customDataTypes != null && customDataTypes.Count > 0)
                    datas = dataProvider.GetDataFilter(true, false, null, null, idMeters.ToArray(), null, customDataTypes.ToArray(), null, null, null, null, 
                    autoTransaction, transactionLevel, commandTimeout, false
                    );
                else if (dataProvider.IMeterDataTypes != null && dataProvider.IMeterDataTypes.Count > 0)
                    datas = dataProvider.GetDataFilter(true, false, null, null, idMeters.ToArray(), null, dataProvider.IMeterDataTypes.ToArray(), null, null, null, null, 
                    autoTransaction, transactionLevel, commandTimeout, false
                    );

                if (datas.Count > 0)
                {
                    // ToDictionary requires unique IdMeter values, and every returned item's
                    // IdMeter must match a meter in the list, because the indexer and .Value are
                    // used without checks.
                    Dictionary<long, OpMeter> metersDict = list.ToDictionary(l => l.IdMeter);
                    datas.ForEach(w => metersDict[w.IdMeter.Value].DataList.Add(w));
                }

                // Runs after the items are attached because IdProductCode is read from DataList.
                // Each meter that has an id makes its own GetProductCode call.
                foreach (OpMeter obj in list)
                {
                    if (obj.IdProductCode != null)
                        obj.ProductCode = dataProvider.GetProductCode(new int[] { obj.IdProductCode.Value }, false, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();
                }
            }
        }
        #endregion

        #region ICopyable<OpMeter> Members

        /// <summary>
        /// Copies the parts of toCopy selected by the flags. Whenever toCopy is not null, the id
        /// columns and OpState are copied at the end whatever the flags say. MeterType is shared by
        /// reference, while Distributor, devices, locations and data items get freshly built
        /// copies.
        /// </summary>
        public void Copy(OpMeter toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
                return;

            // Must exist before the custom-property setters and the data-list merge below, because
            // both of them write into DataList.
            if (DataList == null)
                DataList = new OpDataList<OpData>();

            if (includeNavigationProperties && toCopy.MeterType != null)
                MeterType = toCopy.MeterType;

            if (includeNavigationProperties && toCopy.Distributor != null)
            {
                Distributor = new OpDistributor();
                Distributor.Copy(toCopy.Distributor, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
            }

            if (includeCustomProperties)
            {
                MeterSerialNbr = toCopy.MeterSerialNbr;
                TankCapacity = toCopy.TankCapacity;
                // Only the product-code id is copied, not the ProductCode object, so ProductCode
                // keeps whatever object this meter held before.
                IdProductCode = toCopy.IdProductCode;
                TankNbr = toCopy.TankNbr;
                TankName = toCopy.TankName;
                InstallationDate = toCopy.InstallationDate;
               
                // The lists themselves are new, so adding or removing entries here leaves toCopy's
                // lists untouched.
                if (toCopy.CurrentDevices != null)
                    CurrentDevices = toCopy.CurrentDevices.Select(x => { OpDevice c = new OpDevice(); c.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues); return c; }).ToList();
                if (toCopy.CurrentLocations != null)
                    CurrentLocations = toCopy.CurrentLocations.Select(x => { OpLocation c = new OpLocation(); c.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues); return c; }).ToList();
            }


            // Each copied item replaces any entry with the same data type and index, including
            // those the custom-property setters above may have just created.
            if (includeDataList && toCopy.DataList != null)
            {
                foreach (OpData opData in toCopy.DataList)
                {
                    OpData copiedOpData = new OpData();
                    copiedOpData.Copy(opData, includeNavigationProperties, includeCustomProperties,includeDataList, includeDynamicValues);
                    DataList.RemoveAll(d => d.IdDataType == opData.IdDataType && d.Index == opData.Index);
                    DataList.Add(copiedOpData);
                }
            }

            if (includeDynamicValues && toCopy.DynamicValues != null)
                DynamicValues = new Dictionary<string, object>(toCopy.DynamicValues);

            // Runs last, so these ids override the ones the MeterType and Distributor setters
            // derived above from the copied objects.
            IdMeter = toCopy.IdMeter;
            IdMeterType = toCopy.IdMeterType;
            IdMeterPattern = toCopy.IdMeterPattern;
            IdDescrPattern = toCopy.IdDescrPattern;
            IdDistributor = toCopy.IdDistributor;
            OpState = toCopy.OpState;
        }

        #endregion

        #region IOpReferenceType Members
        /// <summary>
        /// Single-object counterpart of LoadNavigationProperties. It resolves from the current id
        /// columns, and the setters then rewrite those ids from the returned objects.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            MeterType = dataProvider.GetMeterType(ID_METER_TYPE);
            Distributor = dataProvider.GetDistributor(ID_DISTRIBUTOR);
        }
        /// <summary>
        /// Orders by description text, so numeric parts compare as strings: a meter shown as "X:
        /// 10" sorts before "X: 9".
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpMeter)
            {
                if (ToString() != null)
                    return ToString().CompareTo((obj as OpMeter).ToString());
                else
                    return -1;
            }
            else
                return -1;
        }

        /// <summary>
        /// Identity is IdMeter alone, so two meters with the same id are equal even if every other
        /// field differs.
        /// </summary>
        public bool Equals(OpMeter other)
        {
            if (other != null)
                return IdMeter.Equals(other.IdMeter);
            else
                return false;
        }

        /// <summary>
        /// Without a provider the clone holds only ids and cloned data; with one it is rebuilt
        /// through ConvertList, which reloads references, and the cloned data is put back on it
        /// afterwards. OpState is restored at the end because the rebuild sets Loaded.
        /// </summary>
        public OpMeter Clone(IDataProvider dataProvider)
        {
            OpMeter ret = new OpMeter();
            ret.IdMeter = IdMeter;
            ret.IdMeterType = IdMeterType;
            ret.IdMeterPattern = IdMeterPattern;
            ret.IdDescrPattern = IdDescrPattern;
            ret.IdDistributor = IdDistributor;
            ret.DataList = DataList.Clone(dataProvider);
            if (dataProvider != null)
            {
                var clonedDataList = ret.DataList;
                ret = OpMeter.ConvertList(new DB_METER[] { ret }, dataProvider)[0];
                ret.DataList = clonedDataList;
            }
            ret.OpState = OpState;
            return ret;
        }
        public override bool Equals(object obj)
        {
            if (obj is OpMeter)
                return IdMeter == (obj as OpMeter).IdMeter;
            else
                return base.Equals(obj);
        }
        /// <summary>
        /// Two nulls are equal and a null is never equal to a meter; otherwise Equals compares
        /// IdMeter.
        /// </summary>
        public static bool operator ==(OpMeter left, OpMeter right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return Object.ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpMeter left, OpMeter right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return !Object.ReferenceEquals(right, null);
            }

            return (!left.Equals(right));
        }
        /// <summary>
        /// Hashes IdMeter to agree with Equals. Changing IdMeter while the meter is a dictionary
        /// key or is held in a hash set makes it unreachable there.
        /// </summary>
        public override int GetHashCode()
        {
            return IdMeter.GetHashCode();
        }

        #endregion

        #region IReferenceType
        /// <summary>
        /// Key, GetReferenceKey and IdObject all expose IdMeter as the meter's identity.
        /// </summary>
        public object GetReferenceKey()
        {
            return IdMeter;
        }
        public object GetReferenceValue()
        {
            return this;
        }
        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OpMeter;
        }
        #endregion

        #region IOpDescription Members

        /// <summary>
        /// A custom format string, when CustomString finds one for this meter, wins. Otherwise the
        /// text is MeterType's description followed by the serial number, or by IdMeter when the
        /// serial is blank; for example, type text "T1", serial "" and id 42 give "T1: 42", and
        /// serial "A-7" gives "T1: A-7". A null MeterType formats as empty, giving ": 42", and
        /// cultureInfo is not used.
        /// </summary>
        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            if (Utils.CustomString.HasCustomFormatString<OpMeter, OpData>(this))
                return Utils.CustomString.GetObjectCustomString<OpMeter, OpData>(this);

            return string.IsNullOrWhiteSpace(MeterSerialNbr)
                ?
                    string.Format("{0}: {1}", MeterType, IdMeter)
                :
                    string.Format("{0}: {1}", MeterType, MeterSerialNbr);
        }

        #endregion

        #region IOpKeyValue Members

        public object Key
        {
            get { return IdMeter; }
        }

        #endregion

        #region IOpDynamic Members
        [XmlIgnore]
        public Dictionary<string, object> DynamicValues
        {
            get { return dynamicValues; }
            set { dynamicValues = value; }
        }
        #endregion

        #region IOpObject<OpData> Members

        public object Owner
        {
            get { return this; }
        }

        /// <summary>
        /// Builds an OpData, marked Loaded and Original, for a few data-type ids whose values come
        /// from columns, references or InstallationDate rather than from DataList. Any other id, or
        /// a null type, yields null.
        /// </summary>
        private OpData GetColumnOpData(OpDataType dataType)
        {
            if (dataType == null)
                return null;

            switch (dataType.IdDataType)
            {
                case 10003L:
                    { return new OpData() { DataType = dataType, Value = IdMeter, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original }; }
                case 10018L:
                    { return new OpData() { DataType = dataType, Value = MeterType, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original }; }
                // A null MeterType gives a null value here instead of throwing.
                case 10025L:
                    { return new OpData() { DataType = dataType, Value = MeterType != null ? MeterType.MeterTypeClass : null, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original }; }
                case 10005L:
                    { return new OpData() { DataType = dataType, Value = Distributor, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original }; }
                case 10028L:
                    { return new OpData() { DataType = dataType, Value = InstallationDate, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original }; }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets IdMeter
        /// </summary>
        [XmlIgnore]
        public object IdObject
        {
            get
            {
                return IdMeter;
            }
            set
            {
                // Convert.ToInt64 accepts boxed numbers and numeric strings. Null becomes 0, and
                // other input that cannot be converted throws.
                IdMeter = Convert.ToInt64(value);
            }
        }
        /// <summary>
        /// List with data associated with meter.
        /// </summary>
        [DataMember]
        public OpDataList<OpData> DataList { get; set; }

        public string CustomFormatString { get; set; }

        #endregion
    }
    #endregion
}
