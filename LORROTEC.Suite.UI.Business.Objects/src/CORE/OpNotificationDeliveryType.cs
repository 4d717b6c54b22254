/*
 * Wraps a notification delivery type database row as a business object that can be serialized,
 * sorted and compared. ConvertList turns an array of rows into objects and, by default, fills each
 * object's Descr through one batched GetDescr call keyed by the rows' description IDs. Equality
 * and hash codes rest only on the delivery type ID, while sorting uses the name, so two objects
 * with the same ID are equal even when their names differ.
 */
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [System.Serializable]
    [DataContractAttribute()]
    public class OpNotificationDeliveryType : DB_NOTIFICATION_DELIVERY_TYPE, IComparable, IEquatable<OpNotificationDeliveryType>, IOpChangeState
    {
        #region NotificationsDeliveryType
        public int IdNotificationDeliveryType
        {
            get { return ID_NOTIFICATION_DELIVERY_TYPE; }
            set { ID_NOTIFICATION_DELIVERY_TYPE = value; }
        }
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }
        public long? IdDescr { get { return ID_DESCR; } set { ID_DESCR = value; } }
        /// <summary>
        /// Serialized with the object so a loaded description travels with it; change it through
        /// the Descr setter so the ID stays in step.
        /// </summary>
        [DataMember]
        private OpDescr _Descr = null;
        public OpDescr Descr 
        {
            get { return _Descr; }
            // Setting a description overwrites ID_DESCR with its ID, and setting null clears
            // ID_DESCR.
            set
            {
                _Descr = value;
                this.ID_DESCR = (value == null ? (long?)null : value.ID_DESCR);
            }
        }
        #endregion

        [DataMember]
        public OpChangeState OpState { get; set; }

        #region Constructors
        public OpNotificationDeliveryType()
        {
        }

        public OpNotificationDeliveryType(DB_NOTIFICATION_DELIVERY_TYPE clone)
            : base(clone)
        {
        }
        #endregion

        /// <summary>
        /// Returns the raw name, which may be null; CompareTo orders objects by this value.
        /// </summary>
        public override string ToString()
        {
            return NAME;
        }

        /// <summary>
        /// Loads both navigation properties and custom data, with no automatic transaction,
        /// ReadUncommitted isolation and a zero command timeout.
        /// </summary>
        public static List<OpNotificationDeliveryType> ConvertList(DB_NOTIFICATION_DELIVERY_TYPE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        public static List<OpNotificationDeliveryType> ConvertList(DB_NOTIFICATION_DELIVERY_TYPE[] db_objects, IDataProvider dataProvider,
            bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            // A null array throws NullReferenceException here; an empty array gives an empty list,
            // and LoadNavigationProperties then returns without calling the data provider.
            var ret = new List<OpNotificationDeliveryType>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpNotificationDeliveryType(db_object)));

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpNotificationDeliveryType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                #region DESCR
                // Only distinct non-null IDs are requested, so rows with description IDs 5, 5 and
                // 7 lead to one request for 5 and 7; ToDictionary throws if the result repeats an
                // ID.
                var listDescr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray(), false,
                autoTransaction, transactionLevel, commandTimeout)
                .ToDictionary(l => l.ID_DESCR);
                // Rows without a description ID keep their current Descr, and each assignment goes
                // through the setter, which rewrites ID_DESCR from the loaded description.
                foreach (var item in list.Where(l => l.ID_DESCR.HasValue))
                    item.Descr = listDescr.TryGetValue(item.ID_DESCR.Value);
                #endregion
            }
        }

        private static void LoadCustomData(ref List<OpNotificationDeliveryType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
        }

        /// <summary>
        /// Hashes only the ID, consistent with both Equals overloads, so lookups in sets and
        /// dictionaries go by ID.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdNotificationDeliveryType.GetHashCode();
        }
        /// <summary>
        /// Uses culture-sensitive string comparison of names, so "Email" sorts before "SMS"; a null
        /// own name or an object of another type gives 0, and a null name on the other object makes
        /// this one sort after it.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpNotificationDeliveryType)
                return this.ToString() != null ? this.ToString().CompareTo((obj as OpNotificationDeliveryType).ToString()) : 0;
            else return 0;
        }
        public bool Equals(OpNotificationDeliveryType other)
        {
            if (other == null)
                return false;
            return IdNotificationDeliveryType.Equals(other.IdNotificationDeliveryType);
        }
        /// <summary>
        /// Objects of other types fall back to the base class comparison; objects of this type
        /// compare by ID alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is OpNotificationDeliveryType))
                return base.Equals(obj);
            else
                return this.IdNotificationDeliveryType == ((OpNotificationDeliveryType)obj).IdNotificationDeliveryType;
        }

        #region Operators
        /// <summary>
        /// The static object.Equals does the null checks, because using == on these operands would
        /// call this operator again and recurse.
        /// </summary>
        public static bool operator ==(OpNotificationDeliveryType left, OpNotificationDeliveryType right)
        {
            if (Equals(left, null))
                return (Equals(right, null)) ? true : false;
            else
                return left.Equals(right);
        }
        public static bool operator !=(OpNotificationDeliveryType left, OpNotificationDeliveryType right)
        {
            if (Equals(left, null))
                return (!Equals(right, null)) ? true : false;
            else
                return !left.Equals(right);
        }
        #endregion
    }

}
