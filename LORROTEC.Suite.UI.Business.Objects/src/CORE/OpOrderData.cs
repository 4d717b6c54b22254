/*
 * Wraps a DB_ORDER_DATA row as a business object: the new properties expose its columns, Order and
 * DataType attach the related objects, and OpState carries a change state. ConvertList wraps an
 * array of rows one by one. When asked, it then calls LoadNavigationProperties, which resolves
 * every distinct order ID and data type ID with one provider call per kind. LoadCustomData runs
 * last in either case. Equality, hashing and both operators rest on IdOrderData alone, while
 * sorting uses the ToString text.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpOrderData : DB_ORDER_DATA, IComparable, IEquatable<OpOrderData>, IOpChangeState
    {
        new public Int64 IdOrderData { get { return ID_ORDER_DATA; } set { ID_ORDER_DATA = value; } }
        new public Int32 IdOrder { get { return ID_ORDER; } set { ID_ORDER = value; } }
        new public Int64 IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }
        new public Int32 IndexNbr { get { return INDEX_NBR; } set { INDEX_NBR = value; } }
        new public Object Value { get { return VALUE; } set { VALUE = value; } }

        #region Navigation Properties

        [DataMember]
        private OpOrder _Order;
        [DataMember]
        private OpDataType _DataType;
        /// <summary>
        /// Setting a navigation object also overwrites the matching ID column, so the object and
        /// the ID stay in step; assigning null writes 0.
        /// </summary>
        public OpOrder Order { get { return _Order; } set { _Order = value; ID_ORDER = (value == null) ? 0 : value.ID_ORDER; } }
        public OpDataType DataType { get { return _DataType; } set { _DataType = value; ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE; } }

        #endregion Navigation Properties

        [DataMember]
        public OpChangeState OpState { get; set; }



        public OpOrderData()
            : base()
        {

        }

        public OpOrderData(DB_ORDER_DATA clone)
            : base(clone)
        {

        }

        public override string ToString()
        {
            return "OrderData [" + IdOrderData + "]";
        }

        #region Public Methods

        public static List<OpOrderData> ConvertList(DB_ORDER_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpOrderData> ConvertList(DB_ORDER_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // db_objects must not be null, because reading Length would throw before any row is
            // wrapped. An empty array gives an empty list that still goes through the loading
            // steps.
            List<OpOrderData> ret = new List<OpOrderData>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpOrderData(db_object)));
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        /// <summary>
        /// The list is passed by ref, but only its items are changed. Each dictionary is built from
        /// the provider's result, and ToDictionary throws if the provider returns the same ID
        /// twice.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpOrderData> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                var dictionaryOpOrder = dataProvider.GetOrder(list.Select(l => l.ID_ORDER).Distinct().ToArray()).ToDictionary(l => l.ID_ORDER, l => l);
                var dictionaryOpDataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE, l => l);

                foreach (var item in list)
                {
                    // The looked-up value goes through the setters, so ID_ORDER and ID_DATA_TYPE
                    // are rewritten from the found object, or set to 0 when the lookup yields
                    // null.
                    item.Order = dictionaryOpOrder.TryGetValue(item.ID_ORDER);
                    item.DataType = dictionaryOpDataType.TryGetValue(item.ID_DATA_TYPE);
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        private static void LoadCustomData(ref List<OpOrderData> list, IDataProvider dataProvider)
        {

        }

        #endregion Private Methods

        #region IComparable & IEquatable<OpOrderData>

        /// <summary>
        /// Compares the ToString texts, so IDs sort as text: "OrderData [10]" comes before
        /// "OrderData [9]" because '1' sorts before '9'. An object of any other type, or null,
        /// compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpOrderData)
            {
                if (ToString() != null)
                    return ToString().CompareTo((obj as OpOrderData).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// Only the ID is compared, so two unsaved items that both still have IdOrderData 0 count
        /// as equal.
        /// </summary>
        public bool Equals(OpOrderData other)
        {
            if (other == null)
                return false;
            return (IdOrderData.Equals(other.IdOrderData));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpOrderData)
                return IdOrderData == (obj as OpOrderData).IdOrderData;
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// The casts to Object make these null checks plain reference comparisons; without them the
        /// check would call this operator again and recurse.
        /// </summary>
        public static Boolean operator ==(OpOrderData left, OpOrderData right)
        {
            if ((Object)left == null)
                return (Object)right == null;

            return (left.Equals(right));
        }

        public static Boolean operator !=(OpOrderData left, OpOrderData right)
        {
            if ((Object)left == null)
                return (Object)right != null;

            return !(left.Equals(right));
        }

        /// <summary>
        /// Hashes the same key that Equals compares, so items that are equal also share a hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return IdOrderData.GetHashCode();
        }

        #endregion IComparable & IEquatable<OpOrderData>
    }
}
