/*
 * Wraps one data value row attached to a route definition as a change-tracked object, keyed by the
 * route definition id, a data type id and an index number. ConvertList turns rows into these
 * objects and, on request, resolves each row's data type through the provider one row at a time.
 * Clone copies the fields into a new object and can run it back through ConvertList to resolve
 * references. Equality, hashing and ordering all hinge on the route definition id exposed as
 * IdData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using DB = LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpRouteDefData : DB_ROUTE_DEF_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable
    {
        #region Database Class Properties
        /// <summary>
        /// Only Value goes through OpDataUtil.SetNewValue; the id and index setters write their
        /// columns directly.
        /// </summary>
        public int IdRouteDef
        {
            get { return ID_ROUTE_DEF; }
            set { ID_ROUTE_DEF = value; }
        }

        public long IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }

        public object Value
        {
            get { return VALUE; }
            set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); }
        }

        public int IndexNbr
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = value; }
        }
        #endregion

        #region Navigational Properties
        [DataMember]
        private OpRouteDef _RouteDef;
        [DataMember]
        private OpDataType _DataType;

        /// <summary>
        /// Assigning a reference overwrites the id column, with null giving 0; DataType does the
        /// same with a long id.
        /// </summary>
        public OpRouteDef RouteDef 
        {
            get { return _RouteDef; }
            set
            {
                _RouteDef = value;
                IdRouteDef = value == null ? default(int) : value.IdRouteDef;
            }
        }

        public OpDataType DataType
        {
            get { return _DataType; }
            set
            {
                _DataType = value;
                IdDataType = value == null ? default(long) : value.IdDataType;
            }
        }
        #endregion

        #region IOpData Impliment
        /// <summary>
        /// IdData is the route definition id itself, so setting it narrows the long to int and
        /// rewrites IdRouteDef.
        /// </summary>
        public long IdData
        {
            get { return IdRouteDef; }
            set { IdRouteDef = (int) value; }
        }
        
        public int Index { get; set; }
        #endregion

        #region Status
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        #region Internal Fields
        public object ReferencedObject { get; set; }
        #endregion

        public OpRouteDefData()
            : base()
        {
            this.OpState = OpChangeState.New;
        }

        public OpRouteDefData(DB_ROUTE_DEF_DATA clone)
            : base(clone)
        {
            this.OpState = OpChangeState.Loaded;
        }

        /// <summary>
        /// ToString embeds only the route definition id, so CompareTo orders by this text. For
        /// example, "RouteDefData [10]" sorts before "RouteDefData [9]" because the characters
        /// compare one by one.
        /// </summary>
        public override string ToString()
        {
            return "RouteDefData [" + IdRouteDef.ToString() + "]";
        }

        public static List<OpRouteDefData> ConvertList(DB_ROUTE_DEF_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// Unlike the route definition conversion, the data type is fetched with one GetDataType
        /// call per row, not as a batch.
        /// </summary>
        public static List<OpRouteDefData> ConvertList(DB_ROUTE_DEF_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpRouteDefData> retVal = new List<OpRouteDefData>(list.Length);

            foreach (DB_ROUTE_DEF_DATA item in list)
            {
                OpRouteDefData newItem = new OpRouteDefData(item);

                if (loadNavigationProperties)
                {
                    newItem.DataType = dataProvider.GetDataType(item.ID_DATA_TYPE);
                }

                retVal.Add(newItem);
            }

            LoadCustomData(ref retVal, dataProvider);

            return retVal;
        }

        private static void LoadCustomData(ref List<OpRouteDefData> list, IDataProvider dataProvider) 
        {
        }

        #region Operator Overload
        public int CompareTo(object obj)
        {
            if (obj is OpRouteDefData)
            {
                return (this.ToString() != null) ? this.ToString().CompareTo((obj as OpRouteDefData).ToString()) : 0;
            }
            return 0;
        }
        #endregion

        #region Interface Implimentation
        //IOpDataProvider
        public object Clone(IDataProvider dataProvider)
        {
            // The new object starts with OpState New, and every stored field is copied from this
            // one.
            OpRouteDefData clone = new OpRouteDefData();

            clone.IdData = this.IdData;
            clone.IdRouteDef = this.IdRouteDef;
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.IndexNbr = this.IndexNbr;
            clone.Value = this.Value;

            if (dataProvider != null)
            {
                // Update Reference Object Properties
                clone = ConvertList(new DB_ROUTE_DEF_DATA[] { clone }, dataProvider)[0];
            }

            // OpState and Index are set again after the optional conversion because the converted
            // object carries Loaded and its own Index, not the source's.
            clone.OpState = this.OpState;
            clone.Index = this.Index;

            return clone;
        }

        public void AssignReferences(IDataProvider dataProvider)
        {
            // This reads the raw ID_DATA_TYPE column. Assigning through the DataType setter writes
            // back the resolved object's id, or 0 if the provider returns null.
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        #endregion

        #region Compare Operators
        /// <summary>
        /// Equality uses IdData, which is the route definition id. As a result, two entries of the
        /// same route definition with different data types or indexes compare equal and share a
        /// hash code.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpRouteDefData)
            {
                return this.IdData == ((OpRouteDefData)obj).IdData;
            }
            else
                return base.Equals(obj);
        }

        public static bool operator ==(OpRouteDefData left, OpRouteDefData right)
        {
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpRouteDefData left, OpRouteDefData right)
        {
            if (ReferenceEquals(left, null)) return !ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return this.IdData.GetHashCode();
        }
        #endregion
    }
}
