/*
 * Wraps one depository element row (DB_DEPOSITORY_ELEMENT) as a business object and keeps related
 * objects beside its raw foreign-key columns: the location, task, package, article, device type
 * class, device state type, and either the device or its details. Each object-valued setter writes
 * the matching key column, so the object and its ID stay in step. ConvertList is the bulk path: it
 * wraps the raw rows, then LoadNavigationProperties fetches each kind of related object in one
 * provider call and links it. LoadCustomData then adds the extra data rows to each element's
 * DataList. Equality uses the element ID, while ToString, ordering and the description all come
 * from the notes text.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common.Enums;
using System.Data;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// The class is marked for both DataContract and binary serialization, and its public wrapper
    /// properties carry XmlIgnore, so XML serialization of this type goes through the inherited row
    /// members.
    /// </summary>
    [DataContract, Serializable]
    public class OpDepositoryElement : DB_DEPOSITORY_ELEMENT, IComparable, IEquatable<OpDepositoryElement>, IOpDynamic, IOpChangeState, IReferenceType, IOpDescription
    {
        #region Private, internal and protected attributes

        /// <summary>
        /// These backing fields hold the resolved related objects and are serialized as data
        /// members, because their public properties are XmlIgnore and bypass serialization.
        /// </summary>
        [DataMember]
        private OpLocation _Location = null;

        [DataMember]
        private OpTask _Task = null;

        [DataMember]
        private OpPackage _Package = null;

        [DataMember]
        private OpArticle _Article = null;

        [DataMember]
        private OpDeviceTypeClass _DeviceTypeClass = null;

        [DataMember]
        private OpDeviceStateType _DeviceStateType = null;

        [DataMember]
        private OpDevice _Device = null;

        [DataMember]
        private OpDeviceDetails _DeviceDetails = null;

        private const string cTask = "Task";
        private const string cLocation = "Location";
        private const string cDevice = "Device";
        private const string cArticle = "Article";
        private const string cDeviceTypeClass = "DeviceTypeClass";
        private const string cDeviceStateType = "DeviceStateType";
        private const string cPackage = "Package";

        #endregion

        #region Properties

        /// <summary>
        /// Each Id, date, flag and text property below reads and writes the inherited row column
        /// directly, so a change here is the same as a change to the base column. Setting an ID
        /// here does not touch the matching related object, so the two can differ until the object
        /// is reassigned.
        /// </summary>
        [XmlIgnore]
        public int IdDepositoryElement
        {
            get { return base.ID_DEPOSITORY_ELEMENT; }
            set { base.ID_DEPOSITORY_ELEMENT = value; }
        }

        [XmlIgnore]
        public long? IdLocation
        {
            get { return base.ID_LOCATION; }
            set { base.ID_LOCATION = value; }
        }

        [XmlIgnore]
        public int? IdTask
        {
            get { return base.ID_TASK; }
            set { base.ID_TASK = value; }
        }

        [XmlIgnore]
        public int? IdPackage
        {
            get { return base.ID_PACKAGE; }
            set { base.ID_PACKAGE = value; }
        }

        [XmlIgnore]
        public long IdArticle
        {
            get { return base.ID_ARTICLE; }
            set { base.ID_ARTICLE = value; }
        }

        [XmlIgnore]
        public int IdDeviceTypeClass
        {
            get { return base.ID_DEVICE_TYPE_CLASS; }
            set { base.ID_DEVICE_TYPE_CLASS = value; }
        }

        [XmlIgnore]
        public int IdDeviceStateType
        {
            get { return base.ID_DEVICE_STATE_TYPE; }
            set { base.ID_DEVICE_STATE_TYPE = value; }
        }

        [XmlIgnore]
        public long? SerialNbr
        {
            get { return base.SERIAL_NBR; }
            set { base.SERIAL_NBR = value; }
        }

        [XmlIgnore]
        public DateTime StartDate
        {
            get { return base.START_DATE; }
            set { base.START_DATE = value; }
        }

        [XmlIgnore]
        public DateTime? EndDate
        {
            get { return base.END_DATE; }
            set { base.END_DATE = value; }
        }

        [XmlIgnore]
        public bool Removed
        {
            get { return base.REMOVED; }
            set { base.REMOVED = value; }
        }

        [XmlIgnore]
        public bool Ordered
        {
            get { return base.ORDERED; }
            set { base.ORDERED = value; }
        }

        [XmlIgnore]
        public bool? Accepted
        {
            get { return base.ACCEPTED; }
            set { base.ACCEPTED = value; }
        }

        [XmlIgnore]
        public string Notes
        {
            get { return base.NOTES; }
            set { base.NOTES = value; }
        }

        [XmlIgnore]
        public string ExternalSn
        {
            get { return base.EXTERNAL_SN; }
            set { base.EXTERNAL_SN = value; }
        }

        [XmlIgnore]
        public int? IdReference
        {
            get { return base.ID_REFERENCE; }
            set { base.ID_REFERENCE = value; }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        [XmlIgnore]
        public OpLocation Location
        {
            get { return _Location; }
            set
            {
                // The key is written together with the object, so assigning a location with
                // ID_LOCATION 42 stores 42, and assigning null clears the column to null.
                _Location = value;
                base.ID_LOCATION = (value == null ? (long?)null : value.ID_LOCATION);
            }
        }

        [XmlIgnore]
        public OpTask Task
        {
            get { return _Task; }
            set
            {
                _Task = value;
                // Same pairing as Location: the task's ID_TASK replaces the column, and null
                // clears it.
                base.ID_TASK = (value == null ? (int?)null : value.ID_TASK);
            }
        }

        [XmlIgnore]
        public OpPackage Package
        {
            get { return _Package; }
            set
            {
                _Package = value;
                base.ID_PACKAGE = (value == null ? (int?)null : value.ID_PACKAGE);
            }
        }

        [XmlIgnore]
        public OpArticle Article
        {
            get { return _Article; }
            set
            {
                _Article = value;
                // The column is not nullable, so clearing the article stores 0, not null.
                base.ID_ARTICLE = (value == null ? 0 : value.ID_ARTICLE);
            }
        }

        [XmlIgnore]
        public OpDeviceTypeClass DeviceTypeClass
        {
            get { return _DeviceTypeClass; }
            set
            {
                _DeviceTypeClass = value;
                // As with Article, this column is not nullable, so clearing the type class stores
                // 0. The same holds for DeviceStateType below.
                base.ID_DEVICE_TYPE_CLASS = (value == null ? 0 : value.ID_DEVICE_TYPE_CLASS);
            }
        }

        [XmlIgnore]
        public OpDeviceStateType DeviceStateType
        {
            get { return _DeviceStateType; }
            set
            {
                _DeviceStateType = value;
                base.ID_DEVICE_STATE_TYPE = (value == null ? 0 : value.ID_DEVICE_STATE_TYPE);
            }
        }

        [XmlIgnore]
        public OpDevice Device
        {
            get { return _Device; }
            set
            {
                // Device and DeviceDetails both write SERIAL_NBR, so whichever is assigned last
                // decides the column. Setting DeviceDetails to null after a Device was set clears
                // the serial number.
                _Device = value;
                base.SERIAL_NBR = (value == null ? (long?)null : value.SERIAL_NBR);
            }
        }

        [XmlIgnore]
        public OpDeviceDetails DeviceDetails
        {
            get { return _DeviceDetails; }
            set 
            { 
                _DeviceDetails = value;
                base.SERIAL_NBR = (value == null ? (long?)null : value.SERIAL_NBR);
            }
        }

        /// <summary>
        /// Only the copy constructor and Copy create this dictionary, so after the other
        /// constructors it is null until DynamicValues is assigned.
        /// </summary>
        [DataMember]
        private Dictionary<string, object> dynamicValues;

        /// <summary>
        /// Holds the element's extra data rows. LoadCustomData and Copy append to it, and every
        /// constructor starts it empty.
        /// </summary>
        [DataMember]
        public OpDataList<OpDepositoryElementData> DataList { get; set; }

        /// <summary>
        /// This value is not part of the row, and Copy carries it over only when custom properties
        /// are requested.
        /// </summary>
        [DataMember]
        public Int32 Count { get; set; }

        [XmlIgnore]
        public OpLocation CustomLocation
        {
            // The element's own Location wins. Otherwise the location of its Task is used, and
            // null comes back when neither object is loaded. Only the loaded objects are checked,
            // not the ID columns, so an element whose navigation properties were not loaded yields
            // null even when ID_LOCATION is set.
            get
            {
                if (Location != null)
                {
                    return Location;
                }
                else if (Task != null)
                {
                    return Task.Location;
                }
                return null;
            }
        }

        public string ElementSerialNbr
        {
            get
            {
                // The numeric serial number wins, so SerialNbr 12345 gives "12345". Without one, a
                // non-blank ExternalSn is returned as stored, untrimmed. A null or whitespace-only
                // ExternalSn gives null.
                if (SerialNbr != null)
                {
                    return SerialNbr.ToString();
                }
                else if (ExternalSn != null && !string.IsNullOrEmpty(ExternalSn.Trim()))
                {
                    return ExternalSn;
                }
                return null;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every related object null and every column at its default. Only DataList is
        /// created.
        /// </summary>
        public OpDepositoryElement()
        {
            DataList = new OpDataList<OpDepositoryElementData>();
        }

        /// <summary>
        /// Copies the row columns through the base constructor. The related objects stay null until
        /// LoadNavigationProperties or the setters fill them.
        /// </summary>
        public OpDepositoryElement(DB_DEPOSITORY_ELEMENT clone)
            : base(clone)
        {
            DataList = new OpDataList<OpDepositoryElementData>();
        }

        /// <summary>
        /// The clone must not be null, because its DataList is read directly. Data rows are copied
        /// one by one into new instances. The Location, Package, Task, Article and Device
        /// references are shared with the clone, not duplicated. Assigning them through the setters
        /// rewrites their key columns from those objects. DeviceTypeClass, DeviceStateType and
        /// DeviceDetails are not carried over.
        /// </summary>
        public OpDepositoryElement(OpDepositoryElement clone)
            : base(clone)
        {
            DataList = new OpDataList<OpDepositoryElementData>();
            if (clone.DataList != null)
            {
                foreach (OpDepositoryElementData item in clone.DataList)
                {
                    this.DataList.Add(new OpDepositoryElementData(item));
                }
            }
            if (clone.Location != null)
            {
                this.Location = clone.Location;
            }
            if (clone.Package != null)
            {
                this.Package = clone.Package;
            }
            if (clone.Task != null)
            {
                this.Task = clone.Task;
            }
            if (clone.Article != null)
            {
                this.Article = clone.Article;
            }
            if (clone.Device != null)
            {
                this.Device = clone.Device;
            }
            this.dynamicValues = new Dictionary<string, object>();
        }

        /// <summary>
        /// This and the following overloads forward to the full constructor and pass null, or false
        /// for Ordered, for every argument they lack. Accepted and the reference ID are always null
        /// through them.
        /// </summary>
        public OpDepositoryElement(IDataProvider dataProvider, int? idPackage, Int64 idArticle, OpDeviceTypeClass.Enum deviceTypeClass, OpDeviceStateType.Enum deviceStateType, long? serialNbr, string externalSN, bool removed, string notes)
            :this(dataProvider, null, null, idPackage, idArticle, deviceTypeClass, deviceStateType, serialNbr, externalSN, removed, false, null, notes, null)
        {
        }

        public OpDepositoryElement(IDataProvider dataProvider, long? idlocation, Int64 idArticle, OpDeviceTypeClass.Enum deviceTypeClass, OpDeviceStateType.Enum deviceStateType, long? serialNbr, string externalSN, bool removed, string notes)
            : this(dataProvider, idlocation, null, null, idArticle, deviceTypeClass, deviceStateType, serialNbr, externalSN, removed, false, null, notes, null)
        {
        }

        public OpDepositoryElement(IDataProvider dataProvider, int? idTask, Int64 idArticle, OpDeviceTypeClass.Enum deviceTypeClass, OpDeviceStateType.Enum deviceStateType, long? serialNbr, bool ordered, bool removed)
            : this(dataProvider, null, idTask, null, idArticle, deviceTypeClass, deviceStateType, serialNbr, null, removed, ordered, null, null, null)
        {
        }

        public OpDepositoryElement(IDataProvider dataProvider, int? idTask, Int64 idArticle, OpDeviceTypeClass.Enum deviceTypeClass, OpDeviceStateType.Enum deviceStateType, long? serialNbr, string externalSN, bool ordered, bool removed, string notes)
            : this(dataProvider, null, idTask, null, idArticle, deviceTypeClass, deviceStateType, serialNbr, externalSN, removed, ordered, null, notes, null)
        {
        }

        public OpDepositoryElement(IDataProvider dataProvider, int? idPackage, long? idLocation, Int64 idArticle, OpDeviceTypeClass.Enum deviceTypeClass, OpDeviceStateType.Enum deviceStateType, long? serialNbr, bool removed)
            : this(dataProvider, idLocation, null, idPackage, idArticle, deviceTypeClass, deviceStateType, serialNbr, null, removed, false, null, null, null)
        {
        }

        /// <summary>
        /// Each ID given is resolved with its own provider call, so this path makes up to seven
        /// round trips per element. Article, type class and state type are always looked up. The
        /// enum values are cast to their integer IDs. Each key column takes its value from the
        /// returned object, so a null from the provider leaves 0 in the non-nullable columns.
        /// StartDate comes from the provider's clock, and EndDate is left unset.
        /// </summary>
        public OpDepositoryElement(IDataProvider dataProvider, long? idLocation, int? idTask, int? idPackage, Int64 idArticle, OpDeviceTypeClass.Enum deviceTypeClass, OpDeviceStateType.Enum deviceStateType, long? serialNbr, string externalSN, bool removed, bool ordered,bool? accepted, string notes, int? id_reference)
        {
            this.Location = idLocation.HasValue ? dataProvider.GetLocation(idLocation.Value) : null;
            this.Task = idTask.HasValue ? dataProvider.GetTask(idTask.Value) : null;
            this.Package = idPackage.HasValue ? dataProvider.GetPackage(idPackage.Value) : null;
            this.Article = dataProvider.GetArticle(idArticle);
            this.DeviceTypeClass = dataProvider.GetDeviceTypeClass((int)deviceTypeClass);
            this.DeviceStateType = dataProvider.GetDeviceStateType((int)deviceStateType);
            this.Device = serialNbr.HasValue ? dataProvider.GetDevice(serialNbr.Value) : null;
            this.ExternalSn = externalSN;
            this.IdReference = id_reference;
            this.Removed = removed;
            this.Ordered = ordered;
            this.Accepted = accepted;
            this.Notes = notes;
            this.StartDate = dataProvider.DateTimeNow;
            this.DataList = new OpDataList<OpDepositoryElementData>();
        }
        #endregion

        #region Overriden methods

        public override string ToString()
        {
            // Returns the notes text, which may be null.
            return GetDescription(null);
        }

        #endregion

        #region Static methods

        public static List<OpDepositoryElement> ConvertList(DB_DEPOSITORY_ELEMENT[] db_objects, IDataProvider dataProvider, bool loadDeviceDetails = false)
        {
            // Convenience overload that always loads navigation properties.
            return ConvertList(db_objects, dataProvider, true, loadDeviceDetails);
        }

        public static List<OpDepositoryElement> ConvertList(DB_DEPOSITORY_ELEMENT[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool loadDeviceDetails = false)
        {
            // db_objects must not be null, since its Length sizes the result. Each row is wrapped
            // in input order, and custom data is always loaded, even when navigation loading is
            // off.
            List<OpDepositoryElement> ret = new List<OpDepositoryElement>(db_objects.Length);
            db_objects.ToList().ForEach(delegate(DB_DEPOSITORY_ELEMENT db_object)
            {
                ret.Add(new OpDepositoryElement(db_object));
            });
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, loadDeviceDetails);
            }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDepositoryElement> list, IDataProvider dataProvider, bool loadDeviceDetails = false)
        {
            // Fetches each kind of related object once for the whole list, passing only distinct,
            // non-null IDs, and builds a dictionary keyed by ID. For example, tasks 5, 5 and 7
            // lead to one GetTask call with [5, 7]. When the provider reports LoadOptionsEnabled,
            // no dictionary is built and no item is changed. ToDictionary throws if the provider
            // returns two objects with the same key.
            if (list != null && list.Count > 0)
            {
                #region Load Reference Lists

                Dictionary<int, OpTask> taskList = null;
                Dictionary<long, OpLocation> locationList = null;
                Dictionary<Int64, OpDevice> deviceList = null;
                Dictionary<Int64, OpDeviceDetails> deviceDetailsList = null;
                Dictionary<Int64, OpArticle> articleList = null;
                Dictionary<int, OpDeviceTypeClass> deviceTypeClassList = null;
                Dictionary<int, OpDeviceStateType> deviceStateTypeList = null;
                Dictionary<int, OpPackage> packageList = null;
                if (!dataProvider.LoadOptionsEnabled)
                {
                    taskList = dataProvider.GetTask(list.Where(l => l.ID_TASK.HasValue).Select(l => l.ID_TASK.Value).Distinct().ToArray()).ToDictionary(l => l.ID_TASK);
                }
                if (!dataProvider.LoadOptionsEnabled)
                {
                    locationList = dataProvider.GetLocation(list.Where(l => l.ID_LOCATION.HasValue).Select(l => l.ID_LOCATION.Value).Distinct().ToArray()).ToDictionary(l => l.ID_LOCATION);
                }
                if (!dataProvider.LoadOptionsEnabled)
                {
                    // Only one of the two device lookups is made. With loadDeviceDetails the
                    // details objects are fetched by serial number and must carry a non-null
                    // SERIAL_NBR, since their key uses .Value.
                    if (!loadDeviceDetails)
                    {
                        deviceList = dataProvider.GetDevice(list.Where(l => l.SERIAL_NBR.HasValue).Select(l => l.SERIAL_NBR.Value).Distinct().ToArray()).ToDictionary(l => l.SERIAL_NBR);
                    }
                    else
                    {
                        deviceDetailsList = dataProvider.GetDeviceDetailsCustom(list.Where(l => l.SERIAL_NBR.HasValue).Select(l => l.SERIAL_NBR.Value).Distinct().ToArray()).ToDictionary(l => l.SERIAL_NBR.Value);
                    }
                }
                if (!dataProvider.LoadOptionsEnabled)
                {
                    articleList = dataProvider.GetArticle(list.Select(l => l.ID_ARTICLE).Distinct().ToArray()).ToDictionary(l => l.ID_ARTICLE);
                }
                if (!dataProvider.LoadOptionsEnabled)
                {
                    deviceTypeClassList = dataProvider.GetDeviceTypeClass(list.Select(l => l.ID_DEVICE_TYPE_CLASS).Distinct().ToArray()).ToDictionary(l => l.ID_DEVICE_TYPE_CLASS);
                }
                if (!dataProvider.LoadOptionsEnabled)
                {
                    deviceStateTypeList = dataProvider.GetDeviceStateType(list.Select(l => l.ID_DEVICE_STATE_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DEVICE_STATE_TYPE);
                }
                if (!dataProvider.LoadOptionsEnabled)
                {
                    packageList = dataProvider.GetPackage(list.Where(l => l.ID_PACKAGE.HasValue).Select(l => l.ID_PACKAGE.Value).Distinct().ToArray()).ToDictionary(l => l.ID_PACKAGE);
                }

                #endregion

                #region Load Navigation Properties

                foreach (OpDepositoryElement item in list)
                {
                    #region Load Location

                    if (item.ID_LOCATION != null)
                    {
                        // A location is assigned only when the location dictionary was built,
                        // which happens only when load options are disabled.
                        if (locationList != null || (dataProvider.LocationCacheEnabled && locationList != null))
                        {
                            item.Location = locationList.TryGetValue(item.ID_LOCATION.Value);
                        }
                    }

                    #endregion

                    #region Load Device

                    if (item.SERIAL_NBR != null)
                    {
                        // The flag chooses which property receives the lookup result: Device when
                        // false, DeviceDetails when true. The other property stays untouched.
                        if ((loadDeviceDetails && deviceDetailsList != null) || !loadDeviceDetails && deviceList != null)
                        {
                            if (!loadDeviceDetails)
                            {
                                item.Device = deviceList.TryGetValue(item.SERIAL_NBR.Value);
                            }
                            else
                            {
                                item.DeviceDetails = deviceDetailsList.TryGetValue(item.SERIAL_NBR.Value);
                            }
                        }
                    }

                    #endregion

                    #region Load Task

                    if (item.ID_TASK != null && taskList != null)
                    {
                        item.Task = taskList.TryGetValue(item.ID_TASK.Value);
                    }

                    #endregion

                    #region Load Package

                    if (item.ID_PACKAGE != null && packageList != null)
                    {
                        item.Package = packageList.TryGetValue(item.ID_PACKAGE.Value);
                    }

                    #endregion

                    #region Load List Item

                    // Article, type class and state type are non-nullable columns, so every item
                    // is looked up, with no HasValue check.
                    if (articleList != null)
                    {
                        item.Article = articleList.TryGetValue(item.ID_ARTICLE);
                    }

                    #endregion

                    #region Load Static Item

                    if (deviceTypeClassList != null)
                    {
                        item.DeviceTypeClass = deviceTypeClassList.TryGetValue(item.ID_DEVICE_TYPE_CLASS);
                    }
                    if (deviceStateTypeList != null)
                    {
                        item.DeviceStateType = deviceStateTypeList.TryGetValue(item.ID_DEVICE_STATE_TYPE);
                    }

                    #endregion
                }

                #endregion
            }
        }

        private static void LoadCustomData(ref List<OpDepositoryElement> list, IDataProvider dataProvider)
        {
            // Runs only when the provider lists the data types to load. All element IDs go into a
            // single filtered fetch, and each returned row is appended to its owner's DataList.
            if (list != null && list.Count > 0)
            {
                if (dataProvider.IDepositoryElementDataTypes != null)
                {
                    List<Int32> array = list.Select(l => l.IdDepositoryElement).ToList();
                    List<OpDepositoryElementData> dataArray = dataProvider.GetDepositoryElementDataFilter(true, false, null, array.ToArray(), dataProvider.IDepositoryElementDataTypes.ToArray(), null, null, null, true, IsolationLevel.Serializable, 0);
                    if (dataArray != null && dataArray.Count > 0)
                    {
                        // Element IDs must be unique in the list, or ToDictionary throws. A data
                        // row whose element is not in the list makes the indexer throw. Rows are
                        // appended, so loading twice duplicates them.
                        Dictionary<int, OpDepositoryElement> depositoryElementList = list.ToDictionary(l => l.IdDepositoryElement);
                        foreach (OpDepositoryElementData item in dataArray)
                        {
                            depositoryElementList[item.IdDepositoryElement].DataList.Add(item);
                        }
                    }
                }
            }
        }

        #endregion

        #region IOpClonableBE Members

        /// <summary>
        /// A null source leaves this instance unchanged. Location, Task and Device are deep-copied
        /// into new instances through their own Copy, while Package, Article, type class and state
        /// type are not copied. Data rows are appended to any existing DataList entries. The
        /// dynamic-values dictionary is new, but its values are shared.
        /// </summary>
        public void Copy(OpDepositoryElement toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null) return;
            if (this.DataList == null) this.DataList = new OpDataList<OpDepositoryElementData>();
            if (includeNavigationProperties)
            {
                if (toCopy.Location != null)
                {
                    this.Location = new OpLocation();
                    this.Location.Copy(toCopy.Location, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }
                if (toCopy.Task != null)
                {
                    this.Task = new OpTask();
                    this.Task.Copy(toCopy.Task, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }
                if (toCopy.Device != null)
                {
                    this.Device = new OpDevice();
                    this.Device.Copy(toCopy.Device, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }
            }
            if (includeCustomProperties)
            {
                this.Count = toCopy.Count;
            }
            if (includeDataList && toCopy.DataList != null)
            {
                foreach (OpDepositoryElementData item in toCopy.DataList)
                {
                    OpDepositoryElementData data = new OpDepositoryElementData();
                    data.Copy(item, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    this.DataList.Add(data);
                }
            }
            if (includeDynamicValues && toCopy.DynamicValues != null)
                this.DynamicValues = new Dictionary<string, object>(toCopy.DynamicValues);
            // These assignments run after the navigation copies, so every key column ends up equal
            // to the source's column. That holds even where a copied object's own ID differs.
            this.IdDepositoryElement = toCopy.IdDepositoryElement;
            this.IdLocation = toCopy.IdLocation;
            this.IdTask = toCopy.IdTask;
            this.IdPackage = toCopy.IdPackage;
            this.IdArticle = toCopy.IdArticle;
            this.IdDeviceTypeClass = toCopy.IdDeviceTypeClass;
            this.IdDeviceStateType = toCopy.IdDeviceStateType;
            this.SerialNbr = toCopy.SerialNbr;
            this.StartDate = toCopy.StartDate;
            this.EndDate = toCopy.EndDate;
            this.Removed = toCopy.Removed;
            this.Ordered = toCopy.Ordered;
            this.Accepted = toCopy.Accepted;
            this.Notes = toCopy.Notes;
            this.ExternalSn = toCopy.ExternalSn;
            this.IdReference = toCopy.IdReference;
            this.OpState = toCopy.OpState;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by notes text using the current culture's string comparison. When this element's
        /// notes are null, or the other object is not an OpDepositoryElement, the result is 0.
        /// Non-null notes compare greater than a null.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDepositoryElement)
            {
                return (this.ToString() == null) ? 0 : this.ToString().CompareTo((obj as OpDepositoryElement).ToString());
            }
            else
                return 0;
        }

        #endregion

        #region IEquatable<OpDepositoryElement> Members

        public bool Equals(OpDepositoryElement other)
        {
            // Equality depends only on the element ID, so two unsaved elements that both still
            // have ID 0 compare equal.
            if (other == null) return false;
            return this.IdDepositoryElement.Equals(other.IdDepositoryElement);
        }
        #endregion

        #region IOpDynamic Members

        [XmlIgnore]
        public object Key
        {
            // Returns the element ID boxed as an object, the same key GetReferenceKey returns.
            get { return this.IdDepositoryElement; }
        }

        [XmlIgnore]
        public Dictionary<string, object> DynamicValues
        {
            get { return this.dynamicValues; }
            set { this.dynamicValues = value; }
        }

        [XmlIgnore]
        public object Owner
        {
            get { return this; }
        }

        #endregion

        #region IReferenceType Members

        public object GetReferenceKey()
        {
            return IdDepositoryElement;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OpDepositoryElement;
        }

        #endregion

        #region IOpDescription

        public string GetDescription(CultureInfo cultureInfo = null)
        {
            // The culture argument is ignored, and the raw NOTES column is returned, possibly
            // null.
            return NOTES;
        }

        #endregion
    }
}
