/*
 * Wraps a DB_DATA_ARCH_TRASH row as a business object. Its PascalCase properties read and write
 * the inherited uppercase fields. The DataType, Packet and DataArchTrashStatus properties hold the
 * related objects and keep their id fields in step. ConvertList turns an array of rows into
 * instances, batch-loads the related objects through LoadNavigationProperties with one provider
 * call per type, and then calls LoadCustomData. Equality, hashing and the == and != operators
 * depend on IdDataArchTrash alone, while ordering compares the ToString text; Clone copies the
 * field values and, when given a provider, runs the copy through ConvertList to attach related
 * objects.
 */
using System;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB.DAQ;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.Objects.DAQ
{
    /// <summary>
    /// The [DataMember] fields below, including the loaded related objects and OpState, travel with
    /// a serialized instance.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDataArchTrash : DB_DATA_ARCH_TRASH, IComparable, IEquatable<OpDataArchTrash>, IOpData, IOpChangeState, IOpDataProvider
    {
        [DataMember]
        private OpDataType _DataType;
        [DataMember]
        private OpPacket _Packet;
        [DataMember]
        private OpDataArchTrashStatus _DataArchTrashStatus;

        /// <summary>
        /// Like the other `new` properties below, it hides a same-named base member and reads and
        /// writes the inherited uppercase field, so both names share one value.
        /// </summary>
        public new long IdDataArchTrash
        {
            get { return base.ID_DATA_ARCH_TRASH; }
            set { base.ID_DATA_ARCH_TRASH = value; }
        }
        public new long SerialNbr
        {
            get { return base.SERIAL_NBR; }
            set { base.SERIAL_NBR = value; }
        }
        public new long IdDataType
        {
            get { return base.ID_DATA_TYPE; }
            set { base.ID_DATA_TYPE = value; }
        }
        public new int? IndexNbr
        {
            get { return base.INDEX_NBR; }
            set { base.INDEX_NBR = value; }
        }
        public new object Value
        {
            get { return base.VALUE; }
            set { base.VALUE = value; }
        }
        public new DateTime Time
        {
            get { return base.TIME; }
            set { base.TIME = value; }
        }
        public new long IdPacket
        {
            get { return base.ID_PACKET; }
            set { base.ID_PACKET = value; }
        }
        public new bool IsAction
        {
            get { return base.IS_ACTION; }
            set { base.IS_ACTION = value; }
        }
        public new bool IsAlarm
        {
            get { return base.IS_ALARM; }
            set { base.IS_ALARM = value; }
        }
        public new int? IdDataArchTrashStatus
        {
            get { return base.ID_DATA_ARCH_TRASH_STATUS; }
            set { base.ID_DATA_ARCH_TRASH_STATUS = value; }
        }

        /// <summary>
        /// Setting the object also rewrites ID_DATA_TYPE, so the id follows the object; assigning
        /// null stores 0 rather than keeping the old id.
        /// </summary>
        public OpDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
                base.ID_DATA_TYPE = (value == null ? 0 : value.ID_DATA_TYPE);
            }
        }

        public OpPacket Packet
        {
            get
            {
                return _Packet;
            }
            set
            {
                _Packet = value;
                base.ID_PACKET = (value == null ? 0 : value.ID_PACKET);
            }
        }

        /// <summary>
        /// Unlike DataType and Packet, the status id is nullable, so assigning null clears
        /// ID_DATA_ARCH_TRASH_STATUS to null instead of 0.
        /// </summary>
        public OpDataArchTrashStatus DataArchTrashStatus
        {
            get
            {
                return _DataArchTrashStatus;
            }
            set
            {
                _DataArchTrashStatus = value;
                base.ID_DATA_ARCH_TRASH_STATUS = (value == null ? new Nullable<int>() : value.ID_DATA_ARCH_TRASH_STATUS);
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Exposes the row id under a generic name; it is the same value as IdDataArchTrash, so
        /// setting either one changes ID_DATA_ARCH_TRASH.
        /// </summary>
        public long IdData { get { return this.IdDataArchTrash; } set { this.IdDataArchTrash = value; } }
        public Int32 Index { get; set; }

        public object ReferencedObject { get; set; }

        public OpDataArchTrash()
            : base()
        {
        }

        public OpDataArchTrash(DB_DATA_ARCH_TRASH clone) : base(clone) { }

        public override string ToString()
        {
            return "DataArchTrash [" + IdDataArchTrash + "]";
        }

        /// <summary>
        /// Convenience overload that always loads navigation properties.
        /// </summary>
        public static List<OpDataArchTrash> ConvertList(DB_DATA_ARCH_TRASH[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// db_objects must not be null, since its Length is read first. Each row is wrapped through
        /// the copy constructor. Related objects are attached only when requested, while
        /// LoadCustomData runs either way. An empty array gives an empty list.
        /// </summary>
        public static List<OpDataArchTrash> ConvertList(DB_DATA_ARCH_TRASH[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            var ret = new List<OpDataArchTrash>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpDataArchTrash(db_object)));

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);

            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        /// <summary>
        /// Metodo da utilizzare solo con caricamenti multipli
        /// (utilizzo per caricamenti singoli eccessivamente onerosi in termini di prestazioni e di complessità del codice)
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpDataArchTrash> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // One provider call per related type fetches the distinct ids of the whole list at
                // once and indexes the results by id. For example, 100 rows that share 3 data
                // types cost one lookup for 3 ids instead of 100 lookups.
                var objects__DataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);
                var objects__Packet = dataProvider.GetPacket(list.Select(l => l.ID_PACKET).Distinct().ToArray()).ToDictionary(l => l.ID_PACKET);
                // Rows without a status id are left out of the request, so a list with no status
                // ids asks for an empty id set.
                var objects__DataArchTrashStatus = dataProvider.GetDataArchTrashStatus(list.Where(l => l.ID_DATA_ARCH_TRASH_STATUS.HasValue).Select(l => l.ID_DATA_ARCH_TRASH_STATUS.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_ARCH_TRASH_STATUS);

                foreach (var obj in list)
                {
                    // Assigning through the properties rather than the private fields also writes
                    // each id field back from the object the lookup returns.
                    obj.DataType = objects__DataType.TryGetValue(obj.ID_DATA_TYPE);
                    obj.Packet = objects__Packet.TryGetValue(obj.ID_PACKET);
                    // A row with no status id keeps whatever DataArchTrashStatus it already had;
                    // it is not reset.
                    if (obj.ID_DATA_ARCH_TRASH_STATUS.HasValue)
                        obj.DataArchTrashStatus = objects__DataArchTrashStatus.TryGetValue(obj.ID_DATA_ARCH_TRASH_STATUS.Value);
                }
            }
        }

        private static void LoadCustomData(ref List<OpDataArchTrash> list, IDataProvider dataProvider)
        {
        }

        //
        // Confronto
        //
        #region IComparable
        public int CompareTo(object obj)
        {
            // Confronto di due DataArchTrash
            if (obj is OpDataArchTrash)
            {
                // Ordering is textual on "DataArchTrash [id]", not numeric. Id 10 gives
                // "DataArchTrash [10]", which sorts before "DataArchTrash [9]" because '1'
                // precedes '9'. Any argument that is not an OpDataArchTrash, including null,
                // compares as 0.
                return (this.ToString() == null) ? 0 : this.ToString().CompareTo((obj as OpDataArchTrash).ToString());
            }
            return 0;
        }
        #endregion

        #region IEquatable
        public bool Equals(OpDataArchTrash other)
        {
            if (other == null)
                return false;
            // Identity is the row id alone, so two new objects both still at id 0 count as equal
            // even if every other field differs.
            return this.IdDataArchTrash.Equals(other.IdDataArchTrash);
        }
        #endregion

        #region Override
        // If you override Equals for a specific type, you must also override GetHashCode.
        public override bool Equals(object obj)
        {
            // Any other type, including null, falls back to the base class's Equals.
            if (obj is OpDataArchTrash)
                return (this.IdDataArchTrash == (obj as OpDataArchTrash).IdDataArchTrash);
            else
                return base.Equals(obj);
        }

        // == operator
        public static bool operator ==(OpDataArchTrash left, OpDataArchTrash right)
        {
            // Two nulls are equal and a single null is not; otherwise Equals(OpDataArchTrash)
            // decides by id.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right); // Uses IEquatable<DataArchTrash>
        }

        // != operator
        public static bool operator !=(OpDataArchTrash left, OpDataArchTrash right)
        {
            if (object.ReferenceEquals(left, null))
                return !object.ReferenceEquals(right, null);
            return !left.Equals(right); // Uses IEquatable<DataArchTrash> but need to negate it
        }

        public override Int32 GetHashCode()
        {
            // Hashes the same id that Equals compares, so equal objects land in the same hash
            // bucket, as dictionaries and sets of these objects require.
            return this.IdDataArchTrash.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Unlike LoadNavigationProperties, this resolves only DataType, with a single provider
        /// call; Packet and DataArchTrashStatus stay as they are.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        /// <summary>
        /// With a null provider the result carries the plain field values and no related objects;
        /// otherwise it is rebuilt through ConvertList to attach DataType, Packet and status.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpDataArchTrash tb = new OpDataArchTrash();
            // Through IdData this sets IdDataArchTrash, so the copy equals the original under
            // Equals and ==.
            tb.IdData = this.IdData;
            tb.SerialNbr = this.SerialNbr;
            tb.IdDataType = this.IdDataType;
            tb.IndexNbr = this.IndexNbr;
            tb.Value = this.Value;
            tb.Time = this.Time;
            tb.IdPacket = this.IdPacket;
            tb.IsAction = this.IsAction;
            tb.IsAlarm = this.IsAlarm;
            tb.IdDataArchTrashStatus = this.IdDataArchTrashStatus;
            tb.ReferencedObject = this.ReferencedObject;
            if (dataProvider != null)
                tb = ConvertList(new[] { tb }, dataProvider)[0];

            // OpState and ReferencedObject are declared on this class, not on the row type, and
            // the instance ConvertList creates starts without them, so both are assigned after the
            // rebuild.
            tb.OpState = this.OpState;
            tb.ReferencedObject = this.ReferencedObject;
            return tb;
        }
    }
}
