/*
 * Wraps a database row of device driver memory map data, with readable property names over the
 * row's fields and links to its related memory map, data type and description objects. ConvertList
 * turns an array of rows into these objects and can fill those links in batch through the data
 * provider, one query per related type. Setting a link object also rewrites the matching id field,
 * so the two stay in step. Equality and hashing use the record id; sorting uses the name.
 */
using LORROTEC.Suite.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpDeviceDriverMemoryMapData : Data.DB.DB_DEVICE_DRIVER_MEMORY_MAP_DATA, IComparable, IEquatable<OpDeviceDriverMemoryMapData>, IOpChangeState
    {
        #region Data Members

        #endregion

        #region .Ctor

        public OpDeviceDriverMemoryMapData()
            : base()
        {
        }

        /// <summary>
        /// Builds the object from an existing row, which is how ConvertList wraps each database
        /// record.
        /// </summary>
        public OpDeviceDriverMemoryMapData(Data.DB.DB_DEVICE_DRIVER_MEMORY_MAP_DATA clone)
            : base(clone)
        {
        }

        #endregion

        #region Properties

        public long IdDeviceDriverMemoryMapData
        {
            get { return ID_DEVICE_DRIVER_MEMORY_MAP_DATA; }
            set { ID_DEVICE_DRIVER_MEMORY_MAP_DATA = value; }
        }
        public long? IdDdmmdParent
        {
            get { return ID_DDMMD_PARENT; }
            set { ID_DDMMD_PARENT = value; }
        }
        public int IdDeviceDriverMemoryMap
        {
            get { return ID_DEVICE_DRIVER_MEMORY_MAP; }
            set { ID_DEVICE_DRIVER_MEMORY_MAP = value; }
        }
        public int? IdOmb
        {
            get { return ID_OMB; }
            set { ID_OMB = value; }
        }
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }
        public long? IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }
        public int? IndexNbr
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = value; }
        }
        public bool IsRead
        {
            get { return IS_READ; }
            set { IS_READ = value; }
        }
        public bool IsWrite
        {
            get { return IS_WRITE; }
            set { IS_WRITE = value; }
        }
        public bool IsPutDataOmb
        {
            get { return IS_PUT_DATA_OMB; }
            set { IS_PUT_DATA_OMB = value; }
        }
        public long? IdDdmmdPutData
        {
            get { return ID_DDMMD_PUT_DATA; }
            set { ID_DDMMD_PUT_DATA = value; }
        }
        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }

        /// <summary>
        /// Marked as a data member so the linked object is serialized along with this one.
        /// </summary>
        [DataMember]
        private OpDeviceDriverMemoryMap _DeviceDriverMemoryMap;
        public OpDeviceDriverMemoryMap DeviceDriverMemoryMap
        {
            get { return _DeviceDriverMemoryMap; }
            // Storing null resets the required map id to 0 rather than keeping the old id, so the
            // id always matches the assigned object.
            set
            {
                _DeviceDriverMemoryMap = value;
                ID_DEVICE_DRIVER_MEMORY_MAP = value == null ? default(int) : value.ID_DEVICE_DRIVER_MEMORY_MAP;
            }
        }

        [DataMember]
        private OpDataType _DataType;
        public OpDataType DataType
        {
            get { return _DataType; }
            // Unlike the map link, the data type id is nullable, so assigning null clears the id
            // to null.
            set
            {
                _DataType = value;
                ID_DATA_TYPE = value == null ? default(long?) : value.ID_DATA_TYPE;
            }
        }

        [DataMember]
        private OpDescr _Descr;
        public OpDescr Descr
        {
            get { return _Descr; }
            set
            {
                _Descr = value;
                ID_DESCR = value == null ? default(long?) : value.ID_DESCR;
            }
        }
        #endregion

        #region IOpChangeState

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion

        #region Methods

        public override string ToString()
        {
            return NAME;
        }

        /// <summary>
        /// Same as the three-argument overload with navigation loading on.
        /// </summary>
        public static List<OpDeviceDriverMemoryMapData> ConvertList(Data.DB.DB_DEVICE_DRIVER_MEMORY_MAP_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// The array must not be null, since its length sizes the result list. Rows keep their
        /// input order, one object each.
        /// </summary>
        public static List<OpDeviceDriverMemoryMapData> ConvertList(Data.DB.DB_DEVICE_DRIVER_MEMORY_MAP_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpDeviceDriverMemoryMapData> ret = new List<OpDeviceDriverMemoryMapData>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpDeviceDriverMemoryMapData(db_object)));
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        /// <summary>
        /// A null or empty list returns at once without querying the provider. Otherwise each
        /// related table is queried once with the distinct ids, not once per row. For example,
        /// three rows pointing at maps 5, 5 and 7 ask for ids 5 and 7 only.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpDeviceDriverMemoryMapData> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                var dicDeviceDriverMemoryMap = dataProvider.GetDeviceDriverMemoryMap(list.Select(l => l.ID_DEVICE_DRIVER_MEMORY_MAP).Distinct().ToArray())
                   .ToDictionary(l => l.ID_DEVICE_DRIVER_MEMORY_MAP);
                // Rows with no data type id are left out of the query, so only real ids are
                // requested.
                var dicDataType = dataProvider.GetDataType(list.Where(l => l.ID_DATA_TYPE.HasValue).Select(l => l.ID_DATA_TYPE.Value).Distinct().ToArray())
                   .ToDictionary(l => l.ID_DATA_TYPE);
                var dicDescr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray())
                   .ToDictionary(l => l.ID_DESCR);
                foreach (OpDeviceDriverMemoryMapData obj in list)
                {
                    // Assigning through the property rather than the backing field also rewrites
                    // the id field from the found object.
                    obj.DeviceDriverMemoryMap = dicDeviceDriverMemoryMap.TryGetValue(obj.ID_DEVICE_DRIVER_MEMORY_MAP);
                    // When the optional id is null, the existing DataType is left as it is and not
                    // looked up.
                    if (obj.ID_DATA_TYPE.HasValue)
                    {
                        obj.DataType = dicDataType.TryGetValue(obj.ID_DATA_TYPE.Value);
                    }
                    if (obj.ID_DESCR.HasValue)
                    {
                        obj.Descr = dicDescr.TryGetValue(obj.ID_DESCR.Value);
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpDeviceDriverMemoryMapData> list, IDataProvider dataProvider)
        {
        }

        #endregion

        #region IComparable

        /// <summary>
        /// Orders by name through ToString. If this object's name is null, or the other value is
        /// not this type, the result is 0, meaning equal order. For example, names "Alpha" and
        /// "Beta" give a negative result.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDeviceDriverMemoryMapData)
            {
                return ToString()?.CompareTo((obj as OpDeviceDriverMemoryMapData).ToString()) ?? 0;
            }

            return 0;
        }

        #endregion

        #region IEquatable

        /// <summary>
        /// Only the record id is compared, so two objects whose id is still 0 count as equal
        /// whatever their other fields hold.
        /// </summary>
        public bool Equals(OpDeviceDriverMemoryMapData other)
        {
            if (other == null) return false;

            return IdDeviceDriverMemoryMapData.Equals(other.IdDeviceDriverMemoryMapData);
        }

        /// <summary>
        /// Values of any other type fall back to the base class's equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpDeviceDriverMemoryMapData)
                return IdDeviceDriverMemoryMapData == ((OpDeviceDriverMemoryMapData)obj).IdDeviceDriverMemoryMapData;
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Checks for null first so that comparing two null references gives true and a null left
        /// side never calls Equals.
        /// </summary>
        public static bool operator ==(OpDeviceDriverMemoryMapData left, OpDeviceDriverMemoryMapData right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);

            return left.Equals(right);
        }

        public static bool operator !=(OpDeviceDriverMemoryMapData left, OpDeviceDriverMemoryMapData right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);

            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal objects land in the same bucket in
        /// dictionaries and sets.
        /// </summary>
        public override int GetHashCode()
        {
            return IdDeviceDriverMemoryMapData.GetHashCode();
        }

        #endregion
    }
}
