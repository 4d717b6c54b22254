/*
 * Wraps a database row that links a consumer, a notification type and a data type to an indexed
 * value and an optional operator, and attaches the referenced objects. ConvertList copies each row
 * and then LoadNavigationProperties fetches consumers, notification types, data types and
 * operators with one batch call per type. Setting any of those object properties also rewrites the
 * matching id field, so ids and objects stay in step. Clone copies the scalar fields and, given a
 * provider, reloads references through the same ConvertList path. Equality and hashing use only
 * the row id, while ordering compares ToString text.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Inherits the row fields from the database type, so the Id properties below are typed views
    /// over those inherited fields rather than separate storage.
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class OpConsumerNotificationTypeData : LORROTEC.Suite.Data.DB.DB_CONSUMER_NOTIFICATION_TYPE_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpConsumerNotificationTypeData>
    {
        #region Init

        public OpConsumerNotificationTypeData()
            : base()
        { }

        public OpConsumerNotificationTypeData(LORROTEC.Suite.Data.DB.DB_CONSUMER_NOTIFICATION_TYPE_DATA clone)
            : base(clone)
        { }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return "ConsumerNotificationTypeData [" + this.IdConsumerNotificationTypeData.ToString() + "]";
        }

        #endregion

        #region IOpData Implementation

        #region Data Properties

        /// <summary>
        /// The four cached navigation objects are serialized with the contract but stay null until
        /// LoadNavigationProperties, AssignReferences or a setter fills them.
        /// </summary>
        [DataMember()]
        private OpConsumer _Consumer = null;
        [DataMember()]
        private OpNotificationType _NotificationType = null;
        [DataMember()]
        private OpDataType _DataType = null;
        [DataMember()]
        private OpOperator _Operator = null;

        public Int64 IdConsumerNotificationTypeData { get { return this.ID_CONSUMER_NOTIFICATION_TYPE_DATA; } set { this.ID_CONSUMER_NOTIFICATION_TYPE_DATA = value; } }
        public Int32 IdConsumer { get { return this.ID_CONSUMER; } set { this.ID_CONSUMER = value; } }
        public Int32 IdNotificationType { get { return this.ID_NOTIFICATION_TYPE; } set { this.ID_NOTIFICATION_TYPE = value; } }
        public Int64 IdDataType { get { return this.ID_DATA_TYPE; } set { this.ID_DATA_TYPE = value; } }
        public Int32 Index { get { return this.INDEX_NBR; } set { this.INDEX_NBR = value; } }
        public Object Value { get { return this.VALUE; } set { this.VALUE = value; } }
        public Int32? IdOperator { get { return this.ID_OPERATOR; } set { this.ID_OPERATOR = value; } }

        /// <summary>
        /// Each navigation setter also overwrites its foreign key: a null Consumer,
        /// NotificationType or DataType writes 0, while a null Operator writes null because that
        /// key is nullable.
        /// </summary>
        public OpConsumer Consumer { get { return _Consumer; } set { _Consumer = value; this.ID_CONSUMER = value == null ? 0 : value.ID_CONSUMER; } }
        public OpNotificationType NotificationType { get { return _NotificationType; } set { _NotificationType = value; this.ID_NOTIFICATION_TYPE = value == null ? 0 : value.ID_NOTIFICATION_TYPE; } }
        public OpDataType DataType { get { return _DataType; } set { _DataType = value; this.ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE; } }
        public OpOperator Operator { get { return _Operator; } set { _Operator = value; this.ID_OPERATOR = value == null ? (Int32?)null : value.ID_OPERATOR; } }

        [DataMember()]
        public OpChangeState OpState { get; set; }

        #endregion

        #region IData Members

        /// <summary>
        /// IdData is an alias for the row id, so writing either one changes the same field.
        /// </summary>
        public Int64 IdData { get { return this.IdConsumerNotificationTypeData; } set { this.IdConsumerNotificationTypeData = value; } }
        public object ReferencedObject { get; set; }

        #endregion

        #region IOpDataProvider Implementation (Read-Only Properties)

        /// <summary>
        /// Loads navigation properties and custom data with the default transaction settings.
        /// </summary>
        public static List<OpConsumerNotificationTypeData> ConvertList(LORROTEC.Suite.Data.DB.DB_CONSUMER_NOTIFICATION_TYPE_DATA[] db_objects, IDataProvider dataProvider)
        { return OpConsumerNotificationTypeData.ConvertList(db_objects, dataProvider, true, true); }

        public static List<OpConsumerNotificationTypeData> ConvertList(LORROTEC.Suite.Data.DB.DB_CONSUMER_NOTIFICATION_TYPE_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // db_objects must not be null, because its Length is read first; an empty array yields
            // an empty list and, through the guard in LoadNavigationProperties, no provider calls.
            List<OpConsumerNotificationTypeData> ret = new List<OpConsumerNotificationTypeData>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpConsumerNotificationTypeData(db_object)));
            // Navigation loading runs before the custom data step, so that step sees the attached
            // objects.
            if (loadNavigationProperties)
                OpConsumerNotificationTypeData.LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                OpConsumerNotificationTypeData.LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpConsumerNotificationTypeData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Ids are de-duplicated before querying, so rows pointing at consumers 5, 5 and 7
                // cause one GetConsumer call for [5, 7]; the results are keyed by id for the
                // per-row lookups below.
                Dictionary<int, OpConsumer> consumers = dataProvider.GetConsumer(list.Select(l => l.ID_CONSUMER).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_CONSUMER);
                Dictionary<int, OpNotificationType> notificationTypes = dataProvider.GetNotificationType(list.Select(l => l.ID_NOTIFICATION_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_NOTIFICATION_TYPE);
                Dictionary<long, OpDataType> dataTypes = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
                // Rows without an operator are filtered out first, so the operator query only
                // receives ids that are actually set.
                Dictionary<int, OpOperator> operators = dataProvider.GetOperator(list.Where(l => l.ID_OPERATOR != null).Select(l => l.ID_OPERATOR.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_OPERATOR);

                foreach (OpConsumerNotificationTypeData l in list)
                {
                    // Assigning through the properties rather than the backing fields also
                    // rewrites each row's ids from the objects that were looked up.
                    l.Consumer = consumers.TryGetValue(l.ID_CONSUMER);
                    l.NotificationType = notificationTypes.TryGetValue(l.ID_NOTIFICATION_TYPE);
                    l.DataType = dataTypes.TryGetValue(l.ID_DATA_TYPE);
                    // Rows with no IdOperator skip the lookup, so their Operator keeps its current
                    // value and IdOperator stays null.
                    if (l.IdOperator.HasValue)
                        l.Operator = operators.TryGetValue((int)l.ID_OPERATOR);
                }
            }
        }

        /// <summary>
        /// Extension point that ConvertList calls last; as shown, it does nothing.
        /// </summary>
        private static void LoadCustomData(ref List<OpConsumerNotificationTypeData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0) { /* User code */ }

        /// <summary>
        /// Resolves only DataType, with a single-id provider call; Consumer, NotificationType and
        /// Operator are left as they are.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies ids, index, value and IdOperator; the Operator object is not copied. With a provider the
        /// copy is rebuilt through ConvertList, so its navigation properties are freshly loaded
        /// objects.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpConsumerNotificationTypeData clone = new OpConsumerNotificationTypeData();
            clone.IdData = this.IdData;
            clone.IdConsumer = this.IdConsumer;
            clone.IdNotificationType = this.IdNotificationType;
            clone.IdConsumerNotificationTypeData = this.IdConsumerNotificationTypeData;
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.Value = this.Value;
            clone.IdOperator = this.IdOperator;
            // ConvertList builds a new object from this copy, so from here clone refers to that
            // result, which has its navigation properties loaded.
            if (dataProvider != null)
                clone = OpConsumerNotificationTypeData.ConvertList(new LORROTEC.Suite.Data.DB.DB_CONSUMER_NOTIFICATION_TYPE_DATA[] { clone }, dataProvider)[0];
            // OpState is set after the rebuild so that it lands on the object actually returned,
            // instead of depending on the copy constructor to carry it over.
            clone.OpState = this.OpState;
            return clone;
        }

        #endregion

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Orders by the ToString text, so ids compare as strings: ids 12 and 9 give "…[12]"
            // and "…[9]", and because '1' sorts before '9', the row with id 12 comes first. Any
            // other object type compares as equal (0).
            if (obj is OpConsumerNotificationTypeData)
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpConsumerNotificationTypeData).ToString());
            else
                return 0;
        }

        #endregion

        #region IEquatable<OpConsumerNotificationTypeData> Members

        /// <summary>
        /// Equality rests on the row id alone, so two unsaved rows that both still have id 0 count
        /// as equal, whatever their other fields hold.
        /// </summary>
        public bool Equals(OpConsumerNotificationTypeData other)
        {
            if (other == null)
                return false;
            else
                return this.IdConsumerNotificationTypeData.Equals(other.IdConsumerNotificationTypeData);
        }

        public override bool Equals(object obj)
        {
            // Objects of any other type fall back to the base class Equals.
            if (obj is OpConsumerNotificationTypeData)
                return this.IdConsumerNotificationTypeData == (obj as OpConsumerNotificationTypeData).IdConsumerNotificationTypeData;
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// The null check comes first, so a null left side never calls Equals; two nulls count as
        /// equal.
        /// </summary>
        public static bool operator ==(OpConsumerNotificationTypeData left, OpConsumerNotificationTypeData right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpConsumerNotificationTypeData left, OpConsumerNotificationTypeData right)
        {
            if (object.ReferenceEquals(left, null))
                return !object.ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal objects share a hash code; changing
        /// the id while the object is a hash set entry or dictionary key would make it unreachable
        /// there.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdConsumerNotificationTypeData.GetHashCode();
        }

        #endregion
    }
}
