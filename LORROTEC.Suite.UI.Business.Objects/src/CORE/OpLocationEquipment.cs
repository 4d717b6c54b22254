/*
 * Wraps a location-equipment database row for UI code that needs to track edits, reach the linked
 * location, meter and device objects, and compare or copy the record. The id and time setters mark
 * the object Modified only when the value really changes, and setting a navigation object rewrites
 * its matching id through those setters, so the id and the object stay in step. ConvertList turns
 * raw rows into Loaded objects. It then resolves navigation objects with one provider call per
 * kind. Last, for rows with no end time, it links device, meter and location into each other's
 * current lists. Equality, hashing and the reference key all rest on IdLocationEquipment alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Globalization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
namespace LORROTEC.Suite.UI.Business.Objects.CORE {
	[Serializable()]
	[DataContract]
	public class OpLocationEquipment : DB_LOCATION_EQUIPMENT, IOpChangeState, IComparable, IReferenceType, IOpDescription, IOpDynamic {
		[DataMember]
		private OpLocation _Location;
		[DataMember]
		private OpMeter _Meter;
		[DataMember]
		private OpDevice _Device;
		/// <summary>
		/// Starts empty in both constructors; Copy replaces it only when dynamic values are
		/// requested and the source has them.
		/// </summary>
		[DataMember]
		private Dictionary<string, object> dynamicValues;
		#region Properties
		[XmlIgnore]
		public long IdLocationEquipment {
			get { return ID_LOCATION_EQUIPMENT; }
			set { ID_LOCATION_EQUIPMENT = value; }
		}
		[XmlIgnore]
		public long? IdLocation {
			get {  return ID_LOCATION; }
			// Lifted nullable comparison: null to null is no change, but null to a value, or a
			// value to null, marks the object Modified.
			set {	if (ID_LOCATION != value)
					{
						ID_LOCATION = value;
						OpState = OpChangeState.Modified;
					}
				}
		}
		[XmlIgnore]
		public long? IdMeter {
			get {  return ID_METER; }
			set {	if (ID_METER != value)
					{
						ID_METER = value;
						OpState = OpChangeState.Modified;
					}
				}
		}
		[XmlIgnore]
		public long? SerialNbr {
			get {  return SERIAL_NBR; }
			set {	if (SERIAL_NBR != value)
					{
						SERIAL_NBR = value;
						OpState = OpChangeState.Modified;
					}
				}
		}
		[XmlIgnore]
		public DateTime StartTime {
			get {  return START_TIME; }
			set {	if (START_TIME != value)
					{
						START_TIME = value;
						OpState = OpChangeState.Modified;
					}
				}
		}
		[XmlIgnore]
		public DateTime? EndTime {
			get {  return END_TIME; }
			set {	if (END_TIME != value)
					{
						END_TIME = value;
						OpState = OpChangeState.Modified;
					}
				}
		}
		[XmlIgnore]
		public OpLocation Location {
			get { return _Location; }
			set {
				_Location = value;
				// Going through IdLocation means a null location clears the id, and assigning a
				// location with the same id as before leaves OpState untouched.
				IdLocation = (value!=null)?value.ID_LOCATION:(long?)null;
			}
		}
		public OpMeter Meter {
			get { return _Meter; }
			set {
				_Meter = value;
				IdMeter = (value!=null)?value.ID_METER:(long?)null;
			}
		}
		public OpDevice Device {
			get { return _Device; }
			set {
				_Device = value;
				SerialNbr = (value!=null)?value.SERIAL_NBR:(long?)null;
			}
		}
		#endregion Properties
		#region DataMembers
		[XmlIgnore]
		[DataMember]
		public OpChangeState OpState { get; set; }
		#endregion DataMembers
		#region Constructors
		/// <summary>
		/// A fresh object starts as New; rows built from the database start as Loaded instead.
		/// </summary>
		public OpLocationEquipment() {
			this.OpState = OpChangeState.New;
			this.dynamicValues = new Dictionary<string, object>();
		}
		/// <summary>
		/// Dynamic values are not taken from the clone source; they always start empty here.
		/// </summary>
		public OpLocationEquipment(DB_LOCATION_EQUIPMENT clone) : base(clone) {
			this.OpState = OpChangeState.Loaded;
			this.dynamicValues = new Dictionary<string, object>();
		}
		#endregion Constructors
		#region Functions
		public override string ToString() {
			return this.GetDescription();
		}
		public static List<OpLocationEquipment> ConvertList(DB_LOCATION_EQUIPMENT[] list, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true) {
			// The list must be non-null because its Length is read first; an empty array gives an
			// empty result.
			var ret = new List<OpLocationEquipment>(list.Length);
			list.ToList().ForEach(db_item => {
				ret.Add(new OpLocationEquipment(db_item));
			});
			if (loadNavigationProperties) {
				LoadNavigationProperties(ref ret, dataProvider);
			}   
			// LoadCustomData works only from Location, Meter and Device, so with navigation
			// loading off it finds nothing to link.
			if (loadCustomData) {
				LoadCustomData(ref ret, dataProvider);
			}
			return ret;
		}
		public static void LoadNavigationProperties(ref List<OpLocationEquipment> list, IDataProvider dataProvider, bool queryDatabase = false) {
			if (list != null && list.Count>0) {
				// Each kind is fetched in a single batch of distinct, present ids; for example,
				// three rows sharing location 5 ask for location 5 once.
				var dictionaryLocation = dataProvider.GetLocation(list.Where(w=> w.ID_LOCATION.HasValue).Select(l => l.ID_LOCATION.Value).Distinct().ToArray(), queryDatabase, true, true, false, System.Data.IsolationLevel.ReadUncommitted, 0, true, false).ToDictionary(l => l.ID_LOCATION);
				var dictionaryMeter = dataProvider.GetMeter(list.Where(w=> w.ID_METER.HasValue).Select(l => l.ID_METER.Value).Distinct().ToArray(), queryDatabase, true, true, false, System.Data.IsolationLevel.ReadUncommitted, 0).ToDictionary(l => l.ID_METER);	
				var dictionaryDevice = dataProvider.GetDevice(list.Where(w=> w.SERIAL_NBR.HasValue).Select(l => l.SERIAL_NBR.Value).Distinct().ToArray(), queryDatabase, true, true, false, System.Data.IsolationLevel.ReadUncommitted, 0, true, false).ToDictionary(l => l.SERIAL_NBR);	
				// Assigning through the navigation setters also rewrites each id property from the
				// looked-up object.
				foreach(var item in list){
							if (item.ID_LOCATION.HasValue) {
						item.Location = dictionaryLocation.TryGetValue(item.ID_LOCATION.Value);
					}
							if (item.ID_METER.HasValue) {
						item.Meter = dictionaryMeter.TryGetValue(item.ID_METER.Value);
					}
							if (item.SERIAL_NBR.HasValue) {
						item.Device = dictionaryDevice.TryGetValue(item.SERIAL_NBR.Value);
					}
						}
			}
		}
		/// <summary>
		/// Only open rows (no END_TIME) count as current. Each pair is linked in both directions,
		/// and the Contains guards stop repeats when several open rows share the same device, meter
		/// or location.
		/// </summary>
		private static void LoadCustomData(ref List<OpLocationEquipment> list, IDataProvider dataProvider) {
			foreach (var item in list) {
				if (!item.END_TIME.HasValue) {
					if (item.Device != null) {
						if (item.Meter != null && !item.Device.CurrentMeters.Contains(item.Meter)) {
							item.Device.CurrentMeters.Add(item.Meter);
						}
						if (item.Location != null && !item.Device.CurrentLocations.Contains(item.Location)) {
							item.Device.CurrentLocations.Add(item.Location);
						}
					}
					if (item.Meter != null) {
						if (item.Device != null && !item.Meter.CurrentDevices.Contains(item.Device)) {
							item.Meter.CurrentDevices.Add(item.Device);
						}
						if (item.Location != null && !item.Meter.CurrentLocations.Contains(item.Location)) {
							item.Meter.CurrentLocations.Add(item.Location);
						}
					}
					if (item.Location != null) {
						if (item.Device != null && !item.Location.CurrentDevices.Contains(item.Device)) {
							item.Location.CurrentDevices.Add(item.Device);
						}
						if (item.Meter != null && !item.Location.CurrentMeters.Contains(item.Meter)) {
							item.Location.CurrentMeters.Add(item.Meter);
						}
					}
				}
			}
		}
		/// <summary>
		/// Navigation objects are new instances copied from the source's objects, not shared with
		/// it.
		/// </summary>
		public void Copy(OpLocationEquipment toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues) {
			if (toCopy == null) {
				return;
			}
			if (includeNavigationProperties) {
				if (toCopy.Location != null) {
					this.Location = new OpLocation();
					this.Location.Copy(toCopy.Location, includeCustomProperties, includeCustomProperties, includeDataList, includeDynamicValues);
				}
				if (toCopy.Meter != null) {
					this.Meter = new OpMeter();
					this.Meter.Copy(toCopy.Meter, includeCustomProperties, includeCustomProperties, includeDataList, includeDynamicValues);
				}
				if (toCopy.Device != null) {
					this.Device = new OpDevice();
					this.Device.Copy(toCopy.Device, includeCustomProperties, includeCustomProperties, includeDataList, includeDynamicValues);
				}
			}
			// The new dictionary holds the same value references as the source's.
			if (includeDynamicValues && toCopy.DynamicValues != null) {
				this.DynamicValues = new Dictionary<string, object>(toCopy.DynamicValues);
			}   
			// Ids are copied after the navigation objects, so they override the ids those setters
			// wrote.
			this.IdLocationEquipment = toCopy.IdLocationEquipment;
			this.IdLocation = toCopy.IdLocation;
			this.IdMeter = toCopy.IdMeter;
			this.SerialNbr = toCopy.SerialNbr;
			this.StartTime = toCopy.StartTime;
			this.EndTime = toCopy.EndTime;
			// Set last, so the Modified state raised by the setters above gives way to the
			// source's state.
			this.OpState = toCopy.OpState;
		}
		/// <summary>
		/// Orders by the description text, so ids compare as strings: "LocationEquipment [10]"
		/// sorts before "LocationEquipment [9]" because '1' precedes '9'. Any object of another
		/// type gives -1.
		/// </summary>
		public int CompareTo(Object obj) {
			if (obj is OpLocationEquipment) {
				if (this.ToString() != null) {
					return this.ToString().CompareTo((obj as OpLocationEquipment).ToString());
				}
				return -1;
			}
			return -1;
		}
		/// <summary>
		/// With a provider, the copy is rebuilt through ConvertList. That loads navigation objects
		/// and adds current links to the shared objects, and it yields a Loaded item. The source's
		/// state is then put back. Dynamic values are not cloned.
		/// </summary>
		public OpLocationEquipment Clone(IDataProvider dataProvider) {
			var item = new OpLocationEquipment();
			item.IdLocationEquipment = this.IdLocationEquipment;
			item.IdLocation = this.IdLocation;
			item.IdMeter = this.IdMeter;
			item.SerialNbr = this.SerialNbr;
			item.StartTime = this.StartTime;
			item.EndTime = this.EndTime;
			if (dataProvider != null) {
				item = OpLocationEquipment.ConvertList(new DB_LOCATION_EQUIPMENT[] { item }, dataProvider, true, true).First();
			}   
			item.OpState = OpState;
			return item;
		}
		public override bool Equals(object obj) {
			// Equality is by id only, so two unsaved objects that still hold the same default id
			// compare equal.
			if (obj is OpLocationEquipment) {   
				return this.IdLocationEquipment == (obj as OpLocationEquipment).IdLocationEquipment;
			}   
			return base.Equals(obj);
		}
		public static bool operator ==(OpLocationEquipment left, OpLocationEquipment right) {
			// The object casts avoid calling this operator recursively; two nulls are equal, and
			// one null is unequal.
			if ((object)left == null) {
				return (object)right == null;
			}
			return left.Equals(right);
		}
		public static bool operator !=(OpLocationEquipment left, OpLocationEquipment right) {
			if ((object)left == null) {
				return (object)right != null;
			}
			return !left.Equals(right);
		}
		/// <summary>
		/// Hashes the same id that Equals compares, so equal objects share a hash code.
		/// </summary>
		public override int GetHashCode() {
			return this.IdLocationEquipment.GetHashCode();
		}
		public object GetReferenceKey() {
			return this.IdLocationEquipment;
		}
		public object GetReferenceValue() {
			return this;
		}
		public Common.Enums.ReferenceType GetReferenceType() {
			return Common.Enums.ReferenceType.LocationEquipment;
		}
		public string GetDescription(CultureInfo cultureInfo = null) {
			// The text is built from the id only, so CompareTo orders by it.
			return string.Format("LocationEquipment [{0}]", this.IdLocationEquipment.ToString());
		}
		#endregion Functions
		#region IOpDynamic
		[XmlIgnore]
		public object Key {
			get { return this.IdLocationEquipment; }
		}
		[XmlIgnore]
		public Dictionary<string, object> DynamicValues {
			get { return dynamicValues; }
			set { dynamicValues = value; }
		}
		[XmlIgnore]
		public object Owner {
			get { return this; }
		}
		#endregion IOpDynamic
	}
}
