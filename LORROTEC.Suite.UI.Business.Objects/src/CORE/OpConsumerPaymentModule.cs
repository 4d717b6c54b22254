/*
 * Wraps a database row that links a consumer to a payment module under a payment system number,
 * and attaches the referenced objects. ConvertList copies each row, and then
 * LoadNavigationProperties fetches the referenced consumers and payment modules with one batch
 * call per type. It attaches them through setters that keep ID_CONSUMER and ID_PAYMENT_MODULE in
 * step with the objects. Equality and hashing use the row id, while ordering uses the payment
 * system number.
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
    /// Inherits the row fields from the database type; the Id and number properties below are typed
    /// views over those inherited fields.
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class OpConsumerPaymentModule : LORROTEC.Suite.Data.DB.DB_CONSUMER_PAYMENT_MODULE, IComparable, IEquatable<OpConsumerPaymentModule>, IOpChangeState
    {
        #region Init

        public OpConsumerPaymentModule()
            : base()
        { }

        public OpConsumerPaymentModule(LORROTEC.Suite.Data.DB.DB_CONSUMER_PAYMENT_MODULE clone)
            : base(clone)
        { }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return this.PAYMENT_SYSTEM_NUMBER;
        }

        #endregion

        #region IOpData Implementation

        #region Data Properties

        /// <summary>
        /// The cached navigation objects are serialized with the contract and stay null until
        /// LoadNavigationProperties or a setter assigns them.
        /// </summary>
        [DataMember()]
        private OpConsumer _Consumer = null;
        [DataMember()]
        private OpPaymentModule _PaymentModule = null;

        public Int64 IdConsumerPaymentModule { get { return this.ID_CONSUMER_PAYMENT_MODULE; } set { this.ID_CONSUMER_PAYMENT_MODULE = value; } }
        public Int32 IdConsumer { get { return this.ID_CONSUMER; } set { this.ID_CONSUMER = value; } }
        public Int32 IdPaymentModule { get { return this.ID_PAYMENT_MODULE; } set { this.ID_PAYMENT_MODULE = value; } }
        public String PaymentSystemNumber { get { return this.PAYMENT_SYSTEM_NUMBER; } set { this.PAYMENT_SYSTEM_NUMBER = value; } }

        /// <summary>
        /// Setting either object also overwrites its foreign key, and null writes 0, so assigning
        /// null replaces the previous id.
        /// </summary>
        public OpConsumer Consumer { get { return _Consumer; } set { _Consumer = value; this.ID_CONSUMER = value == null ? 0 : value.ID_CONSUMER; } }
        public OpPaymentModule PaymentModule { get { return _PaymentModule; } set { _PaymentModule = value; this.ID_PAYMENT_MODULE = value == null ? 0 : value.ID_PAYMENT_MODULE; } }
        
        [DataMember()]
        public OpChangeState OpState { get; set; }

        #endregion

        #region IOpDataProvider Implementation (Read-Only Properties)

        /// <summary>
        /// Loads navigation properties and custom data with the default transaction settings.
        /// </summary>
        public static List<OpConsumerPaymentModule> ConvertList(LORROTEC.Suite.Data.DB.DB_CONSUMER_PAYMENT_MODULE[] db_objects, IDataProvider dataProvider)
        { return OpConsumerPaymentModule.ConvertList(db_objects, dataProvider, true, true); }

        public static List<OpConsumerPaymentModule> ConvertList(LORROTEC.Suite.Data.DB.DB_CONSUMER_PAYMENT_MODULE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // db_objects must not be null, because its Length sizes the list; each row is copied
            // into a new instance through the base copy constructor.
            List<OpConsumerPaymentModule> ret = new List<OpConsumerPaymentModule>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpConsumerPaymentModule(db_object)));
            if (loadNavigationProperties)
                OpConsumerPaymentModule.LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                OpConsumerPaymentModule.LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpConsumerPaymentModule> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Distinct ids keep this to one query per related type: rows with consumers 3, 3
                // and 8 ask GetConsumer for [3, 8] only, and the results are keyed by id for the
                // lookups below.
                Dictionary<int, OpConsumer> consumers = dataProvider.GetConsumer(list.Select(l => l.ID_CONSUMER).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_CONSUMER);
                Dictionary<int, OpPaymentModule> paymentModules = dataProvider.GetPaymentModule(list.Select(l => l.ID_PAYMENT_MODULE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_PAYMENT_MODULE);

                foreach (OpConsumerPaymentModule l in list)
                {
                    // Assigning through the properties rather than the fields also rewrites each
                    // row's ids from the objects that were found.
                    l.Consumer = consumers.TryGetValue(l.ID_CONSUMER);
                    l.PaymentModule = paymentModules.TryGetValue(l.ID_PAYMENT_MODULE);
                }
            }
        }

        /// <summary>
        /// Extension point that ConvertList runs after navigation loading; as shown, it does
        /// nothing.
        /// </summary>
        private static void LoadCustomData(ref List<OpConsumerPaymentModule> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0) { /* User code */ }

        #endregion

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Sorts by payment system number as text; a null number on this side returns 0, and
            // any other object type also compares as equal.
            if (obj is OpConsumerPaymentModule)
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpConsumerPaymentModule).ToString());
            else
                return 0;
        }

        #endregion

        #region IEquatable<OpConsumerPaymentModule> Members

        /// <summary>
        /// Only the row id decides equality, so two rows with the same consumer, module and number
        /// but different ids are not equal.
        /// </summary>
        public bool Equals(OpConsumerPaymentModule other)
        {
            if (other == null)
                return false;
            else
                return this.IdConsumerPaymentModule.Equals(other.IdConsumerPaymentModule);
        }

        public override bool Equals(object obj)
        {
            // Objects of any other type fall back to the base class Equals.
            if (obj is OpConsumerPaymentModule)
                return this.IdConsumerPaymentModule == (obj as OpConsumerPaymentModule).IdConsumerPaymentModule;
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// The null check comes first, so a null left side never calls Equals; two nulls count as
        /// equal.
        /// </summary>
        public static bool operator ==(OpConsumerPaymentModule left, OpConsumerPaymentModule right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpConsumerPaymentModule left, OpConsumerPaymentModule right)
        {
            if (object.ReferenceEquals(left, null))
                return !object.ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal objects share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdConsumerPaymentModule.GetHashCode();
        }

        #endregion
    }
}
