/*
 * Wraps a DB_CONNECTION record in an editable object that tracks its change state, resolves its
 * inbound and outbound transmission driver types, and compares by identifier. The constructors set
 * OpState to New or Loaded. After that, the scalar setters move it to Modified when a value really
 * changes. ConvertList builds objects from raw records, then optionally fills both driver type
 * references with one batched provider lookup, and then calls LoadCustomData. Equality and hashing
 * use Id alone, while ordering and display use Name.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.DAQ
{
    [Serializable]
    [DataContract]
    public class OpConnection : DB_CONNECTION, IComparable, IEquatable<OpConnection>, IReferenceType, IOpDescription, IOpChangeState
    {
        #region Accessors
        /// <summary>
        /// Unlike the other accessors, setting Id never touches OpState.
        /// </summary>
        public long Id
        {
            get { return ID; }
            set { ID = value; }
        }
        public Int32 IdConnection
        {
            get { return ID_CONNECTION; }
            // A change is flagged only when the value differs and the state is Loaded or Unknown,
            // so New and Modified stay as they are. Example: on a loaded object, 5 → 7 sets
            // Modified, and assigning 7 again does nothing.
            set { if (ID_CONNECTION != value) { ID_CONNECTION = value; if (OpState == OpChangeState.Loaded || OpState == OpChangeState.Unknown) OpState = OpChangeState.Modified; } }
        }
        public Int32 Order
        {
            get { return ORDER; }
            set { if (ORDER != value) { ORDER = value; if (OpState == OpChangeState.Loaded || OpState == OpChangeState.Unknown) OpState = OpChangeState.Modified; } }
        }
        public Int32 LinkTypeOut
        {
            get { return LINK_TYPE_OUT; }
            set { if (LINK_TYPE_OUT != value) { LINK_TYPE_OUT = value; if (OpState == OpChangeState.Loaded || OpState == OpChangeState.Unknown) OpState = OpChangeState.Modified; } }
        }
        public Int32 LinkTypeIn
        {
            get { return LINK_TYPE_IN; }
            set { if (LINK_TYPE_IN != value) { LINK_TYPE_IN = value; if (OpState == OpChangeState.Loaded || OpState == OpChangeState.Unknown) OpState = OpChangeState.Modified; } }
        }
        public Int32 RetryAttempt
        {
            get { return RETRY_ATTEMPT; }
            set { if (RETRY_ATTEMPT != value) { RETRY_ATTEMPT = value; if (OpState == OpChangeState.Loaded || OpState == OpChangeState.Unknown) OpState = OpChangeState.Modified; } }
        }
        public Int32 TimeAttempt
        {
            get { return TIME_ATTEMPT; }
            set { if (TIME_ATTEMPT != value) { TIME_ATTEMPT = value; if (OpState == OpChangeState.Loaded || OpState == OpChangeState.Unknown) OpState = OpChangeState.Modified; } }
        }
        public string Name
        {
            get { return NAME; }
            set { if (NAME != value) { NAME = value; if (OpState == OpChangeState.Loaded || OpState == OpChangeState.Unknown) OpState = OpChangeState.Modified; } }
        }

        [DataMember]
        private OpTransmissionDriverType _TransmissionDriverTypeIn;
        public OpTransmissionDriverType TransmissionDriverTypeIn
        {
            get { return _TransmissionDriverTypeIn; }
            // Assigning the type also writes LinkTypeIn through its tracked setter, and null
            // writes 0. Example: a loaded object with LINK_TYPE_IN 3 that receives the type with
            // id 3 stays Loaded, because the value is unchanged.
            set { _TransmissionDriverTypeIn = value; LinkTypeIn = value == null ? 0 : value.ID_TRANSMISSION_DRIVER_TYPE; }
        }
        [DataMember]
        private OpTransmissionDriverType _TransmissionDriverTypeOut;
        public OpTransmissionDriverType TransmissionDriverTypeOut
        {
            get { return _TransmissionDriverTypeOut; }
            // Mirrors TransmissionDriverTypeIn for the outbound side, writing LinkTypeOut and
            // possibly marking the object Modified.
            set { _TransmissionDriverTypeOut = value; LinkTypeOut = value == null ? 0 : value.ID_TRANSMISSION_DRIVER_TYPE; }
        }

        /// <summary>
        /// Serialized with the object, so the change state survives a data-contract round trip.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        public OpConnection()
            : base()
        {
            this.OpState = OpChangeState.New;
        }
        public OpConnection(DB_CONNECTION clone)
            : base(clone)
        {
            // Objects built from stored records start as Loaded, so later setter changes are
            // flagged as Modified.
            this.OpState = OpChangeState.Loaded;
        }

        /// <summary>
        /// Returns a <see cref="String"/> object that represents the current object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return GetDescription();
        }

        /// <summary>
        /// Clones all the DB_CONNECTION into a LORROTEC.Suite.UI.Business.Objects.DAQ.OpConnection list
        /// </summary>
        /// <param name="db_objects"></param>
        /// <param name="dataProvider"></param>
        /// <returns></returns>
        public static List<OpConnection> ConvertList(DB_CONNECTION[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Clones all the DB_CONNECTION into a LORROTEC.Suite.UI.Business.Objects.DAQ.OpConnection list
        /// </summary>
        /// <param name="db_objects"></param>
        /// <param name="dataProvider"></param>
        /// <param name="loadNavigationProperties"></param>
        /// <returns></returns>
        public static List<OpConnection> ConvertList(DB_CONNECTION[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // Reading Length means a null array throws here. The capacity matches the input, since
            // each record yields exactly one object.
            List<OpConnection> ret = new List<OpConnection>(db_objects.Length);
            db_objects.ToList().ForEach(db_object =>
            {
                ret.Add(new OpConnection(db_object));
            });
            // Navigation loading can be skipped, but LoadCustomData runs in both cases.
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        /// <summary>
        /// Loads properties from external sources (normalize database)
        /// </summary>
        /// <param name="list"></param>
        public static void LoadNavigationProperties(ref List<OpConnection> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Inbound and outbound ids are merged and deduplicated so the provider is queried
                // once. Example: in {1,2} and out {2,3} request [1,2,3]. ToDictionary throws if
                // the provider returns two types with the same id.
                var driverTyp_ht = dataProvider.GetTransmissionDriverType(list.Select(l => l.LINK_TYPE_IN).Concat(list.Select(l => l.LINK_TYPE_OUT)).Distinct().ToArray()).ToDictionary(l => l.ID_TRANSMISSION_DRIVER_TYPE);
                foreach (var c in list)
                {
                    // Assignment goes through the property setters, so a resolved type whose id
                    // equals the stored link id leaves OpState unchanged.
                    c.TransmissionDriverTypeIn = driverTyp_ht.TryGetValue(c.LINK_TYPE_IN);
                    c.TransmissionDriverTypeOut = driverTyp_ht.TryGetValue(c.LINK_TYPE_OUT);
                }
            }
        }

        private static void LoadCustomData(ref List<OpConnection> list, IDataProvider dataProvider)
        {
        }

        public int CompareTo(object obj)
        {
            // Ordering is by display text, which is Name. Any object that is not an OpConnection
            // compares as equal (0). String.CompareTo is culture-sensitive.
            if (obj is OpConnection)
                return this.ToString()?.CompareTo((obj as OpConnection).ToString()) ?? 0;
            return 0;
        }

        public bool Equals(OpConnection other)
        {
            if (other == null) return false;
            // Identity is Id only, so two instances with different names but the same Id are
            // equal.
            return this.Id.Equals(other.Id);
        }
        public override bool Equals(object obj)
        {
            // Non-OpConnection arguments fall back to the base class comparison.
            if (obj is OpConnection) return Id == ((OpConnection)obj).Id;
            else return base.Equals(obj);
        }
        public static bool operator ==(OpConnection left, OpConnection right)
        {
            // The casts to object keep the null checks from recursing into this operator.
            if (((object)left) == null) return ((object)right) == null;
            else return left.Equals(right);
        }
        public static bool operator !=(OpConnection left, OpConnection right)
        {
            if (((object)left) == null) return ((object)right) != null;
            else return !left.Equals(right);
        }
        public override int GetHashCode()
        {
            // Hashing on Id keeps hash-based collections consistent with Equals.
            return Id.GetHashCode();
        }

        #region IReferenceType

        public object GetReferenceKey()
        {
            // The reference key is IdConnection, not Id, so lookups through IReferenceType key on
            // a different field than equality does.
            return IdConnection;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return LORROTEC.Suite.Common.Enums.ReferenceType.OpConnection;
        }

        #endregion IReferenceType

        #region IOpDescription

        /// <summary>
        /// Get a string description of an instance of an object
        /// </summary>
        /// <param name="cultureInfo">Check Culture Info "en-En", "it-IT"</param>
        /// <returns>Return a string in the culture/language defined from the input parameter</returns>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            // The culture argument is ignored. A null name gives an empty string, so ToString and
            // CompareTo never see null.
            return NAME ?? string.Empty;
        }

        #endregion IOpDescription
    }
}
