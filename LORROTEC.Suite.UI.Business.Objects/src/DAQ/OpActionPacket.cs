/*
 * Wraps a stored action-packet row as a business object that links one action to an optional
 * packet. ConvertList builds one wrapper per row in input order, can fill each Packet from a
 * single batched provider query, and then calls LoadCustomData. Equality, hashing and both
 * operators use IdAction alone, while CompareTo orders by the ToString text.
 */
using LORROTEC.Suite.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.DAQ
{
    [Serializable]
    [DataContract()]
    public partial class OpActionPacket : LORROTEC.Suite.Data.DB.DAQ.DB_ACTION_PACKET, IComparable, IEquatable<OpActionPacket>, IOpChangeState
    {
        #region==========  LINKED CHILD FIELD  ==========
        /// <summary>
        /// Holds the loaded packet object, which the Packet setter keeps in step with ID_PACKET;
        /// assigning IdPacket directly leaves this field as it was.
        /// </summary>
        [DataMember] private OpPacket _Packet;
        #endregion
        
        #region========== LINKED CHILD PROPERTIES ==========
        /// <summary>
        /// Sole identity of the link: two packets bound to the same action compare Equal even if
        /// IdPacket differs.
        /// </summary>
        public long IdAction { get { return ID_ACTION; } set { ID_ACTION = value; } }
        public long? IdPacket { get { return ID_PACKET; } set { ID_PACKET = value; } }
        
        /// <summary>
        /// Setting null clears ID_PACKET to null, leaving the action without a packet.
        /// </summary>
        public OpPacket Packet { get { return _Packet; } set { _Packet = value; ID_PACKET = value == null ? (long?)null : value.ID_PACKET; } }
        #endregion

        /// <summary>
        /// Neither constructor assigns this, so it holds the enum default until a caller sets it.
        /// </summary>
        [DataMember]public OpChangeState OpState { get; set; }

        public OpActionPacket() : base() 
        {}

        public OpActionPacket(LORROTEC.Suite.Data.DB.DAQ.DB_ACTION_PACKET clone) : base(clone)
        {}

        #region==========  GENERIC METHODS  ==========

        public override string ToString(){
            // CompareTo compares this text, so it carries only the action id.
            return "ActionPacket [" + this.IdAction.ToString() + "]";
        }
        
        public static List<OpActionPacket> ConvertList(LORROTEC.Suite.Data.DB.DAQ.DB_ACTION_PACKET[] db_objects, IDataProvider dataProvider) 
        {
            // This shortcut always loads navigation properties, so each call asks the provider for
            // the packets.
            return ConvertList(db_objects, dataProvider, true);
        }
        
        public static List<OpActionPacket> ConvertList(LORROTEC.Suite.Data.DB.DAQ.DB_ACTION_PACKET[] db_objects, IDataProvider dataProvider, 
            bool loadNavigationProperties)
        {
            // A null array throws here on Length.
            List<OpActionPacket> ret = new List<OpActionPacket>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpActionPacket(db_object)));

            // With the flag false, Packet stays null even on rows whose ID_PACKET is set.
            if (loadNavigationProperties) { LoadNavigationProperties(ref ret, dataProvider); }
            
            // This call runs whatever the navigation flag is.
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

		public static void LoadNavigationProperties(ref List<OpActionPacket> list, IDataProvider dataProvider) 
        {
			if (list != null && list.Count > 0) {
                // Only non-null packet ids are queried, once each; actions without a packet are
                // left untouched in the loop.
                System.Collections.Generic.Dictionary<long, OpPacket> idPacketDict = dataProvider.GetPacket(list.Where(l => l.ID_PACKET != null).Select(l => l.ID_PACKET.Value).Distinct().ToArray()).ToDictionary(l => l.ID_PACKET);
				foreach (var d in list) {
                    // The Packet setter also rewrites ID_PACKET from the found packet's own id,
                    // and if the lookup yields null, ID_PACKET is cleared.
                    if (d.ID_PACKET != null)d.Packet = idPacketDict.TryGetValue<long, OpPacket>(d.ID_PACKET.Value);
                }
			}
        }
        
        static private void LoadCustomData(ref List<OpActionPacket> list, IDataProvider dataProvider) 
        {
        }

        /// <summary>
        /// Ordering is by "ActionPacket [id]" text, so 100 sorts before 20.
        /// </summary>
        public int CompareTo(object obj)
        {
            // Any argument that is not an OpActionPacket, including null, returns 0, so it ties in
            // a sort.
            if (obj is OpActionPacket)
            {
                if (ToString() != null) return ToString().CompareTo((obj as OpActionPacket).ToString());
                else return 0;
            }
            else return 0;
        }

        public bool Equals(OpActionPacket other) 
        {
            // A null argument is unequal; otherwise only the action ids are compared.
            if (other == null) return false;
            else return this.IdAction.Equals(other.IdAction);
        }

        #endregion

        public override bool Equals(object obj) 
        {
            // Any other type falls back to the base comparison.
            if (obj is OpActionPacket) 
                return IdAction == (obj as OpActionPacket).IdAction;

            else return base.Equals(obj);
        }

        public static bool operator == (OpActionPacket left, OpActionPacket right)
        {
            // The left operand is checked first so that Equals is never called on a null
            // reference; a null right operand reaches Equals, which returns false.
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);

            return left.Equals(right);
        }

        public static bool operator != (OpActionPacket left, OpActionPacket right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);

            return !left.Equals(right);
        }

        /// <summary>
        /// Consistent with Equals: the hash uses IdAction only, so entries for one action collide
        /// by design.
        /// </summary>
        public override int GetHashCode()
        {
            return IdAction.GetHashCode();
        }
    }
}
