/*
 * Wraps a DB_SERVICE_LIST_DEVICE_ACTION row as a business object that can also hold the service
 * list, service package and optional custom service it refers to by ID. ConvertList wraps each
 * row. Unless told not to, it then calls LoadNavigationProperties, which fetches all referenced
 * objects with one batch query per kind. The results are assigned through the property setters,
 * which keep each ID column in step with its object. Equality and hashing rest on SerialNbr alone,
 * while ordering compares the ToString text.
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
    /// <summary>
    /// The object fields are marked [DataMember] so that a DataContract serializer carries the
    /// loaded navigation objects and OpState along with the row.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpServiceListDeviceAction : DB_SERVICE_LIST_DEVICE_ACTION, IComparable, IEquatable<OpServiceListDeviceAction>, IOpChangeState
    {
        #region Private members

        [DataMember]
        private OpServiceList _ServiceList;

        [DataMember]
        private OpServicePackage _ServicePackage;

        [DataMember]
        private OpServiceCustom _ServiceCustom;

        #endregion Private members

        #region Public properties

        public Int64 SerialNbr { get { return (SERIAL_NBR); } set { SERIAL_NBR = value; } }

        public Int32 IdServiceList { get { return (ID_SERVICE_LIST); } set { ID_SERVICE_LIST = value; } }
        public Int64 IdServicePackage { get { return (ID_SERVICE_PACKAGE); } set { ID_SERVICE_PACKAGE = value; } }

        public Int64? IdServiceCustom { get { return (ID_SERVICE_CUSTOM); } set { ID_SERVICE_CUSTOM = value; } }

        public OpServiceList ServiceList
        {
            get { return _ServiceList; }
            set
            {
                _ServiceList = value;
                // ID_SERVICE_LIST is not nullable, so assigning null writes 0 into it. Assigning a
                // list copies that list's ID, so the ID and the object never disagree after a set.
                ID_SERVICE_LIST = (value == null ? 0 : value.ID_SERVICE_LIST);
            }
        }
        public OpServicePackage ServicePackage
        {
            get { return _ServicePackage; }
            set
            {
                _ServicePackage = value;
                // This follows the same rule as ServiceList: a null package writes 0 into
                // ID_SERVICE_PACKAGE.
                ID_SERVICE_PACKAGE = (value == null ? 0 : value.ID_SERVICE_PACKAGE);
            }
        }
        /// <summary>
        /// Clearing this with null stores null in the nullable ID_SERVICE_CUSTOM, so a later
        /// load sees no value and skips the lookup.
        /// </summary>
        public OpServiceCustom ServiceCustom
        {
            get { return _ServiceCustom; }
            set
            {
                _ServiceCustom = value;
                ID_SERVICE_CUSTOM = (value == null ? (Int64?)null : value.ID_SERVICE_CUSTOM);
            }
        }

        #endregion Public properties

        #region Public methods

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpServiceListDeviceAction() : base() { }

        public OpServiceListDeviceAction(DB_SERVICE_LIST_DEVICE_ACTION clone) : base(clone) { }

        public override string ToString()
        {
            // For serial 1001 this gives "ServiceListDeviceAction [1001]", and CompareTo sorts on
            // that text.
            return ("ServiceListDeviceAction [" + SerialNbr.ToString() + "]");
        }

        public static List<OpServiceListDeviceAction> ConvertList(DB_SERVICE_LIST_DEVICE_ACTION[] db_objects, IDataProvider dataProvider)
        {
            // This is a shorthand that always loads navigation properties with the default
            // transaction settings.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpServiceListDeviceAction> ConvertList(DB_SERVICE_LIST_DEVICE_ACTION[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // The list is sized from db_objects.Length, so a null array fails here before any
            // provider call is made.
            List<OpServiceListDeviceAction> ret = new List<OpServiceListDeviceAction>(db_objects.Length);
            // Rows are wrapped in order, so ret[i] corresponds to db_objects[i].
            db_objects.ToList().ForEach(db_object => ret.Add(new OpServiceListDeviceAction(db_object)));

            if (loadNavigationProperties)
            {
                // When this is skipped, the three object properties stay null while the ID columns
                // keep their stored values.
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        /// <summary>
        /// A null or empty list is left untouched and causes no provider calls. Otherwise each ID
        /// kind is collected with Distinct and fetched in a single call. For example, 100 actions
        /// sharing two service lists cost one GetServiceList call for two IDs. ToDictionary throws
        /// if the provider returns two rows with the same key.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpServiceListDeviceAction> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null)
            {
                if (list.Count > 0)
                {
                    // ServiceList
                    var indexServiceList = dataProvider.GetServiceList(list.Select(l => l.ID_SERVICE_LIST).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_LIST);
                    // ServicePackage
                    var indexServicePackage = dataProvider.GetServicePackage(list.Select(l => l.ID_SERVICE_PACKAGE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_PACKAGE);
                    // ServiceCustom
                    var indexServiceCustom = dataProvider.GetServiceCustom(list.Where(l => l.ID_SERVICE_CUSTOM.HasValue).Select(l => l.ID_SERVICE_CUSTOM.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_CUSTOM);

                    // Each assignment goes through the property setter, so an ID with no match in
                    // the lookup is replaced by 0, or by null for the custom service (by the setter's null rule).
                    foreach (OpServiceListDeviceAction i in list)
                    {
                        i.ServiceList = indexServiceList.TryGetValue(i.ID_SERVICE_LIST);
                        i.ServicePackage = indexServicePackage.TryGetValue(i.ID_SERVICE_PACKAGE);
                        // Rows with no custom service ID skip this step, so their ServiceCustom
                        // and null ID are left unchanged.
                        if (i.ID_SERVICE_CUSTOM.HasValue)
                        {
                            i.ServiceCustom = indexServiceCustom.TryGetValue(i.ID_SERVICE_CUSTOM.Value);
                        }
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpServiceListDeviceAction> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion Public methods

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is OpServiceListDeviceAction)
            {
                // Ordering is by text, not by number. Serials 10 and 9 become "[10]" and "[9]",
                // and '1' sorts before '9', so 10 comes first. Any argument that is not an action,
                // null included, compares as 0.
                return (this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpServiceListDeviceAction).ToString()));
            }
            else
            {
                return (0);
            }
        }

        #endregion IComparable

        #region Equals and GetHashCode implementation

        public bool Equals(OpServiceListDeviceAction other)
        {
            if (other == null) return (false);
            // Two actions with the same SerialNbr are equal even when their list or package
            // differ, so a HashSet or Distinct keeps only one of them.
            return (this.SerialNbr.Equals(other.SerialNbr));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpServiceListDeviceAction)
            {
                return (this.SerialNbr == (obj as OpServiceListDeviceAction).SerialNbr);
            }
            else
            {
                // Objects of other types are left to the base class's Equals.
                return (base.Equals(obj));
            }
        }

        public static bool operator ==(OpServiceListDeviceAction left, OpServiceListDeviceAction right)
        {
            // Casting to object keeps this check from re-entering the operator. Two nulls are
            // equal. A non-null left defers to Equals, which returns false for a null right.
            if ((object)left == null)
                return ((object)right == null);
            else
                return (left.Equals(right));
        }

        public static bool operator !=(OpServiceListDeviceAction left, OpServiceListDeviceAction right)
        {
            if ((object)left == null)
                return ((object)right != null);
            else
                return (!left.Equals(right));
        }

        public override int GetHashCode()
        {
            // This hashes the same field that Equals compares, so equal actions share a hash code.
            return (SerialNbr.GetHashCode());
        }

        #endregion Equals and GetHashCode implementation
    }
}
