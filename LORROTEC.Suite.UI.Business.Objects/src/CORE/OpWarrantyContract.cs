/*
 * Wraps a warranty-contract row, which links a device order number, a component and a contract
 * with a warranty time and a start-date calculation method, as a client business object. Each of
 * the three linked IDs has a navigation object whose setter rewrites the key, using 0 for null.
 * ConvertList wraps the rows and, by default, resolves all three navigations with one batched
 * provider call per kind. Identity, hashing, ToString and sorting all rest on IdDeviceOrderNumber
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;

using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContractAttribute()]
    public class OpWarrantyContract : DB_WARRANTY_CONTRACT, IComparable, IEquatable<OpWarrantyContract>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// ID_DEVICE_ORDER_NUMBER
        /// </summary>
        public int IdDeviceOrderNumber
        {
            get { return ID_DEVICE_ORDER_NUMBER; }
            set { ID_DEVICE_ORDER_NUMBER = value; }
        }

        /// <summary>
        /// ID_COMPONENT
        /// </summary>
        public int IdComponent
        {
            get { return ID_COMPONENT; }
            set { ID_COMPONENT = value; }
        }

        /// <summary>
        /// ID_CONTRACT
        /// </summary>
        public int IdContract
        {
            get { return ID_CONTRACT; }
            set { ID_CONTRACT = value; }
        }

        /// <summary>
        /// WARRANTY_TIME
        /// </summary>
        public int WarrantyTime
        {
            get { return WARRANTY_TIME; }
            set { WARRANTY_TIME = value; }
        }

        /// <summary>
        /// ID_WARRANTY_START_DATE_CALCULATION_METHOD
        /// </summary>
        public int IdWarrantyStartDateCalculationMethod
        {
            get { return ID_WARRANTY_START_DATE_CALCULATION_METHOD; }
            set { ID_WARRANTY_START_DATE_CALCULATION_METHOD = value; }
 
        }

        [DataMember]
        private OpDeviceOrderNumber _DeviceOrderNumber;

        /// <summary>
        /// OpDeviceOrderNumber
        /// </summary>
        public OpDeviceOrderNumber DeviceOrderNumber
        {
            get { return _DeviceOrderNumber; }
            set
            {
                _DeviceOrderNumber = value;
                // Assigning null resets the key to 0 instead of keeping the previous number.
                ID_DEVICE_ORDER_NUMBER = value == null ? 0 : value.ID_DEVICE_ORDER_NUMBER;
            }
        }

        [DataMember]
        private OpComponent _Component;

        /// <summary>
        /// OpComponent
        /// </summary>
        public OpComponent Component
        {
            get { return _Component; }
            set
            {
                _Component = value;
                ID_COMPONENT = value == null ? 0 : value.ID_COMPONENT;
            }
        }

        [DataMember]
        private OpContract _Contract;

        /// <summary>
        /// OpContract
        /// </summary>
        public OpContract Contract
        {
            get { return _Contract; }
            set
            {
                _Contract = value;
                ID_CONTRACT = value == null ? 0 : value.ID_CONTRACT;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        public OpWarrantyContract()
            : base()
        {
        }

        public OpWarrantyContract(DB_WARRANTY_CONTRACT clone)
            : base(clone)
        {
        }

        #region Methods
        public override string ToString()
        {
            // Only the device order number appears, so rows that differ in component or contract
            // print identically.
            return "WarrantyContract [" + IdDeviceOrderNumber + "]";
        }




        #region Converters and Loaders


        /// <summary>
        /// Converts an array of db objects to list of client business objects
        /// </summary>
        /// <param name="db_objects">DbObject array to be converted</param>
        /// <param name="dataProvider">dataProvider object</param>
        /// <returns></returns>
        public static List<OpWarrantyContract> ConvertList(DB_WARRANTY_CONTRACT[] db_objects, IDataProvider dataProvider)
        {
            // Passes true for loadNavigationProperties. Unlike the sibling classes, this overload
            // has no custom-data flag, so the remaining settings use their defaults.
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Converts an array of db objects to list of client business objects
        /// </summary>
        /// <param name="db_objects">DbObject array to be converted</param>
        /// <param name="dataProvider">dataProvider object</param>
        /// <returns></returns>
        public static List<OpWarrantyContract> ConvertList(DB_WARRANTY_CONTRACT[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpWarrantyContract> ret = new List<OpWarrantyContract>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpWarrantyContract(db_object)); });

            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            // Runs unconditionally, since this class offers no flag to skip the custom-data step.
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);


            return ret;
        }

        /// <summary>
        /// Loads the navigations for a list of objects
        /// </summary>
        /// <param name="list">List of objects for which to load the navigations</param>
        /// <param name="dataProvider">dataProvider object</param>

        public static void LoadNavigationProperties(ref List<OpWarrantyContract> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {

                // Three separate batched calls, one each for components, contracts and device
                // order numbers, and each asks for every distinct ID, including 0. A provider
                // result with two entries under one ID makes its ToDictionary throw.
                Dictionary<int, OpComponent> dicComponent = dataProvider.GetComponent(list.Select(l => l.ID_COMPONENT).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_COMPONENT);
                Dictionary<int, OpContract> dicContract = dataProvider.GetContract(list.Select(l => l.ID_CONTRACT).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_CONTRACT);
                Dictionary<int, OpDeviceOrderNumber> dicDeviceOrderNumber = dataProvider.GetDeviceOrderNumber(list.Select(l => l.ID_DEVICE_ORDER_NUMBER).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DEVICE_ORDER_NUMBER);


                foreach (OpWarrantyContract l in list)
                {
                    // Each assignment goes through the matching setter, so a missing lookup result
                    // sets that ID to 0.
                    l.Component = dicComponent.TryGetValue(l.ID_COMPONENT);
                    l.Contract = dicContract.TryGetValue(l.ID_CONTRACT);
                    l.DeviceOrderNumber = dicDeviceOrderNumber.TryGetValue(l.ID_DEVICE_ORDER_NUMBER);
                }


            }
        }

        /// <summary>
        /// Loads the custom fields for a list of objects
        /// </summary>
        /// <param name="list">List of objects for which to load the custom data</param>
        /// <param name="dataProvider">dataProvider object</param>
        private static void LoadCustomData(ref List<OpWarrantyContract> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion

        #region ICompareable, IEquatable

        public int CompareTo(object obj)
        {
            if (obj is OpWarrantyContract)
            {
                // Orders by "WarrantyContract [n]" text, so contract 12 sorts before contract 3:
                // '1' is lower than '3' in string comparison.
                if (this.ToString() != null) return this.ToString().CompareTo((obj as OpWarrantyContract).ToString());
                return 0;
            }
            return 0;
        }

        public bool Equals(OpWarrantyContract other)
        {
            if (other == null) return false;
            // Two rows with the same device order number but different components or contracts are
            // equal here.
            return (this.IdDeviceOrderNumber.Equals(other.IdDeviceOrderNumber));
        }
        public override bool Equals(System.Object obj)
        {

            if (obj is OpWarrantyContract)
            {
                return IdDeviceOrderNumber == ((OpWarrantyContract)obj).IdDeviceOrderNumber;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(OpWarrantyContract left, OpWarrantyContract right)
        {
            // Null on both sides is equal, and null against a non-null instance is not. Otherwise
            // the ID-based Equals decides.
            if (Object.ReferenceEquals(left, null))
            {
                return (Object.ReferenceEquals(right, null));
            }
            return left.Equals(right);
        }

        public static bool operator !=(OpWarrantyContract left, OpWarrantyContract right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return !(Object.ReferenceEquals(right, null));
            }
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only IdDeviceOrderNumber, so all rows for one device order
            // number share a hash bucket.
            return this.IdDeviceOrderNumber.GetHashCode();
        }

        #endregion

        #endregion
    }
}
