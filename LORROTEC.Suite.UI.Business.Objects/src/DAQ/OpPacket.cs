/*
 * Wraps a DB_PACKET row as a business object with a transmission driver, a transmission type, a
 * history list and a list of archived data. ConvertList wraps the rows and optionally batch-loads
 * driver and type through LoadNavigationProperties. It then always calls LoadCustomData, which
 * fetches history for every packet in one provider call and hands the entries to their packets,
 * either across the whole list or per ID_SERVER group. LastUpdate and PacketStatus read the
 * greatest history entry, so both are null while PacketHistory is empty. Equality and hashing use
 * IdPacket, while ordering and display use ADDRESS.
 */
using System;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB.DAQ;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using OpTransmissionDriver = LORROTEC.Suite.UI.Business.Objects.DW.OpTransmissionDriver;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.Objects.DAQ
{
    [Serializable]
    [DataContract]
    public class OpPacket : DB_PACKET, IComparable, IEquatable<OpPacket>, IOpChangeState
    {
        [DataMember]
        private OpTransmissionDriver _TransmissionDriver;
        [DataMember]
        private OpTransmissionType _TransmissionType;

        /// <summary>
        /// Like the other `new` properties, this reads and writes the inherited field, so either
        /// name changes the same value.
        /// </summary>
        public new long IdPacket
        {
            get { return base.ID_PACKET; }
            set { base.ID_PACKET = value; }
        }
        public new long SerialNbr
        {
            get { return base.SERIAL_NBR; }
            set { base.SERIAL_NBR = value; }
        }
        public new string Address
        {
            get { return base.ADDRESS; }
            set { base.ADDRESS = value; }
        }
        public new Int32 IdTransmissionDriver
        {
            get { return base.ID_TRANSMISSION_DRIVER; }
            set { base.ID_TRANSMISSION_DRIVER = value; }
        }
        public new bool IsIncoming
        {
            get { return base.IS_INCOMING; }
            set { base.IS_INCOMING = value; }
        }
        public new int IdTransmissionType
        {
            get { return base.ID_TRANSMISSION_TYPE; }
            set { base.ID_TRANSMISSION_TYPE = value; }
        }
        public new int TransmittedPackets
        {
            get { return base.TRANSMITTED_PACKETS; }
            set { base.TRANSMITTED_PACKETS = value; }
        }
        public new int Bytes
        {
            get { return base.BYTES; }
            set { base.BYTES = value; }
        }
        public new int TransmittedBytes
        {
            get { return base.TRANSMITTED_BYTES; }
            set { base.TRANSMITTED_BYTES = value; }
        }
        public new byte[] Body
        {
            get { return base.BODY; }
            set { base.BODY = value; }
        }

        /// <summary>
        /// Setting null stores 0 in ID_TRANSMISSION_DRIVER; otherwise the id comes from the object.
        /// TransmissionType below works the same way.
        /// </summary>
        public OpTransmissionDriver TransmissionDriver
        {
            get
            {
                return _TransmissionDriver;
            }
            set
            {
                _TransmissionDriver = value;
                base.ID_TRANSMISSION_DRIVER = (value == null ? 0 : value.ID_TRANSMISSION_DRIVER);
            }
        }

        public OpTransmissionType TransmissionType
        {
            get
            {
                return _TransmissionType;
            }
            set
            {
                _TransmissionType = value;
                base.ID_TRANSMISSION_TYPE = (value == null ? 0 : value.ID_TRANSMISSION_TYPE);
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Lista storicizzazione stati
        /// </summary>
        [DataMember]
        public List<OpPacketHistory> PacketHistory = new List<OpPacketHistory>();

        /// <summary>
        /// Lista dati dell'archivio associati
        /// </summary>
        [DataMember]
        public List<OpPacketDataArch> PacketData = new List<OpPacketDataArch>();

        /// <summary>
        /// This property and PacketStatus both take the greatest PacketHistory entry by the
        /// ordering that Max() finds on OpPacketHistory. Each call scans the whole list again.
        /// </summary>
        public DateTime? LastUpdate
        {
            get
            {
                return (this.PacketHistory.Count != 0) ? this.PacketHistory.Max().Time as DateTime? : null;
            }
        }

        public OpPacketStatus PacketStatus
        {
            get
            {
                // Reads the status from the same greatest entry that LastUpdate takes its time
                // from.
                return (this.PacketHistory.Count != 0) ? this.PacketHistory.Max().PacketStatus : null;
            }
        }

        /// <summary>
        /// Builds two uppercase hex digits per byte after a "0x" prefix. A body of bytes 0x0A and
        /// 0xFF gives "0x0AFF", and an empty body gives "0x". Body must be set, since the loop
        /// enumerates it.
        /// </summary>
        public String BodyHex
        {
            get
            {
                var returnValue = "";
                foreach (var b in this.Body)
                {
                    returnValue = returnValue + b.ToString("X2");
                }

                returnValue = "0x" + returnValue.ToUpper();

                return returnValue;
            }
        }

        public OpPacket() : base() { }

        public OpPacket(DB_PACKET clone) : base(clone) { }

        /// <summary>
        /// ADDRESS may be null, which CompareTo handles.
        /// </summary>
        public override string ToString()
        {
            return ADDRESS;
        }

        /// <summary>
        /// Loads navigation properties and fills history across the whole list, without the
        /// per-server path.
        /// </summary>
        public static List<OpPacket> ConvertList(DB_PACKET[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, false);
        }

        /// <summary>
        /// db_objects must not be null. LoadCustomData runs even when navigation loading is off, so
        /// history is always fetched here.
        /// </summary>
        public static List<OpPacket> ConvertList(DB_PACKET[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool useDBCollector = false)
        {
            var ret = new List<OpPacket>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpPacket(db_object)));

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);

            LoadCustomData(ref ret, dataProvider, useDBCollector);
            return ret;
        }

        /// <summary>
        /// Metodo da utilizzare solo con caricamenti multipli
        /// (utilizzo per caricamenti singoli eccessivamente onerosi in termini di prestazioni e di complessità del codice)
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpPacket> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Each related type is fetched once for the distinct ids of the whole list and
                // indexed by id. Both ids are non-nullable, so every packet gets both assignments
                // in the loop.
                var objects__TransmissionDriver = dataProvider.GetTransmissionDriver(list.Select(l => l.ID_TRANSMISSION_DRIVER).Distinct().ToArray()).ToDictionary(l => l.ID_TRANSMISSION_DRIVER);
                var objects__TransmissionType = dataProvider.GetTransmissionType(list.Select(l => l.ID_TRANSMISSION_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_TRANSMISSION_TYPE);

                foreach (var obj in list)
                {
                    obj.TransmissionDriver = objects__TransmissionDriver.TryGetValue(obj.ID_TRANSMISSION_DRIVER);
                    obj.TransmissionType = objects__TransmissionType.TryGetValue(obj.ID_TRANSMISSION_TYPE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpPacket> list, IDataProvider dataProvider, bool useDBCollector = false)
        {
            if (list != null && list.Count > 0)
            {
                var ids = list.Select(l => l.IdPacket).ToList();
                // One call fetches the history of all listed packets. If the result is null or
                // empty, no packet's PacketHistory changes.
                var objects__PacketHistory = dataProvider.GetPacketHistoryFilter(true, false, null, ids.ToArray(), null, null, null, null, null, true, System.Data.IsolationLevel.Serializable, 0, useDBCollector); // Caricamento di tutta la storicizzazione
                if (objects__PacketHistory != null && objects__PacketHistory.Count > 0)
                {
                    // In this branch packet ids must be unique across the whole list, or
                    // ToDictionary throws ArgumentException.
                    if (!useDBCollector)
                    {
                        // Normale popolamento dei dati dai pacchetti caricati in memoria e i pacchetti caricati dal Data Layer
                        var packets = list.ToDictionary(l => l.IdPacket);
                        foreach (var o in objects__PacketHistory)
                        {
                            // Every history entry must belong to a listed packet, or the indexer
                            // throws KeyNotFoundException. Entries are appended to what
                            // PacketHistory already holds, so loading the same packet objects
                            // twice duplicates their history.
                            packets[o.IdPacket].PacketHistory.Add(o);
                        }
                    }
                    else
                    {
                        // Popolamento dei dati dati dai pacchetti caricati dal Data Layer dedicato per lo storico
                        // Dopo aver caricato i pacchetti della prima query, creiamo delle liste opportuune che avranno
                        // un filtro su ID_SERVER = 1, ...
                        // In questo modo mi posso associare i dati dello storico presenti nel Data Layer relativo a quel ID_SERVER
                        // con la lista di pacchetti di quel Data Layer (che avranno appunto quel ID_SERVER = 1)
                        foreach (var serverGroup in list.GroupBy(q => q.ID_SERVER))
                        {
                            // Ids only need to be unique within one ID_SERVER group. Packet 5 on
                            // server 1 and packet 5 on server 2 get separate dictionaries, and a
                            // history entry with ID_SERVER 2 and IdPacket 5 goes only to the
                            // second.
                            var packets = serverGroup.ToDictionary(l => l.IdPacket);
                            foreach (var o in objects__PacketHistory.Where(q => q.ID_SERVER == serverGroup.Key))
                            {
                                packets[o.IdPacket].PacketHistory.Add(o);
                            }
                        }
                    }
                }
            }
        }

        #region IComparable
        public int CompareTo(object obj)
        {
            // Confronto due pacchetti
            if (obj is OpPacket)
            {
                // Uses culture-aware comparison of addresses. A null address on this packet gives
                // 0, a null address on the other packet gives 1, and non-packet arguments give 0.
                return (this.ToString() == null) ? 0 : this.ToString().CompareTo((obj as OpPacket).ToString());
            }

            return 0;
        }
        #endregion

        #region IEquatable
        public bool Equals(OpPacket other)
        {
            if (other == null)
                return false;

            // Identity is IdPacket alone, so history, body and address play no part in equality.
            return this.IdPacket.Equals(other.IdPacket);
        }
        #endregion

        #region Override
        // If you override Equals for a specific type, you must also override GetHashCode.
        public override bool Equals(object obj)
        {
            // Non-packet arguments, including null, use the base class's Equals.
            if (obj is OpPacket)
                return (this.IdPacket == (obj as OpPacket).IdPacket);
            else
                return base.Equals(obj);
        }

        // == operator
        public static bool operator ==(OpPacket left, OpPacket right)
        {
            // Two nulls are equal and a single null is not; otherwise Equals(OpPacket) compares
            // ids.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);

            return left.Equals(right); // Uses IEquatable<Packet>
        }

        // != operator
        public static bool operator !=(OpPacket left, OpPacket right)
        {
            if (object.ReferenceEquals(left, null))
                return !object.ReferenceEquals(right, null);

            return !left.Equals(right); // Uses IEquatable<Packet> but need to negate it
        }

        public override Int32 GetHashCode()
        {
            // Hashes IdPacket to match Equals, so equal packets share a hash bucket.
            return this.IdPacket.GetHashCode();
        }
        #endregion
    }
}
