/*
 * Wraps one attached data value of a device order number, keyed by its own 64-bit id and carrying
 * the owner id, data type id, index and value from the row. ConvertList wraps rows and can resolve
 * each row's data type with one provider lookup for all distinct type ids. The DeviceOrderNumber
 * and DataType setters keep the row's id fields in step with the object they are given. Equality,
 * hashing and the == and != operators all rest on IdDeviceOrderNumberData, and Clone builds a copy
 * that keeps the change state and can be resolved again against a provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpDeviceOrderNumberData : DB_DEVICE_ORDER_NUMBER_DATA, IComparable, IEquatable<OpDeviceOrderNumberData>, IOpData, IOpChangeState, IOpDataProvider
    {
        #region Fields
        /// <summary>
        /// These backing fields for the navigation properties are serialized through DataMember,
        /// while the matching ids live in the inherited row fields.
        /// </summary>
        [DataMember]
        private OpDeviceOrderNumber _DeviceOrderNumber;
        [DataMember]
        private OpDataType _DataType;
        #endregion Fields

        #region Properties

        #region DataRow Fields

        public Int64 IdDeviceOrderNumberData
        {
            get { return this.ID_DEVICE_ORDER_NUMBER_DATA; }
            set { this.ID_DEVICE_ORDER_NUMBER_DATA = value; }
        }

        public Int32 IdDeviceOrderNumber
        {
            get { return this.ID_DEVICE_ORDER_NUMBER; }
            set { this.ID_DEVICE_ORDER_NUMBER = value; }
        }

        public Int64 IdDataType
        {
            get { return this.ID_DATA_TYPE; }
            set { this.ID_DATA_TYPE = value; }
        }

        public Int32 IndexNbr
        {
            get { return this.INDEX_NBR; }
            set { this.INDEX_NBR = value; }
        }

        public object Value
        {
            get { return this.VALUE; }
            set { this.VALUE = value; }
        }

        #endregion

        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Setting the owner also rewrites ID_DEVICE_ORDER_NUMBER, and null resets it to 0, so
        /// clearing the reference clears the id as well.
        /// </summary>
        public OpDeviceOrderNumber DeviceOrderNumber
        {
            get { return _DeviceOrderNumber; }
            set
            {
                _DeviceOrderNumber = value;
                ID_DEVICE_ORDER_NUMBER = value == null ? 0 : value.ID_DEVICE_ORDER_NUMBER;
            }
        }

        /// <summary>
        /// Works like DeviceOrderNumber: assigning a data type copies its ID_DATA_TYPE, and null
        /// stores 0.
        /// </summary>
        public OpDataType DataType
        {
            get { return _DataType; }
            set
            {
                _DataType = value;
                ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
            }
        }

        public object ReferencedObject { get; set; }

        #endregion

        #region Constructors

        public OpDeviceOrderNumberData()
        {
        }

        /// <summary>
        /// Copies only the row fields, so the navigation properties and OpState start unset.
        /// </summary>
        public OpDeviceOrderNumberData(DB_DEVICE_ORDER_NUMBER_DATA clone)
            : base(clone)
        {
        }

        #endregion

        #region ToString

        public override String ToString()
        {
            // Produces text such as "DeviceOrderNumberData [42]"; CompareTo sorts on this text.
            return "DeviceOrderNumberData [" + IdDeviceOrderNumberData.ToString() + "]";
        }

        #endregion

        #region ConvertList

        #region Convert

        public static List<OpDeviceOrderNumberData> ConvertList(DB_DEVICE_ORDER_NUMBER_DATA[] db_objects, IDataProvider dataProvider)
        {
            // The short overload resolves navigation properties by default.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpDeviceOrderNumberData> ConvertList(DB_DEVICE_ORDER_NUMBER_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            var ret = new List<OpDeviceOrderNumberData>(db_objects.Length);
            db_objects.ToList().ForEach(delegate (DB_DEVICE_ORDER_NUMBER_DATA db_object) { ret.Add(new OpDeviceOrderNumberData(db_object)); });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        #endregion

        #region NavigationProperties

        public static void LoadNavigationProperties(ref List<OpDeviceOrderNumberData> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // One provider call fetches every distinct data type id in the list; ids 3, 3 and
                // 8 ask for 3 and 8 only. The result is keyed by ID_DATA_TYPE, so the provider
                // must not return the same type twice.
                var atT_DataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);

                foreach (var l in list)
                {
                    // The lookup result is assigned even when no type matched, and the DataType
                    // setter then writes that result's id, or 0 for null, back into ID_DATA_TYPE.
                    l.DataType = atT_DataType.TryGetValue(l.ID_DATA_TYPE);
                }
            }
        }

        #endregion

        #region CustomData

        private static void LoadCustomData(ref List<OpDeviceOrderNumberData> list, IDataProvider dataProvider)
        {
        }

        #endregion

        #endregion

        #region ToString

        /// <summary>
        /// Compares the ToString texts, which makes the order textual rather than numeric. For
        /// example, "DeviceOrderNumberData [10]" sorts before "DeviceOrderNumberData [9]" because
        /// '1' precedes '9'. A non-matching argument gives 0.
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            if (obj is OpDeviceOrderNumberData)
            {
                if (ToString() != null)
                {
                    return ToString().CompareTo((obj as OpDeviceOrderNumberData).ToString());
                }
                return 0;
            }
            return 0;
        }

        public Boolean Equals(OpDeviceOrderNumberData other)
        {
            // This null test goes through the overloaded ==, which calls Equals again with a null
            // argument. That inner call takes the operator's null branch and returns false, so the
            // recursion stops after one level.
            if (other == null)
            {
                return false;
            }
            return IdDeviceOrderNumberData.Equals(other.IdDeviceOrderNumberData);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Another OpDeviceOrderNumberData compares by data id; any other argument, including null,
        /// falls back to the base class comparison.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            if (obj is OpDeviceOrderNumberData)
            {
                return this.IdDeviceOrderNumberData == (obj as OpDeviceOrderNumberData).IdDeviceOrderNumberData;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static Boolean operator ==(OpDeviceOrderNumberData left, OpDeviceOrderNumberData right)
        {
            // The object casts keep these null checks from calling this operator again. Two nulls
            // are equal, and one null against an instance is not.
            if ((object)left == null)
            {
                return ((object)right == null);
            }

            return left.Equals(right);
        }

        public static Boolean operator !=(OpDeviceOrderNumberData left, OpDeviceOrderNumberData right)
        {
            if ((object)left == null)
            {
                return ((object)right != null);
            }
            return !(left.Equals(right));
        }

        /// <summary>
        /// The hash uses the same id as Equals, so objects that are equal by id share a hash code.
        /// Changing IdData after the object is placed in a hash-based collection leaves it stored
        /// under the old hash.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return this.IdDeviceOrderNumberData.GetHashCode();
        }

        #endregion

        #region OpData Interface
        public long IdData
        {
            get { return this.IdDeviceOrderNumberData; }
            set { this.IdDeviceOrderNumberData = value; }
        }

        public int Index
        {
            get { return this.INDEX_NBR; }
            // The Index setter passes the old value, the new value and this object to
            // OpDataUtil.SetNewIndex and stores whatever it returns, whereas IndexNbr writes
            // INDEX_NBR directly.
            set { this.INDEX_NBR = OpDataUtil.SetNewIndex<OpDeviceOrderNumberData>(this.INDEX_NBR, value, this); }
        }
        #endregion OpData Interface

        #region NEW METHODS

        /// <summary>
        /// Create a copy of the current OpDeviceOrderNumberData.
        /// </summary>
        /// <param name="dataProvider">The provider to attach the copy of the OpDeviceOrderNumberData. If not provided the copy will not be attached to the provider.</param>
        /// <returns>The copy of the OpDeviceOrderNumberData.</returns>
        public object Clone(IDataProvider dataProvider = null)
        {
            OpDeviceOrderNumberData copy = new OpDeviceOrderNumberData();
            copy.IdData = IdData;
            copy.IdDeviceOrderNumber = IdDeviceOrderNumber;
            copy.IdDataType = IdDataType;
            // Goes through the Index setter, so the copied value passes through
            // OpDataUtil.SetNewIndex with the copy as the target instead of being written raw.
            copy.Index = Index;
            copy.Value = Value;

            if (dataProvider != null)
            {
                // With a provider, ConvertList wraps the copy again into a new instance whose
                // DataType is looked up; the object built above serves only as the row source.
                copy = OpDeviceOrderNumberData.ConvertList(new DB_DEVICE_ORDER_NUMBER_DATA[] { copy }, dataProvider)[0];
            }
            // OpState is declared on this class and not on the row, so the copy constructor used
            // by ConvertList cannot carry it; it is therefore assigned after the conversion.
            copy.OpState = this.OpState;

            return copy;
        }

        /// <summary>
        /// Assign all the referenced values in an depending on the passed provider.
        /// </summary>
        /// <param name="dataProvider">The DataProvider thate will provide the referenced Objects.</param>
        public void AssignReferences(IDataProvider dataProvider)
        {
            // A single-id lookup: whatever the provider returns is stored, and its id, or 0 for
            // null, is written to ID_DATA_TYPE.
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        #endregion NEW METHODS
    }
}
