/*
 * Wraps a consumer settlement error type row, inherited from DB_CONSUMER_SETTLEMENT_ERROR_TYPE,
 * with named accessors, a resolved description object, a change-state marker and ID-based
 * equality. ConvertList copies an array of rows into wrappers. It then, by default, resolves the
 * descriptions of all rows that carry an ID_DESCR in one batched GetDescr call through
 * LoadNavigationProperties. The Descr setter keeps ID_DESCR in step with the assigned object.
 * Equality and hashing look only at the ID, while ordering compares NAME through ToString.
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
    public class OpConsumerSettlementErrorType : DB_CONSUMER_SETTLEMENT_ERROR_TYPE, IComparable, IEquatable<OpConsumerSettlementErrorType>, IOpChangeState
    {
        /// <summary>
        /// Holds the resolved description. It is a data member so that a loaded description travels
        /// with the object through DataContract serialization; the Descr property itself is not
        /// marked.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;

        public int IdConsumerSettlementErrorType
        {
            get { return ID_CONSUMER_SETTLEMENT_ERROR_TYPE; }
            set { ID_CONSUMER_SETTLEMENT_ERROR_TYPE = value; }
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
            // Assigning a description overwrites ID_DESCR with that object's key, and assigning
            // null clears ID_DESCR, so through this setter the key and the object cannot disagree.
            set { _Descr = value; ID_DESCR = value == null ? (long?)null : value.ID_DESCR; }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpConsumerSettlementErrorType()
			: base() 
		{
		}

        public OpConsumerSettlementErrorType(DB_CONSUMER_SETTLEMENT_ERROR_TYPE clone) 
			: base(clone)
        {
        }

        public override string ToString()
        {
            return NAME;
        }

		#region static

		public static List<OpConsumerSettlementErrorType> ConvertList(DB_CONSUMER_SETTLEMENT_ERROR_TYPE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpConsumerSettlementErrorType> ConvertList(DB_CONSUMER_SETTLEMENT_ERROR_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // Reading Length throws if db_objects is null. An empty array gives an empty list, and
            // LoadNavigationProperties then skips its query.
            var ret = new List<OpConsumerSettlementErrorType>(db_objects.Length);

            db_objects.ToList().ForEach(delegate(DB_CONSUMER_SETTLEMENT_ERROR_TYPE db_object)
            {
				ret.Add(new OpConsumerSettlementErrorType(db_object));
            });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpConsumerSettlementErrorType> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Collects the distinct non-null keys so that one provider call serves the whole
                // list; rows with 5, 5, null and 7 query [5, 7]. ToDictionary throws if the
                // provider returns two descriptions with the same ID_DESCR.
                var allChildrenDescr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DESCR);

                foreach (var item in list)
                {
                    if (item.ID_DESCR.HasValue)
                    {
                        // The lookup result passes through the Descr setter, so ID_DESCR is
                        // rewritten from whatever is returned; rows without an ID_DESCR keep Descr
                        // unset.
                        item.Descr = allChildrenDescr.TryGetValue(item.ID_DESCR.Value);
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpConsumerSettlementErrorType> list, IDataProvider dataProvider)
        {
        }

		#endregion
        #region IComparable, IEquatable

        public int CompareTo(object obj)
        {
            if (obj is OpConsumerSettlementErrorType)
            {
                OpConsumerSettlementErrorType item = obj as OpConsumerSettlementErrorType;
				// Orders by NAME. "Alpha" against "Beta" is negative, and a non-null name against
				// a null one is positive. A null own name, or an argument of another type, returns
				// 0, meaning equal.
				if (ToString() != null)
				{
					return ToString().CompareTo(item.ToString());
				}
                return 0;
            }
            return 0;
        }

        public bool Equals(OpConsumerSettlementErrorType other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                return this.IdConsumerSettlementErrorType.Equals(other.IdConsumerSettlementErrorType);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is OpConsumerSettlementErrorType)
            {
                return this.IdConsumerSettlementErrorType == ((OpConsumerSettlementErrorType)obj).IdConsumerSettlementErrorType;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Object.Equals is used for the null tests because writing left == null here would call
        /// this operator again and recurse.
        /// </summary>
        public static bool operator ==(OpConsumerSettlementErrorType left, OpConsumerSettlementErrorType right)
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

        public static bool operator !=(OpConsumerSettlementErrorType left, OpConsumerSettlementErrorType right)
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
        /// Hashes the same ID that both Equals overloads compare, so equal objects land in the same
        /// hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdConsumerSettlementErrorType.GetHashCode();
        }

        #endregion
    }
}
