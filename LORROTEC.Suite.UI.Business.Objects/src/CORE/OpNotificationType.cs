/*
 * Wraps a notification type database row as a business object that can be serialized, sorted and
 * compared. ConvertList builds one object per row and, unless told otherwise, attaches
 * descriptions fetched in a single GetDescr call for all distinct description IDs in the list.
 * Identity is the notification type ID alone for Equals, the operators and GetHashCode, while
 * CompareTo orders by name.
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
    public class OpNotificationType : DB_NOTIFICATION_TYPE, IComparable, IEquatable<OpNotificationType>, IOpChangeState
    {
        #region NotificationsType
        public int IdNotificationType
        {
            get { return ID_NOTIFICATION_TYPE; }
            set { ID_NOTIFICATION_TYPE = value; }
        }
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }
        public long? IdDescr { get { return ID_DESCR; } set { ID_DESCR = value; } }
        /// <summary>
        /// Serialized together with the object; the Descr setter is what keeps it and ID_DESCR
        /// consistent.
        /// </summary>
        [DataMember]
        private OpDescr _Descr = null;
        public OpDescr Descr 
        {
            get { return _Descr; }
            // Assigning a description copies its ID into ID_DESCR, and assigning null clears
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
        public OpNotificationType()
        {
        }

        public OpNotificationType(DB_NOTIFICATION_TYPE clone)
            : base(clone)
        {
        }
        #endregion

        /// <summary>
        /// Returns NAME unchanged, so the result may be null.
        /// </summary>
        public override string ToString()
        {
            return NAME;
        }

        /// <summary>
        /// Uses the longer overload with both loading steps on and its default transaction
        /// settings.
        /// </summary>
        public static List<OpNotificationType> ConvertList(DB_NOTIFICATION_TYPE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        public static List<OpNotificationType> ConvertList(DB_NOTIFICATION_TYPE[] db_objects, IDataProvider dataProvider,
            bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            // db_objects must not be null, since its Length is read here; an empty array yields an
            // empty list.
            var ret = new List<OpNotificationType>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpNotificationType(db_object)));

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpNotificationType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            // A null or empty list returns at once, so no request reaches the data provider.
            if (list != null && list.Count > 0)
            {
                #region DESCR
                // Several rows sharing description ID 3 add it once to the request; ToDictionary
                // throws if the returned descriptions contain a duplicate ID.
                var listDescr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray(), false,
                autoTransaction, transactionLevel, commandTimeout)
                .ToDictionary(l => l.ID_DESCR);
                // Only rows with a description ID are updated; setting Descr also resets ID_DESCR
                // to the ID of the loaded description.
                foreach (var item in list.Where(l => l.ID_DESCR.HasValue))
                    item.Descr = listDescr.TryGetValue(item.ID_DESCR.Value);
                #endregion
            }
        }

        private static void LoadCustomData(ref List<OpNotificationType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
        }

        /// <summary>
        /// Hashes the ID only, which matches Equals, so equal objects always share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdNotificationType.GetHashCode();
        }
        /// <summary>
        /// Compares names with culture-sensitive string ordering; a null own name or a non-matching
        /// object returns 0, and a null name on the other object sorts it first.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpNotificationType)
                return this.ToString() != null ? this.ToString().CompareTo((obj as OpNotificationType).ToString()) : 0;
            else return 0;
        }
        public bool Equals(OpNotificationType other)
        {
            if (other == null)
                return false;
            return IdNotificationType.Equals(other.IdNotificationType);
        }
        public override bool Equals(object obj)
        {
            // Objects of other types use the base comparison; objects of this type are equal when
            // their IDs match.
            if (!(obj is OpNotificationType))
                return base.Equals(obj);
            else
                return this.IdNotificationType == ((OpNotificationType)obj).IdNotificationType;
        }

        #region Operators
        /// <summary>
        /// Null checks use the static object.Equals, since == on these operands would re-enter this
        /// operator.
        /// </summary>
        public static bool operator ==(OpNotificationType left, OpNotificationType right)
        {
            if (Equals(left, null))
                return (Equals(right, null)) ? true : false;
            else
                return left.Equals(right);
        }
        public static bool operator !=(OpNotificationType left, OpNotificationType right)
        {
            if (Equals(left, null))
                return (!Equals(right, null)) ? true : false;
            else
                return !left.Equals(right);
        }
        #endregion
    }

}
