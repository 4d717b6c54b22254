/*
 * Wraps a device-details database row in a business object whose PascalCase properties read and
 * write the inherited row fields, and whose navigation properties hold the related location,
 * device type, order number, distributor, owner distributor and state type while keeping the key
 * fields in step. ConvertList turns an array of rows into these objects. Unless told not to, it
 * then calls LoadNavigationProperties, which runs one provider query per related type for the
 * distinct keys in the batch and attaches the results. Equality and hashing follow
 * IdDeviceDetails, sorting follows the factory number, and the IOpDynamic members expose SerialNbr
 * as key plus a per-object dictionary of dynamic values.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Data-contract serialization takes only members marked [DataMember], which is why the
    /// navigation backing fields below carry it; [Serializable] instead covers every instance
    /// field.
    /// </summary>
    [DataContract, Serializable]
    public class OpDeviceDetails : DB_DEVICE_DETAILS, IComparable, IEquatable<OpDeviceDetails>, IOpDynamic, IOpChangeState
    {

        #region VirtualProperties
        /// <summary>
        /// The properties in this region hold no state of their own: each reads and writes the
        /// matching inherited row field, so setting a key here changes the row but leaves the
        /// related navigation object below as it was.
        /// </summary>
        public long IdDeviceDetails
        {
            get
            {
                return ID_DEVICE_DETAILS; 
            }
            set
            {
				ID_DEVICE_DETAILS = value;
            }
        }
        /// <summary>
        /// Nullable, yet the Key property reads its Value, so objects used through Key need a
        /// serial number.
        /// </summary>
        public long? SerialNbr
        {
            get
            {
                return SERIAL_NBR; 
            }
            set
            {
				SERIAL_NBR = value;
            }
        }
        public long? IdLocation
        {
            get
            {
                return ID_LOCATION; 
            }
            set
            {
				ID_LOCATION = value;
            }
        }
        public string FactoryNbr
        {
            get
            {
                return FACTORY_NBR; 
            }
            set
            {
				FACTORY_NBR = value;
            }
        }
        public DateTime? ShippingDate
        {
            get
            {
                return SHIPPING_DATE; 
            }
            set
            {
				SHIPPING_DATE = value;
            }
        }
        public DateTime? WarrantyDate
        {
            get
            {
                return WARRANTY_DATE; 
            }
            set
            {
				WARRANTY_DATE = value;
            }
        }
        public string Phone
        {
            get
            {
                return PHONE; 
            }
            set
            {
				PHONE = value;
            }
        }
        public int IdDeviceType
        {
            get
            {
                return ID_DEVICE_TYPE; 
            }
            set
            {
				ID_DEVICE_TYPE = value;
            }
        }
        public int IdDeviceOrderNumber
        {
            get
            {
                return ID_DEVICE_ORDER_NUMBER; 
            }
            set
            {
				ID_DEVICE_ORDER_NUMBER = value;
            }
        }
        public int IdDistributor
        {
            get
            {
                return ID_DISTRIBUTOR; 
            }
            set
            {
				ID_DISTRIBUTOR = value;
            }
        }
        public int IdDeviceStateType
        {
            get
            {
                return ID_DEVICE_STATE_TYPE; 
            }
            set
            {
				ID_DEVICE_STATE_TYPE = value;
            }
        }
        public string ProductionDeviceOrderNumber
        {
            get
            {
                return PRODUCTION_DEVICE_ORDER_NUMBER; 
            }
            set
            {
				PRODUCTION_DEVICE_ORDER_NUMBER = value;
            }
        }
        public string DeviceBatchNumber
        {
            get
            {
                return DEVICE_BATCH_NUMBER; 
            }
            set
            {
				DEVICE_BATCH_NUMBER = value;
            }
        }
        public int? IdDistributorOwner
        {
            get
            {
                return ID_DISTRIBUTOR_OWNER; 
            }
            set
            {
				ID_DISTRIBUTOR_OWNER = value;
            }
        }
        public string ManufacturingBatch
        {
            get
            {
                return MANUFACTURING_BATCH; 
            }
            set
            {
				MANUFACTURING_BATCH = value;
            }
        }

        #endregion


        #region NavigationProperties
        [DataMember]
        private OpLocation _Location;
        /// <summary>
        /// Setting Location also copies its ID_LOCATION into this row, and clearing it stores a
        /// null key; the reverse does not happen, since the IdLocation setter never touches
        /// _Location.
        /// </summary>
        public OpLocation Location
        {
            get
            {
                return _Location;
            }
            set
            {
                _Location = value;
                ID_LOCATION = value == null ? new long?() : value.ID_LOCATION;
            }
        }
        [DataMember]
        private OpDeviceType _DeviceType;
        /// <summary>
        /// Unlike Location, this key is non-nullable, so a null DeviceType writes 0 into
        /// ID_DEVICE_TYPE; DeviceOrderNumber, Distributor and DeviceStateType follow the same rule
        /// with their own keys.
        /// </summary>
        public OpDeviceType DeviceType
        {
            get
            {
                return _DeviceType;
            }
            set
            {
                _DeviceType = value;
                ID_DEVICE_TYPE = (value == null) ? default(int) : value.ID_DEVICE_TYPE;
            }
        }
        [DataMember]
        private OpDeviceOrderNumber _DeviceOrderNumber;
        public OpDeviceOrderNumber DeviceOrderNumber
        {
            get
            {
                return _DeviceOrderNumber;
            }
            set
            {
                _DeviceOrderNumber = value;
                ID_DEVICE_ORDER_NUMBER = (value == null) ? default(int) : value.ID_DEVICE_ORDER_NUMBER;
            }
        }
        [DataMember]
        private OpDistributor _Distributor;
        public OpDistributor Distributor
        {
            get
            {
                return _Distributor;
            }
            set
            {
                _Distributor = value;
                ID_DISTRIBUTOR = (value == null) ? default(int) : value.ID_DISTRIBUTOR;
            }
        }
        [DataMember]
        private OpDeviceStateType _DeviceStateType;
        public OpDeviceStateType DeviceStateType
        {
            get
            {
                return _DeviceStateType;
            }
            set
            {
                _DeviceStateType = value;
                ID_DEVICE_STATE_TYPE = (value == null) ? default(int) : value.ID_DEVICE_STATE_TYPE;
            }
        }
        [DataMember]
        private OpDistributor _DistributorOwner;
        public OpDistributor DistributorOwner
        {
            get
            {
                return _DistributorOwner;
            }
            set
            {
                _DistributorOwner = value;
                // The owner key is taken from the distributor's ID_DISTRIBUTOR; a null owner
                // stores null, so after clearing, IdDistributorOwner.HasValue is false.
                ID_DISTRIBUTOR_OWNER = (value == null) ? new int?() : value.ID_DISTRIBUTOR;
            }
        }

        #endregion

        #region CustomMethods
        public OpDeviceDetails() : base() { }
        /// <summary>
        /// ConvertList uses this constructor to wrap each fetched row.
        /// </summary>
        public OpDeviceDetails(DB_DEVICE_DETAILS clone) : base(clone) { }

        /// <summary>
        /// Returns FACTORY_NBR, which may be null; CompareTo orders by this value.
        /// </summary>
        public override string ToString()
        {
            return FACTORY_NBR;
        }

        /// <summary>
        /// Shorthand that loads navigation properties without an automatic transaction, at
        /// ReadUncommitted and with a command timeout of 0.
        /// </summary>
        public static List<OpDeviceDetails> ConvertList(DB_DEVICE_DETAILS[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        /// <summary>
        /// db_objects must not be null, since its Length sizes the result. The list keeps the input
        /// order. An empty array yields an empty list, and because LoadNavigationProperties returns
        /// early on an empty list, no provider query runs.
        /// </summary>
        public static List<OpDeviceDetails> ConvertList(DB_DEVICE_DETAILS[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var res = new List<OpDeviceDetails>(db_objects.Length);
            db_objects.ToList().ForEach(delegate (DB_DEVICE_DETAILS db_object)
            {
                res.Add(new OpDeviceDetails(db_object));
            });
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref res, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
			LoadCustomData(ref res, dataProvider, autoTransaction, transactionLevel, commandTimeout);  

            return res;
        }
        public static void LoadNavigationProperties(ref List<OpDeviceDetails> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Each related type is fetched in one call with only the distinct keys: 500 rows
                // pointing at 3 locations send 3 ids to GetLocation. Rows with no location key are
                // filtered out first. ToDictionary throws ArgumentException if the provider
                // returns two entities with the same key.
                var idLocationFk = dataProvider.GetLocation(list.Where(l=>l.ID_LOCATION.HasValue).Select(l=> l.ID_LOCATION.Value).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout, true, false).ToDictionary(l => l.ID_LOCATION);
                var idDeviceTypeFk = dataProvider.GetDeviceType(list.Select(l=> l.ID_DEVICE_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DEVICE_TYPE);
                var idDeviceOrderNumberFk = dataProvider.GetDeviceOrderNumber(list.Select(l=> l.ID_DEVICE_ORDER_NUMBER).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DEVICE_ORDER_NUMBER);
                var idDistributorFk = dataProvider.GetDistributor(list.Select(l=> l.ID_DISTRIBUTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR);
                // The owner lookup reuses GetDistributor and keys the dictionary by
                // ID_DISTRIBUTOR, because the owner key holds a distributor id.
                var idDistributorOwnerFk = dataProvider.GetDistributor(list.Where(l=>l.ID_DISTRIBUTOR_OWNER.HasValue).Select(l=> l.ID_DISTRIBUTOR_OWNER.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR);
                var idDeviceStateTypeFk = dataProvider.GetDeviceStateType(list.Select(l=> l.ID_DEVICE_STATE_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DEVICE_STATE_TYPE);

                foreach (OpDeviceDetails DEVICE_DETAILS in list)
                {

                    // Nullable keys are checked first, so a row without a location or owner keeps
                    // its current navigation value and its key stays null.
                    if (DEVICE_DETAILS.ID_LOCATION.HasValue) {
                        DEVICE_DETAILS.Location = idLocationFk.TryGetValue(DEVICE_DETAILS.ID_LOCATION.Value);
                    }

                    if (DEVICE_DETAILS.ID_DISTRIBUTOR_OWNER.HasValue) {
                        DEVICE_DETAILS.DistributorOwner = idDistributorOwnerFk.TryGetValue(DEVICE_DETAILS.ID_DISTRIBUTOR_OWNER.Value);
                    }

                    // Assigning through the setters also rewrites each key from the loaded object;
                    // if a lookup yields null, the setter writes 0 into that non-nullable key.
                    DEVICE_DETAILS.DeviceType = idDeviceTypeFk.TryGetValue(DEVICE_DETAILS.ID_DEVICE_TYPE);
                    DEVICE_DETAILS.DeviceOrderNumber = idDeviceOrderNumberFk.TryGetValue(DEVICE_DETAILS.ID_DEVICE_ORDER_NUMBER);
                    DEVICE_DETAILS.Distributor = idDistributorFk.TryGetValue(DEVICE_DETAILS.ID_DISTRIBUTOR);
                    DEVICE_DETAILS.DeviceStateType = idDeviceStateTypeFk.TryGetValue(DEVICE_DETAILS.ID_DEVICE_STATE_TYPE);

                }
            }
        }

		private static void LoadCustomData(ref List<OpDeviceDetails> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            

        }

        /// <summary>
        /// Orders by factory number with culture-sensitive string comparison, so "A100" sorts
        /// before "B200". It returns 0 when this factory number is null or obj is not an
        /// OpDeviceDetails, so such pairs count as equal. When only the other factory number is
        /// null, the other object sorts first, since any string compares greater than null.
        /// </summary>
        public int CompareTo(Object obj) {
            if (obj is OpDeviceDetails) {
                if (ToString() != null) {
                    return ToString().CompareTo((obj as OpDeviceDetails).ToString());
                } else {
                    return 0;
                }
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Identity is the IdDeviceDetails value alone, so two objects that both hold the default 0
        /// are equal. The null check goes through the overloaded == below; for a non-null other
        /// that operator calls back here with null and ends in its ReferenceEquals branch.
        /// </summary>
        public bool Equals(OpDeviceDetails other)
        {
            if (other == null)
                return false;
            return IdDeviceDetails.Equals(other.IdDeviceDetails);
        }

        /// <summary>
        /// Objects of any other type fall back to base.Equals.
        /// </summary>
        public override bool Equals(Object obj) {
            if (obj is OpDeviceDetails) {
                return IdDeviceDetails == ((OpDeviceDetails)obj).IdDeviceDetails;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Handles a null left side itself, so two nulls compare equal and Equals is never called
        /// on null.
        /// </summary>
        public static bool operator ==(OpDeviceDetails left, OpDeviceDetails right) {
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpDeviceDetails left, OpDeviceDetails right) {
            if (ReferenceEquals(left, null))
            {
                return !ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Follows the same id as Equals; keep IdDeviceDetails unchanged while the object sits in a
        /// hash set or serves as a dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            return IdDeviceDetails.GetHashCode();
        }
        /// <summary>
        /// Reads SerialNbr.Value, so it throws InvalidOperationException when the serial number is
        /// null.
        /// </summary>
        [XmlIgnore]
        public Object Key { get { return SerialNbr.Value; } }
        
        /// <summary>
        /// Starts empty for every instance; the DynamicValues setter can replace it with another
        /// dictionary or null.
        /// </summary>
        private Dictionary<string, Object> dynamicValues = new Dictionary<string, Object>();
        
        [XmlIgnore]
        public Dictionary<string, Object> DynamicValues { get { return dynamicValues;} set { dynamicValues = value;} }
        
        /// <summary>
        /// Returns the object itself.
        /// </summary>
        [XmlIgnore]
        public Object Owner { get { return this; } }

        /// <summary>
        /// Change-tracking state that travels with the data contract; nothing in this class sets or
        /// reads it.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion
    }
}
