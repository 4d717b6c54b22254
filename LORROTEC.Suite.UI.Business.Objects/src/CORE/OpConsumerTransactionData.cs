/*
 * Wraps one row of extra data for a consumer transaction: a value, a data type and an index
 * number, tied to a parent transaction. ConvertList turns raw rows into these objects and, by
 * default, calls LoadNavigationProperties, which fetches the distinct parent transactions and data
 * types in one provider call each and attaches them to every item. Setting ConsumerTransaction or
 * DataType also writes the matching id back into the row fields. Equality and hashing use
 * IdConsumerTransactionData alone, and sorting compares the ToString text built from that id.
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
    /// CORE Class implementation for Table CORE.CONSUMER_TRANSACTION_DATA
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpConsumerTransactionData
        : DB_CONSUMER_TRANSACTION_DATA
        , IComparable
        , IEquatable<OpConsumerTransactionData>
        , IOpChangeState
    {

        #region Private members

        /// <summary>
        /// Backing field of ConsumerTransaction, serialized with the row; it is meant to be written
        /// through the property so ID_CONSUMER_TRANSACTION follows it.
        /// </summary>
        [DataMember]
        private OpConsumerTransaction _ConsumerTransaction;

        [DataMember]
        private OpDataType _DataType;

        #endregion

        #region Public properties

        /// <summary>
        /// The plain Id and value properties read and write the inherited row fields directly, so
        /// changing an id here leaves any attached navigation object as it was.
        /// </summary>
        public long IdConsumerTransactionData
        {
            get { return ID_CONSUMER_TRANSACTION_DATA; }
            set { ID_CONSUMER_TRANSACTION_DATA = value; }
        }

        public long IdConsumerTransaction
        {
            get { return ID_CONSUMER_TRANSACTION; }
            set { ID_CONSUMER_TRANSACTION = value; }
        }

        public long IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }

        public int IndexNbr
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = value; }
        }

        /// <summary>
        /// Typed as object, so any value may be stored; no conversion against the data type happens
        /// here.
        /// </summary>
        public object Value
        {
            get { return VALUE; }
            set { VALUE = value; }
        }

        public OpConsumerTransaction ConsumerTransaction
        {
            get
            {
                return _ConsumerTransaction;
            }

            set
            {
                _ConsumerTransaction = value;
                // The foreign key is not nullable, so clearing the parent stores 0.
                ID_CONSUMER_TRANSACTION = value == null ? 0 : value.ID_CONSUMER_TRANSACTION;
            }
        }

        public OpDataType DataType
        {
            get
            {
                return _DataType;
            }

            set
            {
                _DataType = value;
                // As with the parent, a null data type stores 0 in ID_DATA_TYPE.
                ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
            }
        }
        /// <summary>
        /// Serialized with the object; no code in this class reads or sets it.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }
        #region Calculated properties

        #endregion

        #region Navigation Properties

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// CORE Class constructor for Table CORE.CONSUMER_TRANSACTION_DATA
        /// </summary>
        public OpConsumerTransactionData()
        {
        }

        /// <summary>
        /// CORE Class constructor for Table CORE.CONSUMER_TRANSACTION_DATA
        /// using the clone object
        /// </summary>
        /// <param name="clone">DB_CONSUMER_TRANSACTION_DATA class object is given to be cloned</param>
        /// <returns></returns>
        public OpConsumerTransactionData(DB_CONSUMER_TRANSACTION_DATA clone)
            : base(clone)
        {
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Returns a short description with the object's id
        /// </summary>
        /// <returns>Short description</returns>
        public override string ToString()
        {
            // Always returns a non-null string. Example: id 42 gives "ConsumerTransactionData
            // [42]".
            return "ConsumerTransactionData [" + IdConsumerTransactionData + "]";
        }

        /// <summary>
        /// Konvertovanje DB objekta u odgovarajući CORE Class objekat 
        /// </summary>
        /// <param name="db_objects">DB objekti koji se konvertuju</param>
        /// <returns>List<OpConsumerTransactionData> objekat</returns>
        static public List<OpConsumerTransactionData> ConvertList(
            DB_CONSUMER_TRANSACTION_DATA[] db_objects,
            IDataProvider dataProvider
            )
        {
            // A two-argument call binds to this overload, whose fixed values match the longer
            // overload's defaults.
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
        /// <returns>List<OpConsumerTransactionData> objekat</returns>
        static public List<OpConsumerTransactionData> ConvertList(
            DB_CONSUMER_TRANSACTION_DATA[] db_objects,
            IDataProvider dataProvider,
            bool loadNavigationProperties = true, //loadNavigationProperties
            bool loadCustomData = true, //loadCustomData
            bool autoTransaction = false,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            // A null array throws here; an empty one yields an empty list, and the loaders then do
            // nothing.
            List<OpConsumerTransactionData> ret = new List<OpConsumerTransactionData>(db_objects.Length);

            db_objects.ToList().ForEach(db_object =>
            {
                // Each row is wrapped in order, so the result keeps the order of db_objects.
                ret.Add(new OpConsumerTransactionData(db_object));
            });

            if (loadNavigationProperties)
            {
                // Navigation properties load before custom data, for every item in the list.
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
        static public void LoadNavigationProperties(ref List<OpConsumerTransactionData> list,
                                                    IDataProvider dataProvider,
                                                    bool autoTransaction = false,
                                                    System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
                                                    int commandTimeout = 0
                                                    )
        {
            // A null or empty list is left as it is, with no provider call.
            if (list != null && list.Count > 0)
            {
                // All distinct parent transaction ids go to the provider in one call, and the
                // returned transactions are keyed by id for the loop below. Example: five data
                // rows under transactions 3 and 8 ask for two transactions.
                Dictionary<long, OpConsumerTransaction> dbo_ConsumerTransactionCORE = dataProvider.GetConsumerTransactionCORE(list.Select(l => l.ID_CONSUMER_TRANSACTION).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true)
                    .ToDictionary(l => l.ID_CONSUMER_TRANSACTION);
                // Data types are fetched the same way, once per distinct ID_DATA_TYPE.
                Dictionary<long, OpDataType> dbo_DataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout)
                    .ToDictionary(l => l.ID_DATA_TYPE);

                // Both assignments go through the setters, so each item's ids are rewritten from
                // the objects it receives.
                foreach (OpConsumerTransactionData item in list)
                {
                    item.ConsumerTransaction = dbo_ConsumerTransactionCORE.TryGetValue(item.ID_CONSUMER_TRANSACTION);
                    item.DataType = dbo_DataType.TryGetValue(item.ID_DATA_TYPE);
                }
            }
        }

        /// <summary>
        /// Loads custom data
        /// </summary>
        static private void LoadCustomData(ref List<OpConsumerTransactionData> list,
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
        /// Compares the ToString texts with culture-aware string ordering, so ids sort as text, not
        /// as numbers. Example: "ConsumerTransactionData [10]" sorts before
        /// "ConsumerTransactionData [9]" because '1' comes before '9'. An argument of another type
        /// gives 0.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj is OpConsumerTransactionData)
            {
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpConsumerTransactionData).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }

        #endregion

        #region Equality operators

        /// <summary>
        /// The null test calls the overloaded ==. That operator returns true for a null other, and
        /// for a non-null other it calls other.Equals(null), which ends false at this same check.
        /// </summary>
        public bool Equals(OpConsumerTransactionData other)
        {
            // Check for null value.
            if (other == null)
                return false;

            // Identity is the row id only, so any two objects with equal ids, including two
            // unsaved ones at 0, are equal.
            return this.IdConsumerTransactionData.Equals(other.IdConsumerTransactionData);
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpConsumerTransactionData)
                return this.IdConsumerTransactionData == (obj as OpConsumerTransactionData).IdConsumerTransactionData;

            // Arguments of any other type, and null, go to the inherited Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpConsumerTransactionData left, OpConsumerTransactionData right)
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
            // A non-null left side defers to the typed Equals, which returns false for a null
            // right side.
            return left.Equals(right);
        }

        public static bool operator !=(OpConsumerTransactionData left, OpConsumerTransactionData right)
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
            // Negation of ==: two nulls give false, one null gives true.
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashes the same id Equals uses, keeping hash codes consistent with equality.
            return this.IdConsumerTransactionData.GetHashCode();
        }

        #endregion
    }
}
