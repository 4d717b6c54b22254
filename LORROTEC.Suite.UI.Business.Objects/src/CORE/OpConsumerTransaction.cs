/*
 * Wraps one consumer transaction row as a business object that adds linked related objects,
 * derived money figures and identity by id. ConvertList turns raw rows into these objects and, by
 * default, calls LoadNavigationProperties, which collects the distinct foreign-key ids across the
 * whole list, fetches each related table once through the data provider and attaches the matches.
 * The navigation property setters also write the foreign-key id back into the row fields, so the
 * object and its id stay in step when set that way. Equality, hashing and the operators compare
 * only IdConsumerTransaction, while sorting compares the transaction GUID text.
 */
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    #region Using Directives

    using LORROTEC.Suite.Common;
    using LORROTEC.Suite.Data.DB;
    using LORROTEC.Suite.Data.DB.CORE;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    #endregion

    /// <summary>
    /// CORE Class implementation for Table CORE.CONSUMER_TRANSACTION
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpConsumerTransaction
        : DB_CONSUMER_TRANSACTION
        , IComparable
        , IEquatable<OpConsumerTransaction>
        , IOpChangeState
    {

        #region Private members

        /// <summary>
        /// Backing field of Consumer, marked as a data member so the attached object is serialized
        /// with the row; it is meant to be written through the property so ID_CONSUMER follows it.
        /// </summary>
        [DataMember]
        private OpConsumer _Consumer;

        [DataMember]
        private OpOperator _Operator;

        [DataMember]
        private OpDistributor _Distributor;

        /// <summary>
        /// Backing field of ConsumerTransactionType; the derived balance properties read
        /// IdConsumerTransactionType, not this object.
        /// </summary>
        [DataMember]
        private OpConsumerTransactionType _ConsumerTransactionType;

        [DataMember]
        private OpTariff _Tariff;

        [DataMember]
        private OpConsumerSettlement _ConsumerSettlement;

        [DataMember]
        private OpPaymentModule _PaymentModule;

        [DataMember]
        private OpAction _Action;
        #endregion

        #region Public properties

        /// <summary>
        /// Each plain Id and value property reads and writes the inherited row field directly, so
        /// setting an id here leaves the matching navigation object as it was, and the two can then
        /// disagree.
        /// </summary>
        public long IdConsumerTransaction
        {
            get { return ID_CONSUMER_TRANSACTION; }
            set { ID_CONSUMER_TRANSACTION = value; }
        }

        public int IdConsumer
        {
            get { return ID_CONSUMER; }
            set { ID_CONSUMER = value; }
        }

        public int? IdOperator
        {
            get { return ID_OPERATOR; }
            set { ID_OPERATOR = value; }
        }

        public int IdDistributor
        {
            get { return ID_DISTRIBUTOR; }
            set { ID_DISTRIBUTOR = value; }
        }

        public int IdConsumerTransactionType
        {
            get { return ID_CONSUMER_TRANSACTION_TYPE; }
            set { ID_CONSUMER_TRANSACTION_TYPE = value; }
        }

        public int? IdTariff
        {
            get { return ID_TARIFF; }
            set { ID_TARIFF = value; }
        }

        public DateTime Time
        {
            get { return TIME; }
            set { TIME = value; }
        }

        public decimal ChargePrepaid
        {
            get { return CHARGE_PREPAID; }
            set { CHARGE_PREPAID = value; }
        }

        public decimal ChargeEc
        {
            get { return CHARGE_EC; }
            set { CHARGE_EC = value; }
        }

        public decimal ChargeOwed
        {
            get { return CHARGE_OWED; }
            set { CHARGE_OWED = value; }
        }

        public decimal BalancePrepaid
        {
            get { return BALANCE_PREPAID; }
            set { BALANCE_PREPAID = value; }
        }

        public decimal BalanceEc
        {
            get { return BALANCE_EC; }
            set { BALANCE_EC = value; }
        }

        public decimal BalanceOwed
        {
            get { return BALANCE_OWED; }
            set { BALANCE_OWED = value; }
        }

        public double? MeterIndex
        {
            get { return METER_INDEX; }
            set { METER_INDEX = value; }
        }

        public long? IdConsumerSettlement
        {
            get { return ID_CONSUMER_SETTLEMENT; }
            set { ID_CONSUMER_SETTLEMENT = value; }
        }

        public int? IdPaymentModule
        {
            get { return ID_PAYMENT_MODULE; }
            set { ID_PAYMENT_MODULE = value; }
        }

        public string TransactionGuid
        {
            get { return TRANSACTION_GUID; }
            set { TRANSACTION_GUID = value; }
        }

        public long? IdPacket
        {
            get { return ID_PACKET; }
            set { ID_PACKET = value; }
        }

        public long? IdAction
        {
            get { return ID_ACTION; }
            set { ID_ACTION = value; }
        }

        /// <summary>
        /// Only stored and exposed; no code in this class follows this id to load the earlier
        /// transaction.
        /// </summary>
        public long? IdPreviousConsumerTransaction
        {
            get { return ID_PREVIOUS_CONSUMER_TRANSACTION; }
            set { ID_PREVIOUS_CONSUMER_TRANSACTION = value; }
        }

        public OpConsumer Consumer
        {
            get
            {
                return _Consumer;
            }

            set
            {
                _Consumer = value;
                // The consumer id column is not nullable, so clearing the object stores 0 rather
                // than null.
                ID_CONSUMER = value == null ? 0 : value.ID_CONSUMER;
            }
        }

        public OpOperator Operator
        {
            get
            {
                return _Operator;
            }

            set
            {
                _Operator = value;
                // Nullable foreign keys such as this one go back to null when the object is
                // cleared, unlike Consumer, Distributor and type, which fall back to 0.
                ID_OPERATOR = value == null ? (int?)null : value.ID_OPERATOR;
            }
        }

        public OpDistributor Distributor
        {
            get
            {
                return _Distributor;
            }

            set
            {
                _Distributor = value;
                ID_DISTRIBUTOR = value == null ? 0 : value.ID_DISTRIBUTOR;
            }
        }

        public OpConsumerTransactionType ConsumerTransactionType
        {
            get
            {
                return _ConsumerTransactionType;
            }

            set
            {
                _ConsumerTransactionType = value;
                ID_CONSUMER_TRANSACTION_TYPE = value == null ? 0 : value.ID_CONSUMER_TRANSACTION_TYPE;
            }
        }

        public OpTariff Tariff
        {
            get
            {
                return _Tariff;
            }

            set
            {
                _Tariff = value;
                ID_TARIFF = value == null ? (int?)null : value.ID_TARIFF;
            }
        }

        public OpConsumerSettlement ConsumerSettlement
        {
            get
            {
                return _ConsumerSettlement;
            }

            set
            {
                _ConsumerSettlement = value;
                ID_CONSUMER_SETTLEMENT = value == null ? (long?)null : value.ID_CONSUMER_SETTLEMENT;
            }
        }

        public OpPaymentModule PaymentModule
        {
            get
            {
                return _PaymentModule;
            }

            set
            {
                _PaymentModule = value;
                ID_PAYMENT_MODULE = value == null ? (int?)null : value.ID_PAYMENT_MODULE;
            }
        }

        public OpAction Action
        {
            get
            {
                return _Action;
            }

            set
            {
                _Action = value;
                ID_ACTION = value == null ? (long?)null : value.ID_ACTION;
            }
        }
        /// <summary>
        /// Serialized with the object; no code in this class reads or sets it.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        #region Calculated properties

        /// <summary>
        /// Total of Money Paid by Client
        /// </summary>
        public virtual decimal TotalPaid
        {
            get
            {
                // ChargeEc is not part of this total. Example: owed 5 and prepaid 20 give 25.
                return ChargeOwed + ChargePrepaid;
            }
        }

        /// <summary>
        /// Prepaid percited BEFORE this transaction.
        /// </summary>
        public virtual decimal BalancePrepaidBeforeTransaction
        {
            get
            {
                // For transaction type id 9 the stored prepaid balance is returned unchanged, with
                // no charge backed out.
                if (IdConsumerTransactionType == 9)
                {
                    return BalancePrepaid;
                }
                else
                {
                    // Backs the charge out of the stored balance. Example: balance 50 and charge
                    // 20 give 30, and a charge of -20 gives 70.
                    return BalancePrepaid - ChargePrepaid;
                }
            }
        }

        /// <summary>
        /// Balanca BEFORE this transaction.
        /// </summary>
        public virtual decimal BalanceBeforeTransaction
        {
            get
            {
                // Same type 9 rule as BalancePrepaidBeforeTransaction, applied to the combined
                // Balance.
                if (IdConsumerTransactionType == 9)
                {
                    return Balance;
                }
                else
                {
                    // Only the prepaid charge is backed out, not ChargeEc. Example: prepaid 30, EC
                    // -12 and prepaid charge 10 give 18 - 10 = 8.
                    return Balance - ChargePrepaid;
                }
            }
        }

        /// <summary>
        /// Total of Debts.
        /// </summary>
        public decimal Debt
        {
            get
            {
                // BalanceOwed appears here but not in Balance, while BalanceEc appears in both.
                // Example: EC -12 and owed -5 give -17.
                return BalanceEc + BalanceOwed;
            }
        }

        /// <summary>
        /// Total account balance (+ credit; - debt)
        /// </summary>
        public virtual decimal Balance
        {
            get
            {
                // The EC balance is added with its stored sign, so an EC debt lowers the
                // total. Example: prepaid 30 and EC -12 give 18, and prepaid 30 and EC 12
                // give 42.
                return BalancePrepaid + BalanceEc;
            }
        }

        /// <summary>
        /// Charge for display. Charge is negative.
        /// </summary>
        public decimal PositiveChargePrepaid
        {
            get
            {
                // Plain negation, so a stored charge of -15 shows as 15 and a positive charge
                // shows as negative.
                return -ChargePrepaid;
            }
        }

        /// <summary>
        /// Charge for display. Charge is negative.
        /// </summary>
        public decimal PositiveChargeEc
        {
            get
            {
                // Unlike the prepaid and owed versions, this uses the absolute value, so the
                // result is never negative whatever sign is stored. Example: -8 and 8 both give 8.
                return Math.Abs(ChargeEc);
            }
        }

        /// <summary>
        /// Charge for display. Charge is negative.
        /// </summary>
        public decimal PositiveChargeOwed
        {
            get
            {
                return -ChargeOwed;
            }
        }

        /// <summary>
        /// Meter index [m3]
        /// </summary>
        public double? MeterIndexM3
        {
            // A null index stays null through the lifted division. Example: 12345 gives 12.345.
            get { return METER_INDEX / 1000.0; }
        }

        #endregion

        #region Navigation Properties

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// CORE Class constructor for Table CORE.CONSUMER_TRANSACTION
        /// </summary>
        public OpConsumerTransaction()
        {
        }

        /// <summary>
        /// CORE Class constructor for Table CORE.CONSUMER_TRANSACTION
        /// using the clone object
        /// </summary>
        /// <param name="clone">DB_CONSUMER_TRANSACTION class object is given to be cloned</param>
        /// <returns></returns>
        public OpConsumerTransaction(DB_CONSUMER_TRANSACTION clone)
            : base(clone)
        {
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Returns the transaction GUID
        /// </summary>
        /// <returns>Transaction GUID</returns>
        public override string ToString()
        {
            // May return null when no GUID is set; CompareTo depends on this value.
            return TRANSACTION_GUID;
        }

        /// <summary>
        /// Konvertovanje DB objekta u odgovarajući CORE Class objekat 
        /// </summary>
        /// <param name="db_objects">DB objekti koji se konvertuju</param>
        /// <returns>List<OpConsumerTransaction> objekat</returns>
        static public List<OpConsumerTransaction> ConvertList(
            DB_CONSUMER_TRANSACTION[] db_objects,
            IDataProvider dataProvider
            )
        {
            // A call with only these two arguments binds to this overload, since C# prefers a
            // candidate that needs no optional defaults; the values it passes match the defaults
            // of the longer overload.
            return ConvertList(
                db_objects,
                dataProvider,
                true, //loadNavigationProperties
                true, //loadCustomData
                false, //autoTransaction
                System.Data.IsolationLevel.ReadUncommitted, //transactionLevel
                0 //commandTimeout
            );
        }

        /// <summary>
        /// Konvertovanje DB objekta u odgovarajući CORE Class objekat 
        /// </summary>
        /// <param name="db_objects">DB objekti koji se konvertuju</param>
        /// <param name="loadNavigationProperties">Load foreign keys tables entities</param>
        /// <param name="autoTransaction">Use AutoTransaction at important level (DataProvider.AutoTransactionIfNotIn)</param>
        /// <param name="transactionLevel">Desired Transaction level (ReadUncommitted, RepeteableRead, Serializable)</param>
        /// <param name="commandTimeout">Command timeout at transaction</param>
        /// <returns>List<OpConsumerTransaction> objekat</returns>
        static public List<OpConsumerTransaction> ConvertList(
            DB_CONSUMER_TRANSACTION[] db_objects,
            IDataProvider dataProvider,
            bool loadNavigationProperties = true, //loadNavigationProperties
            bool loadCustomData = true, //loadCustomData
            bool autoTransaction = false,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            // A null array throws here; an empty one yields an empty list, which
            // LoadNavigationProperties then skips.
            List<OpConsumerTransaction> ret = new List<OpConsumerTransaction>(db_objects.Length);

            // Wraps each row in order through the copy constructor, so the result keeps the order
            // of db_objects.
            db_objects.ToList().ForEach(db_object =>
            {
                ret.Add(new OpConsumerTransaction(db_object));
            });

            if (loadNavigationProperties)
            {
                // Runs before LoadCustomData, so anything that loader later reads from the list
                // already has its related objects attached.
                LoadNavigationProperties(ref ret,
                    dataProvider,
                    autoTransaction,
                    transactionLevel,
                    commandTimeout);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret,
                    dataProvider,
                    autoTransaction,
                    transactionLevel,
                    commandTimeout);
            }
            return ret;
        }

        /// <summary>
        /// Load Navigation Properties
        /// </summary>
        static public void LoadNavigationProperties(ref List<OpConsumerTransaction> list,
                                                    IDataProvider dataProvider,
                                                    bool autoTransaction = false,
                                                    System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
                                                    int commandTimeout = 0
                                                    )
        {
            // A null or empty list is left untouched and the provider is never called.
            if (list != null && list.Count > 0)
            {
                // Each related table is fetched once for the whole list: ids are gathered across
                // all items, and Distinct makes each id appear once in the request, then the
                // results are keyed by id for lookup in the loop below. Example: three
                // transactions for consumers 4, 4 and 7 ask for consumers 4 and 7 only.
                Dictionary<int, OpConsumer> dbo_Consumer = dataProvider.GetConsumer(list.Select(l => l.ID_CONSUMER).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, false)
                    .ToDictionary(l => l.ID_CONSUMER);
                // Nullable foreign keys are filtered for non-null before the cast, so the (int)
                // cast never meets a null.
                Dictionary<int, OpOperator> dbo_Operator = dataProvider.GetOperator(list.Where(l => l.ID_OPERATOR != null).Select(l => (int)l.ID_OPERATOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true)
                    .ToDictionary(l => l.ID_OPERATOR);
                Dictionary<int, OpDistributor> dbo_Distributor = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout)
                    .ToDictionary(l => l.ID_DISTRIBUTOR);
                Dictionary<int, OpConsumerTransactionType> dbo_ConsumerTransactionType = dataProvider.GetConsumerTransactionType(list.Select(l => l.ID_CONSUMER_TRANSACTION_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout)
                    .ToDictionary(l => l.ID_CONSUMER_TRANSACTION_TYPE);
                Dictionary<int, OpTariff> dbo_Tariff = dataProvider.GetTariff(list.Where(l => l.ID_TARIFF != null).Select(l => (int)l.ID_TARIFF).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true)
                    .ToDictionary(l => l.ID_TARIFF);
                Dictionary<long, OpConsumerSettlement> dbo_ConsumerSettlement = dataProvider.GetConsumerSettlement(list.Where(l => l.ID_CONSUMER_SETTLEMENT != null).Select(l => (long)l.ID_CONSUMER_SETTLEMENT).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout)
                    .ToDictionary(l => l.ID_CONSUMER_SETTLEMENT);
                Dictionary<int, OpPaymentModule> dbo_PaymentModule = dataProvider.GetPaymentModule(list.Where(l => l.ID_PAYMENT_MODULE != null).Select(l => (int)l.ID_PAYMENT_MODULE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout)
                    .ToDictionary(l => l.ID_PAYMENT_MODULE);
                Dictionary<long, OpAction> dbo_Action = dataProvider.GetAction(list.Where(l => l.ID_ACTION != null).Select(l => (long)l.ID_ACTION).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true)
                    .ToDictionary(l => l.ID_ACTION);

                // Every assignment goes through the property setter, so each item's foreign-key id
                // is rewritten from the object it receives.
                foreach (OpConsumerTransaction item in list)
                {
                    item.Consumer = dbo_Consumer.TryGetValue(item.ID_CONSUMER);
                    // An item with no operator id skips the assignment, so its Operator stays as
                    // it was; the same holds for tariff, settlement, payment module and action
                    // below.
                    if (item.ID_OPERATOR != null)
                    {
                        item.Operator = dbo_Operator.TryGetValue((int)item.ID_OPERATOR);
                    }
                    item.Distributor = dbo_Distributor.TryGetValue(item.ID_DISTRIBUTOR);
                    // Same lookup as the others, with the generic type arguments written out.
                    item.ConsumerTransactionType = dbo_ConsumerTransactionType.TryGetValue<int, OpConsumerTransactionType>(item.ID_CONSUMER_TRANSACTION_TYPE);
                    if (item.ID_TARIFF != null)
                    {
                        item.Tariff = dbo_Tariff.TryGetValue((int)item.ID_TARIFF);
                    }
                    if (item.ID_CONSUMER_SETTLEMENT != null)
                    {
                        item.ConsumerSettlement = dbo_ConsumerSettlement.TryGetValue((long)item.ID_CONSUMER_SETTLEMENT);
                    }
                    if (item.ID_PAYMENT_MODULE != null)
                    {
                        item.PaymentModule = dbo_PaymentModule.TryGetValue((int)item.ID_PAYMENT_MODULE);
                    }
                    if (item.ID_ACTION != null)
                    {
                        item.Action = dbo_Action.TryGetValue((long)item.ID_ACTION);
                    }
                }
            }
        }

        /// <summary>
        /// Loads custom data
        /// </summary>
        static private void LoadCustomData(ref List<OpConsumerTransaction> list,
                                           IDataProvider dataProvider,
                                           bool autoTransaction = false,
                                           System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
                                           int commandTimeout = 0
                                           )
        {
        }

        #endregion

        #region CompareTo functions

        /// <summary>
        /// Orders by the transaction GUID text with culture-aware string comparison. A
        /// non-transaction argument, or a null GUID on this side, gives 0; a null GUID only on the
        /// other side gives 1, as any string sorts after null.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj is OpConsumerTransaction)
            {
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpConsumerTransaction).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }

        #endregion

        #region Equality operators

        /// <summary>
        /// The null check calls the overloaded == below. For a null other, that operator sees two
        /// nulls and returns true; for a non-null other, it calls other.Equals(null), which returns
        /// false at this same check, so no loop arises.
        /// </summary>
        public bool Equals(OpConsumerTransaction other)
        {
            // Check for null value.
            if (other == null)
                return false;

            // Identity is the id alone, so two objects with the same id, including two unsaved
            // ones both at 0, are equal whatever their other fields hold.
            return this.IdConsumerTransaction.Equals(other.IdConsumerTransaction);
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpConsumerTransaction)
                return this.IdConsumerTransaction == (obj as OpConsumerTransaction).IdConsumerTransaction;

            // Any other argument, null included, is passed to the inherited Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpConsumerTransaction left, OpConsumerTransaction right)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(left, null))
            {
                if (Object.ReferenceEquals(right, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // With a non-null left side, the result comes from the typed Equals, which also
            // returns false for a null right side.
            return left.Equals(right);
        }

        public static bool operator !=(OpConsumerTransaction left, OpConsumerTransaction right)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(left, null))
            {
                if (!Object.ReferenceEquals(right, null))
                {
                    // Only the left side is null.
                    return true;
                }
                // null == null = true.
                return false;
            }
            // Mirror of ==: null against null gives false, null against an object gives true,
            // otherwise the negated Equals result.
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashes the same id that Equals compares, so equal objects always share a hash code
            // in dictionaries and sets.
            return this.IdConsumerTransaction.GetHashCode();
        }

        #endregion
    }
}
