/*
 * Wraps a consumer settlement reason row, inherited from DB_CONSUMER_SETTLEMENT_REASON, adding
 * named accessors, a resolved description, a change-state marker, and equality and hashing keyed
 * on IdConsumerSettlementReason. ConvertList builds one wrapper per row. By default it also runs
 * LoadNavigationProperties, which fetches the descriptions of all rows with an ID_DESCR in one
 * GetDescr call. The autoTransaction, transactionLevel and commandTimeout options are passed
 * through unchanged to that call. Sorting goes by NAME via ToString.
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
    public class OpConsumerSettlementReason : DB_CONSUMER_SETTLEMENT_REASON, IComparable, IEquatable<OpConsumerSettlementReason>, IOpChangeState
    {
        /// <summary>
        /// Holds the resolved description; as a data member it survives DataContract serialization,
        /// which keeps Descr available on the receiving side without another lookup.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;

        public int IdConsumerSettlementReason
        {
            get { return ID_CONSUMER_SETTLEMENT_REASON; }
            set { ID_CONSUMER_SETTLEMENT_REASON = value; }
        }
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }
        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }
        public OpDescr Descr
        {
            get { return _Descr; }
            // Keeps ID_DESCR in step with the object: a description writes its own key, and null
            // clears the key.
            set { _Descr = value; ID_DESCR = value == null ? (long?)null : value.ID_DESCR; }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpConsumerSettlementReason()
			: base() 
		{
		}

        public OpConsumerSettlementReason(DB_CONSUMER_SETTLEMENT_REASON clone) 
			: base(clone)
        {
        }

        public override string ToString()
        {
            return NAME;
        }

		#region static

		/// <summary>
		/// Passes the same values the longer overload declares as defaults. A two-argument call
		/// binds here, because C# prefers the overload that needs no optional parameters filled in.
		/// </summary>
		public static List<OpConsumerSettlementReason> ConvertList(DB_CONSUMER_SETTLEMENT_REASON[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }

        public static List<OpConsumerSettlementReason> ConvertList(DB_CONSUMER_SETTLEMENT_REASON[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            // Throws on a null array because Length is read first. An empty array returns an empty
            // list, since the loaders find nothing to do.
            var ret = new List<OpConsumerSettlementReason>(db_objects.Length);

            db_objects.ToList().ForEach(delegate(DB_CONSUMER_SETTLEMENT_REASON db_object)
            {
				ret.Add(new OpConsumerSettlementReason(db_object));
            });

            if (loadNavigationProperties)
            {
                // Navigation loading can be turned off when only the raw columns are needed, which
                // saves the description query.
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }


        public static void LoadNavigationProperties(ref List<OpConsumerSettlementReason> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Builds one query from the distinct non-null keys; rows with 3, 3 and null send
                // [3]. The result is indexed by ID_DESCR, and ToDictionary throws if two returned
                // descriptions share a key.
                var allChildrenDescr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);

                foreach (var item in list)
                {
                    if (item.ID_DESCR.HasValue)
                    {
                        // Goes through the Descr setter, so ID_DESCR is reassigned from the
                        // looked-up object; rows with no key are skipped and keep Descr unset.
                        item.Descr = allChildrenDescr.TryGetValue(item.ID_DESCR.Value);
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpConsumerSettlementReason> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
        }

		#endregion
        #region IComparable, IEquatable

        public int CompareTo(object obj)
        {
            if (obj is OpConsumerSettlementReason)
            {
                OpConsumerSettlementReason item = obj as OpConsumerSettlementReason;
				// Compares names ordinally by string rules. "Late payment" against "Damage" gives
				// a positive value, and any name against a null name is also positive. A null own
				// name, or an argument that is not a reason, yields 0.
				if (ToString() != null)
				{
					return ToString().CompareTo(item.ToString());
				}
                return 0;
            }
            return 0;
        }

        public bool Equals(OpConsumerSettlementReason other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                return this.IdConsumerSettlementReason.Equals(other.IdConsumerSettlementReason);
            }
        }

        /// <summary>
        /// An object of another type is handed to the base class comparison rather than being
        /// treated as unequal here.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpConsumerSettlementReason)
            {
                return this.IdConsumerSettlementReason == ((OpConsumerSettlementReason)obj).IdConsumerSettlementReason;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// The null checks use Object.Equals so that they do not call this operator recursively.
        /// Two nulls are equal, and null is never equal to an instance.
        /// </summary>
        public static bool operator ==(OpConsumerSettlementReason left, OpConsumerSettlementReason right)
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

        public static bool operator !=(OpConsumerSettlementReason left, OpConsumerSettlementReason right)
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
        /// Uses the same ID as Equals, so two wrappers of the same row hash alike even when their
        /// names or descriptions differ.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdConsumerSettlementReason.GetHashCode();
        }

        #endregion
    }
}
