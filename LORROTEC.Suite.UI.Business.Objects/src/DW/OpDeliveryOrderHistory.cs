/*
 * Wraps a delivery order history row, which holds a commit date, result text, success flag and
 * notes, in a business object linked to its delivery order and operator. ConvertList builds the
 * objects from rows and can call LoadNavigationProperties. That method fetches all referenced
 * orders and operators in one provider call each and attaches them through setters that also
 * rewrite the id columns. Identity rests on IdDeliveryOrderHistory, while sorting uses the commit
 * result text.
 */
using LORROTEC.Suite.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using db = LORROTEC.Suite.Data.DB;
using bo = LORROTEC.Suite.UI.Business.Objects;
using dataInterfaces = LORROTEC.Suite.UI.Business.Objects;
using System.Data;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    [Serializable()]
    [DataContract]
    public class OpDeliveryOrderHistory : db.DB_DELIVERY_ORDER_HISTORY, IComparable, IEquatable<OpDeliveryOrderHistory>, IOpChangeState
    {
        [DataMember]
        private OpDeliveryOrder _DeliveryOrder = null;
        [DataMember]
        private OpOperator _Operator = null;

        public Int64 IdDeliveryOrderHistory { get { return ID_DELIVERY_ORDER_HISTORY; } set { ID_DELIVERY_ORDER_HISTORY = value; } }
        public Int32 IdDeliveryOrder { get { return ID_DELIVERY_ORDER; } set { ID_DELIVERY_ORDER = value; } }
        public Int32 IdOperator { get { return ID_OPERATOR; } set { ID_OPERATOR = value; } }
        /// <summary>
        /// Here the success flag is a plain Boolean, whereas the delivery order's own IsSuccesfull
        /// is nullable.
        /// </summary>
        public Boolean IsSuccesfull { get { return IS_SUCCESFULL; } set { IS_SUCCESFULL = value; } }
        public DateTime CommitDate { get { return COMMIT_DATE; } set { COMMIT_DATE = value; } }
        public String CommitResult { get { return COMMIT_RESULT; } set { COMMIT_RESULT = value; } }
        public String Notes { get { return NOTES; } set { NOTES = value; } }

        public OpDeliveryOrder DeliveryOrder
        {
            get
            {
                return _DeliveryOrder;
            }
            set
            {
                _DeliveryOrder = value;
                // Keeps the id column in step with the attached order: an order with id 31 stores
                // 31, and null stores 0.
                this.ID_DELIVERY_ORDER = value == null ? 0 : value.ID_DELIVERY_ORDER;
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
                // Same rule for the operator: a null operator resets ID_OPERATOR to 0.
                this.ID_OPERATOR = value == null ? 0 : value.ID_OPERATOR;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }
        

        public OpDeliveryOrderHistory() : base()
        {
        }

        /// <summary>
        /// Row values come from the base constructor. DeliveryOrder and Operator stay null until
        /// navigation properties are loaded.
        /// </summary>
        public OpDeliveryOrderHistory(db.DB_DELIVERY_ORDER_HISTORY clone) : base(clone)
        {
        }

        /// <summary>
        /// Returns COMMIT_RESULT as is, which may be null. CompareTo treats a null here as equal to
        /// everything.
        /// </summary>
        public override string ToString() { return this.COMMIT_RESULT; }

        public static List<OpDeliveryOrderHistory> ConvertList(db.DB_DELIVERY_ORDER_HISTORY[] db_objects, dataInterfaces.IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// db_objects must not be null. LoadCustomData runs even when navigation loading is
        /// switched off.
        /// </summary>
        public static List<OpDeliveryOrderHistory> ConvertList(db.DB_DELIVERY_ORDER_HISTORY[] db_objects, dataInterfaces.IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpDeliveryOrderHistory> ret = new List<OpDeliveryOrderHistory>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpDeliveryOrderHistory(db_object)));

            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider);
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDeliveryOrderHistory> list, dataInterfaces.IDataProvider dataProvider)
        {
            // Null or empty lists are skipped. Orders and operators are each fetched in a single
            // call over the distinct ids, and ToDictionary throws if the provider returns the same
            // id twice. Whether the attached delivery orders have their own navigation objects
            // filled depends on what GetDeliveryOrder returns.
            if (list != null && list.Count > 0)
            {
                //DeliveryOrders
                
                Dictionary<int, OpDeliveryOrder> oDeliveryOrder_2_DeliveryOrder = dataProvider.GetDeliveryOrder(list.Select(l => l.ID_DELIVERY_ORDER).Distinct().ToArray()).ToDictionary(l => l.ID_DELIVERY_ORDER);

                //Operators
                
                Dictionary<int, OpOperator> oOperator_2_Operator = dataProvider.GetOperator(list.Select(l => l.ID_OPERATOR).Distinct().ToArray()).ToDictionary(l => l.ID_OPERATOR);


                foreach (OpDeliveryOrderHistory obj in list)
                {
                    // Assigning through the properties rewrites ID_DELIVERY_ORDER and ID_OPERATOR
                    // from whatever the lookups return.
                    obj.DeliveryOrder = oDeliveryOrder_2_DeliveryOrder.TryGetValue(obj.ID_DELIVERY_ORDER);
                    obj.Operator = oOperator_2_Operator.TryGetValue(obj.ID_OPERATOR);                    
                }
            }
        }

        private static void LoadCustomData(ref List<OpDeliveryOrderHistory> list, dataInterfaces.IDataProvider dataProvider)
        {
        }

        /// <summary>
        /// Sorting is by commit result text, so "Failed" sorts before "OK". If this object's text
        /// is null the result is 0. If only the other's text is null, string.CompareTo gives 1 and
        /// this one sorts after it.
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            if (obj is OpDeliveryOrderHistory)
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpDeliveryOrderHistory).ToString());
                else
                    return 0;
            else
                return 0;
        }

        public Boolean Equals(OpDeliveryOrderHistory other)
        {
            if (other == null) return false;
            // Uses only the 64-bit history id, so two objects with equal ids are equal even when
            // their other fields differ.
            return (this.IdDeliveryOrderHistory.Equals(other.IdDeliveryOrderHistory));
        }

        // Override the Object.Equals(object o) method:
        public override Boolean Equals(Object obj)
        {
            if (obj is OpDeliveryOrderHistory)
                return IdDeliveryOrderHistory == ((OpDeliveryOrderHistory)obj).IdDeliveryOrderHistory;
            else
                return base.Equals(obj);
        }

        public static Boolean operator ==(OpDeliveryOrderHistory left, OpDeliveryOrderHistory right)
        {
            // The object casts keep the null checks from re-entering this operator.
            if (((object)left) == null)
                return ((object)right) == null;
            else
                return left.Equals(right);
        }

        public static Boolean operator !=(OpDeliveryOrderHistory left, OpDeliveryOrderHistory right)
        {
            if (((object)left) == null)
                return ((object)right) != null;
            else
                return !(left.Equals(right));
        }

        /// <summary>
        /// Matches Equals by hashing only the history id.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return IdDeliveryOrderHistory.GetHashCode();
        }

    }
}
