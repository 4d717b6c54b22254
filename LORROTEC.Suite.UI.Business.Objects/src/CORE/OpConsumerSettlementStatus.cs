/*
 * Wraps a consumer settlement status row, inherited from DB_CONSUMER_SETTLEMENT_STATUS, exposing
 * its columns including the IsError flag, a resolved description and a change-state marker.
 * ConvertList turns an array of rows into wrappers and, unless disabled, calls
 * LoadNavigationProperties. That method gathers the distinct description keys, fetches them in one
 * GetDescr call with the supplied transaction options, and assigns each match through the Descr
 * setter. Instances compare equal and hash by IdConsumerSettlementStatus alone. CompareTo orders
 * them by NAME.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable, DataContract]
    public class OpConsumerSettlementStatus : DB_CONSUMER_SETTLEMENT_STATUS, IComparable, IEquatable<OpConsumerSettlementStatus>, IOpChangeState
    {
        /// <summary>
        /// Backing store for Descr. It is marked as a data member so that the resolved description
        /// is serialized along with the row.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;

        public int IdConsumerSettlementStatus
        {
            get { return ID_CONSUMER_SETTLEMENT_STATUS; }
            set { ID_CONSUMER_SETTLEMENT_STATUS = value; }
        }
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }
        public bool IsError
        {
            get { return IS_ERROR; }
            set { IS_ERROR = value; }
        }
        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }
        public OpDescr Descr
        {
            get { return _Descr; }
            // Writing a description also rewrites ID_DESCR from it, and writing null clears
            // ID_DESCR, so a status never points at one description while holding another's key
            // through this setter.
            set { _Descr = value; ID_DESCR = value == null ? (long?)null : value.ID_DESCR; }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpConsumerSettlementStatus()
			: base() 
		{
		}

        public OpConsumerSettlementStatus(DB_CONSUMER_SETTLEMENT_STATUS clone) 
			: base(clone)
        {
        }

        public override string ToString()
        {
            return NAME;
        }

		#region static

		/// <summary>
		/// Same values as the optional defaults below; with only two arguments C# picks this
		/// overload over the one with optional parameters.
		/// </summary>
		public static List<OpConsumerSettlementStatus> ConvertList(DB_CONSUMER_SETTLEMENT_STATUS[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }

        public static List<OpConsumerSettlementStatus> ConvertList(DB_CONSUMER_SETTLEMENT_STATUS[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            // Sized to the input up front. A null array throws here, and an empty one flows
            // through to an empty result.
            var ret = new List<OpConsumerSettlementStatus>(db_objects.Length);

            db_objects.ToList().ForEach(delegate(DB_CONSUMER_SETTLEMENT_STATUS db_object)
            {
				ret.Add(new OpConsumerSettlementStatus(db_object));
            });

            // Both loaders receive the same transaction options, so a caller-set timeout or
            // isolation level applies to every query issued while converting.
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }


        public static void LoadNavigationProperties(ref List<OpConsumerSettlementStatus> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // One batched query for the distinct non-null keys: statuses keyed 2, 9, 9 and
                // null request [2, 9]. A provider result with a repeated ID_DESCR makes
                // ToDictionary throw.
                var allChildrenDescr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);

                foreach (var item in list)
                {
                    if (item.ID_DESCR.HasValue)
                    {
                        // Assigning through Descr resets ID_DESCR from the returned object;
                        // statuses without a key are left untouched.
                        item.Descr = allChildrenDescr.TryGetValue(item.ID_DESCR.Value);
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpConsumerSettlementStatus> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
        }

		#endregion
        #region IComparable, IEquatable

        public int CompareTo(object obj)
        {
            if (obj is OpConsumerSettlementStatus)
            {
                OpConsumerSettlementStatus item = obj as OpConsumerSettlementStatus;
				// Sorts by NAME, with null names treated as equal to anything. Comparing "Open"
				// with "Closed" is positive, and a named status against an unnamed one is also
				// positive. Non-status arguments return 0.
				if (ToString() != null)
				{
					return ToString().CompareTo(item.ToString());
				}
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Equality ignores NAME, IsError and Descr; two wrappers with the same ID are equal even
        /// if their other fields differ.
        /// </summary>
        public bool Equals(OpConsumerSettlementStatus other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                return this.IdConsumerSettlementStatus.Equals(other.IdConsumerSettlementStatus);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is OpConsumerSettlementStatus)
            {
                return this.IdConsumerSettlementStatus == ((OpConsumerSettlementStatus)obj).IdConsumerSettlementStatus;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Object.Equals avoids re-entering this operator when testing for null; null == null is
        /// true and null == instance is false.
        /// </summary>
        public static bool operator ==(OpConsumerSettlementStatus left, OpConsumerSettlementStatus right)
        {
            if (Object.Equals(left, null))
            {
                return (Object.Equals(right, null));
            }
            else
            {
                return left.Equals(right);
            }
        }

        public static bool operator !=(OpConsumerSettlementStatus left, OpConsumerSettlementStatus right)
        {
            if (Object.Equals(left, null))
            {
                return !(Object.Equals(right, null));
            }
            else
            {
                return !(left.Equals(right));
            }
        }

        /// <summary>
        /// Hash follows the ID compared in Equals, keeping dictionaries and sets consistent with
        /// equality.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdConsumerSettlementStatus.GetHashCode();
        }

        #endregion
    }
}
