/*
 * Wraps a device database row (DB_DEVICE) as an editable business object whose identity is its
 * serial number. Scalar columns are exposed through setters that call OpDataUtil.SetNewValue only
 * when the value actually changes. Navigation properties cache the related objects and write their
 * ids back into the row. Extra values live in DataList, keyed by data type id. ConvertList turns
 * rows into objects, then fills related objects and custom data in batches;
 * LoadNavigationProperties must run before LoadCustomData, because non-template descriptions are
 * found through the pattern device.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using static LORROTEC.Suite.UI.Business.Objects.Utils;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpDevice : DB_DEVICE, IOpChangeState, IComparable, IReferenceType, IOpDescription, IOpDynamic, IOpObject<OpData>
    {
        /// <summary>
        /// Cached related objects. Each is meant to be set through its navigation property, which
        /// also writes the matching id into the row. Assigning only the id property leaves the
        /// cached object unchanged, so the two can drift apart.
        /// </summary>
        [DataMember]
        private OpDeviceType _DeviceType;
        [DataMember]
        private OpDeviceOrderNumber _DeviceOrderNumber;
        [XmlIgnore, DataMember]
        private OpDistributor _Distributor;
        [DataMember, XmlIgnore]
        private OpDeviceStateType _DeviceStateType;
        [DataMember]
        private OpDevice _PatternDevice;
        [XmlIgnore, DataMember]
        private OpDelivery _Delivery;

        /// <summary>
        /// Filled outside this class. CurrentMeter and CurrentLocation return the first entry, or
        /// null when the list is empty; every constructor creates both lists, so they start empty,
        /// not null.
        /// </summary>
        [XmlIgnore, DataMember]
        public List<OpMeter> CurrentMeters;
        [DataMember, XmlIgnore]
        public List<OpLocation> CurrentLocations;

        [DataMember]
        private OpDescr _TemplateDescription;
        /// <summary>
        /// Free-form values by string key. GetDescription reads one of them when DeviceType is not
        /// loaded.
        /// </summary>
        [DataMember, XmlIgnore]
        private Dictionary<string, object> dynamicValues;

        #region DB_DEVICE

        [XmlIgnore]
        public Int64 SerialNbr
        {
            get { return base.SERIAL_NBR; }
            // Assigning the current value does nothing; only a real change reaches
            // OpDataUtil.SetNewValue. Every id setter below follows the same pattern.
            set
            {
                if (base.SERIAL_NBR != value)
                {
                    base.SERIAL_NBR = OpDataUtil.SetNewValue(base.SERIAL_NBR, value, this);
                }
            }
        }

        [XmlIgnore]
        public Int32 IdDeviceType
        {
            get { return base.ID_DEVICE_TYPE; }
            set
            {
                if (base.ID_DEVICE_TYPE != value)
                {
                    base.ID_DEVICE_TYPE = OpDataUtil.SetNewValue(base.ID_DEVICE_TYPE, value, this);
                }
            }
        }

        [XmlIgnore]
        public Int64? SerialNbrPattern
        {
            get { return base.SERIAL_NBR_PATTERN; }
            set
            {
                if (base.SERIAL_NBR_PATTERN != value)
                {
                    base.SERIAL_NBR_PATTERN = OpDataUtil.SetNewValue(base.SERIAL_NBR_PATTERN, value, this);
                }
            }
        }

        [XmlIgnore]
        public Int64? IdDescrPattern
        {
            get { return base.ID_DESCR_PATTERN; }
            set
            {
                if (base.ID_DESCR_PATTERN != value)
                {
                    base.ID_DESCR_PATTERN = OpDataUtil.SetNewValue(base.ID_DESCR_PATTERN, value, this);
                }
            }
        }


        [XmlIgnore]
        public Int32 IdDeviceOrderNumber
        {
            get { return base.ID_DEVICE_ORDER_NUMBER; }
            set
            {
                if (base.ID_DEVICE_ORDER_NUMBER != value)
                {
                    base.ID_DEVICE_ORDER_NUMBER = OpDataUtil.SetNewValue(base.ID_DEVICE_ORDER_NUMBER, value, this);
                }
            }
        }

        [XmlIgnore]
        public Int32 IdDistributor
        {
            get { return base.ID_DISTRIBUTOR; }
            set
            {
                if (base.ID_DISTRIBUTOR != value)
                {
                    base.ID_DISTRIBUTOR = OpDataUtil.SetNewValue(base.ID_DISTRIBUTOR, value, this);
                }
            }
        }

        [XmlIgnore]
        public Int32 IdDeviceStateType
        {
            get
            {  return base.ID_DEVICE_STATE_TYPE; }
            set
            {
                if (base.ID_DEVICE_STATE_TYPE != value)
                {
                    base.ID_DEVICE_STATE_TYPE = OpDataUtil.SetNewValue(base.ID_DEVICE_STATE_TYPE, value, this);
                }
            }
        }

        #endregion

        #region Navigation

        [XmlIgnore]
        public OpDeviceType DeviceType
        {
            get { return _DeviceType; }
            // Setting null stores 0 as IdDeviceType. The object and its id are updated together
            // here.
            set
            {
                _DeviceType = value;
                IdDeviceType = value == null ? 0 : value.ID_DEVICE_TYPE;
            }
        }

        public OpDeviceOrderNumber DeviceOrderNumber
        {
            get { return _DeviceOrderNumber; }
            set
            {
                _DeviceOrderNumber = value;
                ID_DEVICE_ORDER_NUMBER = value == null ? 0 : value.ID_DEVICE_ORDER_NUMBER;
            }
        }

        [XmlIgnore]
        public OpDistributor Distributor
        {
            get { return _Distributor; }
            set
            {
                _Distributor = value;
                IdDistributor = value == null ? 0 : value.ID_DISTRIBUTOR;
            }
        }

        [XmlIgnore]
        public OpDeviceStateType DeviceStateType
        {
            get { return _DeviceStateType; }
            set
            {
                _DeviceStateType = value;
                IdDeviceStateType = value == null ? 0 : value.ID_DEVICE_STATE_TYPE;
            }
        }

        public OpDevice PatternDevice
        {
            get { return _PatternDevice; }
            // The row stores the pattern's serial number, and null clears it. A device that points
            // to itself gets SerialNbrPattern equal to SerialNbr, which is exactly what IsTemplate
            // tests.
            set
            {
                _PatternDevice = value;
                SerialNbrPattern = value == null ? (Int64?)null : value.SerialNbr;
            }
        }

        [DataMember, XmlIgnore]
        public OpChangeState OpState
        {
            get; set;
        }

        [XmlIgnore]
        public string GridLookUpEditString => ToString();
     

        #endregion

        #region DataList

        [XmlIgnore]
        public DateTime? WarrantyDate
        {
            // Stored in DataList under data type 1015 rather than in the row, so it is only
            // available once DataList holds that entry. ProductionDate, IdDelivery and
            // FactoryNumber work the same way with their own ids.
            get { return DataList.TryGetNullableValue<DateTime>(1015L); }
            set { DataList.SetValue(1015L, value); }
        }

        [XmlIgnore]
        public DateTime? ProductionDate
        {
            get { return DataList.TryGetNullableValue<DateTime>(1017L); }
            set { DataList.SetValue(1017L, value); }
        }

        [XmlIgnore]
        public Int32? IdDelivery
        {
            get { return DataList.TryGetNullableValue<Int32>(1016L); }
            set { DataList.SetValue(1016L, value); }
        }

        [XmlIgnore]
        public OpDelivery Delivery
        {
            get { return _Delivery; }
            // Also writes IdDelivery into DataList. LoadCustomData reads IdDelivery to fetch this
            // object, so the two stay paired.
            set{
                _Delivery = value;
                if (value != null)
                    IdDelivery = value.IdDelivery;
                else
                    IdDelivery = null;
            }
        }

        [XmlIgnore]
        public string FactoryNumber
        {
            get { return DataList.TryGetValue<String>(1001L); }
            set { DataList.SetValue(1001L, value); }
        }

        [XmlIgnore]
        public DeviceStateUsok UsokDeviceState
        {
            // Plain value kept in memory only, in neither the row nor DataList; Copy carries it
            // over by reference.
            get; set;
        }

        [XmlIgnore]
        public DateTime? InstallationDate
        {
            // Memory-only as well. Within this class only Copy and GetColumnOpData use it.
            get;
            set;
        }

        [XmlIgnore]
        public OpMeter CurrentMeter => CurrentMeters.FirstOrDefault();

        [XmlIgnore]
        public OpLocation CurrentLocation => CurrentLocations.FirstOrDefault();

        /// <summary>
        /// Small value holder whose display text is DESCR.
        /// </summary>
        [Serializable]
        public class DeviceStateUsok
        {
            public Int32 ID_DEVICE_STATE { get; set; }
            public string DESCR { get; set; }

            public override string ToString()
            {
                return DESCR;
            }
        }

        [XmlIgnore]
        public bool IsTemplate
        {
            // True when the device's pattern is itself. For example, SerialNbr 1234 with
            // SerialNbrPattern 1234 gives true. A null pattern gives false, because a lifted
            // comparison with null is false.
            get { return (SerialNbr == SerialNbrPattern); }
        }

        public OpDescr TemplateDescription
        {
            get { return _TemplateDescription; }
            set
            {
                // Only a template writes the description id into IdDescrPattern. Other devices
                // just cache the object; LoadCustomData takes it from their pattern device's
                // IdDescrPattern.
                this._TemplateDescription = value;
                if (IsTemplate)
                    IdDescrPattern = (value == null) ? null : (long?)value.IdDescr;
            }
        }

        [XmlIgnore]
        public string TemplateDescrString
        {
            get
            {
                // Falls back step by step: a loaded description, then the template's own text,
                // then the pattern device's text, then the raw pattern serial, and "-" when no
                // pattern is known. For example, a non-template with SerialNbrPattern 77 and no
                // loaded pattern shows "77".
                if (TemplateDescription != null)
                    return TemplateDescription.Description;
                if (IsTemplate)
                    return ToString();
                if (PatternDevice != null)
                    return PatternDevice.ToString();
                if (SerialNbrPattern.HasValue)
                    return SerialNbrPattern.Value.ToString();
                return "-";
            }
        }


        /// <summary>
        /// Pads to at least eight digits, so 42 becomes "00000042". Longer numbers are printed in
        /// full.
        /// </summary>
        [XmlIgnore]
        public string FormattedSerialNbr => SerialNbr.ToString("D8");


        #endregion

        #region Constructors
        public OpDevice()
            : base()
        {
            // A device built from scratch starts as New, while one built from a row starts as
            // Loaded.
            OpState = OpChangeState.New;
            DataList = new OpDataList<OpData>();
            CurrentMeters = new List<OpMeter>();
            CurrentLocations = new List<OpLocation>();

            dynamicValues = new Dictionary<string, object>();
        }

        public OpDevice(DB_DEVICE clone)
            : base(clone)
        {
            // Rows from the database are marked Loaded. ConvertList relies on this when it builds
            // objects.
            OpState = OpChangeState.Loaded;
            DataList = new OpDataList<OpData>();
            CurrentMeters = new List<OpMeter>();
            CurrentLocations = new List<OpLocation>();

            dynamicValues = new Dictionary<string, object>();
        }


        public OpDevice(OpDevice clone)
            : base(clone)
        {
            this.OpState = clone.OpState;
            this.DataList = new OpDataList<OpData>();
            // Data entries are copied one by one and keep their change state, so edits to this
            // DataList do not touch the source.
            if (clone.DataList != null)
                foreach (OpData data in clone.DataList)
                {
                    OpData tmp = new OpData(data);
                    tmp.OpState = data.OpState;
                    this.DataList.Add(tmp);
                }

            // Related objects are the same instances as in the source. Their setters rewrite id
            // columns that base(clone) already copied, with the same values.
            if(clone.DeviceOrderNumber != null)
                this.DeviceOrderNumber = clone.DeviceOrderNumber;
            if (clone.DeviceStateType != null)
                this.DeviceStateType = clone.DeviceStateType;
            if (clone.DeviceType != null)
                this.DeviceType = clone.DeviceType;
            if (clone.Distributor != null)
                this.Distributor = clone.Distributor;
            if (clone.PatternDevice != null)
                this.PatternDevice = clone.PatternDevice;
            // By this point SerialNbr and SerialNbrPattern come from the source, so a template
            // keeps its IdDescrPattern when this setter runs.
            if (clone.TemplateDescription != null)
                this.TemplateDescription = clone.TemplateDescription;
            // The meter and location lists and the dynamic values dictionary are shared with the
            // source, not copied. Adding to them on either object shows on both.
            this.CurrentMeters = clone.CurrentMeters;
            this.CurrentLocations = clone.CurrentLocations;
            this.dynamicValues = clone.dynamicValues;
            this.OpState = clone.OpState;
        }

        #endregion

        #region ToString

        /// <summary>
        /// Delegates to GetDescription, so CompareTo and TemplateDescrString sort and show the same
        /// text.
        /// </summary>
        public override string ToString()
        {
            return GetDescription();
        }

        #endregion

        #region Convert

        public static List<OpDevice> ConvertList(DB_DEVICE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, List<long> customDataTypes = null, bool autoTransaction = true,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.Serializable, int commandTimeout = 0)
        {
            // db_objects must not be null. Each row becomes a Loaded device, and its U_DATA_ARRAY
            // entries, if any, go into DataList before any batch loading runs.
            List<OpDevice> ret = new List<OpDevice>(db_objects.Length);
            db_objects.ToList().ForEach(db_object =>
            {
                OpDevice obj = new OpDevice(db_object);
                if (obj.U_DATA_ARRAY != null && obj.U_DATA_ARRAY.Length > 0)
                    obj.DataList.AddRange(OpData.ConvertList(obj.U_DATA_ARRAY, dataProvider));
                ret.Add(obj);
            });

            // Order matters here. LoadCustomData finds non-template descriptions through
            // PatternDevice, which only LoadNavigationProperties sets; with
            // loadNavigationProperties false, only templates get a TemplateDescription.
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, customDataTypes, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDevice> list, IDataProvider dataProvider, bool autoTransaction = false,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {

            // Makes one provider call per related kind, using the distinct ids of the whole list.
            // N devices therefore cost a fixed number of calls rather than N calls per kind.
            if (list != null && list.Count > 0)
            {
                Dictionary<int, OpDeviceType> DeviceTypeDict = dataProvider.GetDeviceType(list.Select(l => l.ID_DEVICE_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DEVICE_TYPE);
                Dictionary<int, OpDeviceOrderNumber> DeviceOrderNumberDict = dataProvider.GetDeviceOrderNumber(list.Select(l => l.ID_DEVICE_ORDER_NUMBER).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DEVICE_ORDER_NUMBER);
                Dictionary<int, OpDistributor> DistributorDict = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR);
                Dictionary<int, OpDeviceStateType> DeviceStateTypeDict = dataProvider.GetDeviceStateType(list.Select(l => l.ID_DEVICE_STATE_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DEVICE_STATE_TYPE);

                // A pattern serial of 0 or null counts as no pattern.
                var patternList = list.Where(w => w.SERIAL_NBR_PATTERN != null && w.SERIAL_NBR_PATTERN.Value != 0).Select(s => s.SERIAL_NBR_PATTERN.Value).Distinct().ToList();

                // Patterns already in the list are reused rather than fetched. For example, list
                // serials {5, 7} with patterns {5, 9} reuse device 5 and fetch only 9, and a
                // template in the list ends up pointing to itself.
                var existList = list.Join(patternList, q => q.SERIAL_NBR, p => p, (q, p) => q).ToList();
                var nonExistList = patternList.Except(existList.Select(s=> s.SERIAL_NBR)).ToList();

                var PatternDeviceDict = existList.Distinct(q => q.SERIAL_NBR).ToDictionary(d => d.SERIAL_NBR);

                if (nonExistList.Count > 0)
                {
                    // Fetched pattern devices are merged into the same dictionary, keyed by serial
                    // number.
                    PatternDeviceDict = PatternDeviceDict.Union(dataProvider.GetDevice(nonExistList.Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout, true, false).ToDictionary(q => q.SERIAL_NBR), q => q.Key).ToDictionary(q => q.Key, w => w.Value);
                }
                foreach (OpDevice device in list)
                {
                    // Each lookup uses the TryGetValue helper. The navigation setters then write
                    // the found object's id back into the row.
                    device.DeviceType = DeviceTypeDict.TryGetValue(device.ID_DEVICE_TYPE);

                    device.DeviceOrderNumber = DeviceOrderNumberDict.TryGetValue(device.ID_DEVICE_ORDER_NUMBER);
                    device.Distributor = DistributorDict.TryGetValue(device.ID_DISTRIBUTOR);
                    device.DeviceStateType = DeviceStateTypeDict.TryGetValue(device.ID_DEVICE_STATE_TYPE);

                    if (device.SERIAL_NBR_PATTERN != null && device.SERIAL_NBR_PATTERN != 0)
                        device.PatternDevice = PatternDeviceDict.TryGetValue(device.SERIAL_NBR_PATTERN.Value);
                }
            }
        }


        /// <summary>
        /// Loads custom data for every device in list
        /// </summary>
        /// <param name="list">list with devices</param>
        /// <param name="dataProvider">data provider</param>
        /// <param name="customDataTypes">List of data type ids to load for every device. If null or empty, the data provider's device data types are used</param>
        public static void LoadCustomData(ref List<OpDevice> list, IDataProvider dataProvider, List<long> customDataTypes = null, bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.Serializable, int commandTimeout = 0)
        {
            // A null or empty list is left as it is.
            if (list != null && list.Count > 0)
            {
                List<long> devicesIaDs = list.Select(l => l.SerialNbr).ToList();

                List<OpData> dataList = new List<OpData>();
                // An explicit list of types takes precedence over the provider's IDeviceDataTypes.
                // When both are empty, no data is requested and DataList keeps only what it
                // already had.
                if (customDataTypes != null && customDataTypes.Count > 0)
                    // Pouze data uvedenych typu
                    dataList = dataProvider.GetDataFilter(true, false, null, devicesIaDs.ToArray(), null, null, customDataTypes.ToArray(), null, null, null, null, autoTransaction, transactionLevel, commandTimeout).ToList();
                else if (dataProvider.IDeviceDataTypes != null && dataProvider.IDeviceDataTypes.Count > 0)
                    dataList = dataProvider.GetDataFilter(true, false, null, devicesIaDs.ToArray(), null, null, dataProvider.IDeviceDataTypes.ToArray(), null, null, null, null, autoTransaction, transactionLevel, commandTimeout).ToList();

                if (dataList.Count > 0)
                {
                    // Serial numbers must be unique in the list, because ToDictionary throws on
                    // duplicates. Each returned entry is appended to its device's DataList and
                    // does not replace existing entries.
                    Dictionary<long, OpDevice> devicesDict = list.ToDictionary(l => l.SerialNbr);
                    dataList.ForEach(w =>
                    {
                        devicesDict[w.SerialNbr.Value].DataList.Add(w);
                    });
                }

                // One GetDescr call covers every needed id. A template contributes its own
                // IdDescrPattern; any other device contributes its pattern device's
                // IdDescrPattern.
                Dictionary<long, OpDescr> OpDescrDict = dataProvider.GetDescr(list.Where(q => (q.IsTemplate && q.IdDescrPattern != null) || (!q.IsTemplate && q.PatternDevice != null && q.PatternDevice.IdDescrPattern != null)).Select(q => { return (!q.IsTemplate) ? q.PatternDevice.IdDescrPattern.Value : q.IdDescrPattern.Value; }).Distinct().ToArray()).ToDictionary(q => q.IdDescr);

                foreach (OpDevice device in list)
                {
                    // Deliveries are fetched one device at a time, so there is one provider call
                    // per device that has an IdDelivery. That id may have arrived with the data
                    // loaded just above.
                    if (device.IdDelivery.HasValue)
                        device.Delivery = dataProvider.GetDelivery(device.IdDelivery.Value);
                    if (device.IsTemplate && device.IdDescrPattern != null)
                        device.TemplateDescription = OpDescrDict.TryGetValue(device.IdDescrPattern.Value);
                    else if (!device.IsTemplate && device.PatternDevice != null && device.PatternDevice.IdDescrPattern != null)
                        device.TemplateDescription = OpDescrDict.TryGetValue(device.PatternDevice.IdDescrPattern.Value);
                }
            }
        }

        #endregion

        public void Copy(OpDevice toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            // A null source leaves this object untouched. Otherwise the flags choose which groups
            // are copied and are passed unchanged to every nested Copy.
            if (toCopy == null)
                return;
            // The custom-property setters below write into DataList, so it must exist before they
            // run.
            if (this.DataList == null)
                this.DataList = new OpDataList<OpData>();
            if (includeNavigationProperties)
            {
                if (toCopy.Distributor != null)
                {
                    // Deep-copied into a new object, unlike the copy constructor, which shares the
                    // same instance.
                    this.Distributor = new OpDistributor();
                    this.Distributor.Copy(toCopy.Distributor, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }
                // The pattern is copied recursively with the same flags. A template's pattern is
                // itself, so the copy of a template points to the copy itself.
                if (toCopy.PatternDevice != null && ReferenceEquals(toCopy.PatternDevice, toCopy))
                    this.PatternDevice = this;
                else if (toCopy.PatternDevice != null)
                {
                    this.PatternDevice = new OpDevice();
                    this.PatternDevice.Copy(toCopy.PatternDevice, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }
            }
            if (includeCustomProperties)
            {
                // These setters store WarrantyDate, ProductionDate, IdDelivery and FactoryNumber
                // as DataList entries. UsokDeviceState is assigned by reference.
                this.WarrantyDate = toCopy.WarrantyDate;
                this.ProductionDate = toCopy.ProductionDate;
                this.IdDelivery = toCopy.IdDelivery;
                this.FactoryNumber = toCopy.FactoryNumber;
                this.UsokDeviceState = toCopy.UsokDeviceState;
                this.InstallationDate = toCopy.InstallationDate;

                if (toCopy.CurrentLocations != null)
                {
                    // Each location and meter is copied into a new object, so the lists are not
                    // shared with toCopy.
                    this.CurrentLocations = toCopy.CurrentLocations.Select(x =>
                        {
                            OpLocation tmpObj = new OpLocation();
                            tmpObj.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                            return tmpObj;
                        })
                        .ToList();
                }
                if (toCopy.CurrentMeters != null)
                {
                    this.CurrentMeters = toCopy.CurrentMeters.Select(x =>
                        {
                            OpMeter tmpObj = new OpMeter();
                            tmpObj.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                            return tmpObj;
                        })
                        .ToList();
                }
            }
            // Each copied entry replaces any entry with the same data type and index, including
            // those the custom-property setters above may have just created.
            if (includeDataList && toCopy.DataList != null)
                foreach (OpData data in toCopy.DataList)
                {
                    OpData tmp = new OpData();
                    tmp.Copy(data, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    this.DataList.RemoveAll(d => d.IdDataType == data.IdDataType && d.Index == data.Index);
                    this.DataList.Add(tmp);
                }
            if (includeDynamicValues && toCopy.DynamicValues != null)
                this.DynamicValues = new Dictionary<string, object>(toCopy.DynamicValues);
            // Scalar columns are copied last, so they overwrite the ids the navigation setters
            // wrote above. For example, PatternDevice = this ran while SerialNbr still held the
            // old value, and SerialNbrPattern is corrected here from the source.
            this.SerialNbr = toCopy.SerialNbr;
            this.IdDeviceType = toCopy.IdDeviceType;
            this.SerialNbrPattern = toCopy.SerialNbrPattern;
            this.IdDescrPattern = toCopy.IdDescrPattern;
            this.IdDeviceOrderNumber = toCopy.IdDeviceOrderNumber;
            this.IdDistributor = toCopy.IdDistributor;
            this.IdDeviceStateType = toCopy.IdDeviceStateType;
            // The change state comes from the source, so a copy of a Loaded device also reads as
            // Loaded.
            this.OpState = toCopy.OpState;
        }

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Makes one provider call per reference for this device alone. Unlike
            // LoadNavigationProperties, it does not set PatternDevice.
            DeviceType = dataProvider.GetDeviceType(ID_DEVICE_TYPE);
            DeviceOrderNumber = dataProvider.GetDeviceOrderNumber(ID_DEVICE_ORDER_NUMBER);
            Distributor = dataProvider.GetDistributor(ID_DISTRIBUTOR);
            DeviceStateType = dataProvider.GetDeviceStateType(ID_DEVICE_STATE_TYPE);
        }

        #region IComparable

        /// <summary>
        /// Compare this device with other object. Comparison uses the description strings
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>-1 if this is lower, 0 if this equal, 1 if this is greater. If obj is not a device -1 is returned</returns>
        public Int32 CompareTo(object obj)
        {
            // Uses string.CompareTo, which compares with the current culture. Devices with equal
            // descriptions compare as 0 even when their serial numbers differ, and a null
            // description sorts this device first.
            if (obj is OpDevice)
            {
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpDevice).ToString());
                return -1;
            }
            return -1;
        }
        #endregion

        #region Equals

        public bool Equals(OpDevice other)
        {
            // Only serial numbers are compared, so two separate objects for the same device are
            // equal here, in Equals(object) and in ==.
            if (other != null)
                return this.SerialNbr.Equals(other.SerialNbr);
            return false;
        }
        #endregion

        public OpDevice Clone(IDataProvider dataProvider)
        {
            // Builds a fresh New device and copies the row columns through the setters. Related
            // objects are not copied here.
            OpDevice ret = new OpDevice();
            ret.SerialNbr = this.SerialNbr;
            ret.IdDeviceType = this.IdDeviceType;
            ret.SerialNbrPattern = this.SerialNbrPattern;
            ret.IdDescrPattern = this.IdDescrPattern;
            ret.IdDeviceOrderNumber = this.IdDeviceOrderNumber;
            ret.IdDistributor = this.IdDistributor;
            ret.IdDeviceStateType = this.IdDeviceStateType;
            // When a provider is given, ConvertList below builds a new object from the row; this
            // copied DataList is put back on it afterwards, so in-memory values are kept.
            ret.DataList = this.DataList.Clone(dataProvider);

            if (dataProvider != null)
            {
                var clonedDataList = ret.DataList;
                // Calls ConvertList with its defaults, so related objects, the pattern device,
                // deliveries and descriptions are reloaded from the provider.
                ret = OpDevice.ConvertList(new DB_DEVICE[] { ret }, dataProvider)[0];
                ret.DataList = clonedDataList;
            }

            // ConvertList returns a Loaded object, so this line restores the source's state.
            // Without a provider, it replaces the initial New state.
            ret.OpState = this.OpState;
            return ret;
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDevice)
                return this.SerialNbr == ((OpDevice)obj).SerialNbr;
            // Objects that are not devices fall back to base.Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpDevice left, OpDevice right)
        {
            // Casting to object stops this operator from calling itself. Two nulls are equal, and
            // null against a device is not.
            if (((object)left) == null)
                return ((object)right) == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpDevice left, OpDevice right)
        {
            if (((object)left) == null)
                return ((object)right) != null;
            return !(left.Equals(right));
        }

        public override int GetHashCode()
        {
            // Matches Equals by using only SerialNbr. Changing SerialNbr while the device sits in
            // a hash set or dictionary key leaves it under the old hash.
            return SerialNbr.GetHashCode();
        }

        public object GetReferenceKey()
        {
            // The reference key and Key both return the serial number, matching equality.
            return SerialNbr;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.Device;
        }

        public string GetDescription(CultureInfo cultureInfo = null)
        {
            string result = string.Empty;
            // A custom format string, when present, replaces the default text. Otherwise the text
            // is "type: serial", with the type taken from DeviceType or else from dynamic value
            // "10015", falling back to the bare serial; for example, type text "X" and serial 42
            // give "X: 42".
            if (!CustomString.HasCustomFormatString<OpDevice, OpData>(this))
            {
                if (DeviceType != null)
                    result = string.Format("{0}: {1}", DeviceType, SerialNbr);
                else if (this.DynamicValues != null && this.DynamicValues.ContainsKey(10015L.ToString()) && this.DynamicValues[10015L.ToString()] != null)
                    result = string.Format("{0}: {1}", this.DynamicValues[10015L.ToString()], SerialNbr);
                else
                    result = SerialNbr.ToString();
            }
            else
                result = CustomString.GetObjectCustomString<OpDevice, OpData>(this);
            return result;
        }


        #region Key

        [XmlIgnore]
        public object Key
        {
            get { return SerialNbr; }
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

        #region Owner

        [XmlIgnore]
        public object Owner
        {
            get { return this; }
        }

        #endregion

        #region ColumnOpData

        OpData GetColumnOpData(OpDataType dataType)
        {
            if (dataType == null)
                return null;
            // Builds OpData from this device's own fields for a fixed set of column data type ids,
            // marked Loaded. Any other id, or a null dataType, gives null.
            switch (dataType.IdDataType)
            {
                case 10004L:
                    return new OpData() { DataType = dataType, Value = SerialNbr, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Data};
                case 10015L:
                    return new OpData() { DataType = dataType, Value = DeviceType, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Data};
                case 10017L:
                    return new OpData() { DataType = dataType, Value = DeviceOrderNumber, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Data };
                case 10005L:
                    return new OpData() { DataType = dataType, Value = Distributor, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Data};
                case 10016L:
                    return new OpData() { DataType = dataType, Value = DeviceStateType, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Data};
                case 10028L:
                    return new OpData() { DataType = dataType, Value = InstallationDate, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Data };
                default:
                    return null;
            }
        }

        #endregion

        #region IdObject
        [XmlIgnore]
        public object IdObject
        {
            get
            {
                return this.SerialNbr;
            }
            set
            {
                // Convert.ToInt64 accepts numbers and numeric strings, and turns null into 0. The
                // result then goes through the SerialNbr setter.
                this.SerialNbr = Convert.ToInt64(value);
            }
        }
        #endregion

        #region DataList
        /// <summary>
        /// Serialized with the object. The DataList-backed properties above dereference it, and
        /// every constructor creates it.
        /// </summary>
        [DataMember]
        public OpDataList<OpData> DataList { get; set; }
        #endregion

        #region ICustomFormatStringObject

        public string CustomFormatString
        {
            get;set;
        }
        #endregion
    }
}
