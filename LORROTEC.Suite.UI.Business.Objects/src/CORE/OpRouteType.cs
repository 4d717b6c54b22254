/*
 * Wraps a route-type database record as a business object that also holds an optional description
 * object and a change state. ConvertList builds these wrappers from an array of records and can
 * fetch each description through the data provider. Equality, hash code and reference key all come
 * from IdRouteType. Sorting and ToString use the text from GetDescription instead.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common.Enums;
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [DataContract()]
    public class OpRouteType : DB_ROUTE_TYPE, IComparable, IReferenceType, IOpDescription, IOpChangeState
    {
        /// <summary>
        /// Backing field for Descr, serialized with the record; set it through Descr so that
        /// ID_DESCR follows it.
        /// </summary>
        [DataMember] 
        private OpDescr _Descr;
        [DataMember] 
        public OpChangeState OpState { get; set; }

        #region Enums

        [Obsolete("Use Common.Enums version")]
        public enum Enum
        {
            UNKNOWN,
            READOUT,
            INSTALLATION,
            SERVICE,
            DELIVERY,
        }

        #endregion

        #region overrided DB properties

        public int IdRouteType
        {
            get { return ID_ROUTE_TYPE; }
            set { ID_ROUTE_TYPE = value; }
        }

        public string Name
        {
            get { return this.NAME; }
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
            // Setting Descr also copies its ID_DESCR, and assigning null clears IdDescr, so the id
            // and the object stay in step.
            set { _Descr = value; ID_DESCR = value == null ? (long?)null : value.ID_DESCR; }
        }

        #endregion

        public OpRouteType()
        {

        }

        public OpRouteType(DB_ROUTE_TYPE clone) : base(clone)
        {
        }

        public override string ToString()
        {
            return GetDescription();
        }

        public static List<OpRouteType> ConvertList(DB_ROUTE_TYPE[] list, IDataProvider dataProvider)
        {
            // This shorter overload always loads navigation properties.
            return ConvertList(list, dataProvider, true);
        }

        public static List<OpRouteType> ConvertList(DB_ROUTE_TYPE[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // The list must not be null; its Length sizes the result so that output order matches
            // input order.
            var retList = new List<OpRouteType>(list.Length);
            foreach (DB_ROUTE_TYPE t in list)
            {
                var opData = new OpRouteType(t);

                // Each record with an ID_DESCR costs one GetDescr call. Passing false leaves Descr
                // null, while IdDescr still holds the id copied from the record.
                if (loadNavigationProperties && t.ID_DESCR.HasValue)
                {
                    opData.Descr = dataProvider.GetDescr(t.ID_DESCR.Value);
                }

                retList.Add(opData);
            }

            LoadCustomData(ref retList, dataProvider);

            return retList;
        }

        private static void LoadCustomData(ref List<OpRouteType> list, IDataProvider dataProvider)
        {
        }

        #region allow for sorting

        /// <summary>
        /// Ordering is by display text, so a type described "Delivery" sorts before one named
        /// "Service". A non-OpRouteType argument compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpRouteType)
            {
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpRouteType).ToString());
                else
                    return 0;
            }
            return 0;
        }

        #endregion

        #region Equals & == !=

        public override bool Equals(object obj)
        {
            if (obj is OpRouteType)
            {
                // Two instances with the same IdRouteType are equal even if their names differ,
                // which matches GetHashCode so that they group together in hashed collections.
                return this.IdRouteType == (obj as OpRouteType).IdRouteType;
            }
            return base.Equals(obj);
        }

        public static bool operator == (OpRouteType left, OpRouteType right)
        {
            // The cast to object stops the null check from calling this operator again.
            if ((object)left == null)
            {
                return (object)right == null;
            }
            else
            {
                return left.Equals(right);
            }
        }

        public static bool operator != (OpRouteType left, OpRouteType right)
        {
            if ((object)left == null)
            {
                return (object)right != null;
            }
            else
            {
                return (!left.Equals(right));
            }
        }

        #endregion

        public override int GetHashCode()
        {
            return this.IdRouteType.GetHashCode();
        }

        #region Implementation IReferenceType

        public object GetReferenceKey()
        {
            return this.IdRouteType;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.RouteType;
        }

        #endregion

        /// <summary>
        /// The text comes from the attached description object when there is one, otherwise from
        /// Name.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            if (Descr != null)
                return Descr.Description;
            else
                return Name;
        }
    }
}
