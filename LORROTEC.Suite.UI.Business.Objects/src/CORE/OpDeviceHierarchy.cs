/*
 * Wraps a device-hierarchy row, which links a parent device, a slot type and number, optional in
 * and out protocols and an optional child device, in a business object. Each reference property
 * keeps its id column in step when assigned. ConvertList wraps raw rows, marks them Loaded and can
 * resolve all references in one batched pass. AssignReferences resolves a single object's
 * references instead. Equality and hashing go by IdDeviceHierarchy, and ordering goes by the
 * ToString text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Transactions;
using System.Diagnostics.CodeAnalysis;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Protocol", Justification = "Following SQL database")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("SerialNbrParent:{SerialNbrParent}; IdSlotType:{IdSlotType}; SlotNbr:{SlotNbr}; IdProtocolIn:{IdProtocolIn}; IdProtocolOut:{IdProtocolOut}; SerialNbr:{SerialNbr}; OpState:{OpState}")]
	[System.Runtime.Serialization.DataContract]
	public class OpDeviceHierarchy : DB_DEVICE_HIERARCHY, IOpChangeState, IComparable
	{
		/// <summary>
		/// Cached reference objects sit behind the id columns; they are DataMember fields, so
		/// data-contract serialization carries them along with OpState.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		private OpDevice _DeviceParent = null;
		[System.Runtime.Serialization.DataMember]
		private OpSlotType _SlotType = null;
		[System.Runtime.Serialization.DataMember]
		private OpProtocol _ProtocolIn = null;
		[System.Runtime.Serialization.DataMember]
		private OpProtocol _ProtocolOut = null;
		[System.Runtime.Serialization.DataMember]
		private OpDevice _Device = null;

		#region Properties
		/// <summary>
		/// These wrappers read and write the inherited column fields directly and are XmlIgnore, so
		/// assigning an id here does not update or clear the matching cached reference object.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public Int64 IdDeviceHierarchy { get { return ID_DEVICE_HIERARCHY; } set { ID_DEVICE_HIERARCHY = value; } }				//	PK    NOT NULL int                   
		[System.Xml.Serialization.XmlIgnore]
		public Int64 SerialNbrParent { get { return SERIAL_NBR_PARENT; } set { SERIAL_NBR_PARENT = value; } }			//	FK    NOT NULL bigint                
		[System.Xml.Serialization.XmlIgnore]
		public int IdSlotType { get { return ID_SLOT_TYPE; } set { ID_SLOT_TYPE = value; } }							//	FK    NOT NULL int                   
		[System.Xml.Serialization.XmlIgnore]
		public int SlotNbr { get { return SLOT_NBR; } set { SLOT_NBR = value; } }								//	    NOT NULL int                   
		[System.Xml.Serialization.XmlIgnore]
		public int? IdProtocolIn { get { return ID_PROTOCOL_IN; } set { ID_PROTOCOL_IN = value; } }						//	FK         NULL int                   
		[System.Xml.Serialization.XmlIgnore]
		public int? IdProtocolOut { get { return ID_PROTOCOL_OUT; } set { ID_PROTOCOL_OUT = value; } }						//	FK         NULL int                   
		[System.Xml.Serialization.XmlIgnore]
		public Int64? SerialNbr { get { return SERIAL_NBR; } set { SERIAL_NBR = value; } }							//	    NULL bigint                
		[System.Xml.Serialization.XmlIgnore]
		public bool IsActive { get { return IS_ACTIVE; } set { IS_ACTIVE = value; } }							//	    NOT NULL bit                   
		[System.Xml.Serialization.XmlIgnore]
		public DateTime StartTime { get { return START_TIME; } set { START_TIME = value; } }							//	    NOT NULL datetime              
		[System.Xml.Serialization.XmlIgnore]
		public DateTime? EndTime { get { return END_TIME; } set { END_TIME = value; } }							//	    NULL datetime              

		public OpDevice DeviceParent
		{
			get { return _DeviceParent; }
			// A null parent stores 0 in the non-nullable SerialNbrParent column, while a null
			// child device or protocol stores null in its nullable column.
			set { _DeviceParent = value; this.SerialNbrParent = value == null ? 0 : value.SERIAL_NBR; }
		}
		[System.Xml.Serialization.XmlIgnore]
		public OpSlotType SlotType
		{
			get { return _SlotType; }
			set { _SlotType = value; this.IdSlotType = value == null ? 0 : value.ID_SLOT_TYPE; }
		}
		[System.Xml.Serialization.XmlIgnore]
		public OpProtocol ProtocolIn
		{
			get { return _ProtocolIn; }
			set { _ProtocolIn = value; this.IdProtocolIn = value == null ? (int?)null : value.ID_PROTOCOL; }
		}
		[System.Xml.Serialization.XmlIgnore]
		public OpProtocol ProtocolOut
		{
			get { return _ProtocolOut; }
			set { _ProtocolOut = value; this.IdProtocolOut = value == null ? (int?)null : value.ID_PROTOCOL; }
		}
		public OpDevice Device
		{
			get { return _Device; }
			set { _Device = value; this.SerialNbr = value == null ? (Int64?)null : value.SERIAL_NBR; }
		}

		[System.Runtime.Serialization.DataMember]
		public OpChangeState OpState { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// A fresh instance starts as New so persistence logic can tell it apart from rows read
		/// from storage.
		/// </summary>
		public OpDeviceHierarchy()
			: base()
		{
			this.OpState = OpChangeState.New;
		}

		/// <summary>
		/// Wrapping an existing row marks the object Loaded rather than New.
		/// </summary>
		public OpDeviceHierarchy(DB_DEVICE_HIERARCHY clone)
			: base(clone)
		{
			this.OpState = OpChangeState.Loaded;
		}

		#endregion

		public override string ToString()
		{
			return "DeviceHierarchy [" + this.IdDeviceHierarchy.ToString() + "]";
		}

		#region Static Methods
		
		/// <summary>
		/// This overload always resolves navigation properties.
		/// </summary>
		public static List<OpDeviceHierarchy> ConvertList(DB_DEVICE_HIERARCHY[] list, IDataProvider dataProvider)
		{
			return ConvertList(list, dataProvider, true);
		}

		public static List<OpDeviceHierarchy> ConvertList(DB_DEVICE_HIERARCHY[] list, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			// Each row is wrapped through the copying constructor, so every result starts in the
			// Loaded state.
			List<OpDeviceHierarchy> ret = new List<OpDeviceHierarchy>(list.Length);
			foreach (DB_DEVICE_HIERARCHY entry in list)
			{
				OpDeviceHierarchy obj = new OpDeviceHierarchy(entry);
				ret.Add(obj);
			}
			if (loadNavigationProperties)
			{
				LoadNavigationProperties(ref ret, dataProvider);
			}
			LoadCustomData(ref ret, dataProvider);
			return ret;
		}

		/// <summary>
		/// References are resolved with one provider call per reference kind rather than one per
		/// row; for example, parents 5, 5 and 7 produce a single GetDevice call for [5, 7].
		/// </summary>
		public static void LoadNavigationProperties(ref List<OpDeviceHierarchy> list, IDataProvider dataProvider, bool queryDatabase = false)
		{
			if (list != null && list.Count > 0)
			{
                // ToDictionary throws if the provider returns two items with the same key, so each
                // lookup relies on the provider returning distinct entities.
                Dictionary<Int64, OpDevice> _DeviceParent_list = dataProvider.GetDevice(list.Select(l => l.SERIAL_NBR_PARENT).Distinct().ToArray(), queryDatabase, true, true).ToDictionary(l => l.SERIAL_NBR);
                Dictionary<int, OpSlotType> _SlotType_list = dataProvider.GetSlotType(list.Select(l => l.ID_SLOT_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_SLOT_TYPE);
                // Null protocol and child-serial columns are filtered out before the lookup,
                // because only nullable columns can be absent.
                Dictionary<int, OpProtocol> _ProtocolIn_list = dataProvider.GetProtocol((from l in list where l.ID_PROTOCOL_IN != null select l.ID_PROTOCOL_IN.Value).Distinct().ToArray()).ToDictionary(l => l.ID_PROTOCOL);
                Dictionary<int, OpProtocol> _ProtocolOut_list = dataProvider.GetProtocol((from l in list where l.ID_PROTOCOL_OUT != null select l.ID_PROTOCOL_OUT.Value).Distinct().ToArray()).ToDictionary(l => l.ID_PROTOCOL);
                Dictionary<Int64, OpDevice> _Device_list = dataProvider.GetDevice((from l in list where l.SERIAL_NBR != null select l.SERIAL_NBR.Value).Distinct().ToArray(), queryDatabase, true, true).ToDictionary(l => l.SERIAL_NBR);

				foreach (OpDeviceHierarchy entry in list)
				{
					entry.DeviceParent = _DeviceParent_list.TryGetValue(entry.SERIAL_NBR_PARENT);
					entry.SlotType = _SlotType_list.TryGetValue(entry.ID_SLOT_TYPE);
					// Rows with a null optional id are skipped, so any reference already set on
					// them is left untouched.
					if (entry.ID_PROTOCOL_IN != null) entry.ProtocolIn = _ProtocolIn_list.TryGetValue(entry.ID_PROTOCOL_IN.Value);
					if (entry.ID_PROTOCOL_OUT != null) entry.ProtocolOut = _ProtocolOut_list.TryGetValue(entry.ID_PROTOCOL_OUT.Value);
					if (entry.SERIAL_NBR != null) entry.Device = _Device_list.TryGetValue(entry.SERIAL_NBR.Value);
				}
			}
		}

		static void LoadCustomData(ref List<OpDeviceHierarchy> list, IDataProvider dataProvider)
		{

		}

		/// <summary>
		/// This resolves one object's references with separate provider calls. Only the
		/// child-device lookup receives queryDatabase; the parent-device lookup does not pass it.
		/// </summary>
		public void AssignReferences(IDataProvider dataProvider, bool queryDatabase = false)
		{
			DeviceParent = dataProvider.GetDevice(SERIAL_NBR_PARENT);
			SlotType = dataProvider.GetSlotType(ID_SLOT_TYPE);
			if (ID_PROTOCOL_IN != null) ProtocolIn = dataProvider.GetProtocol(ID_PROTOCOL_IN.Value);
			if (ID_PROTOCOL_OUT != null) ProtocolOut = dataProvider.GetProtocol(ID_PROTOCOL_OUT.Value);
			if (SERIAL_NBR != null) Device = dataProvider.GetDevice(SERIAL_NBR.Value, queryDatabase);
		}

	#endregion
        #region IComparable Members

        /// <summary>
        /// The comparison is a string comparison of "DeviceHierarchy [id]", not a numeric one, so
        /// id 10 sorts before id 9. Any object that is not an OpDeviceHierarchy, including null,
        /// compares as equal (0).
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDeviceHierarchy)
            {
                return this.ToString().CompareTo((obj as OpDeviceHierarchy).ToString());
            }
            return 0;
        }

        #endregion
        #region ICloneable Members

        /// <summary>
        /// Only the column values and OpState are copied. The id setters do not touch the cached
        /// reference fields, so the clone's DeviceParent, SlotType, protocols and Device are null
        /// until resolved again. OpState is set in the initializer, after the constructor sets New,
        /// so the copied value wins.
        /// </summary>
        public object Clone()
        {
            return new OpDeviceHierarchy()
            {
                IdDeviceHierarchy = this.IdDeviceHierarchy,
                SerialNbrParent = this.SerialNbrParent,
                IdSlotType = this.IdSlotType,
                SlotNbr = this.SlotNbr,
                IdProtocolIn = this.IdProtocolIn,
                IdProtocolOut = this.IdProtocolOut,
                SerialNbr = this.SerialNbr,
                IsActive = this.IsActive,
                StartTime = this.StartTime,
                EndTime = this.EndTime,
                OpState = this.OpState
            };
        }
        
        #endregion
		#region IEquatable
		/// <summary>
		/// Two unsaved objects (both with id 0) are equal only if they are the same instance. Saved
		/// objects are equal when their ids match. Other types fall back to the base comparison.
		/// </summary>
		public override bool Equals(object obj)
		{
			OpDeviceHierarchy other = obj as OpDeviceHierarchy;
			if (other != null)
				return IdDeviceHierarchy == other.IdDeviceHierarchy && (IdDeviceHierarchy != 0 || ReferenceEquals(this, other));

			return base.Equals(obj);
		}

		/// <summary>
		/// Both operators handle null on either side before calling Equals, so comparing with null
		/// never throws.
		/// </summary>
		public static bool operator == (OpDeviceHierarchy left, OpDeviceHierarchy right)
		{
			if (ReferenceEquals(left, null))
				return ReferenceEquals(right, null);

			return left.Equals(right);
		}

		public static bool operator != (OpDeviceHierarchy left, OpDeviceHierarchy right)
		{
			if (ReferenceEquals(left, null))
				return !ReferenceEquals(right, null);

			return !left.Equals(right);
		}

		/// <summary>
		/// The hash matches Equals because equal objects share an id. If IdDeviceHierarchy changes
		/// while the object is held in a hash-based collection, the object can no longer be found
		/// there.
		/// </summary>
		public override int GetHashCode()
		{
			return IdDeviceHierarchy.GetHashCode();
		}

		#endregion
	}
}
