/*
 * Wraps one device type database row as an editable business object. It adds typed properties,
 * linked objects (device type class, description, device driver, protocol) and a list of per-type
 * data rows. ConvertList wraps the raw rows and can batch-load the linked objects through
 * LoadNavigationProperties. It then always calls LoadCustomData, which adds each OpDeviceTypeData
 * row to its owner's DataList. Setting a linked object also writes its id back into the matching
 * id field. Equality and hashing use IdDeviceType, while sorting and display use GetDescription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpDeviceType : DB_DEVICE_TYPE, IComparable, IReferenceType, IOpDescription, IOpChangeState
    {
        [DataMember]
        private OpDeviceTypeClass _DeviceTypeClass;
        [DataMember]
        private OpDescr _Descr;
        [DataMember]
        private OpDeviceDriver _DeviceDriver;
        [DataMember]
        private OpProtocol _Protocol;

        /// <summary>
        /// The setters in this group pass the current value, the new value and this object through
        /// OpDataUtil, and store whatever it returns.
        /// </summary>
        [XmlIgnore]
        public int IdDeviceType {
            get {
                return this.ID_DEVICE_TYPE;
            }
            set {
                this.ID_DEVICE_TYPE = OpDataUtil.SetNewIndex<OpDeviceType>(this.ID_DEVICE_TYPE, value, this);
            }
        }

        [XmlIgnore()]
        public string Name {
            get {
                return this.NAME;
            }
            set {
                this.NAME = OpDataUtil.SetNewValue<string, OpDeviceType>(this.NAME, value, this);
            }
        }

        [XmlIgnore()]
        public int IdDeviceTypeClass {
            get {
                return this.ID_DEVICE_TYPE_CLASS;
            }
            set {
                this.ID_DEVICE_TYPE_CLASS = OpDataUtil.SetNewIndex<OpDeviceType>(this.ID_DEVICE_TYPE_CLASS, value, this);
            }
        }

        [XmlIgnore()]
        public Nullable<long> IdDescr {
            get {
                return this.ID_DESCR;
            }
            set {
                this.ID_DESCR = OpDataUtil.SetNewValue<Nullable<long>, OpDeviceType>(this.ID_DESCR, value, this);
            }
        }

        [XmlIgnore()]
        public bool TwoWayTransAvailable {
            get {
                return this.TWO_WAY_TRANS_AVAILABLE;
            }
            set {
                this.TWO_WAY_TRANS_AVAILABLE = OpDataUtil.SetNewValue<bool, OpDeviceType>(this.TWO_WAY_TRANS_AVAILABLE, value, this);
            }
        }

        [XmlIgnore()]
        public Nullable<int> IdDeviceDriver {
            get {
                return this.ID_DEVICE_DRIVER;
            }
            set {
                this.ID_DEVICE_DRIVER = OpDataUtil.SetNewValue<Nullable<int>, OpDeviceType>(this.ID_DEVICE_DRIVER, value, this);
            }
        }

        [XmlIgnore()]
        public Nullable<int> IdProtocol {
            get {
                return this.ID_PROTOCOL;
            }
            set {
                this.ID_PROTOCOL = OpDataUtil.SetNewValue<Nullable<int>, OpDeviceType>(this.ID_PROTOCOL, value, this);
            }
        }

        [XmlIgnore()]
        public Nullable<int> DefaultIdDeviceOderNumber {
            get {
                return this.DEFAULT_ID_DEVICE_ODER_NUMBER;
            }
            set {
                this.DEFAULT_ID_DEVICE_ODER_NUMBER = OpDataUtil.SetNewValue<Nullable<int>, OpDeviceType>(this.DEFAULT_ID_DEVICE_ODER_NUMBER, value, this);
            }
        }

        /// <summary>
        /// Assigning a class also routes its id through the IdDeviceTypeClass setter, so a null
        /// class sets the id to 0 rather than leaving the old id.
        /// </summary>
        [XmlIgnore()]
        public OpDeviceTypeClass DeviceTypeClass {
            get {
                return this._DeviceTypeClass;
            }
            set {
                this._DeviceTypeClass = value;
                this.IdDeviceTypeClass = (object)value == null ? 0 : value.ID_DEVICE_TYPE_CLASS;
            }
        }

        /// <summary>
        /// Of the four linked objects, only this one has no XmlIgnore, so XmlSerializer writes it
        /// out. Its setter writes ID_DESCR directly instead of going through the IdDescr setter,
        /// and null clears the id to no value.
        /// </summary>
        public OpDescr Descr {
            get {
                return this._Descr;
            }
            set {
                this._Descr = value;
                this.ID_DESCR = (value == null ? new Nullable<long>() : (long?)value.ID_DESCR);
            }
        }

        [XmlIgnore()]
        public OpDeviceDriver DeviceDriver {
            get {
                return this._DeviceDriver;
            }
            set {
                this._DeviceDriver = value;
                this.IdDeviceDriver = ((object)value == null ? new Nullable<int>() : (int?)value.ID_DEVICE_DRIVER);
            }
        }

        [XmlIgnore()]
        public OpProtocol Protocol {
            get {
                return this._Protocol;
            }
            set {
                this._Protocol = value;
                this.IdProtocol = (value == null ? new Nullable<int>() : (int?)value.ID_PROTOCOL);
            }
        }

        /// <summary>
        /// Set to New or Loaded by the constructors and left to callers after that.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Stays empty until LoadCustomData fills it, which happens only on the ConvertList path.
        /// </summary>
        [DataMember]
        public OpDataList<OpDeviceTypeData> DataList { get; set; }

        public string ComboBoxString {
            get {
                return ToString();
            }
        }

        /// <summary>
        /// A type built in code starts as New with an empty data list.
        /// </summary>
        public OpDeviceType() : base() {
            this.OpState = OpChangeState.New;
            this.DataList = new OpDataList<OpDeviceTypeData>();
        }

        /// <summary>
        /// Wraps an existing row as Loaded; the linked objects stay null until
        /// LoadNavigationProperties runs.
        /// </summary>
        public OpDeviceType(DB_DEVICE_TYPE clone) : base(clone) {
            this.OpState = OpChangeState.Loaded;
            this.DataList = new OpDataList<OpDeviceTypeData>();
        }

        public override string ToString() {
            return GetDescription(null);
        }

        /// <summary>
        /// Short form that always loads the linked objects.
        /// </summary>
        public static List<OpDeviceType> ConvertList(DB_DEVICE_TYPE[] db_objects, IDataProvider dataProvider) {

            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpDeviceType> ConvertList(DB_DEVICE_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // db_objects must not be null, since its Length is read to size the result.
            List<OpDeviceType> ret = new List<OpDeviceType>(db_objects.Length);
            db_objects.ToList().ForEach(delegate (DB_DEVICE_TYPE db_object)
            {
                ret.Add(new OpDeviceType(db_object));

            });
            if (loadNavigationProperties) {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            // Runs whatever the flag is, and with its own default transaction settings rather than
            // the ones given to this method.
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        /// <summary>
        /// Makes one provider call per linked type for the whole list, using distinct ids, and then
        /// matches each item by dictionary lookup. For example, three items with class ids 5, 5 and
        /// 7 lead to one GetDeviceTypeClass call with [5, 7]. A null or empty list does nothing.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpDeviceType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if ((list != null) && (list.Count > 0)) {
                Dictionary<int, OpDeviceTypeClass> obj_DeviceTypeClass_ID_DEVICE_TYPE_CLASS_list = dataProvider.GetDeviceTypeClass((from l in list
                    select l.ID_DEVICE_TYPE_CLASS).Distinct().ToArray<int>(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DEVICE_TYPE_CLASS);
                // Null description ids are filtered out before the call, and descriptions are
                // fetched in the provider's UserLanguage.
                Dictionary<long, OpDescr> obj_Descr_ID_DESCR_list = dataProvider.GetDescr((from l in list
                    where l.ID_DESCR != null
                    select Convert.ToInt64(l.ID_DESCR)).Distinct().ToArray<long>(), false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);
                Dictionary<int, OpDeviceDriver> obj_DeviceDriver_ID_DEVICE_DRIVER_list = dataProvider.GetDeviceDriver((from l in list
                    where l.ID_DEVICE_DRIVER != null
                    select Convert.ToInt32(l.ID_DEVICE_DRIVER)).Distinct().ToArray<int>(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DEVICE_DRIVER);
                Dictionary<int, OpProtocol> obj_Protocol_ID_PROTOCOL_list = dataProvider.GetProtocol((from l in list
                    where l.ID_PROTOCOL != null
                    select Convert.ToInt32(l.ID_PROTOCOL)).Distinct().ToArray<int>(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_PROTOCOL);
                foreach (OpDeviceType item in list) {
                    // The class id is not nullable, so every item is assigned. The other three
                    // links are assigned only when their id is present, which leaves items without
                    // an id untouched.
                    item.DeviceTypeClass = obj_DeviceTypeClass_ID_DEVICE_TYPE_CLASS_list.TryGetValue(item.ID_DEVICE_TYPE_CLASS);
                    if (item.ID_DESCR != null) {
                        item.Descr = obj_Descr_ID_DESCR_list.TryGetValue(item.ID_DESCR.Value);
                    }
                    if (item.ID_DEVICE_DRIVER != null) {
                        item.DeviceDriver = obj_DeviceDriver_ID_DEVICE_DRIVER_list.TryGetValue(item.ID_DEVICE_DRIVER.Value);
                    }
                    if (item.ID_PROTOCOL != null) {
                        item.Protocol = obj_Protocol_ID_PROTOCOL_list.TryGetValue(item.ID_PROTOCOL.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the data rows for every type in one filtered query and adds each row to the
        /// DataList of the type whose id it carries. The list must not hold two items with the same
        /// IdDeviceType, or ToDictionary throws.
        /// </summary>
        private static void LoadCustomData(ref List<OpDeviceType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if ((list != null) && (list.Count > 0)) {
                List<int> idDeviceTypeList = (from l in list
                    select l.IdDeviceType).ToList<int>();
                List<OpDeviceTypeData> list_data = dataProvider.GetDeviceTypeDataFilter(true, false, null, idDeviceTypeList.ToArray(), null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                // If no rows come back, no dictionary is built and every DataList stays as it was.
                if ((list_data != null) && (list_data.Count > 0)) {
                    Dictionary<int, OpDeviceType> list_Dictionary = list.ToDictionary(l => l.IdDeviceType);
                    foreach (OpDeviceTypeData item in list_data) {
                        list_Dictionary[item.IdDeviceType].DataList.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Orders types by display text, so a type named "Gateway" sorts before "Meter". Comparing
        /// with anything that is not an OpDeviceType, including null, returns 0.
        /// </summary>
        public int CompareTo(object obj) {
            if (obj is OpDeviceType) {
                if ((this.ToString() != null)) {
                    return this.ToString().CompareTo((obj as OpDeviceType).ToString());
                } else {
                    return 0;
                }
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Together these three methods expose the type as a DEVICE_TYPE reference, keyed by its
        /// id, whose value is the object itself.
        /// </summary>
        public object GetReferenceKey() {
            return this.IdDeviceType;
        }

        public object GetReferenceValue() {
            return this;
        }

        public ReferenceType GetReferenceType() {
            return ReferenceType.DEVICE_TYPE;
        }

        /// <summary>
        /// Uses Name first and falls back to the description text. For example, an empty Name with
        /// a null Descr gives "[unknown]".
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null) {
            if (!string.IsNullOrEmpty(this.Name)) {
                return this.Name;
            } else if (this.Descr != null) {
                return this.Descr.Description;
            } else {
                return "[unknown]";
            }
        }

        /// <summary>
        /// Identity is the id alone, so two unsaved types that both have id 0 compare equal.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is OpDeviceType) {
                return this.IdDeviceType == (obj as OpDeviceType).IdDeviceType;
            } else {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Both operators check for null themselves, so Equals is never called on a null left side.
        /// </summary>
        public static bool operator ==(OpDeviceType left, OpDeviceType right) {
            if ((object)left == null) {
                return (object)right == null;
            } else {
                return left.Equals(right);
            }
        }

        public static bool operator !=(OpDeviceType left, OpDeviceType right) {
            if ((object)left == null) {
                return (object)right != null;
            } else {
                return !left.Equals(right);
            }
        }

        /// <summary>
        /// Matches Equals by hashing only the id, so changing IdDeviceType while the object sits in
        /// a hashed collection makes it unfindable.
        /// </summary>
        public override int GetHashCode() {
            return this.IdDeviceType.GetHashCode();
        }

    }
}
