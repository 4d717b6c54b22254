/*
 * Wraps shipping-list-device database rows as business objects that hold both the raw keys and
 * related objects. ConvertList or ConvertListCustom wraps each row and can then batch-load the
 * related shipping lists, meters and articles, plus either devices or device details, with one
 * provider call per kind; LoadCustomData runs after that. Setting a navigation property through
 * its setter also rewrites the matching key on the base row, so the key and the object stay in
 * step. Equality and hashing use the row id once it is nonzero, and fall back to base equality or
 * object identity for unsaved rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public partial class OpShippingListDevice : LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_DEVICE, IComparable, IEquatable<OpShippingListDevice>, IOpChangeState
    {

        [DataMember]
        private OpShippingList _ShippingList;
        [DataMember]
        private OpMeter _Meter;
        [DataMember]
        private OpArticle _Article;
        [DataMember]
        private OpDevice _Device;
        [DataMember]
        private OpDeviceHierarchy _DeviceHierarchy;
        [DataMember]
        private OpDeviceDetails _DeviceDetails;

        public int IdShippingListDevice
        {
            get { return base.ID_SHIPPING_LIST_DEVICE; }
            set { base.ID_SHIPPING_LIST_DEVICE = value; }
        }
        public int IdShippingList
        {
            get { return base.ID_SHIPPING_LIST; }
            set { base.ID_SHIPPING_LIST = value; }
        }
        public long SerialNbr
        {
            get { return base.SERIAL_NBR; }
            set { base.SERIAL_NBR = value; }
        }
        public long? IdMeter
        {
            get { return base.ID_METER; }
            set { base.ID_METER = value; }
        }
        public long? IdArticle
        {
            get { return base.ID_ARTICLE; }
            set { base.ID_ARTICLE = value; }
        }
        public DateTime InsertDate
        {
            get { return base.INSERT_DATE; }
            set { base.INSERT_DATE = value; }
        }

        // Navigation Properties
        public OpShippingList ShippingList
        {
            get { return _ShippingList; }
            set
            {
                _ShippingList = value;
                // A null shipping list resets the key to 0 instead of keeping the old id.
                base.ID_SHIPPING_LIST = value == null ? 0 : value.ID_SHIPPING_LIST;
            }
        }
        public OpMeter Meter
        {
            get { return _Meter; }
            set
            {
                _Meter = value;
                // Meter and article keys are nullable, so clearing the object sets the key to null
                // rather than 0.
                base.ID_METER = value == null ? null : (long?)value.ID_METER;
            }
        }
        public OpArticle Article
        {
            get { return _Article; }
            set
            {
                _Article = value;
                base.ID_ARTICLE = value == null ? null : (long?)value.ID_ARTICLE;
            }
        }

        // Additional Navigation Properties
        public OpDevice Device
        {
            get { return _Device; }
            set
            {
                _Device = value;
                // The serial number cannot be null, so clearing the device stores 0, and assigning
                // a device overwrites the row's serial with that device's serial.
                base.SERIAL_NBR = value == null ? 0 : value.SERIAL_NBR;
            }
        }
        /// <summary>
        /// Hierarchy and details have no key on the base row, so their setters change nothing else.
        /// </summary>
        public OpDeviceHierarchy DeviceHierarchy
        {
            get { return _DeviceHierarchy; }
            set { _DeviceHierarchy = value; }
        }
        public OpDeviceDetails DeviceDetails
        {
            get { return _DeviceDetails; }
            set { _DeviceDetails = value; }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpShippingListDevice() : base() { }
        public OpShippingListDevice(LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_DEVICE clone)
            : base(clone)
        { }

        public override string ToString()
        {
            // The text carries the id, for example "ShippingListDevice [12]", and CompareTo sorts
            // by this text.
            return "ShippingListDevice [" + IdShippingListDevice.ToString() + "]";
        }

        public static List<OpShippingListDevice> ConvertList(LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_DEVICE[] db_objects, IDataProvider dataProvider)
        {
            // Loads navigation properties by default.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpShippingListDevice> ConvertListCustom(LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_DEVICE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertListCustom(db_objects, dataProvider, true);
        }

        public static List<OpShippingListDevice> ConvertList(LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_DEVICE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpShippingListDevice> ret = new List<OpShippingListDevice>(db_objects.Length);
            // Each row is wrapped in a new object through the constructor that takes a row.
            db_objects.ToList().ForEach(delegate (LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_DEVICE db_object) { ret.Add(new OpShippingListDevice(db_object)); });
            if (loadNavigationProperties)
            {
                // Without navigation loading only the keys are set, and every related object stays
                // unset.
                LoadNavigationProperties(ref ret, dataProvider);
            }
            // LoadCustomData runs whether or not navigation properties were loaded.
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static List<OpShippingListDevice> ConvertListCustom(LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_DEVICE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpShippingListDevice> ret = new List<OpShippingListDevice>(db_objects.Length);
            db_objects.ToList().ForEach(delegate (LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_DEVICE db_object) { ret.Add(new OpShippingListDevice(db_object)); });
            if (loadNavigationProperties)
            {
                // This path fills DeviceDetails instead of Device.
                LoadNavigationPropertiesCustom(ref ret, dataProvider);
            }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpShippingListDevice> list, IDataProvider dataProvider)
        {
            // A null or empty list makes no provider calls.
            if (list != null && list.Count > 0)
            {
                // Keys are deduplicated so that one request per kind covers the whole list;
                // ToDictionary throws if the provider returns two objects with the same key.
                Dictionary<int, OpShippingList> shippingListsById = dataProvider.GetShippingList(list.Select(l => l.ID_SHIPPING_LIST).Distinct().ToArray()).ToDictionary(l => l.ID_SHIPPING_LIST, l => l);
                // Rows with no meter or article key are left out of the request.
                Dictionary<long, OpMeter> metersById = dataProvider.GetMeter(list.Where(l => l.ID_METER.HasValue).Select(l => l.ID_METER.Value).Distinct().ToArray()).ToDictionary(l => l.ID_METER, l => l);
                Dictionary<long, OpArticle> articlesById = dataProvider.GetArticle(list.Where(l => l.ID_ARTICLE.HasValue).Select(l => l.ID_ARTICLE.Value).Distinct().ToArray()).ToDictionary(l => l.ID_ARTICLE, l => l);

                Dictionary<long, OpDevice> devicesBySerial = dataProvider.GetDevice(list.Select(l => l.SERIAL_NBR).Distinct().ToArray()).ToDictionary(l => l.SERIAL_NBR, l => l);

                foreach (OpShippingListDevice shippingListDevice in list)
                {
                    // Goes through the setters, which also write the found object's key back onto
                    // the row.
                    shippingListDevice.ShippingList = shippingListsById.TryGetValue(shippingListDevice.ID_SHIPPING_LIST);
                    if (shippingListDevice.ID_METER.HasValue) { shippingListDevice.Meter = metersById.TryGetValue(shippingListDevice.ID_METER.Value); }
                    if (shippingListDevice.ID_ARTICLE.HasValue) { shippingListDevice.Article = articlesById.TryGetValue(shippingListDevice.ID_ARTICLE.Value); }

                    // Sets the field directly instead of going through Device, so the row's serial
                    // number is not rewritten by this assignment.
                    shippingListDevice._Device = devicesBySerial.TryGetValue(shippingListDevice.SERIAL_NBR);
                }
            }
        }

        public static void LoadNavigationPropertiesCustom(ref List<OpShippingListDevice> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                Dictionary<int, OpShippingList> shippingListsById = dataProvider.GetShippingList(list.Select(l => l.ID_SHIPPING_LIST).Distinct().ToArray()).ToDictionary(l => l.ID_SHIPPING_LIST, l => l);
                Dictionary<long, OpMeter> metersById = dataProvider.GetMeter(list.Where(l => l.ID_METER.HasValue).Select(l => l.ID_METER.Value).Distinct().ToArray()).ToDictionary(l => l.ID_METER, l => l);
                Dictionary<long, OpArticle> articlesById = dataProvider.GetArticle(list.Where(l => l.ID_ARTICLE.HasValue).Select(l => l.ID_ARTICLE.Value).Distinct().ToArray()).ToDictionary(l => l.ID_ARTICLE, l => l);

                // One call reads details at ReadUncommitted isolation; entries with no serial
                // number are dropped because they cannot be used as dictionary keys.
                Dictionary<long, OpDeviceDetails> deviceDetailsBySerial = dataProvider.GetDeviceDetailsCustom(list.Select(l => l.SERIAL_NBR).Distinct().ToArray(), false, false, System.Data.IsolationLevel.ReadUncommitted, 120).Where(l => l.SERIAL_NBR.HasValue).ToDictionary(l => l.SERIAL_NBR.Value, l => l);

                foreach (OpShippingListDevice shippingListDevice in list)
                {
                    shippingListDevice.ShippingList = shippingListsById.TryGetValue(shippingListDevice.ID_SHIPPING_LIST);
                    if (shippingListDevice.ID_METER.HasValue) { shippingListDevice.Meter = metersById.TryGetValue(shippingListDevice.ID_METER.Value); }
                    if (shippingListDevice.ID_ARTICLE.HasValue) { shippingListDevice.Article = articlesById.TryGetValue(shippingListDevice.ID_ARTICLE.Value); }

                    // Device is not loaded on this path, so it stays unset while DeviceDetails is
                    // filled.
                    shippingListDevice.DeviceDetails = deviceDetailsBySerial.TryGetValue(shippingListDevice.SERIAL_NBR);
                }
            }
        }

        private static void LoadCustomData(ref List<OpShippingListDevice> list, IDataProvider dataProvider)
        {
        }

        public int CompareTo(object obj)
        {
            if (obj is OpShippingListDevice)
            {
                // Other object kinds compare as 0. Ordering is by text, not by number:
                // "ShippingListDevice [12]" sorts before "ShippingListDevice [3]" because '1'
                // comes before '3'.
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpShippingListDevice).ToString());
            }
            else
            {
                return 0;
            }
        }

        public bool Equals(OpShippingListDevice other)
        {
            //Check whether the compared object is null. 
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }

            //Check whether the compared object references the same data. 
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Unsaved rows (id 0) fall back to base equality, as in Equals(object).
            if (this.IdShippingListDevice != 0 && other.IdShippingListDevice != 0)
                return this.IdShippingListDevice.Equals(other.IdShippingListDevice);
            // Reached only when at least one id is 0; two rows with ids 5 and 5 return true above
            // and never get here.
            return base.Equals(other);
        }

        public override bool Equals(object obj)
        {
            // Uses the same rule as the typed Equals: ids decide only when both are nonzero.
            if (obj is OpShippingListDevice && this.IdShippingListDevice != 0 && ((OpShippingListDevice)obj).IdShippingListDevice != 0)
            {
                return this.IdShippingListDevice == ((OpShippingListDevice)obj).IdShippingListDevice;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpShippingListDevice left, OpShippingListDevice right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                // Two nulls are equal, and null is never equal to an object.
                return Object.ReferenceEquals(right, null);
            }

            // Return true if the fields match.
            return left.Equals(right);
        }

        public static bool operator !=(OpShippingListDevice left, OpShippingListDevice right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return !Object.ReferenceEquals(right, null);
            }

            // Return true if the fields doesn't match.
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Unsaved rows hash by object identity. The hash changes once the id is set, so the id
            // should stay fixed while the object is a key in a dictionary or a member of a
            // HashSet.
            if (this.IdShippingListDevice == 0)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
            }
            else
            {
                return this.IdShippingListDevice.GetHashCode();
            }
        }
    }
}
