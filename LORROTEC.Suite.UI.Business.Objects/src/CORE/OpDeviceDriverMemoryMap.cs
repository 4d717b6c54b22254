/*
 * Wraps a device driver memory map record with typed accessors for its own id, the owning driver's
 * id and a file name. It adds an OpState that is New for objects made in code and Loaded for those
 * copied from a record. Identity, hashing and the == operators use the map id only, and ordering
 * compares the ToString text built from that id.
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
    /// <summary>
    /// Business object of device driver memory map.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceDriverMemoryMap : DB_DEVICE_DRIVER_MEMORY_MAP, IComparable, IEquatable<OpDeviceDriverMemoryMap>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public int IdDeviceDriverMemoryMap { get { return ID_DEVICE_DRIVER_MEMORY_MAP; } set { ID_DEVICE_DRIVER_MEMORY_MAP = value; } }
        [XmlIgnore]
        public int IdDeviceDriver { get { return ID_DEVICE_DRIVER; } set { ID_DEVICE_DRIVER = value; } }
        [XmlIgnore]
        public string FileName { get { return FILE_NAME; } set { FILE_NAME = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpDeviceDriverMemoryMap()
        {
            OpState = OpChangeState.New;
        }

        public OpDeviceDriverMemoryMap(DB_DEVICE_DRIVER_MEMORY_MAP clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // Built from the map id alone, never from FileName.
            return "Device driver memory map [" + IdDeviceDriverMemoryMap + "]";
        }

        public int CompareTo(object obj)
        {
            // Ordering is textual: "Device driver memory map [100]" sorts before "Device driver
            // memory map [20]". Anything that is not a map gives 0.
            if (obj is OpDeviceDriverMemoryMap)
                return ToString() != null ? ToString().CompareTo((obj as OpDeviceDriverMemoryMap).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpDeviceDriverMemoryMap other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdDeviceDriverMemoryMap.Equals(other.IdDeviceDriverMemoryMap);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDeviceDriverMemoryMap)
                return Equals((obj as OpDeviceDriverMemoryMap));
            // Arguments of another type go to the inherited record's Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpDeviceDriverMemoryMap left, OpDeviceDriverMemoryMap right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpDeviceDriverMemoryMap left, OpDeviceDriverMemoryMap right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // IdDeviceDriverMemoryMap must stay fixed while the map is in a hash set or used as a
            // dictionary key, since the hash comes from it.
            return this.IdDeviceDriverMemoryMap.GetHashCode();
        }

        #endregion Methods
    }
}
