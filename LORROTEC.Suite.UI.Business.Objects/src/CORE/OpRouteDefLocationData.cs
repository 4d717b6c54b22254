/*
 * Wraps a DB_ROUTE_DEF_LOCATION_DATA row as a business object that holds a route definition
 * location id, a data type id, an index, a value and a change-tracking state. ConvertList turns
 * rows into Loaded instances and can resolve the DataType reference through an IDataProvider,
 * while the parameterless constructor gives New instances. Index and value writes go through
 * OpDataUtil, which also receives the object itself. Equality, hashing and sorting all rest on
 * IdData, which is the route definition location id.
 */
using System;
using System.Collections.Generic;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [DataContract]
    [Serializable]
    public class OpRouteDefLocationData : DB_ROUTE_DEF_LOCATION_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable
    {
        #region Properties

        public long IdRouteDefLocation
        {
            get { return ID_ROUTE_DEF_LOCATION; }
            set { ID_ROUTE_DEF_LOCATION = value; }
        }

        public long IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }

        public Int32 IndexNbr
        {
            get { return INDEX_NBR; }
            // The old index, the requested index and this object go to OpDataUtil.SetNewIndex, and
            // whatever it returns is stored.
            set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); }
        }

        public Object Value
        {
            get { return VALUE; }
            set { VALUE = OpDataUtil.SetNewValue<Object, OpRouteDefLocationData>(VALUE, value, this); }
        }

        [DataMember]
        private OpRouteDefLocation _RouteDefLocation;
        public OpRouteDefLocation RouteDefLocation
        {
            get { return _RouteDefLocation; }
            set
            {
                _RouteDefLocation = value;
                // Keeps the id column in step with the assigned object, and null resets it to 0;
                // the object cast makes the null test a plain reference check that skips any
                // overloaded == on OpRouteDefLocation.
                IdRouteDefLocation = (object)value == null ? 0 : value.IdRouteDefLocation;
            }
        }

        [DataMember]
        private OpDataType _DataType;
        public OpDataType DataType
        {
            get { return _DataType; }
            set
            {
                _DataType = value;
                // Same syncing as RouteDefLocation: assigning null sets IdDataType to 0.
                IdDataType = value == null ? 0 : value.IdDataType;
            }
        }
        #endregion
        
        #region IOpData Members

        /// <summary>
        /// IdData is the route definition location id, not a key of its own, so it is what Equals
        /// and GetHashCode compare.
        /// </summary>
        public long IdData
        {
            get
            {
                return IdRouteDefLocation;
            }
            set
            {
                IdRouteDefLocation = value;
            }
        }

        public int Index
        {
            get
            {
                return IndexNbr;
            }
            set
            {
                IndexNbr = value;
            }
        }
        #endregion
        #region IOpChangeState Members
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        #region IOpDataProvider Members

        public Object ReferencedObject { get; set; }

        #endregion

        public OpRouteDefLocationData()
        {
            // Objects built in code start as New, and those wrapped from a row start as Loaded.
            OpState = OpChangeState.New;
        }

        public OpRouteDefLocationData(DB_ROUTE_DEF_LOCATION_DATA clone) : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #region Overriden Functions
        public override string ToString()
        {
            return "RouteDefLocationData [" + IdRouteDefLocation.ToString() + "]";
        }
        #endregion

        #region Static Functions
        /// <summary>
        /// Convert to op objects.
        /// </summary>
        public static List<OpRouteDefLocationData> ConvertList(DB_ROUTE_DEF_LOCATION_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// Convert to op objects.
        /// </summary>
        public static List<OpRouteDefLocationData> ConvertList(DB_ROUTE_DEF_LOCATION_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // A null list throws here; dataProvider is only called when navigation properties are
            // loaded.
            List<OpRouteDefLocationData> result = new List<OpRouteDefLocationData>(list.Length);
            foreach (DB_ROUTE_DEF_LOCATION_DATA item in list)
            {
                OpRouteDefLocationData newItem = new OpRouteDefLocationData(item);

                if (loadNavigationProperties)
                {
                    // Only DataType is resolved here; RouteDefLocation stays null and only the id
                    // column is kept.
                    newItem.DataType = dataProvider.GetDataType(item.ID_DATA_TYPE);
                }
                result.Add(newItem);
            }

            LoadCustomData(ref result, dataProvider);
            return result;
        }

        /// <summary>
        /// Loads any additional type specific data.
        /// </summary>
        private static void LoadCustomData(ref List<OpRouteDefLocationData> list, IDataProvider dataProvider)
        {
        }
        #endregion

        #region IComparable
        public int CompareTo(object obj)
        {
            // The comparison is on strings from ToString, so ids order as text:
            // "RouteDefLocationData [10]" sorts before "RouteDefLocationData [9]" because '1' <
            // '9'. Any other type compares as 0.
            if (obj is OpRouteDefLocationData)
            {
                // sort by object string name
                if (this.ToString() != null) return this.ToString().CompareTo(((OpRouteDefLocationData)obj).ToString());
                else return 0;
            }
            else return 0;
        }
        #endregion

        #region IOpData Members


        public object Clone(IDataProvider dataProvider)
        {
            // Copies the ids, index and value into a fresh object; ReferencedObject and
            // RouteDefLocation are not copied.
            OpRouteDefLocationData result = new OpRouteDefLocationData();
            result.IdData = this.IdData;
            result.IdDataType = this.IdDataType;
            result.Index = this.Index;
            result.Value = this.Value;
            if (dataProvider != null)
            {
                // With a provider, the copy is passed through ConvertList, which wraps it in
                // another instance via the row constructor and resolves DataType.
                result = ConvertList(new DB_ROUTE_DEF_LOCATION_DATA[] { result }, dataProvider)[0];
            }
            // Set last because both paths above leave New or Loaded, and the clone must carry the
            // source's state.
            result.OpState = this.OpState;
            return result;
        }
        #endregion

        #region IOpDataProvider

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Resolves only DataType from the stored id column, so IdDataType must be set first.
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        #endregion

        #region Equality
        /// <summary>
        /// Overridden Equals function to check identity equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpRouteDefLocationData) return IdData == ((OpRouteDefLocationData)obj).IdData;
            else return base.Equals(obj);
        }
        public static bool operator ==(OpRouteDefLocationData left, OpRouteDefLocationData right)
        {
            // Two nulls are equal; a null left with a non-null right is not.
            if ((object)left == null) return ((object)right == null);
            else return left.Equals(right);
        }
        public static bool operator !=(OpRouteDefLocationData left, OpRouteDefLocationData right)
        {
            if ((object)left == null) return ((object)right != null);
            else return !left.Equals(right);
        }
        public override int GetHashCode()
        {
            // Uses the same IdData as Equals, so objects that are equal share a hash code.
            return IdData.GetHashCode();
        }
        #endregion
    }
}
