/*
 * Wraps one hourly packet count for a trash address as a UI business object, holding address,
 * date, incoming flag and packet count. ConvertList copies each database row into a wrapper, then
 * runs the navigation and custom-data steps in that order. Identity, hashing, ordering and display
 * all use the address string alone, so rows for the same address on different hours or directions
 * compare as equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    #region LORROTEC.Suite.UI.Business.Objects.DW.OpPacketTrashHourAddress

    [DataContract, Serializable]
    public class OpPacketTrashHourAddress : DB_PACKET_TRASH_HOUR_ADDRESS, IComparable, IEquatable<OpPacketTrashHourAddress>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// Address is the identity used by Equals, GetHashCode, CompareTo and ToString.
        /// </summary>
        public string Address { get { return base.ADDRESS; } set { base.ADDRESS = value; } }
        public DateTime Date { get { return base.DATE; } set { base.DATE = value; } }
        public bool IsIncoming { get { return base.IS_INCOMING; } set { base.IS_INCOMING = value; } }
        public int Packets { get { return base.PACKETS; } set { base.PACKETS = value; } }

        #endregion Properties

        #region Members

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Members

        #region Constructors

        public OpPacketTrashHourAddress() : base() { }
        public OpPacketTrashHourAddress(DB_PACKET_TRASH_HOUR_ADDRESS clone) : base(clone) { }

        #endregion Constructors

        #region ToString

        public override string ToString()
        {
            // Returns the raw address, which may be null. CompareTo treats a null here as equal to
            // anything.
            return this.ADDRESS;
        }

        #endregion ToString

        #region ConvertList

        public static List<OpPacketTrashHourAddress> ConvertList(DB_PACKET_TRASH_HOUR_ADDRESS[] db_objects, IDataProvider dataProvider) { return ConvertList(db_objects, dataProvider, true); }
        public static List<OpPacketTrashHourAddress> ConvertList(DB_PACKET_TRASH_HOUR_ADDRESS[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // db_objects must not be null. An empty array gives an empty list.
            List<OpPacketTrashHourAddress> ret = new List<OpPacketTrashHourAddress>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpPacketTrashHourAddress(db_object)); });
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        #endregion ConvertList

        #region LoadNavigationProperties

        public static void LoadNavigationProperties(ref List<OpPacketTrashHourAddress> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                foreach (OpPacketTrashHourAddress item in list)
                {
                }
            }
        }

        #endregion LoadNavigationProperties

        #region LoadCustomData

        private static void LoadCustomData(ref List<OpPacketTrashHourAddress> list, IDataProvider dataProvider)
        {
        }

        #endregion LoadCustomData

        public int CompareTo(object obj)
        {
            if (obj is OpPacketTrashHourAddress)
            {
                // Ordering is a culture-sensitive String.CompareTo of the addresses. A non-null
                // address sorts after one whose address is null, and other object types compare as
                // 0.
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpPacketTrashHourAddress).ToString());
            }
            return 0;
        }

        #region Comparison

        public bool Equals(OpPacketTrashHourAddress other)
        {
            if (other == null) { return false; }
            // This is ordinal, case-sensitive string equality. It throws NullReferenceException if
            // this object's Address is null, while a null Address on other just gives false.
            return this.Address.Equals(other.Address);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpPacketTrashHourAddress)
            {
                // The string == operator used here tolerates null on either side, so two null
                // addresses count as equal.
                return this.Address == ((OpPacketTrashHourAddress)obj).Address;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(OpPacketTrashHourAddress left, OpPacketTrashHourAddress right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return Object.ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpPacketTrashHourAddress left, OpPacketTrashHourAddress right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return !Object.ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // A null Address makes this throw NullReferenceException, so such objects cannot be
            // used as keys in hash-based collections.
            return this.Address.GetHashCode();
        }

        #endregion Comparison
    }
    #endregion LORROTEC.Suite.UI.Business.Objects.DW.OpPacketTrashHourAddress
}
