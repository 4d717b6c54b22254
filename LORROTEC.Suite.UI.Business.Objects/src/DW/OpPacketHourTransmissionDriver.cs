/*
 * Wraps one hourly packet-count row for a transmission driver as a UI business object, holding
 * driver id, date, incoming flag, packet count and transmission type. ConvertList copies each
 * database row into a wrapper. When asked, it then calls LoadNavigationProperties, which fetches
 * the referenced drivers and driver types in one provider call each and attaches them. The
 * navigation setters write the attached object's id back into the base row fields, so the object
 * and the id stay in step. Equality, hashing and ordering all rest on the driver id alone, not on
 * date or direction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.DAQ;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    #region LORROTEC.Suite.UI.Business.Objects.DW.OpPacketHourTransmissionDriver

    [DataContract, Serializable]
    public class OpPacketHourTransmissionDriver : DB_PACKET_HOUR_TRANSMISSION_DRIVER, IComparable, IEquatable<OpPacketHourTransmissionDriver>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// These properties only read and write the base row fields and carry no DataMember of
        /// their own.
        /// </summary>
        public int? IdTransmissionDriver { get { return base.ID_TRANSMISSION_DRIVER; } set { base.ID_TRANSMISSION_DRIVER = value; } }
        public DateTime Date { get { return base.DATE; } set { base.DATE = value; } }
        public bool IsIncoming { get { return base.IS_INCOMING; } set { base.IS_INCOMING = value; } }
        public int Packets { get { return base.PACKETS; } set { base.PACKETS = value; } }
        public int? IdTransmissionType { get { return base.ID_TRANSMISSION_TYPE; } set { base.ID_TRANSMISSION_TYPE = value; } }

        [DataMember]
        private OpTransmissionDriver _TransmissionDriver;
        /// <summary>
        /// Assigning null writes 0, not null, into ID_TRANSMISSION_DRIVER, so HasValue stays true
        /// afterwards with value 0. A non-null driver overwrites the id with the driver's own id.
        /// </summary>
        public OpTransmissionDriver TransmissionDriver { get { return _TransmissionDriver; } set { _TransmissionDriver = value; this.ID_TRANSMISSION_DRIVER = value == null ? 0 : value.ID_TRANSMISSION_DRIVER; } }
        [DataMember]
        private OpTransmissionDriverType _TransmissionDriverType;
        /// <summary>
        /// Same pattern for the type: null stores 0 in ID_TRANSMISSION_TYPE, otherwise the type's
        /// ID_TRANSMISSION_DRIVER_TYPE is stored.
        /// </summary>
        public OpTransmissionDriverType TransmissionDriverType { get { return _TransmissionDriverType; } set { _TransmissionDriverType = value; this.ID_TRANSMISSION_TYPE = value == null ? 0 : value.ID_TRANSMISSION_DRIVER_TYPE; } }

        #endregion Properties

        #region Members

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Members

        #region Display Properties

        /// <summary>
        /// Falls back to an empty string when no driver is attached, for example after ConvertList
        /// ran with loadNavigationProperties false.
        /// </summary>
        public string DispTransmissionDriver { get { return this.TransmissionDriver == null ? "" : this.TransmissionDriver.ToString(); } }
        public string DispTransmissionType { get { return this.TransmissionDriverType == null ? "" : this.TransmissionDriverType.ToString(); } }

        #endregion Display Properties

        #region Constructors

        public OpPacketHourTransmissionDriver() : base() { }
        public OpPacketHourTransmissionDriver(DB_PACKET_HOUR_TRANSMISSION_DRIVER clone) : base(clone) { }

        #endregion Constructors

        #region ToString

        public override string ToString()
        {
            // A null id prints as empty brackets, "PacketHourTransmissionDriver []", since
            // Nullable ToString yields an empty string for no value.
            return "PacketHourTransmissionDriver [" + this.IdTransmissionDriver.ToString() + "]";
        }

        #endregion ToString

        #region ConvertList

        /// <summary>
        /// Shorthand that always loads navigation properties.
        /// </summary>
        public static List<OpPacketHourTransmissionDriver> ConvertList(DB_PACKET_HOUR_TRANSMISSION_DRIVER[] db_objects, IDataProvider dataProvider) { return ConvertList(db_objects, dataProvider, true); }
        public static List<OpPacketHourTransmissionDriver> ConvertList(DB_PACKET_HOUR_TRANSMISSION_DRIVER[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // db_objects must not be null, since its Length sizes the list. An empty array yields
            // an empty list, and LoadNavigationProperties then returns without calling the
            // provider.
            List<OpPacketHourTransmissionDriver> ret = new List<OpPacketHourTransmissionDriver>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpPacketHourTransmissionDriver(db_object)); });
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            // Runs whether or not navigation properties were loaded.
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        #endregion ConvertList

        #region LoadNavigationProperties

        public static void LoadNavigationProperties(ref List<OpPacketHourTransmissionDriver> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Gathers distinct non-null driver ids and fetches them in one call; for example
                // 5, 5, null, 7 becomes the request [5, 7]. ToDictionary throws if the provider
                // returns two drivers with the same id.
                Dictionary<int, OpTransmissionDriver> dict_transmissiondriver = dataProvider.GetTransmissionDriverDW(list.Where(l => l.ID_TRANSMISSION_DRIVER.HasValue).Select(l => l.ID_TRANSMISSION_DRIVER.Value).Distinct().ToArray()).ToDictionary(l => l.ID_TRANSMISSION_DRIVER);
                Dictionary<int, OpTransmissionDriverType> dict_transmissiondrivertype = dataProvider.GetTransmissionDriverType(list.Where(l => l.ID_TRANSMISSION_TYPE.HasValue).Select(l => l.ID_TRANSMISSION_TYPE.Value).Distinct().ToArray()).ToDictionary(l => l.ID_TRANSMISSION_DRIVER_TYPE);
                foreach (OpPacketHourTransmissionDriver item in list)
                {
                    // Each item is updated in place. The setter then rewrites
                    // ID_TRANSMISSION_DRIVER from the assigned object, or to 0 if it is null.
                    if (item.ID_TRANSMISSION_DRIVER.HasValue) { item.TransmissionDriver = dict_transmissiondriver.TryGetValue(item.ID_TRANSMISSION_DRIVER.Value); }
                    if (item.ID_TRANSMISSION_TYPE.HasValue) { item.TransmissionDriverType = dict_transmissiondrivertype.TryGetValue(item.ID_TRANSMISSION_TYPE.Value); }
                }
            }
        }

        #endregion LoadNavigationProperties

        #region LoadCustomData

        private static void LoadCustomData(ref List<OpPacketHourTransmissionDriver> list, IDataProvider dataProvider)
        {
        }

        #endregion LoadCustomData

        public int CompareTo(object obj)
        {
            if (obj is OpPacketHourTransmissionDriver)
            {
                // Orders by ToString text, which compares ids as strings: "[12]" sorts before
                // "[3]" because '1' precedes '3'. An object of any other type compares as 0.
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpPacketHourTransmissionDriver).ToString());
            }
            return 0;
        }

        #region Comparison

        public bool Equals(OpPacketHourTransmissionDriver other)
        {
            if (other == null) { return false; }
            // Two null ids count as equal under Nullable Equals. Date, direction and packets are
            // ignored.
            return this.IdTransmissionDriver.Equals(other.IdTransmissionDriver);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpPacketHourTransmissionDriver)
            {
                return this.IdTransmissionDriver == ((OpPacketHourTransmissionDriver)obj).IdTransmissionDriver;
            }

            // Non-matching types fall through to the base class comparison.
            return base.Equals(obj);
        }

        public static bool operator ==(OpPacketHourTransmissionDriver left, OpPacketHourTransmissionDriver right)
        {
            // The reference checks avoid recursing into this operator. Two nulls are equal; a null
            // and a non-null are not.
            if (Object.ReferenceEquals(left, null))
            {
                return Object.ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpPacketHourTransmissionDriver left, OpPacketHourTransmissionDriver right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return !Object.ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // A null id hashes to 0, consistent with Equals, which also looks only at the id.
            return this.IdTransmissionDriver.GetHashCode();
        }

        #endregion Comparison
    }
    #endregion LORROTEC.Suite.UI.Business.Objects.DW.OpPacketHourTransmissionDriver
}
