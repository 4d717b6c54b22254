/*
 * Represents one packet history row as a business object whose id, packet, time and status id
 * properties write straight through to the DB_PACKET_HISTORY fields. Assigning PacketStatus keeps
 * the stored status id in step. OpState tells a newly built entry (New) from one made from a
 * database row (Loaded). Sorting follows Time, while equality and hashing follow IdPacketHistory
 * alone, so the two can disagree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB.DAQ;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.DAQ
{
    /// <summary>
    /// One status change of a packet (PACKET_HISTORY row); entries order by Time, so Max() is the latest.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpPacketHistory : DB_PACKET_HISTORY, IComparable, IEquatable<OpPacketHistory>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public long IdPacketHistory { get { return ID_PACKET_HISTORY; } set { ID_PACKET_HISTORY = value; } }
        [XmlIgnore]
        public long IdPacket { get { return ID_PACKET; } set { ID_PACKET = value; } }
        [XmlIgnore]
        public DateTime Time { get { return TIME; } set { TIME = value; } }
        [XmlIgnore]
        public int IdPacketStatus { get { return ID_PACKET_STATUS; } set { ID_PACKET_STATUS = value; } }

        /// <summary>
        /// The status object is serialized for data contracts through this field, while the public
        /// wrapper properties carry XmlIgnore and are skipped by XmlSerializer.
        /// </summary>
        [DataMember]
        private OpPacketStatus _PacketStatus;
        /// <summary>
        /// Assigning a status also sets ID_PACKET_STATUS (0 for null).
        /// </summary>
        [XmlIgnore]
        public OpPacketStatus PacketStatus { get { return _PacketStatus; } set { _PacketStatus = value; ID_PACKET_STATUS = (value == null) ? 0 : value.ID_PACKET_STATUS; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpPacketHistory()
        {
            OpState = OpChangeState.New;
        }

        public OpPacketHistory(DB_PACKET_HISTORY clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Packet history [" + IdPacketHistory + "]";
        }

        public int CompareTo(object obj)
        {
            // Two entries at the same Time compare as 0 even when their ids differ, and Equals is
            // false for them. A null or non-history argument also gives 0.
            if (obj is OpPacketHistory)
                return this.Time.CompareTo((obj as OpPacketHistory).Time);
            return 0;
        }

        public bool Equals(OpPacketHistory other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdPacketHistory.Equals(other.IdPacketHistory);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpPacketHistory)
                return Equals((obj as OpPacketHistory));
            return base.Equals(obj);
        }

        public static bool operator ==(OpPacketHistory left, OpPacketHistory right)
        {
            // Two null references are equal, and a null left side against a non-null right side is
            // not.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpPacketHistory left, OpPacketHistory right)
        {
            // Defined as the negation of ==, so the null rules above carry over.
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Hashing by the same id that Equals uses keeps equal entries in the same hash bucket.
            return this.IdPacketHistory.GetHashCode();
        }

        #endregion Methods
    }
}
