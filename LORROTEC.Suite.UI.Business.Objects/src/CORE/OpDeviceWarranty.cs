/*
 * Wraps a device-warranty database row in a serializable business object that keeps foreign-key
 * ids in step with the linked shipping list, component, contract, warranty contract and device.
 * ConvertList clones each row and stores the data provider in a static field that every instance
 * shares. It then optionally batch-loads the linked objects in LoadNavigationProperties. Setting
 * Contract picks a matching warranty contract for the already-set Device. That choice recomputes
 * WarrantyLength in days, and WarrantyExpiration later turns the length back into a date using the
 * same start-date rule. Equality and hashing are keyed on IdDeviceWarranty, and sorting uses the
 * ToString text.
 */
using System;
using System.Collections.Generic;
using LORROTEC.Suite.Data.DB;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// This class represents DB_DEVICE_WARRANTY - extended with OP specific functions and fields.
    /// </summary>
    [DataContract]
    [Serializable]
    public class OpDeviceWarranty : DB_DEVICE_WARRANTY, IComparable, IEquatable<OpDeviceWarranty>, IOpChangeState
    {
        #region Back fields
        /// <summary>
        /// Navigation objects are DataMember fields, so they travel with a serialized instance. The
        /// static DataProvider below is not serialized and is shared by all instances.
        /// </summary>
        [DataMember]
        private OpShippingList _ShippingList;
        [DataMember]
        private OpComponent _Component;
        [DataMember]
        private OpContract _Contract;
        [DataMember]
        private OpWarrantyContract _WarrantyContract;
        [DataMember]
        private OpDevice _Device;
        private static IDataProvider DataProvider;
        #endregion
        
        #region Properties
        /// <summary>
        /// 
        /// </summary>
        public int IdDeviceWarranty
        {
            get { return ID_DEVICE_WARRANTY; }
            set { ID_DEVICE_WARRANTY = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public int? IdShippingList
        {
            get { return ID_SHIPPING_LIST; }
            set { ID_SHIPPING_LIST = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public long SerialNbr
        {
            get { return SERIAL_NBR; }
            set { SERIAL_NBR = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public int IdComponent
        {
            get { return ID_COMPONENT; }
            set { ID_COMPONENT = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public int? IdContract
        {
            get { return ID_CONTRACT; }
            set { ID_CONTRACT = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public int WarrantyLength
        {
            get { return WARRANTY_LENGTH; }
            set { WARRANTY_LENGTH = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public DateTime? ShippingDate
        {
            get { return SHIPPING_DATE; }
            set { SHIPPING_DATE = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public DateTime? InstallationDate
        {
            get { return INSTALLATION_DATE; }
            set { INSTALLATION_DATE = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public DateTime StartDate
        {
            get { return START_DATE; }
            set { START_DATE = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public DateTime? EndDate
        {
            get { return END_DATE; }
            set { END_DATE = value; }
        }

        /// <summary>
        /// Assigning a shipping list also overwrites ID_SHIPPING_LIST, and null clears it to null,
        /// so the id and the object stay consistent.
        /// </summary>
        public OpShippingList ShippingList
        {
            get
            {
                return this._ShippingList;
            }
            set
            {
                this._ShippingList = value;
                this.ID_SHIPPING_LIST = (value == null) ? (int?)null : value.ID_SHIPPING_LIST;
            }
        }

        public OpComponent Component
        {
            get
            {
                return this._Component;
            }
            set
            {
                this._Component = value;
                // ID_COMPONENT is a non-nullable int, so clearing the component stores 0 rather
                // than null.
                this.ID_COMPONENT = (value == null) ? 0 : value.ID_COMPONENT;
            }
        }
                
        public OpContract Contract
        {
            get
            {
                return this._Contract;
            }
            set
            {
                this._Contract = value;
                
                // The contract id is synced first, so it is updated even when no warranty contract
                // is chosen below.
                if (value != null)
                    this.ID_CONTRACT = value.ID_CONTRACT;
                else
                    this.ID_CONTRACT = null;
                
                // Matching only runs when Device is already set; if Device is assigned after
                // Contract, WarrantyContract and WarrantyLength are left as they were.
                if (value != null && Device != null)
                {
                    // A warranty contract qualifies when its order number has the same Name,
                    // FirstQuarter and SecondQuarter as the device's. This requires
                    // DeviceOrderNumber to be loaded on both sides, and the first match in list
                    // order wins.
                    OpWarrantyContract[] eligible = value.WarrantyContract.Where(c => c.DeviceOrderNumber.Name == Device.DeviceOrderNumber.Name 
                                                                                      && c.DeviceOrderNumber.FirstQuarter == Device.DeviceOrderNumber.FirstQuarter 
                                                                                      && c.DeviceOrderNumber.SecondQuarter == Device.DeviceOrderNumber.SecondQuarter).ToArray();

                    // With no match the previous WarrantyContract is kept; otherwise assigning it
                    // runs that setter, which recomputes WarrantyLength.
                    if (eligible.Length > 0)
                        WarrantyContract = eligible[0];
                }
            }
        }

        public OpWarrantyContract WarrantyContract
        {
            get
            {
                return this._WarrantyContract;
            }
            set
            {
                this._WarrantyContract = value;

                 // The contract's start-date rule decides how WarrantyTime in months becomes
                 // WarrantyLength in days. Any mode other than the three below leaves
                 // WarrantyLength unchanged.
                 switch ((WarrantyLengthCalculationMode)value.IdWarrantyStartDateCalculationMethod)
                {
                    case WarrantyLengthCalculationMode.ShippingDate :
                        // Requires ShippingDate to have a value. Adding WarrantyTime months and
                        // subtracting gives the calendar-exact day count, so 24 months yields 730
                        // or 731 days depending on whether a leap day falls in between.
                        var WarrantyExpirationDateForShippingDate = ShippingDate.Value.AddMonths(value.WarrantyTime);
                        WarrantyLength = (WarrantyExpirationDateForShippingDate - ShippingDate).Value.Days;
                        break;
                    case WarrantyLengthCalculationMode.InstallationDate :
                        // Same calculation as the shipping-date case, counted from
                        // InstallationDate, which must have a value.
                        var WarrantyExpirationDateForInstallationDate = InstallationDate.Value.AddMonths(value.WarrantyTime);
                        WarrantyLength = (WarrantyExpirationDateForInstallationDate - InstallationDate).Value.Days;
                        break;		
	                case WarrantyLengthCalculationMode.ShippingDateMonthEnd :
                        // Moving one month ahead and snapping to day 1 makes the warranty start on
                        // the first day of the month after shipping, whatever day the device
                        // shipped.
                        DateTime WarrantyExpirationShippingDate = this.ShippingDate.Value.AddMonths(1);
		    		    DateTime MonthsAdded = new DateTime(WarrantyExpirationShippingDate.Year, WarrantyExpirationShippingDate.Month, 1);
		    		    WarrantyExpirationShippingDate = MonthsAdded.AddMonths(value.WarrantyTime);
		    		    // The length is measured from that first day, not from the shipping date.
		    		    // For example, WarrantyTime 1 with a following month of 30 days gives 30,
		    		    // and WarrantyExpiration adds it back to the same first day.
		    		    this.WarrantyLength = (WarrantyExpirationShippingDate - MonthsAdded).Days;
                        break;		
                }
            }
        }

        /// <summary>
        /// Unlike the other navigation setters, this does not change SERIAL_NBR. Set it before
        /// Contract so the warranty-contract match can run.
        /// </summary>
        public OpDevice Device
        {
            get
            {
                return this._Device;
            }
            set
            {
                this._Device = value;
            }
        }
        #endregion

        /// <summary>
        /// Computed on every read and never stored. When Contract and WarrantyContract are both
        /// present, it mirrors the mode used by the WarrantyContract setter to rebuild the end date
        /// from WarrantyLength days.
        /// </summary>
        public DateTime WarrantyExpiration
        {
            get
            {
                // Without both links, the date falls back to InstallationDate when set, else
                // ShippingDate, plus WarrantyLength days.
                if (Contract != null && WarrantyContract != null)
                {
                    switch ((WarrantyLengthCalculationMode)WarrantyContract.IdWarrantyStartDateCalculationMethod)
                    {
                        case WarrantyLengthCalculationMode.ShippingDate: return ShippingDate.Value.AddDays(this.WarrantyLength);
                        case WarrantyLengthCalculationMode.InstallationDate: return InstallationDate.Value.AddDays(this.WarrantyLength);
                        // Recomputes the same first-of-next-month start as the setter, so start
                        // plus WarrantyLength days lands exactly on a month boundary.
                        case WarrantyLengthCalculationMode.ShippingDateMonthEnd:
                            {
                                DateTime								
                                WarrantyExpirationShippingDate = this.ShippingDate.Value.AddMonths(1);
                                DateTime MonthsAdded = new DateTime(WarrantyExpirationShippingDate.Year, WarrantyExpirationShippingDate.Month, 1);
                                return MonthsAdded.AddDays(this.WarrantyLength);
                            }
                        // For any other mode, WarrantyLength is added as months, not days.
                        default: return ShippingDate.Value.AddMonths(this.WarrantyLength);
                    }
                }                
                else if (ShippingDate != null || InstallationDate != null)
                    return InstallationDate == null ? ShippingDate.Value.AddDays(WarrantyLength) : InstallationDate.Value.AddDays(WarrantyLength);
                                
                // Reached only when a link is missing and both dates are null. It uses the
                // provider's current time if ConvertList has set the static provider, otherwise
                // the local clock.
                return DataProvider == null ? DateTime.Now.AddDays(WarrantyLength) : DataProvider.DateTimeNow.AddDays(WarrantyLength);
            }
        }

        #region IOpChangeState  implementation
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion
		
        #region Constructors
        public OpDeviceWarranty() { }

        /// <summary>
        /// Constructor creates new instance of this class and clones its field by passed DB object.
        /// </summary>
        /// <param name="clone"></param>
        public OpDeviceWarranty(DB_DEVICE_WARRANTY clone) : base(clone) { }
        #endregion

        #region Public override methods
        /// <summary>
        /// Returns UI string for given type and instance fo database object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // CompareTo sorts on this text, so the order is by string and not by number:
            // "DeviceWarranty [10]" comes before "DeviceWarranty [9]".
            return "DeviceWarranty [" + this.IdDeviceWarranty.ToString() + "]";
        }
        #endregion

        #region Public static methods
        /// <summary>
        /// Converts list of DB objects to list of BO objects with extended Op specific functions and fileds.
        /// This method fills the navigating properties.
        /// </summary>
        /// <param name="db_objects">DB objects.</param>
        /// <param name="dataProvider">IDataProvider implementation.</param>
        /// <returns>List of BO objects.</returns>
        public static List<OpDeviceWarranty> ConvertList(DB_DEVICE_WARRANTY[] db_objects, IDataProvider dataProvider)
        {
            // Shortcut that always loads navigation properties, with no automatic transaction,
            // ReadUncommitted isolation and timeout 0.
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Converts list of DB objects to list of BO objects with extended Op specific functions and fileds.
        /// This method allows to fill of navigating properties by passing <b>true</b> to following arguments: <b>fillCollections</b> and <b>fillNavigationPropertiess</b>.
        /// By passing <b>true</b> to argument <b>autoTransaction</b> this method creates new database transaction, finish, and dispose it automatically.
        /// By passing different constant to argument <b>transactionLevel</b> this method creates new database transaction with different isolation level.
        /// Default isolation level is <b>ReadUncommitted</b>. If argument <b>commandTimeout</b> is not set to 0, then it will create new instance of SqlCommand
        /// with given timeout.
        /// </summary>
        /// <param name="db_objects">DB objects.</param>
        /// <param name="dataProvider">IDataProvider implementation.</param>
        /// <param name="loadNavigationProperties">If true then navigating properties should be filled.</param>
        /// <param name="autoTransaction">If true then methods creates and destroys transaction.</param>
        /// <param name="transactionLevel">Transaction isolation level.</param>
        /// <param name="commandTimeout"></param>
        /// <returns>List of BO objects.</returns>
        public static List<OpDeviceWarranty> ConvertList(DB_DEVICE_WARRANTY[] db_objects, IDataProvider dataProvider, 
                                                                    bool loadNavigationProperties, bool autoTransaction = false, 
                                                                    IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Stored before anything else so WarrantyExpiration on any OpDeviceWarranty uses this
            // provider. Each call replaces the provider seen by all instances created earlier.
            OpDeviceWarranty.DataProvider = dataProvider;   // static field

            // db_objects must not be null, because its Length is read here to size the result.
            List<OpDeviceWarranty> ret = new List<OpDeviceWarranty>(db_objects.Length);
            
            // Convert DB objects to Op objects  
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpDeviceWarranty(db_object)); });

            // Load navigation properties
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            
            // Laod custom data
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dataProvider"></param>
        /// <param name="autoTransaction"></param>
        /// <param name="transactionLevel"></param>
        /// <param name="commandTimeout"></param>
        public static void LoadNavigationProperties(ref List<OpDeviceWarranty> list, IDataProvider dataProvider, 
                                                             bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list returns without any provider calls.
            if (list != null && list.Count > 0)
            {
                // Collect all distinct IDs
                int[] idShippingList = list.Where(l => l.ID_SHIPPING_LIST.HasValue).Select(l => l.ID_SHIPPING_LIST.Value).Distinct().ToArray();
                // Every entity contributes its component id, including 0 when none is set, because
                // ID_COMPONENT is not nullable.
                int[] idComponent = list.Select(l => l.ID_COMPONENT).Distinct().ToArray();
                int[] idContract = list.Where(l => l.ID_CONTRACT.HasValue).Select(l => l.ID_CONTRACT.Value).Distinct().ToArray();
                long[] idSerialNbr = list.Select(l => l.SERIAL_NBR).Distinct().ToArray();

                // Get all distinct navigation properties
                Dictionary<int, OpShippingList> dictShippingList = dataProvider.GetShippingList(idShippingList, false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SHIPPING_LIST);
                // Each kind of linked object is fetched in one batch call. ToDictionary throws
                // ArgumentException if a provider returns two rows with the same key.
                Dictionary<int, OpComponent> dictComponent = dataProvider.GetComponent(idComponent, false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_COMPONENT);
                Dictionary<int, OpContract> dictContract = dataProvider.GetContract(idContract, false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_CONTRACT);
                // Devices are fetched with the ids only, so the transaction and timeout arguments
                // are not passed to this call.
                Dictionary<long, OpDevice> dictDevice = dataProvider.GetDevice(idSerialNbr).ToDictionary(l => l.SERIAL_NBR);

                // Set navigation properties                
                foreach (OpDeviceWarranty entity in list)
                {
                    // Entities without a shipping-list id keep ShippingList as it was, so the null
                    // id is not touched.
                    if (entity.ID_SHIPPING_LIST.HasValue)
                        entity.ShippingList = dictShippingList.TryGetValue(entity.ID_SHIPPING_LIST.Value);
                    // Going through the property setter rewrites ID_COMPONENT from the fetched
                    // object's id.
                    entity.Component = dictComponent.TryGetValue(entity.ID_COMPONENT);
                    // Device is assigned before Contract because the Contract setter needs it to
                    // pick the matching warranty contract.
                    entity.Device = dictDevice.TryGetValue(entity.SERIAL_NBR);
                    if (entity.ID_CONTRACT.HasValue)
                    {
                        // Entities with the same contract id receive the same OpContract instance
                        // from the dictionary. Its warranty contracts are therefore loaded again
                        // for each such entity.
                        OpContract contract = dictContract.TryGetValue(entity.ID_CONTRACT.Value);
                        var wc = contract.WarrantyContract;
                        // The warranty contracts need their own navigation data, such as
                        // DeviceOrderNumber, before the Contract setter can compare order numbers.
                        OpWarrantyContract.LoadNavigationProperties(ref wc, dataProvider, autoTransaction, transactionLevel, commandTimeout);
                        // The list is passed by ref and may be replaced by the callee, so the
                        // result is written back to the contract.
                        contract.WarrantyContract = wc;
                        // Assigning through the setter sets ID_CONTRACT, selects the
                        // WarrantyContract and recomputes WarrantyLength from this entity's dates.
                        entity.Contract = contract;
                    }
                }
            }
        }
        #endregion

        #region Private static methods
        /// <summary>
        /// 
        /// </summary>
	    /// <param name="list"></param>
	    /// <param name="dataProvider"></param>
	    private static void LoadCustomData(ref List<OpDeviceWarranty> list, IDataProvider dataProvider, 
                                                                            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
	    {

	    }
        #endregion

        #region IComparable methods
        /// <summary>
        /// Any object that is not an OpDeviceWarranty compares as equal (0) rather than raising an
        /// error.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDeviceWarranty)
            {                
                return ToString() == null ? 0 : ToString().CompareTo((obj as OpDeviceWarranty).ToString());
            }
            else
                return 0;
        }
        #endregion

        #region IEquatable<OpDeviceWarranty> Members
        /// <summary>
        /// Only IdDeviceWarranty is compared here. The == and != operators call this overload,
        /// because their right operand is typed OpDeviceWarranty.
        /// </summary>
        public bool Equals(OpDeviceWarranty other)
        {
            if (other == null)
                return false;
            else
                return this.IdDeviceWarranty.Equals(other.IdDeviceWarranty);
        }
        #endregion
		
		#region IEquitable methods
        /// <summary>
        /// This overload also requires IdComponent and SerialNbr to match, which is stricter than
        /// Equals(OpDeviceWarranty). Non-OpDeviceWarranty arguments fall back to the base class's
        /// Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpDeviceWarranty)
                return this.IdDeviceWarranty == ((OpDeviceWarranty)obj).IdDeviceWarranty && 
					   this.IdComponent == ((OpDeviceWarranty)obj).IdComponent &&
					   this.SerialNbr == ((OpDeviceWarranty)obj).SerialNbr;
            else return base.Equals(obj);            
        }

        public static bool operator == (OpDeviceWarranty left, OpDeviceWarranty right)
        {
            // The casts to object use reference comparison, so testing for null does not call this
            // operator again. Two nulls are equal, and null never equals an instance.
            if (((object)left) == null) return ((object)right) == null;
            return left.Equals(right);
        }

        public static bool operator != (OpDeviceWarranty left, OpDeviceWarranty right)
        {
            if (((object)left) == null) return ((object)right) != null;
            return !left.Equals(right);
        }

        /// <summary>
        /// Hashing on the id alone is consistent with both Equals overloads, since both require
        /// equal ids.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdDeviceWarranty.GetHashCode();
        }
        #endregion
    }
}
