/*
 * Wraps one hourly packet count for a trash device as a UI business object, holding serial number,
 * driver id, date, incoming flag and packet count. ConvertList copies each database row into a
 * wrapper. When asked, LoadNavigationProperties fetches the referenced transmission drivers in a
 * single provider call and attaches them. Identity, hashing and ordering rest on the serial number
 * alone, so rows for the same device on different hours or directions compare as equal.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    #region LORROTEC.Suite.UI.Business.Objects.DW.OpPacketTrashHourDevice

    [DataContract, Serializable]
    public class OpPacketTrashHourDevice : DB_PACKET_TRASH_HOUR_DEVICE, IComparable, IEquatable<OpPacketTrashHourDevice>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// SerialNbr is nullable and is the only field that Equals, GetHashCode and ToString look
        /// at.
        /// </summary>
        public long? SerialNbr { get { return base.SERIAL_NBR; } set { base.SERIAL_NBR = value; } }
        public int? IdTransmissionDriver { get { return base.ID_TRANSMISSION_DRIVER; } set { base.ID_TRANSMISSION_DRIVER = value; } }
        public DateTime Date { get { return base.DATE; } set { base.DATE = value; } }
        public bool IsIncoming { get { return base.IS_INCOMING; } set { base.IS_INCOMING = value; } }
        public int Packets { get { return base.PACKETS; } set { base.PACKETS = value; } }

        [DataMember]
        private OpTransmissionDriver _TransmissionDriver;
        /// <summary>
        /// Unlike OpPacketHourTransmissionDriver, which stores 0, assigning null here stores null
        /// in ID_TRANSMISSION_DRIVER, so HasValue becomes false. A driver writes its own id back.
        /// </summary>
        public OpTransmissionDriver TransmissionDriver { get { return _TransmissionDriver; } set { _TransmissionDriver = value; this.ID_TRANSMISSION_DRIVER = value == null ? null : (int?)(value.ID_TRANSMISSION_DRIVER); } }

        #endregion Properties

        #region Members

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Members

        #region Display Properties

        /// <summary>
        /// Returns an empty string until a driver is attached.
        /// </summary>
        public string DispTransmissionDriver { get { return this.TransmissionDriver == null ? "" : this.TransmissionDriver.ToString(); } }

        #endregion Display Properties

        #region Constructors

        public OpPacketTrashHourDevice() : base() { }
        public OpPacketTrashHourDevice(DB_PACKET_TRASH_HOUR_DEVICE clone) : base(clone) { }

        #endregion Constructors

        #region ToString

        public override string ToString()
        {
            // Serial 1234 gives "PacketTrashHourDevice [1234]"; a null serial gives empty
            // brackets.
            return "PacketTrashHourDevice [" + this.SerialNbr.ToString() + "]";
        }

        #endregion ToString

        #region ConvertList

        public static List<OpPacketTrashHourDevice> ConvertList(DB_PACKET_TRASH_HOUR_DEVICE[] db_objects, IDataProvider dataProvider) { return ConvertList(db_objects, dataProvider, true); }
        public static List<OpPacketTrashHourDevice> ConvertList(DB_PACKET_TRASH_HOUR_DEVICE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // db_objects must not be null. The two-argument overload always loads drivers.
            List<OpPacketTrashHourDevice> ret = new List<OpPacketTrashHourDevice>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpPacketTrashHourDevice(db_object)); });
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        #endregion ConvertList

        #region LoadNavigationProperties

        public static void LoadNavigationProperties(ref List<OpPacketTrashHourDevice> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Distinct non-null driver ids go to one provider call, and rows without a driver
                // id are left untouched. ToDictionary throws if the result holds two drivers with
                // the same id.
                Dictionary<int, OpTransmissionDriver> dict_transmissiondriver = dataProvider.GetTransmissionDriverDW(list.Where(l => l.ID_TRANSMISSION_DRIVER.HasValue).Select(l => l.ID_TRANSMISSION_DRIVER.Value).Distinct().ToArray()).ToDictionary(l => l.ID_TRANSMISSION_DRIVER);
                foreach (OpPacketTrashHourDevice item in list)
                {
                    if (item.ID_TRANSMISSION_DRIVER.HasValue) { item.TransmissionDriver = dict_transmissiondriver.TryGetValue(item.ID_TRANSMISSION_DRIVER.Value); }
                }
            }
        }

        #endregion LoadNavigationProperties

        #region LoadCustomData

        private static void LoadCustomData(ref List<OpPacketTrashHourDevice> list, IDataProvider dataProvider)
        {
        }

        #endregion LoadCustomData

        public int CompareTo(object obj)
        {
            if (obj is OpPacketTrashHourDevice)
            {
                // Ordering uses the ToString text, so serial 99 sorts after 1000 because '9'
                // follows '1'. Other types give 0.
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpPacketTrashHourDevice).ToString());
            }
            return 0;
        }

        #region Comparison

        public bool Equals(OpPacketTrashHourDevice other)
        {
            if (other == null) { return false; }
            // Two null serials count as equal. Date, direction and packets are ignored.
            return this.SerialNbr.Equals(other.SerialNbr);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpPacketTrashHourDevice)
            {
                return this.SerialNbr == ((OpPacketTrashHourDevice)obj).SerialNbr;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(OpPacketTrashHourDevice left, OpPacketTrashHourDevice right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                // Two null references are equal; null against a non-null is not.
                return Object.ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpPacketTrashHourDevice left, OpPacketTrashHourDevice right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return !Object.ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // A null serial hashes to 0, consistent with Equals.
            return this.SerialNbr.GetHashCode();
        }

        #endregion Comparison
    }
    #endregion LORROTEC.Suite.UI.Business.Objects.DW.OpPacketTrashHourDevice
}
