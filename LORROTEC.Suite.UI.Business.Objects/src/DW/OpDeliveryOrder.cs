/*
 * Wraps a delivery order database row in a business object that also carries the related batch,
 * location, meter, operator and advice objects. ConvertList turns an array of rows into these
 * objects and, when asked, calls LoadNavigationProperties. That method fetches each related kind
 * in one provider call over the distinct ids and attaches the results through the property
 * setters. Those setters keep each object reference and its id column in step, so the id stored in
 * the row matches the attached object. Equality, hashing and == all rest on IdDeliveryOrder alone.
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
    /// <summary>
    /// The inherited row members hold the stored ids, and the private fields below hold the loaded
    /// objects those ids point to. Both are marked for data contract serialization.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class OpDeliveryOrder : db.DB_DELIVERY_ORDER, IComparable, IEquatable<OpDeliveryOrder>, IOpChangeState
    {
        [DataMember]
        private OpDeliveryBatch _DeliveryBatch = null;
        [DataMember]
        private OpLocation _Location = null;
        [DataMember]
        private OpMeter _Meter = null;
        [DataMember]
        private OpOperator _Operator = null;
        [DataMember]
        private OpDeliveryAdvice _DeliveryAdvice = null;

        /// <summary>
        /// Each of these properties reads and writes the inherited row member directly, with no
        /// separate storage, so a change here is a change to the row values themselves.
        /// </summary>
        public Int32 IdDeliveryOrder { get { return ID_DELIVERY_ORDER; } set { ID_DELIVERY_ORDER = value; } }
        public DateTime CreationDate { get { return CREATION_DATE; } set { CREATION_DATE = value; } }
        public Int32 IdDeliveryBatch { get { return ID_DELIVERY_BATCH; } set { ID_DELIVERY_BATCH = value; } }
        public Int64 IdLocation { get { return ID_LOCATION; } set { ID_LOCATION = value; } }
        /// <summary>
        /// ID_METER is nullable, so an order can exist with no meter. The other foreign ids are
        /// plain values and use 0 when nothing is attached.
        /// </summary>
        public Nullable<Int64> IdMeter { get { return ID_METER; } set { ID_METER = value; } }
        public Int32 IdOperator { get { return ID_OPERATOR; } set { ID_OPERATOR = value; } }
        public Int32 IdDeliveryAdvice { get { return ID_DELIVERY_ADVICE; } set { ID_DELIVERY_ADVICE = value; } }
        public Nullable<Int32> DeliveryVolume { get { return DELIVERY_VOLUME; } set { DELIVERY_VOLUME = value; } }
        public Nullable<Boolean> IsSuccesfull { get { return IS_SUCCESFULL; } set { IS_SUCCESFULL = value; } }
        public String OrderNo { get { return ORDER_NO; } set { ORDER_NO = value; } }

        public OpDeliveryBatch DeliveryBatch
        {
            get
            {
                return _DeliveryBatch;
            }
            set
            {
                _DeliveryBatch = value;
                // Setting the batch also rewrites the id column. Assigning a batch with id 7
                // stores 7 and assigning null stores 0, so the row never points at a batch other
                // than the one attached.
                this.ID_DELIVERY_BATCH = value == null ? 0 : value.ID_DELIVERY_BATCH;
            }
        }

        public OpLocation Location
        {
            get
            {
                return _Location;
            }
            set
            {
                _Location = value;
                this.ID_LOCATION = value == null ? (long)0 : value.ID_LOCATION;
            }
        }

        public OpMeter Meter
        {
            get
            {
                return _Meter;
            }
            set
            {
                _Meter = value;
                // Unlike the other setters, clearing the meter stores null rather than 0, matching
                // the nullable column.
                this.ID_METER = value == null ? default(long?) : value.ID_METER;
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
                this.ID_OPERATOR = value == null ? 0 : value.ID_OPERATOR;
            }
        }

        public OpDeliveryAdvice DeliveryAdvice
        {
            get
            {
                return _DeliveryAdvice;
            }
            set
            {
                _DeliveryAdvice = value;
                this.ID_DELIVERY_ADVICE = value == null ? 0 : value.ID_DELIVERY_ADVICE;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }
        

        public OpDeliveryOrder() : base()
        {
        }

        /// <summary>
        /// Row values come through the base constructor. The navigation objects stay null until
        /// LoadNavigationProperties fills them.
        /// </summary>
        public OpDeliveryOrder(db.DB_DELIVERY_ORDER clone) : base(clone)
        {
        }

        /// <summary>
        /// Also serves as the sort key for CompareTo; id 12 gives "DeliveryOrder [12]".
        /// </summary>
        public override string ToString() { return "DeliveryOrder [" + this.IdDeliveryOrder.ToString() + "]"; }

        public static List<OpDeliveryOrder> ConvertList(db.DB_DELIVERY_ORDER[] db_objects, dataInterfaces.IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// db_objects must not be null, since its Length sizes the result list. LoadCustomData runs
        /// whether or not navigation properties are requested.
        /// </summary>
        public static List<OpDeliveryOrder> ConvertList(db.DB_DELIVERY_ORDER[] db_objects, dataInterfaces.IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpDeliveryOrder> ret = new List<OpDeliveryOrder>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpDeliveryOrder(db_object)));

            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider);
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDeliveryOrder> list, dataInterfaces.IDataProvider dataProvider)
        {
            // A null or empty list is left untouched. Each related kind is fetched once for all
            // rows, so orders with batch ids 5, 5 and 7 cause one GetDeliveryBatch call with [5,
            // 7]. ToDictionary throws if the provider returns two objects with the same id. Meter
            // ids are taken only from rows whose ID_METER has a value.
            if (list != null && list.Count > 0)
            {
                //DeliveryBatches
                
                Dictionary<int, OpDeliveryBatch> oDeliveryBatch_2_DeliveryBatch = dataProvider.GetDeliveryBatch(list.Select(l => l.ID_DELIVERY_BATCH).Distinct().ToArray()).ToDictionary(l => l.ID_DELIVERY_BATCH);

                //Locations
                
                Dictionary<long, OpLocation> oLocation_2_Location = dataProvider.GetLocation(list.Select(l => l.ID_LOCATION).Distinct().ToArray()).ToDictionary(l => l.ID_LOCATION);

                //Meters
                
                Dictionary<long, OpMeter> oMeter_2_Meter = dataProvider.GetMeter(list.Where(l => l.ID_METER.HasValue).Select(l => l.ID_METER.Value).Distinct().ToArray()).ToDictionary(l => l.ID_METER);

                //Operators
                
                Dictionary<int, OpOperator> oOperator_2_Operator = dataProvider.GetOperator(list.Select(l => l.ID_OPERATOR).Distinct().ToArray()).ToDictionary(l => l.ID_OPERATOR);

                //DeliveryAdvices
                
                Dictionary<int, OpDeliveryAdvice> oDeliveryAdvice_2_DeliveryAdvice = dataProvider.GetDeliveryAdvice(list.Select(l => l.ID_DELIVERY_ADVICE).Distinct().ToArray()).ToDictionary(l => l.ID_DELIVERY_ADVICE);


                foreach (OpDeliveryOrder obj in list)
                {
                    // Assigning through the property rather than the field runs the setter, so the
                    // id column is rewritten from whatever the lookup returns.
                    obj.DeliveryBatch = oDeliveryBatch_2_DeliveryBatch.TryGetValue(obj.ID_DELIVERY_BATCH);
                    obj.Location = oLocation_2_Location.TryGetValue(obj.ID_LOCATION);
                    // Rows without a meter id skip the lookup. Their Meter stays as it was and
                    // ID_METER keeps its null.
                    if (obj.ID_METER.HasValue)
                    { 
                        obj.Meter = oMeter_2_Meter.TryGetValue(obj.ID_METER.Value);
                    }

                    obj.Operator = oOperator_2_Operator.TryGetValue(obj.ID_OPERATOR);
                    obj.DeliveryAdvice = oDeliveryAdvice_2_DeliveryAdvice.TryGetValue(obj.ID_DELIVERY_ADVICE);
                    
                }
            }
        }

        private static void LoadCustomData(ref List<OpDeliveryOrder> list, dataInterfaces.IDataProvider dataProvider)
        {
        }

        /// <summary>
        /// Orders compare by their ToString text, so ids sort as strings: "DeliveryOrder [10]"
        /// comes before "DeliveryOrder [9]" because '1' sorts before '9'. Any object that is not an
        /// OpDeliveryOrder compares as 0.
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            if (obj is OpDeliveryOrder)
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpDeliveryOrder).ToString());
                else
                    return 0;
            else
                return 0;
        }

        public Boolean Equals(OpDeliveryOrder other)
        {
            // other == null goes through the overloaded operator, which casts to object before its
            // null test, so this check does not recurse.
            if (other == null) return false;
            return (this.IdDeliveryOrder.Equals(other.IdDeliveryOrder));
        }

        // Override the Object.Equals(object o) method:
        public override Boolean Equals(Object obj)
        {
            // Objects of any other type are handed to the base class's Equals.
            if (obj is OpDeliveryOrder)
                return IdDeliveryOrder == ((OpDeliveryOrder)obj).IdDeliveryOrder;
            else
                return base.Equals(obj);
        }

        public static Boolean operator ==(OpDeliveryOrder left, OpDeliveryOrder right)
        {
            // Casting to object makes these null checks reference comparisons. Without the cast
            // they would call this operator again and recurse without end.
            if (((object)left) == null)
                return ((object)right) == null;
            else
                return left.Equals(right);
        }

        public static Boolean operator !=(OpDeliveryOrder left, OpDeliveryOrder right)
        {
            if (((object)left) == null)
                return ((object)right) != null;
            else
                return !(left.Equals(right));
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal orders land in the same hash bucket.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return IdDeliveryOrder.GetHashCode();
        }

    }
}
