/*
 * Wraps a DB_SERVICE_LIST_DEVICE_ACTION_DETAILS row, with its serial number, input text and the
 * IDs of a service list, package, service and optional action result. The business object can also
 * hold those four referenced objects. ConvertList wraps the rows and by default calls
 * LoadNavigationProperties, which makes one provider query per reference kind. It assigns the
 * results through setters that rewrite the matching ID. Equality and hashing use the row's own ID,
 * while sorting uses InputText.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpServiceListDeviceActionDetails : DB_SERVICE_LIST_DEVICE_ACTION_DETAILS, IComparable, IEquatable<OpServiceListDeviceActionDetails>, IOpChangeState
    {
        #region Private members

        [DataMember]
        private OpServiceList _ServiceList;

        [DataMember]
        private OpServicePackage _ServicePackage;

        [DataMember]
        private OpService _Service;

        [DataMember]
        private OpServiceActionResult _ServiceActionResult;

        #endregion Private members

        #region Public properties

        /// <summary>
        /// This is the row key. Equals, the == and != operators and GetHashCode all rely on it
        /// alone.
        /// </summary>
        public Int64 IdServiceListDeviceActionDetails { get { return (ID_SERVICE_LIST_DEVICE_ACTION_DETAILS); } set { ID_SERVICE_LIST_DEVICE_ACTION_DETAILS = value; } }

        public Int64 SerialNbr { get { return (SERIAL_NBR); } set { SERIAL_NBR = value; } }

        public Int32 IdServiceList { get { return (ID_SERVICE_LIST); } set { ID_SERVICE_LIST = value; } }
        public Int64 IdServicePackage { get { return (ID_SERVICE_PACKAGE); } set { ID_SERVICE_PACKAGE = value; } }
        public Int32 IdService { get { return (ID_SERVICE); } set { ID_SERVICE = value; } }

        public String InputText { get { return (INPUT_TEXT); } set { INPUT_TEXT = value; } }
        public Int32? IdServiceActionResult { get { return (ID_SERVICE_ACTION_RESULT); } set { ID_SERVICE_ACTION_RESULT = value; } }

        public OpServiceList ServiceList
        {
            get { return _ServiceList; }
            set
            {
                _ServiceList = value;
                // ID_SERVICE_LIST is not nullable, so a null list stores 0 in it.
                ID_SERVICE_LIST = (value == null ? 0 : value.ID_SERVICE_LIST);
            }
        }
        public OpServicePackage ServicePackage
        {
            get { return _ServicePackage; }
            set
            {
                _ServicePackage = value;
                // A null package stores 0 in the non-nullable package ID.
                ID_SERVICE_PACKAGE = (value == null ? 0 : value.ID_SERVICE_PACKAGE);
            }
        }
        public OpService Service
        {
            get { return _Service; }
            set
            {
                _Service = value;
                // A null service stores 0 in ID_SERVICE.
                ID_SERVICE = (value == null ? 0 : value.ID_SERVICE);
            }
        }
        public OpServiceActionResult ServiceActionResult
        {
            get { return _ServiceActionResult; }
            set
            {
                _ServiceActionResult = value;
                // The result ID is nullable, so clearing the object stores null rather than 0.
                // LoadNavigationProperties then skips the result lookup for this row.
                ID_SERVICE_ACTION_RESULT = (value == null ? default(int?) : value.ID_SERVICE_ACTION_RESULT);
            }
        }

        #endregion Public properties

        #region Public methods

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpServiceListDeviceActionDetails() : base() { }

        public OpServiceListDeviceActionDetails(DB_SERVICE_LIST_DEVICE_ACTION_DETAILS clone) : base(clone) { }

        public override string ToString()
        {
            // Returns the raw input text, which may be null. CompareTo depends on this, so
            // changing the text format changes sort order.
            return (INPUT_TEXT);
        }

        public static List<OpServiceListDeviceActionDetails> ConvertList(DB_SERVICE_LIST_DEVICE_ACTION_DETAILS[] db_objects, IDataProvider dataProvider)
        {
            // This is a shorthand that always loads navigation properties with the default
            // transaction settings.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpServiceListDeviceActionDetails> ConvertList(DB_SERVICE_LIST_DEVICE_ACTION_DETAILS[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Sizing the list from db_objects.Length makes a null array fail before any provider
            // call. Rows are wrapped in input order.
            List<OpServiceListDeviceActionDetails> ret = new List<OpServiceListDeviceActionDetails>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpServiceListDeviceActionDetails(db_object)));

            if (loadNavigationProperties)
            {
                // Without this step the four object properties stay null, while the ID columns
                // keep what the rows held.
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        /// <summary>
        /// A null or empty list causes no provider calls. Otherwise four batched queries run, each
        /// with distinct IDs; null result IDs are filtered out before their query. For example, 50
        /// rows using three services give one GetService call for three IDs. ToDictionary throws if
        /// a query returns a duplicate key.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpServiceListDeviceActionDetails> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null)
            {
                if (list.Count > 0)
                {
                    // ServiceList
                    var indexServiceList = dataProvider.GetServiceList(list.Select(l => l.ID_SERVICE_LIST).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_LIST);
                    // ServicePackage
                    var indexServicePackage = dataProvider.GetServicePackage(list.Select(l => l.ID_SERVICE_PACKAGE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_PACKAGE);
                    // Service
                    var indexService = dataProvider.GetService(list.Select(l => l.ID_SERVICE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE);
                    // ServiceActionResult
                    var indexServiceActionResult = dataProvider.GetServiceActionResult(list.Where(l => l.ID_SERVICE_ACTION_RESULT.HasValue).Select(l => l.ID_SERVICE_ACTION_RESULT.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_ACTION_RESULT);

                    // Service list, package and service are always reassigned. If a lookup yields
                    // null, the setter replaces that ID with 0.
                    foreach (OpServiceListDeviceActionDetails i in list)
                    {
                        i.ServiceList = indexServiceList.TryGetValue(i.ID_SERVICE_LIST);
                        i.ServicePackage = indexServicePackage.TryGetValue(i.ID_SERVICE_PACKAGE);
                        i.Service = indexService.TryGetValue(i.ID_SERVICE);

                        // Rows with a null result ID keep their ServiceActionResult as it was.
                        if (i.ID_SERVICE_ACTION_RESULT.HasValue)
                        {
                            i.ServiceActionResult = indexServiceActionResult.TryGetValue(i.ID_SERVICE_ACTION_RESULT.Value);
                        }
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpServiceListDeviceActionDetails> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion Public methods

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is OpServiceListDeviceActionDetails)
            {
                // This sorts by InputText, so "abc" comes before "abd". If this row's text is null
                // the result is 0. A null text on the other side makes a non-null text compare
                // greater. Arguments that are not details rows give 0.
                return (this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpServiceListDeviceActionDetails).ToString()));
            }
            else
            {
                return (0);
            }
        }

        #endregion IComparable

        #region Equals and GetHashCode implementation

        public bool Equals(OpServiceListDeviceActionDetails other)
        {
            if (other == null) return (false);
            // Rows with the same ID are equal even if their text, service or result differ.
            return (this.IdServiceListDeviceActionDetails.Equals(other.IdServiceListDeviceActionDetails));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpServiceListDeviceActionDetails)
            {
                return (this.IdServiceListDeviceActionDetails == (obj as OpServiceListDeviceActionDetails).IdServiceListDeviceActionDetails);
            }
            else
            {
                // Objects of other types are left to the base class's Equals.
                return (base.Equals(obj));
            }
        }

        public static bool operator ==(OpServiceListDeviceActionDetails left, OpServiceListDeviceActionDetails right)
        {
            // Casting to object keeps this check from re-entering the operator. Two nulls are
            // equal, and a null right with a non-null left gives false through Equals.
            if ((object)left == null)
                return ((object)right == null);
            else
                return (left.Equals(right));
        }

        public static bool operator !=(OpServiceListDeviceActionDetails left, OpServiceListDeviceActionDetails right)
        {
            if ((object)left == null)
                return ((object)right != null);
            else
                return (!left.Equals(right));
        }

        public override int GetHashCode()
        {
            // This hashes the same key that Equals compares, so equal rows share a hash code.
            return (IdServiceListDeviceActionDetails.GetHashCode());
        }

        #endregion Equals and GetHashCode implementation
    }
}
