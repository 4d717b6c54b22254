/*
 * Wraps shipping-list-type database rows as business objects whose display text comes from a
 * loaded description when one is present. ConvertList wraps each row and can fetch all referenced
 * descriptions in the provider's user language with one call; it then runs LoadCustomData and
 * passes the transaction options through to both. Comparing two types, hashing and the operators
 * rest on the type id alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public partial class OpShippingListType : LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_TYPE, IComparable, IEquatable<OpShippingListType>, IOpChangeState
    {

        [DataMember]
        private OpDescr _Descr;

        public int IdShippingListType
        {
            get { return base.ID_SHIPPING_LIST_TYPE; }
            set { base.ID_SHIPPING_LIST_TYPE = value; }
        }
        public string Name
        {
            get { return base.NAME; }
            set { base.NAME = value; }
        }
        public long? IdDescr
        {
            get { return base.ID_DESCR; }
            set { base.ID_DESCR = value; }
        }

        // Navigation Properties
        public OpDescr Descr
        {
            get { return _Descr; }
            set
            {
                _Descr = value;
                // Clearing the description also clears the key to null, and ToString then falls
                // back to NAME.
                base.ID_DESCR = value == null ? null : (long?)value.ID_DESCR;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpShippingListType() : base() { }
        public OpShippingListType(LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_TYPE clone)
            : base(clone)
        { }

        public override string ToString()
        {
            // The same row can display differently depending on whether navigation loading ran: it
            // shows Descr's text when Descr is set and NAME otherwise.
            return Descr == null ? NAME : Descr.ToString();
        }

        public static List<OpShippingListType> ConvertList(LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_TYPE[] db_objects, IDataProvider dataProvider)
        {
            // Loads descriptions by default, with no auto transaction, ReadUncommitted isolation
            // and a command timeout of 0.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpShippingListType> ConvertList(LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpShippingListType> ret = new List<OpShippingListType>(db_objects.Length);
            db_objects.ToList().ForEach(delegate (LORROTEC.Suite.Data.DB.DB_SHIPPING_LIST_TYPE db_object) { ret.Add(new OpShippingListType(db_object)); });
            if (loadNavigationProperties)
            {
                // The transaction settings are passed unchanged to the description query.
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpShippingListType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Distinct keys go out in one request in the provider's user language. A type with
                // no description key is skipped both in the request and in the loop below.
                Dictionary<long, OpDescr> descriptions = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray(), false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR, l => l);

                foreach (OpShippingListType shiptypeobj in list)
                {
                    if (shiptypeobj.ID_DESCR.HasValue) { shiptypeobj.Descr = descriptions.TryGetValue(shiptypeobj.ID_DESCR.Value); }
                }
            }
        }

        private static void LoadCustomData(ref List<OpShippingListType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        public int CompareTo(object obj)
        {
            if (obj is OpShippingListType)
            {
                // Sorting is by display text, so loaded descriptions change the order. Other
                // object kinds compare as 0.
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpShippingListType).ToString());
            }
            else
            {
                return 0;
            }
        }

        public bool Equals(OpShippingListType other)
        {
            //Check whether the compared object is null. 
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }

            //Check whether the compared object references the same data. 
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }


            // Unlike the device class, id 0 gets no special handling: two unsaved types that both
            // have id 0 are equal.
            return this.IdShippingListType.Equals(other.IdShippingListType);

        }

        public override bool Equals(object obj)
        {
            if (obj is OpShippingListType)
            {
                // Follows the same id-only rule as the typed Equals.
                return this.IdShippingListType == ((OpShippingListType)obj).IdShippingListType;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpShippingListType left, OpShippingListType right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return Object.ReferenceEquals(right, null);
            }

            // Return true if the fields match.
            return left.Equals(right);
        }

        public static bool operator !=(OpShippingListType left, OpShippingListType right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return !Object.ReferenceEquals(right, null);
            }

            // Return true if the fields doesn't match.
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Matches Equals, since equal ids give equal hashes; all unsaved types with id 0 share
            // one hash.
            return this.IdShippingListType.GetHashCode();
        }
    }
}
