/*
 * Wraps one hourly trash packet count per transmission driver as a UI business object, with driver
 * id, date, incoming flag, packet count and transmission type. ConvertList copies each row into a
 * wrapper. When asked, LoadNavigationProperties fetches drivers and driver types, one provider
 * call each, and attaches them through setters that write the ids back into the base row.
 * Equality, hashing and ordering use the driver id alone, ignoring date, direction and type.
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
    #region LORROTEC.Suite.UI.Business.Objects.DW.OpPacketTrashHourTransmissionDriver

    [DataContract, Serializable]
    public class OpPacketTrashHourTransmissionDriver : DB_PACKET_TRASH_HOUR_TRANSMISSION_DRIVER, IComparable, IEquatable<OpPacketTrashHourTransmissionDriver>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// These wrap the base row fields, and IdTransmissionDriver is the identity for Equals,
        /// GetHashCode and ToString.
        /// </summary>
        public int? IdTransmissionDriver { get { return base.ID_TRANSMISSION_DRIVER; } set { base.ID_TRANSMISSION_DRIVER = value; } }
        public DateTime Date { get { return base.DATE; } set { base.DATE = value; } }
        public bool IsIncoming { get { return base.IS_INCOMING; } set { base.IS_INCOMING = value; } }
        public int Packets { get { return base.PACKETS; } set { base.PACKETS = value; } }
        public int? IdTransmissionType { get { return base.ID_TRANSMISSION_TYPE; } set { base.ID_TRANSMISSION_TYPE = value; } }

        /// <summary>
        /// Marked DataMember so the attached driver travels with the object under DataContract
        /// serialization, alongside OpState.
        /// </summary>
        [DataMember]
        private OpTransmissionDriver _TransmissionDriver;
        /// <summary>
        /// Null clears the driver id, so after a failed lookup HasValue is false.
        /// </summary>
        public OpTransmissionDriver TransmissionDriver { get { return _TransmissionDriver; } set { _TransmissionDriver = value; this.ID_TRANSMISSION_DRIVER = value == null ? (int?)null : value.ID_TRANSMISSION_DRIVER; } }
        [DataMember]
        private OpTransmissionDriverType _TransmissionDriverType;
        /// <summary>
        /// Null clears the type id, as the driver setter does.
        /// </summary>
        public OpTransmissionDriverType TransmissionDriverType { get { return _TransmissionDriverType; } set { _TransmissionDriverType = value; this.ID_TRANSMISSION_TYPE = value == null ? (int?)null : value.ID_TRANSMISSION_DRIVER_TYPE; } }

        #endregion Properties

        #region Members

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Members

        #region Display Properties

        /// <summary>
        /// Return empty strings while no driver or type is attached, for example after ConvertList
        /// with loadNavigationProperties false.
        /// </summary>
        public string DispTransmissionDriver { get { return this.TransmissionDriver == null ? "" : this.TransmissionDriver.ToString(); } }
        public string DispTransmissionType { get { return this.TransmissionDriverType == null ? "" : this.TransmissionDriverType.ToString(); } }

        #endregion Display Properties

        #region Constructors

        public OpPacketTrashHourTransmissionDriver() : base() { }
        public OpPacketTrashHourTransmissionDriver(DB_PACKET_TRASH_HOUR_TRANSMISSION_DRIVER clone) : base(clone) { }

        #endregion Constructors

        #region ToString

        public override string ToString()
        {
            // Driver id 8 gives "PacketTrashHourTransmissionDriver [8]"; a null id gives empty
            // brackets.
            return "PacketTrashHourTransmissionDriver [" + this.IdTransmissionDriver.ToString() + "]";
        }

        #endregion ToString

        #region ConvertList

        /// <summary>
        /// Two-argument shorthand that always loads drivers and types.
        /// </summary>
        public static List<OpPacketTrashHourTransmissionDriver> ConvertList(DB_PACKET_TRASH_HOUR_TRANSMISSION_DRIVER[] db_objects, IDataProvider dataProvider) { return ConvertList(db_objects, dataProvider, true); }
        public static List<OpPacketTrashHourTransmissionDriver> ConvertList(DB_PACKET_TRASH_HOUR_TRANSMISSION_DRIVER[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // db_objects must not be null. An empty array gives an empty list and no provider
            // calls.
            List<OpPacketTrashHourTransmissionDriver> ret = new List<OpPacketTrashHourTransmissionDriver>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpPacketTrashHourTransmissionDriver(db_object)); });
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            // Runs after the optional navigation step, regardless of the flag.
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        #endregion ConvertList

        #region LoadNavigationProperties

        public static void LoadNavigationProperties(ref List<OpPacketTrashHourTransmissionDriver> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Ids 3, 3, null, 9 become the request [3, 9]. The returned drivers are keyed by
                // their own id, and ToDictionary throws if two share one.
                Dictionary<int, OpTransmissionDriver> dict_transmissiondriver = dataProvider.GetTransmissionDriverDW(list.Where(l => l.ID_TRANSMISSION_DRIVER.HasValue).Select(l => l.ID_TRANSMISSION_DRIVER.Value).Distinct().ToArray()).ToDictionary(l => l.ID_TRANSMISSION_DRIVER);
                // Types are fetched the same way, from the distinct non-null ID_TRANSMISSION_TYPE
                // values.
                Dictionary<int, OpTransmissionDriverType> dict_transmissiondrivertype = dataProvider.GetTransmissionDriverType(list.Where(l => l.ID_TRANSMISSION_TYPE.HasValue).Select(l => l.ID_TRANSMISSION_TYPE.Value).Distinct().ToArray()).ToDictionary(l => l.ID_TRANSMISSION_DRIVER_TYPE);
                foreach (OpPacketTrashHourTransmissionDriver item in list)
                {
                    if (item.ID_TRANSMISSION_DRIVER.HasValue) { item.TransmissionDriver = dict_transmissiondriver.TryGetValue(item.ID_TRANSMISSION_DRIVER.Value); }
                    // Sets the type after the driver; a missing type entry nulls the type and clears
                    // its id.
                    if (item.ID_TRANSMISSION_TYPE.HasValue) { item.TransmissionDriverType = dict_transmissiondrivertype.TryGetValue(item.ID_TRANSMISSION_TYPE.Value); }
                }
            }
        }

        #endregion LoadNavigationProperties

        #region LoadCustomData

        private static void LoadCustomData(ref List<OpPacketTrashHourTransmissionDriver> list, IDataProvider dataProvider)
        {
        }

        #endregion LoadCustomData

        public int CompareTo(object obj)
        {
            if (obj is OpPacketTrashHourTransmissionDriver)
            {
                // Ordering compares ToString text, so id 10 sorts before id 2 because '1' precedes
                // '2'. Non-matching types give 0.
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpPacketTrashHourTransmissionDriver).ToString());
            }
            return 0;
        }

        #region Comparison

        public bool Equals(OpPacketTrashHourTransmissionDriver other)
        {
            if (other == null) { return false; }
            // Two null ids are equal under Nullable Equals. Date, direction, packets and type are
            // ignored.
            return this.IdTransmissionDriver.Equals(other.IdTransmissionDriver);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpPacketTrashHourTransmissionDriver)
            {
                return this.IdTransmissionDriver == ((OpPacketTrashHourTransmissionDriver)obj).IdTransmissionDriver;
            }

            // Other types fall back to the base class's Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpPacketTrashHourTransmissionDriver left, OpPacketTrashHourTransmissionDriver right)
        {
            // The reference checks keep the operator from recursing. Both null is equal; one null
            // is not.
            if (Object.ReferenceEquals(left, null))
            {
                return Object.ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpPacketTrashHourTransmissionDriver left, OpPacketTrashHourTransmissionDriver right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return !Object.ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // A null id hashes to 0, consistent with Equals.
            return this.IdTransmissionDriver.GetHashCode();
        }

        #endregion Comparison
    }
    #endregion LORROTEC.Suite.UI.Business.Objects.DW.OpPacketTrashHourTransmissionDriver
}
