/*
 * Wraps a consumer transaction type database row in a business object whose properties map onto
 * the inherited column fields. ConvertList turns an array of rows into a list by copying each row
 * through the copy constructor. It then optionally resolves each item's description object with
 * one batched provider call. Equality and hashing use only the numeric id, while sorting uses the
 * name.
 */
using LORROTEC.Suite.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class OpConsumerTransactionType : DB_CONSUMER_TRANSACTION_TYPE, IComparable, IEquatable<OpConsumerTransactionType>, IOpChangeState
    {
        #region Properties
        
        /// <summary>
        /// Id, Name and IdDescr are pass-through wrappers, so writes go straight into the inherited
        /// row fields.
        /// </summary>
        public int IdConsumerTransactionType
        {
            get { return this.ID_CONSUMER_TRANSACTION_TYPE; }
            set { this.ID_CONSUMER_TRANSACTION_TYPE = value; }
        }

        public String Name
        {
            get { return this.NAME; }
            set { this.NAME = value; }
        }

        public Nullable<long> IdDescr
        {
            get { return this.ID_DESCR; }
            set { this.ID_DESCR = value; }
        }

        /// <summary>
        /// Serialized as a data member; with IsReference = true on the class, a shared OpDescr
        /// instance keeps a single identity across a DataContract round trip.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;
        public OpDescr Descr
        {
            get { return _Descr; }
            // Assigning Descr also rewrites ID_DESCR from the assigned object, and null clears it;
            // setting IdDescr alone leaves _Descr untouched, so the two can disagree.
            set { _Descr = value; this.ID_DESCR = value == null ? (Nullable<long>)null : value.ID_DESCR; }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion

        #region Constructors

        public OpConsumerTransactionType()
        {
        }

        public OpConsumerTransactionType(DB_CONSUMER_TRANSACTION_TYPE clone)
            :base(clone)
        {
        }

        #endregion

        #region Methods

        public override string ToString() { return this.NAME; }

        public static List<OpConsumerTransactionType> ConvertList(DB_CONSUMER_TRANSACTION_TYPE[] db_objects, IDataProvider dataProvider)
        {
            // Short overload that loads both navigation properties and custom data, with no
            // transaction, ReadUncommitted and a zero timeout.
            return ConvertList(db_objects, dataProvider, true, true);
        }

        public static List<OpConsumerTransactionType> ConvertList(DB_CONSUMER_TRANSACTION_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Capacity is taken from the array length, so a null array throws here before any work
            // is done.
            List<OpConsumerTransactionType> ret = new List<OpConsumerTransactionType>(db_objects.Length);

            db_objects.ToList().ForEach(delegate(DB_CONSUMER_TRANSACTION_TYPE db_object)
            {
                ret.Add(new OpConsumerTransactionType(db_object));
            });

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties( ref List<OpConsumerTransactionType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // One batched GetDescr call for the distinct non-null description ids; for example
                // ids 5, 5, null, 7 become the request [5, 7]. Results are keyed by ID_DESCR for
                // the loop below.
                var dict_Descr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR != null).Select(l => (Int64)l.ID_DESCR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);
                
                foreach (OpConsumerTransactionType loop in list)
                {
                    // Items without ID_DESCR are skipped, so their Descr keeps whatever it held.
                    if (loop.ID_DESCR != null)
                        loop.Descr = dict_Descr.TryGetValue((Int64)loop.ID_DESCR);
                }
            }
        }

        private static void LoadCustomData(ref List<OpConsumerTransactionType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) { }

        #endregion

        #region Interfaces

        #region IComparable

        public int CompareTo(object obj)
        {
            // Orders by ToString, which is NAME. The result is 0 if this NAME is null or obj is
            // another type; a non-null name compared with a null name gives a positive result.
            if (obj is OpConsumerTransactionType)
                return ToString() == null ? 0 : ToString().CompareTo((obj as OpConsumerTransactionType).ToString());
            else return 0;
        }


        #endregion

        #region IEquatable

        public bool Equals(OpConsumerTransactionType other)
        {
            if (other == null)
                return false;

            // Identity is the id alone, so two items that both still hold id 0 compare equal
            // whatever their names.
            return (this.IdConsumerTransactionType.Equals(other.IdConsumerTransactionType));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpConsumerTransactionType)
                return (this.IdConsumerTransactionType == (obj as OpConsumerTransactionType).IdConsumerTransactionType);

            // Objects of other types fall back to the inherited Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpConsumerTransactionType left, OpConsumerTransactionType right)
        {
            // Casting to object makes this a reference null check instead of recursing into this
            // operator.
            if (((object)left) == null)
                return ((object)right) == null;

            return left.Equals(right);
        }

        public static bool operator !=(OpConsumerTransactionType left, OpConsumerTransactionType right)
        {
            if (((object)left) == null)
                return ((object)right) != null;

            return !(left.Equals(right));
        }

        public override int GetHashCode()
        {
            // Hashes the same id that Equals compares, so dictionary and set lookups agree with
            // equality.
            return this.IdConsumerTransactionType.GetHashCode();
        }

        #endregion

        #endregion
    }
}
