/*
 * Wraps one indexed, typed value that belongs to a meter type, and links it to its OpMeterType and
 * its OpDataType. It has the same shape as the meter type class data object, with two differences.
 * Writes to Value and Index pass through OpDataUtil helpers together with this object, while
 * IndexNbr writes INDEX_NBR directly. ConvertList also takes no transaction, isolation or timeout
 * options. Equality, hashing and sort text all come from IdMeterTypeData, and the OpState property
 * has no DataMember attribute, so data-contract serialization does not carry it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpMeterTypeData : DB_METER_TYPE_DATA, IComparable, IEquatable<OpMeterTypeData>, IOpData, IOpChangeState, IOpDataProvider
    {
        /// <summary>
        /// Navigation objects are kept next to ID_METER_TYPE and ID_DATA_TYPE; their setters keep
        /// each pair in step.
        /// </summary>
        [DataMember]
        private OpMeterType _MeterType;
        [DataMember]
        private OpDataType _DataType;

        #region Properties
        public Int64 IdMeterTypeData
        {
            get { return ID_METER_TYPE_DATA; }
            set { ID_METER_TYPE_DATA = value; }
        }

        public Int32 IdMeterType
        {
            get { return ID_METER_TYPE; }
            set { ID_METER_TYPE = value; }
        }

        public Int64 IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }

        public Int32 IndexNbr
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = value; }
        }

        public object Value
        {
            get { return VALUE; }
            // The old value, the new value and this object are all passed to
            // OpDataUtil.SetNewValue, and whatever it returns is stored as VALUE.
            set { VALUE = OpDataUtil.SetNewValue<object, OpMeterTypeData>(VALUE, value, this); }
        }


        public OpMeterType MeterType
        {
            get { return _MeterType; }
            set
            {
                _MeterType = value;
                // A null meter type resets the id to 0.
                ID_METER_TYPE = (value == null) ? 0 : value.ID_METER_TYPE;
            }
        }

        public OpDataType DataType
        {
            get { return _DataType; }
            set
            {
                _DataType = value;
                // A null data type resets ID_DATA_TYPE to 0.
                ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE;
            }
        }

        /// <summary>
        /// IOpData interface property
        /// </summary>
        public long IdData
        {
            get { return IdMeterTypeData; }
            set { IdMeterTypeData = value; }
        }

        /// <summary>
        /// IOpData interface property
        /// </summary>
        public int Index
        {
            get { return INDEX_NBR; }
            // Index goes through OpDataUtil.SetNewIndex with the old and new index, whereas
            // IndexNbr writes INDEX_NBR with no helper.
            set { INDEX_NBR = OpDataUtil.SetNewIndex<OpMeterTypeData>(INDEX_NBR, value, this); }
        }

        /// <summary>
        /// Property indicating the object state
        /// </summary>
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// An untyped slot that nothing in this class sets or reads.
        /// </summary>
        public object ReferencedObject { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        /// Creates new OpMeterTypData
        /// </summary>
        public OpMeterTypeData()
            : base()
        {

            OpState = OpChangeState.New;
        }

        /// <summary>
        /// Creates new OpMeterTypData based on DataObject
        /// </summary>
        /// <param name="clone">Data Object</param>
        public OpMeterTypeData(DB_METER_TYPE_DATA clone)
            : base(clone)
        {
            // Objects built from an existing row are marked Loaded; the default constructor marks
            // them New.
            OpState = OpChangeState.Loaded;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>String value os current object</returns>
        public override String ToString()
        {
            // Produces text such as "MeterTypeData [12]", which CompareTo compares as strings.
            return "MeterTypeData [" + IdMeterTypeData + "]";
        }

        /// <summary>
        /// Converts an array of DB objects to a generic list of OpMeterTypData objects
        /// </summary>
        /// <param name="db_objects">DB Objects array</param>
        /// <returns>Generic list of OpMeterTypData objects</returns>
        public static List<OpMeterTypeData> ConvertList(DB_METER_TYPE_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpMeterTypeData> ConvertList(DB_METER_TYPE_DATA[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties)
        {
            List<OpMeterTypeData> ret = new List<OpMeterTypeData>(db_objects.Length);
            // Each row is copied into a new Loaded wrapper before any lookups run.
            db_objects.ToList().ForEach(delegate(DB_METER_TYPE_DATA db_object)
            {
                ret.Add(new OpMeterTypeData(db_object));
            });
            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider);
            // The custom-data step runs every time, because this overload has no flag for skipping
            // it.
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpMeterTypeData> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Meter types are fetched once for the distinct ids in the list. ToDictionary
                // fails if the provider returns the same id twice.
                var MeterType = dataProvider.GetMeterType(list.Select(l => l.ID_METER_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_METER_TYPE);
                // This GetDataType call passes only the ids and leaves all other arguments to the
                // provider's defaults.
                var DataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);

                foreach (var item in list)
                {
                    item.MeterType = MeterType.TryGetValue(item.ID_METER_TYPE);
                    item.DataType = DataType.TryGetValue(item.ID_DATA_TYPE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpMeterTypeData> list, IDataProvider dataProvider)
        {
        }

        /// <summary>
        /// Method to support object sorting
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Comparison result</returns>
        public int CompareTo(Object obj)
        {
            if (obj is OpMeterTypeData)
            {
                if (ToString() == null) return 0;
                // Ids are compared as text, so for example "MeterTypeData [12]" sorts before
                // "MeterTypeData [3]".
                return (ToString()).CompareTo(((OpMeterTypeData)obj).ToString());
            }
            return 0;
        }

        #endregion
        #region IEquatable impl

        public bool Equals(OpMeterTypeData other)
        {
            if (other == null)
                return false;
            // Equality means equal row ids, so unsaved objects that all have id 0 are equal to one
            // another.
            return this.IdMeterTypeData.Equals(other.IdMeterTypeData);
        }


        #region ICloneable impl

        public object Clone(IDataProvider dataProvider = null)
        {
            OpMeterTypeData clone = new OpMeterTypeData();
            clone.IdData = IdData;
            clone.IdMeterType = IdMeterType;
            clone.IdDataType = IdDataType;
            // The copy's Index and Value are set through the helper-backed setters, so copying
            // passes through OpDataUtil just as an edit would.
            clone.Index = Index;
            clone.Value = Value;
            if (dataProvider != null)
                clone = ConvertList(new OpMeterTypeData[] { clone }, dataProvider)[0];
            // Setting OpState last makes the copy report the original's state, whether it would
            // otherwise say New or Loaded.
            clone.OpState = OpState;
            return clone;
        }
        #endregion
        #region IOpDataProvider impl

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Only the data type is looked up again; the meter type link is left unchanged.
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        #endregion
        public override bool Equals(Object obj)
        {
            if (obj is OpMeterTypeData)
                return IdMeterTypeData == ((OpMeterTypeData)obj).IdMeterTypeData;
            // Objects of other types are handed to the base class Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpMeterTypeData left, OpMeterTypeData right)
        {
            if (ReferenceEquals(left, null))
            {
                // Two nulls are equal; a null on the left and an object on the right are not.
                return ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpMeterTypeData left, OpMeterTypeData right)
        {
            if (ReferenceEquals(left, null))
            {
                return !ReferenceEquals(right, null);
            }
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // The hash uses the same id as Equals, which keeps hashed collections consistent with
            // equality.
            return this.IdMeterTypeData.GetHashCode();
        }
        #endregion
    }
}
