/*
 * Wraps one route definition database row as a change-tracked business object, with typed
 * properties over the row's columns and resolved route type, route status and operator objects.
 * ConvertList turns an array of rows into these objects. It fetches each referenced kind once, in
 * a batch keyed by the row's id, and assigns the results by id. Identity is the route definition
 * id, used by Equals, GetHashCode and the == and != operators, while sorting goes by the display
 * name. Each instance also owns a DataList of OpRouteDefData entries, which starts empty in both
 * constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using DB = LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Every scalar setter routes the assignment through OpDataUtil.SetNewValue, passing the
    /// current value, the new value and this object, and stores whatever that call returns.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpRouteDef : DB_ROUTE_DEF, IComparable, IOpChangeState, IReferenceType, IOpDescription
    {
        #region Database Class Properties
        public int IdRouteDef
        {
            get { return ID_ROUTE_DEF; }
            set { ID_ROUTE_DEF = OpDataUtil.SetNewValue(ID_ROUTE_DEF, value, this); }
        }

        public string Name
        {
            get { return NAME; }
            set { NAME = OpDataUtil.SetNewValue(NAME, value, this); }
        }

        public string Description
        {
            get { return DESCRIPTION; }
            set { DESCRIPTION = OpDataUtil.SetNewValue(DESCRIPTION, value, this); }
        }

        public DateTime CreationDate
        {
            get { return CREATION_DATE; }
            set { CREATION_DATE = OpDataUtil.SetNewValue(CREATION_DATE, value, this); }
        }

        public DateTime ExpirationDate
        {
            get { return EXPIRATION_DATE; }
            set { EXPIRATION_DATE = OpDataUtil.SetNewValue(EXPIRATION_DATE, value, this); }
        }

        public DateTime? DeleteDate 
        {
            get { return DELETE_DATE; }
            // The conditional passes a null DeleteDate through as null and any set date unchanged.
            set { DELETE_DATE = OpDataUtil.SetNewValue(DELETE_DATE, value.HasValue ? value : default(DateTime?), this); }
        }

        public int IdRouteType 
        {
            get { return ID_ROUTE_TYPE; }
            set { ID_ROUTE_TYPE = OpDataUtil.SetNewValue(ID_ROUTE_TYPE, value, this); }
        }

        public int IdRouteStatus 
        {
            get { return ID_ROUTE_STATUS; }
            set { ID_ROUTE_STATUS = OpDataUtil.SetNewValue(ID_ROUTE_STATUS, value, this); }
        }

        public int IdOperator 
        {
            get { return ID_OPERATOR; }
            set { ID_OPERATOR = OpDataUtil.SetNewValue(ID_OPERATOR, value, this); }
        }

        public bool AdHoc 
        {
            get { return AD_HOC; }
            set { AD_HOC = OpDataUtil.SetNewValue(AD_HOC, value, this); }
        }
        #endregion

        #region Navigational Properties
        /// <summary>
        /// Backing fields for the resolved references are data members, so they serialize along
        /// with the row's ids.
        /// </summary>
        [DataMember]
        private OpRouteType _RouteType;
        [DataMember]
        private OpRouteStatus _RouteStatus;
        [DataMember]
        private OpOperator _Operator;

        /// <summary>
        /// Setting a reference also rewrites the matching id column through its tracked setter, and
        /// null writes 0; the operator and status setters below follow the same rule.
        /// </summary>
        public OpRouteType RouteType
        {
            get { return _RouteType; }
            set 
            { 
                _RouteType = value;
                IdRouteType = value == null ? default(int) : value.IdRouteType;
            }
        }

        public OpRouteStatus RouteStatus
        {
            get { return _RouteStatus; }
            set 
            { 
                _RouteStatus = value;
                IdRouteStatus = value == null ? default(int) : value.IdRouteStatus;
            }
        }

        public OpOperator Operator
        {
            get { return _Operator; }
            set 
            { 
                _Operator = value;
                IdOperator = value == null ? default(int) : value.IdOperator;
            }
        }
        #endregion

        #region Collections
        [DataMember]
        public OpDataList<OpRouteDefData> DataList { get; set; }
        #endregion

        #region Status
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        /// <summary>
        /// A freshly built object is marked New, while one copied from a database row is marked
        /// Loaded.
        /// </summary>
        public OpRouteDef()
            : base()
        {
            this.DataList = new OpDataList<OpRouteDefData>();
            this.OpState = OpChangeState.New;
        }

        public OpRouteDef(DB_ROUTE_DEF clone)
            : base(clone)
        {
            this.DataList = new OpDataList<OpRouteDefData>();
            this.OpState = OpChangeState.Loaded;
        }

        public override string ToString()
        {
            return GetDescription();
        }

        /// <summary>
        /// Resolves navigation properties by default.
        /// </summary>
        public static List<OpRouteDef> ConvertList(DB_ROUTE_DEF[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// A null list throws on list.Length. An empty list returns an empty result without any
        /// provider call. When loadNavigationProperties is false, the dictionaries stay empty and
        /// are never read.
        /// </summary>
        public static List<OpRouteDef> ConvertList(DB_ROUTE_DEF[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpRouteDef> retVal = new List<OpRouteDef>(list.Length);

            Dictionary<int, OpRouteType> routeTypes = new Dictionary<int, OpRouteType>();
            Dictionary<int, OpRouteStatus> routeStatuss = new Dictionary<int, OpRouteStatus>();
            Dictionary<int, OpOperator> operators = new Dictionary<int, OpOperator>();

            // Each id set is made distinct before one batch call per kind. For example, five rows
            // sharing two route types cost one GetRouteType call for two ids.
            if (loadNavigationProperties && list.Length > 0)
            {
                routeTypes = dataProvider.GetRouteType(list.Select(q => q.ID_ROUTE_TYPE).Distinct().ToArray()).ToDictionary(q => q.ID_ROUTE_TYPE);
                routeStatuss = dataProvider.GetRouteStatus(list.Select(q => q.ID_ROUTE_STATUS).Distinct().ToArray()).ToDictionary(q => q.ID_ROUTE_STATUS);
                operators = dataProvider.GetOperator(list.Select(q => q.ID_OPERATOR).Distinct().ToArray()).ToDictionary(q => q.ID_OPERATOR);
            }

            foreach (DB_ROUTE_DEF item in list)
            {
                OpRouteDef newItem = new OpRouteDef(item);

                if (loadNavigationProperties)
                {
                    // Each reference comes from the prefetched dictionaries by the row's own id,
                    // so no provider call is made per row.
                    newItem.RouteType = routeTypes.TryGetValue(item.ID_ROUTE_TYPE);
                    newItem.RouteStatus = routeStatuss.TryGetValue(item.ID_ROUTE_STATUS);
                    newItem.Operator = operators.TryGetValue(item.ID_OPERATOR);
                }
                
                retVal.Add(newItem);
            }

            LoadCustomData(ref retVal, dataProvider);

            return retVal;
        }

        private static void LoadCustomData(ref List<OpRouteDef> list, IDataProvider dataProvider) 
        {
        }

        #region Operator Overload
        /// <summary>
        /// Ordering compares ToString, which is the Name. A null name, or an argument that is not
        /// an OpRouteDef, gives 0, treating the pair as equal for sorting.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpRouteDef)
            {
                return (this.ToString() != null) ? this.ToString().CompareTo((obj as OpRouteDef).ToString()) : 0;
            }
            return 0;
        }
        #endregion

        #region Interface Implimentation
        //IReferenceType
        public object GetReferenceKey()
        {
            // The reference key is the route definition id, the same value that drives equality.
            return this.IdRouteDef;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OpRouteDef;
        }

        public string GetDescription(CultureInfo cultureInfo = null)
        {
            return NAME;
        }
        #endregion

        #region Compare Operators
        /// <summary>
        /// Equality depends only on IdRouteDef, so two instances that differ in name or state but
        /// share an id are equal. For example, two new objects both still holding id 0 compare
        /// equal. GetHashCode uses the same id, which keeps hashing consistent with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpRouteDef)
            {
                return this.IdRouteDef == ((OpRouteDef)obj).IdRouteDef;
            }
            else
                return base.Equals(obj);
        }

        public static bool operator ==(OpRouteDef left, OpRouteDef right)
        {
            // The null checks come first, so comparing null with null gives true and a null left
            // operand never calls Equals.
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpRouteDef left, OpRouteDef right)
        {
            if (ReferenceEquals(left, null)) return !ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return this.IdRouteDef.GetHashCode();
        }
        #endregion
    }
}
