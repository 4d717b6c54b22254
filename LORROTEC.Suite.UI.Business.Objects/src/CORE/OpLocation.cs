/*
 * Wraps one location row as an editable object: fixed columns sit in the base fields, while name,
 * address, coordinates and other values live as typed entries in DataList, read and written by
 * data-type id. The static ConvertList builds these objects from rows, turns each row's
 * U_DATA_ARRAY into OpData, then calls LoadNavigationProperties and LoadCustomData, which
 * batch-load related objects and extra data with one provider call per kind. Navigation setters
 * write the related object's id back into the matching id field, so the object and its id stay in
 * step. Identity, equality and hashing all go by IdLocation, while sorting goes by the text
 * description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using static LORROTEC.Suite.UI.Business.Objects.Utils;
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	/// <summary>
	/// Setting a base field through its property changes OpState only by way of
	/// OpDataUtil.SetNewValue; DataList-backed properties track their own changes inside the list.
	/// </summary>
	[Serializable]
	[DataContract]
	public class OpLocation : DB_LOCATION, IOpChangeState, IComparable, IEquatable<OpLocation>, IReferenceType, IOpDescription, IOpDynamic, IOpObject<OpData>
	{
		#region Constructors

		/// <summary>
		/// A new, unsaved location, with every collection except Equipment created empty so callers
		/// can add to them at once.
		/// </summary>
		public OpLocation()
		{
			OpState = OpChangeState.New;
			DataList = new OpDataList<OpData>();
			CurrentDevices = new List<OpDevice>();
			CurrentMeters = new List<OpMeter>();
			LocationSuppliers = new List<OpLocationSupplier>();
			ParentGroups = new List<OpLocation>();
			dynamicValues = new Dictionary<string, object>();
		}

		/// <summary>
		/// Used when wrapping a row from the database, so the state is Loaded. LocationSuppliers
		/// stays null here; CurrentLocationSupplier checks for that.
		/// </summary>
		public OpLocation(DB_LOCATION clone) : base(clone)
		{
			OpState = OpChangeState.Loaded;
			DataList = new OpDataList<OpData>();
			CurrentDevices = new List<OpDevice>();
			CurrentMeters = new List<OpMeter>();
			ParentGroups = new List<OpLocation>();
			dynamicValues = new Dictionary<string, object>();
		}

		/// <summary>
		/// DataList is copied entry by entry into new OpData objects, so edits to the copy's data
		/// do not reach the source. CurrentDevices, CurrentMeters, ParentGroups and dynamicValues
		/// are the same instances as the source's, so adding to one list changes both objects.
		/// </summary>
		public OpLocation(OpLocation clone) : base(clone)
		{
			OpState = clone.OpState;
			DataList = new OpDataList<OpData>();
			if (clone.DataList != null)
			{
				foreach (var d in clone.DataList)
				{
					DataList.Add(new OpData(d));
				}
			}
			CurrentDevices = clone.CurrentDevices;
			CurrentMeters = clone.CurrentMeters;
			ParentGroups = clone.ParentGroups;
			dynamicValues = clone.dynamicValues;
		}

		/// <summary>
		/// Sorting through CompareTo and the display text both come from GetDescription.
		/// </summary>
		public override String ToString()
		{
			return GetDescription();
		}

		#endregion

		#region Data Base Properties


		[XmlIgnore]
		public long IdLocation
		{
			get { return ID_LOCATION; }
			// The inequality check means an assignment of the same value never reaches
			// OpDataUtil.SetNewValue, so it cannot mark the object as changed; the same pattern
			// holds for each id setter below.
			set
			{
				if (ID_LOCATION != value)
					ID_LOCATION = OpDataUtil.SetNewValue(ID_LOCATION, value, this);
			}
		}
		[XmlIgnore]
		public int IdLocationType
		{
			get { return ID_LOCATION_TYPE; }
			set
			{
				if (ID_LOCATION_TYPE != value)
					ID_LOCATION_TYPE = OpDataUtil.SetNewValue(ID_LOCATION_TYPE, value, this);
			}
		}
		[XmlIgnore]
		public Int64? IdLocationPattern
		{
			get { return ID_LOCATION_PATTERN; }
			set
			{
				if (ID_LOCATION_PATTERN != value)
					ID_LOCATION_PATTERN = OpDataUtil.SetNewValue(ID_LOCATION_PATTERN, value, this);
			}
		}
		[XmlIgnore]
		public Int64? IdDescrPattern
		{
			get { return ID_DESCR_PATTERN; }
			set
			{
				if (ID_DESCR_PATTERN != value)
					ID_DESCR_PATTERN = OpDataUtil.SetNewValue(ID_DESCR_PATTERN, value, this);
			}
		}
		[XmlIgnore]
		public int IdDistributor
		{
			get { return ID_DISTRIBUTOR; }
			set
			{
				if (ID_DISTRIBUTOR != value)
					ID_DISTRIBUTOR = OpDataUtil.SetNewValue(ID_DISTRIBUTOR, value, this);
			}
		}
		[XmlIgnore]
		public Int32? IdConsumer
		{
			get { return ID_CONSUMER; }
			set
			{
				if (ID_CONSUMER != value)
					ID_CONSUMER = OpDataUtil.SetNewValue(ID_CONSUMER, value, this);
			}
		}
		[XmlIgnore]
		public int IdLocationStateType
		{
			get { return ID_LOCATION_STATE_TYPE; }
			set
			{
				if (ID_LOCATION_STATE_TYPE != value)
					ID_LOCATION_STATE_TYPE = OpDataUtil.SetNewValue(ID_LOCATION_STATE_TYPE, value, this);
			}
		}
		[XmlIgnore]
		public Boolean InKpi
		{
			get { return IN_KPI; }
			set
			{
				if (IN_KPI != value)
					IN_KPI = OpDataUtil.SetNewValue(IN_KPI, value, this);
			}
		}
		[XmlIgnore]
		public Boolean AllowGrouping
		{
			get { return ALLOW_GROUPING; }
			set
			{
				if (ALLOW_GROUPING != value)
					ALLOW_GROUPING = OpDataUtil.SetNewValue(ALLOW_GROUPING, value, this);
			}
		}

		[DataMember]
		private OpLocationType _LocationType;
		[XmlIgnore]
		public OpLocationType LocationType
		{
			get
			{
				return _LocationType;
			}
			// A null type stores id 0 rather than clearing the field, because IdLocationType is
			// not nullable.
			set
			{
				_LocationType = value;
				this.IdLocationType = value == null ? 0 : value.ID_LOCATION_TYPE;
			}
		}

		[DataMember]
		private OpDistributor _Distributor;
		[XmlIgnore]
		public OpDistributor Distributor
		{
			get
			{
				return _Distributor;
			}
			set
			{
				_Distributor = value;
				this.IdDistributor = value == null ? 0 : value.ID_DISTRIBUTOR;
			}
		}

		[DataMember]
		private OpConsumer _Consumer;
		public OpConsumer Consumer
		{
			get
			{
				return _Consumer;
			}
			// Unlike the distributor and type setters, a null consumer clears IdConsumer to null,
			// since that column is nullable.
			set
			{
				_Consumer = value;
				this.IdConsumer = value == null ? (int?)null : value.ID_CONSUMER;
			}
		}

		[DataMember]
		private OpLocationStateType _LocationStateType;
		[XmlIgnore]
		public OpLocationStateType LocationStateType
		{
			get
			{
				return _LocationStateType;
			}
			set
			{
				_LocationStateType = value;
				this.IdLocationStateType = value == null ? 0 : value.ID_LOCATION_STATE_TYPE;
			}
		}

		[XmlIgnore]
		[DataMember]
		public OpChangeState OpState { get; set; }

		[CopyableProperty()]
		[XmlIgnore]
		public String Name
		{
			// Name is the DataList entry with data type 1; the other text properties below work
			// the same way with their own ids.
			get { return DataList.TryGetValue<String>(1); }
			set { DataList.SetValue(1, value); }
		}

		[CopyableProperty()]
		[XmlIgnore]
		public String PostalCode
		{
			get { return DataList.TryGetValue<String>(4); }
			set { DataList.SetValue(4, value); }
		}

		[CopyableProperty()]
		[XmlIgnore]
		public String City
		{
			get { return DataList.TryGetValue<String>(2); }
			set { DataList.SetValue(2, value); }
		}

		[XmlIgnore]
		[CopyableProperty()]
		public String Address
		{
			get { return DataList.TryGetValue<String>(3); }
			set { DataList.SetValue(3, value); }
		}

		[CopyableProperty()]
		[XmlIgnore]
		public String AdditionalID
		{
			get { return DataList.TryGetValue<String>(167); }
			set { DataList.SetValue(167, value); }
		}

		[XmlIgnore]
		[CopyableProperty()]
		public String CID
		{
			get { return DataList.TryGetValue<String>(6); }
			set { DataList.SetValue(6, value); }
		}

		[XmlIgnore]
		public String HostCID
		{
			get { return DataList.TryGetValue<String>(100); }
			set { DataList.SetValue(100, value); }
		}

		[XmlIgnore]
		public String Country
		{
			get { return DataList.TryGetValue<String>(5); }
			set { DataList.SetValue(5, value); }
		}

		[CopyableProperty()]
		[XmlIgnore]
		public String FullAddress
		{
			// Each part is added only when it is non-empty, with its separator built in. For
			// example, PostalCode "12345", City "Springfield" and Address "Main St 1" give "12345
			// Springfield, Main St 1 " with a trailing space. If all three are empty, the result
			// is "".
			get
			{
				StringBuilder sb = new StringBuilder();
				if (!string.IsNullOrEmpty(PostalCode)) sb.AppendFormat("{0} ", PostalCode);
				if (!string.IsNullOrEmpty(City)) sb.AppendFormat("{0}, ", City);
				if (!string.IsNullOrEmpty(Address)) sb.AppendFormat("{0} ", Address);
				return sb.ToString();
			}
		}

		[XmlIgnore]
		public String GoogleFullAddress
		{
			// Same as FullAddress, but the address is followed by a comma and Country is appended.
			// The example above with Country "Poland" gives "12345 Springfield, Main St 1, Poland
			// ".
			get
			{
				StringBuilder sb = new StringBuilder();
				if (!string.IsNullOrEmpty(PostalCode)) sb.AppendFormat("{0} ", PostalCode);
				if (!string.IsNullOrEmpty(City)) sb.AppendFormat("{0}, ", City);
				if (!string.IsNullOrEmpty(Address)) sb.AppendFormat("{0}, ", Address);
				if (!string.IsNullOrEmpty(Country)) sb.AppendFormat("{0} ", Country);
				return sb.ToString();
			}
		}



		[XmlIgnore]
		public DateTime? CreationDate
		{
			get { return DataList.TryGetNullableValue<DateTime>(9); }
			set { DataList.SetValue(9, value); }
		}

		[XmlIgnore]
		public DateTime? LastModificationDate
		{
			get { return DataList.TryGetNullableValue<DateTime>(186); }
			set { DataList.SetValue(186, value); }
		}

		[XmlIgnore]
		public Double Latitude
		{
			// The invariant culture makes a stored "52.1" parse the same way whatever the thread
			// culture is.
			get { return DataList.TryGetValue<Double>((long)OpDataType.Enum.GPSLatitude, System.Globalization.CultureInfo.InvariantCulture); }
			set { DataList.SetValue((long)OpDataType.Enum.GPSLatitude, value); }
		}

		[XmlIgnore]
		public Double Longitude
		{
			get { return DataList.TryGetValue<Double>((long)OpDataType.Enum.GPSLongitude, System.Globalization.CultureInfo.InvariantCulture); }
			set { DataList.SetValue((long)OpDataType.Enum.GPSLongitude, value); }
		}

		[XmlIgnore]
		public String Memo
		{
			get { return DataList.TryGetValue<String>(10); }
			set { DataList.SetValue(10, value); }
		}

		[XmlIgnore]
		public int? IdLorrotecServer
		{
			get { return DataList.TryGetNullableValue<int>(17002); }
			set { DataList.SetValue(17002, value); }
		}

		[DataMember]
		private OpLorrotecServer _LorrotecServer;
		[XmlIgnore]
		public OpLorrotecServer LorrotecServer
		{
			get
			{
				return _LorrotecServer;
			}
			// Like the other navigation setters, this keeps IdLorrotecServer (DataList entry
			// 17002) in step with the object; null removes the id value.
			set
			{
				_LorrotecServer = value;
				if (value != null)
				{
					this.IdLorrotecServer = value.IdLorrotecServer;
				}
				else
				{
					this.IdLorrotecServer = null;
				}
			}
		}

		[XmlIgnore]
		public int? IdActor
		{
			get { return DataList.TryGetNullableValue<int>(17009); }
			set { DataList.SetValue(17009, value); }
		}

		[DataMember]
		private OpActor _Actor;
		public OpActor Actor
		{
			get
			{
				return _Actor;
			}
			set
			{
				_Actor = value;
				if (value != null)
				{
					this.IdActor = value.IdActor;
				}
				else
				{
					this.IdActor = null;
				}
			}
		}

		[DataMember]
		private OpLocation _LocationPattern;
		public OpLocation LocationPattern
		{
			get
			{
				return _LocationPattern;
			}
			// ID_LOCATION of the pattern is written into IdLocationPattern. A null pattern clears
			// it to null.
			set
			{
				_LocationPattern = value;
				this.IdLocationPattern = value == null ? (long?)null : value.ID_LOCATION;
			}
		}

		[XmlIgnore]
		public long IdLocationOriginal
		{
			get { return DataList.TryGetValue<Int64>(17010); }
			set { DataList.SetValue(17010, value); }
		}

		[XmlIgnore]
		public String GridLookUpEditString
		{
			get
			{
				// Combines the code in brackets, the name and FullAddress. For example, CID "A7",
				// Name "Depot" and the address above give "[A7] Depot, 12345 Springfield, Main St
				// 1  ", which keeps the trailing space of FullAddress plus one more.
				StringBuilder sb = new StringBuilder();
				if (!string.IsNullOrEmpty(this.CID)) sb.AppendFormat("[{0}] ", this.CID);
				if (!string.IsNullOrEmpty(this.Name)) sb.AppendFormat("{0}, ", this.Name);
				if (!string.IsNullOrEmpty(this.FullAddress)) sb.AppendFormat("{0} ", this.FullAddress);
				return sb.ToString();
			}
		}

		[XmlIgnore]
		public decimal MaxTruckSize
		{
			get { return DataList.TryGetValue<decimal>(19034); }
			set { DataList.SetValue(19034, value); }
		}

		#endregion

		#region Complex Object

		[DataMember]
		[XmlIgnore]
		public OpArea CurrentArea { get; set; }

		[DataMember]
		[XmlIgnore]
		public OpDistributorSupplier CurrentSupplier { get; set; }

		[DataMember]
		[XmlIgnore]
		public OpTariff CurrentTariff { get; set; }  

		[XmlIgnore]
		public OpLocationSupplier CurrentLocationSupplier
		{
			get
			{
				// The current supplier link is the first one without an EndTime. If several are
				// open, list order decides which one is returned.
				if (LocationSuppliers == null)
					return null;
				return LocationSuppliers.FirstOrDefault(x => !x.EndTime.HasValue);
			}
		}

		[XmlIgnore]
		public OpDevice CurrentDevice
		{
			// Picks the first entry of CurrentDevices. Order is whatever the list holds, and the
			// result is null when the list is empty.
			get { return CurrentDevices.FirstOrDefault(); }
		}

		[XmlIgnore]
		public OpMeter CurrentMeter
		{
			get { return CurrentMeters.FirstOrDefault(); }
		}

		[DataMember]
		[XmlIgnore]
		public List<OpDevice> CurrentDevices;

		[DataMember]
		[XmlIgnore]
		public List<OpMeter> CurrentMeters;

		[XmlIgnore]
		[DataMember]
		public List<OpLocation> ParentGroups;

		[DataMember]
		[XmlIgnore]
		public List<OpLocationEquipment> Equipment;

		[XmlIgnore]
		public List<OpLocationSupplier> LocationSuppliers;

		public object Tag;

		#region ImplementationOf IReferenceType

		public object GetReferenceKey()
		{
			// The reference key is the database id, so two objects with the same IdLocation stand
			// for the same reference.
			return IdLocation;
		}

		public object GetReferenceValue()
		{
			return this;
		}

		public ReferenceType GetReferenceType()
		{
			return ReferenceType.Location;
		}
		#endregion

		#region ImplementationOf IOpDescription

		public string GetDescription(CultureInfo cultureInfo = null)
		{
			var description = string.Empty;
			// A configured custom format string takes precedence. Otherwise the description is
			// built from name or code plus address, and each empty part falls back to
			// DynamicValues under the text key of its data type ("1", "6", "3").
			if (!CustomString.HasCustomFormatString<OpLocation, OpData>(this))
			{
				var name = Name;
				var cid = CID;
				var address = Address;
				if (DynamicValues != null)
				{
					if (String.IsNullOrEmpty(name))
					{
						name = !DynamicValues.ContainsKey(1L.ToString()) || DynamicValues[1L.ToString()] == null ? null : DynamicValues[1L.ToString()].ToString().Trim();
					}
					if (String.IsNullOrEmpty(cid))
					{
						cid = !DynamicValues.ContainsKey(6L.ToString()) || DynamicValues[6L.ToString()] == null ? null : DynamicValues[6L.ToString()].ToString().Trim();
					}
					if (String.IsNullOrEmpty(address))
					{
						address = !DynamicValues.ContainsKey(3L.ToString()) || DynamicValues[3L.ToString()] == null ? null : DynamicValues[3L.ToString()].ToString().Trim();
					}
				}
				// The name wins over CID, and the address always follows after a space. For
				// example, no name, CID "A7" and address "Main St 1" give "A7 Main St 1", while
				// all parts empty give a single space.
				description = String.Format("{0} {1}", (String.IsNullOrEmpty(name) ? cid : name), address);
			}else
			{
				description = CustomString.GetObjectCustomString<OpLocation, OpData>(this);
			}
			return description;
		}

		#endregion

		#region ImplementationOf IOpDynamic

		[XmlIgnore]
		public object Key => IdLocation;

		[XmlIgnore]
		public Dictionary<String, Object> DynamicValues
		{
			get { return dynamicValues; }
			set { dynamicValues = value; }
		}
		[DataMember]
		private Dictionary<String, Object> dynamicValues;

		[XmlIgnore]
		public object Owner => this;

		/// <summary>
		/// Value of the view column holding idDataType; with no such column the dynamic value is
		/// looked up under the id as text.
		/// </summary>
		public T GetDynamicValue<T>(OpView view, long idDataType, T defaultValue = default(T))
		{
			// The column whose IdDataType matches supplies the key. Without a view or a matching
			// column, the id itself becomes the key, so id 1 looks up "1".
			return GetDynamicValue(view, view?.Columns?.FirstOrDefault(c => c.IdDataType == idDataType)?.Name ?? idDataType.ToString(), defaultValue);
		}

		/// <summary>
		/// Value of the named view column: the dynamic value under that name, else the DataList
		/// entry of the column's data type and index; defaultValue when neither holds a value.
		/// </summary>
		public T GetDynamicValue<T>(OpView view, string columnName, T defaultValue = default(T))
		{
			object value = null;
			// The fallback to DataList applies when there is no name, no dictionary, no entry or a
			// null entry. It needs a view column of that name, and it matches the entry by both
			// data type and the column's index.
			if (columnName == null || DynamicValues == null || !DynamicValues.TryGetValue(columnName, out value) || value == null)
			{
				OpViewColumn column = view?.Columns?.FirstOrDefault(c => c.Name == columnName);
				value = column == null ? null : DataList?.FirstOrDefault(d => d.IdDataType == column.IdDataType && d.Index == column.ColumnIndexNbr)?.Value;
			}
			// Conversion uses the invariant culture, so numbers and dates kept as text must be in
			// invariant form.
			return value == null ? defaultValue : GenericConverter.Parse<T>(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		#endregion
		#endregion

		#region ImplementationOf IComparable

		/// <summary>
		/// Ordering goes by description text, ordinal to the current culture through
		/// string.CompareTo. Any object that is not an OpLocation sorts after this one, because the
		/// method returns -1.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is OpLocation)
				if (this.ToString() != null)
					return this.ToString().CompareTo((obj as OpLocation).ToString());
				else
					return -1;
			else
				return -1;
		}

		#endregion

		#region ImplementationOf IOpObject

		/// <summary>
		/// Exposes base fields and navigation objects as OpData, keyed by a column data-type id, so
		/// they can be shown like DataList values. Each result is marked Loaded and Original, and
		/// an unknown id or a null type gives null.
		/// </summary>
		private OpData GetColumnOpData(OpDataType dataType)
		{
			if (dataType == null)
				return null;
			switch (dataType.IdDataType)
			{
				case 10002:
					return new OpData() { DataType = dataType, Value = this.IdLocation, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original };
				case 10007:
					return new OpData() { DataType = dataType, Value = this.LocationType, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original };
				case 10005:
					return new OpData() { DataType = dataType, Value = this.Distributor, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original };
				case 10019:
					return new OpData() { DataType = dataType, Value = this.Consumer, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original };
				case 10008:
					return new OpData() { DataType = dataType, Value = this.LocationStateType, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original };
				case 10009:
					return new OpData() { DataType = dataType, Value = this.InKpi, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original };
				case 10010:
					return new OpData() { DataType = dataType, Value = this.AllowGrouping, OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original };
				case 10029:
					// Parent groups become one comma-separated text, each group shown by its name
					// or, when that is empty, its CID. For example, groups "North" and one with
					// only CID "G2" give "North,G2"; no groups gives null.
					return new OpData() { DataType = dataType, Value = this.ParentGroups == null || this.ParentGroups.Count == 0 ? null : string.Join(",", this.ParentGroups.Select(p => (!string.IsNullOrEmpty(p.Name)) ? p.Name : p.CID)), OpState = OpChangeState.Loaded, DataStatus = DataStatus.Original };
			}
			return null;
		}

		[XmlIgnore]
		public object IdObject
		{
			get { return IdLocation; }
			// Convert.ToInt64 turns null into 0. Text that is not numeric throws.
			set { IdLocation = Convert.ToInt64(value); }
		}

		[DataMember]
		public OpDataList<OpData> DataList { get; set; }

		public string CustomFormatString { get; set; }

		#endregion

		#region Copy

		public void Copy(OpLocation toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
		{
			// Copies values from toCopy into this object. The flags choose which parts to copy:
			// DataList-backed properties and child objects, DataList entries, and dynamic values.
			// The base id fields and OpState are always copied last.
			if (toCopy == null)
				return;
			if (DataList == null)
				DataList = new OpDataList<OpData>();
			if (includeCustomProperties)
			{
				this.Name = toCopy.Name;
				this.PostalCode = toCopy.PostalCode;
				this.City = toCopy.City;
				this.Address = toCopy.Address;
				this.AdditionalID = toCopy.AdditionalID;
				this.CID = toCopy.CID;
				this.HostCID = toCopy.HostCID;
				this.Country = toCopy.Country;
				this.CreationDate = toCopy.CreationDate;
				this.Latitude = toCopy.Latitude;
				this.Longitude = toCopy.Longitude;
				this.Memo = toCopy.Memo;
				this.IdLorrotecServer = toCopy.IdLorrotecServer;
				this.IdActor = toCopy.IdActor;
				// The pattern is copied deeply with the same flags. Its setter also sets
				// IdLocationPattern, but toCopy's own id overwrites that below. When toCopy has no
				// pattern, the existing one is kept.
				if (toCopy.LocationPattern != null)
				{
					this.LocationPattern = new OpLocation();
					this.LocationPattern.Copy(toCopy.LocationPattern, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
				}
				this.IdLocationOriginal = toCopy.IdLocationOriginal;
				this.MaxTruckSize = toCopy.MaxTruckSize;
				this.Tag = toCopy.Tag;
				if (toCopy.CurrentDevices != null)
				{
					// Devices, meters and parent groups are rebuilt as new objects through their
					// own Copy, so the lists are no longer shared with toCopy.
					this.CurrentDevices = toCopy.CurrentDevices.Select(x =>
					{
						OpDevice device = new OpDevice();
						device.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
						return device;
					}).ToList();
				}
				if (toCopy.CurrentMeters != null)
				{
					this.CurrentMeters = toCopy.CurrentMeters.Select(x =>
					{
						OpMeter meter = new OpMeter();
						meter.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
						return meter;
					}).ToList();
				}
				if (toCopy.ParentGroups != null)
				{
					this.ParentGroups = toCopy.ParentGroups.Select(x =>
					{
						OpLocation group = new OpLocation();
						group.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
						return group;
					}).ToList();
				}
			}
			// Each copy replaces any entry with the same data type and index, including the
			// values set above.
			if (includeDataList && toCopy.DataList != null)
			{
				foreach (OpData data in toCopy.DataList)
				{
					OpData copiedData = new OpData();
					copiedData.Copy(data, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
					DataList.RemoveAll(d => d.IdDataType == data.IdDataType && d.Index == data.Index);
					DataList.Add(copiedData);
				}
			}
			if (includeDynamicValues && toCopy.DynamicValues != null)
				this.DynamicValues = new Dictionary<string, object>(toCopy.DynamicValues);
			// These go through the setters, so only fields that differ reach
			// OpDataUtil.SetNewValue. OpState is set last so it ends as toCopy's state whatever
			// those setters did.
			this.IdLocation = toCopy.IdLocation;
			this.IdLocationType = toCopy.IdLocationType;
			this.IdLocationPattern = toCopy.IdLocationPattern;
			this.IdDescrPattern = toCopy.IdDescrPattern;
			this.IdDistributor = toCopy.IdDistributor;
			this.IdConsumer = toCopy.IdConsumer;
			this.IdLocationStateType = toCopy.IdLocationStateType;
			this.InKpi = toCopy.InKpi;
			this.AllowGrouping = toCopy.AllowGrouping;
			this.OpState = toCopy.OpState;
		}

		#endregion

		#region Operators
		public override bool Equals(object obj)
		{
			if (obj is OpLocation)
			{
				// Equality uses only IdLocation. For example, two unsaved locations both with id 0
				// compare equal, whatever their names.
				return this.IdLocation == (obj as OpLocation).IdLocation;
			}
			return base.Equals(obj);
		}

		public bool Equals(OpLocation other)
		{
			if (other != null)
			{
				return this.IdLocation.Equals(other.IdLocation);
			}
			return false;
		}

		public static bool operator ==(OpLocation left, OpLocation right)
		{
			// The cast to object avoids calling this operator again. Two nulls are equal, and null
			// is never equal to an instance.
			if ((object)left == null)
				return (object)right == null;
			return left.Equals(right);
		}

		public static bool operator !=(OpLocation left, OpLocation right)
		{
			if ((object)left == null)
				return (object)right != null;
			return !left.Equals(right);
		}

		public OpLocation Clone(IDataProvider dataProvider)
		{
			// The new object starts in New state and gets the base ids through the setters, plus a
			// DataList clone made by the provider. Without a provider, navigation properties stay
			// unset.
			OpLocation ret = new OpLocation();
			ret.IdLocation = this.IdLocation;
			ret.IdLocationType = this.IdLocationType;
			ret.IdLocationPattern = this.IdLocationPattern;
			ret.IdDescrPattern = this.IdDescrPattern;
			ret.IdDistributor = this.IdDistributor;
			ret.IdConsumer = this.IdConsumer;
			ret.IdLocationStateType = this.IdLocationStateType;
			ret.InKpi = this.InKpi;
			ret.AllowGrouping = this.AllowGrouping;
			ret.DataList = DataList.Clone(dataProvider);
			if (dataProvider != null)
			{
				// ConvertList is given the clone as its DB_LOCATION, so it builds a fresh
				// OpLocation from the base fields and loads navigation properties and custom data;
				// the DataList cloned above is put back on that new object afterwards so in-memory
				// values are kept, and OpState is set afterwards so it survives the replacement.
				var clonedDataList = ret.DataList;
				ret = ConvertList(new List<DB_LOCATION>() { ret }.ToArray(), dataProvider)[0];
				ret.DataList = clonedDataList;
			}
			ret.OpState = this.OpState;
			return ret;
		}

		public void AssignReferences(IDataProvider dataProvider)
		{
			// Each lookup is a separate provider call for one object, unlike the batched
			// LoadNavigationProperties. A null ID_CONSUMER leaves any existing Consumer as it is.
			this.LocationType = dataProvider.GetLocationType(ID_LOCATION_TYPE);
			this.Distributor = dataProvider.GetDistributor(ID_DISTRIBUTOR);
			if (ID_CONSUMER != null)
				this.Consumer = dataProvider.GetConsumer((int)ID_CONSUMER);
			this.LocationStateType = dataProvider.GetLocationStateType(ID_LOCATION_STATE_TYPE);
		}

		public override int GetHashCode()
		{
			// Hashing uses the same IdLocation as Equals, so equal locations land in the same hash
			// bucket.
			return IdLocation.GetHashCode();
		}
		#endregion

		#region Static Lambda Functions
		public static List<OpLocation> ConvertList(DB_LOCATION[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties = true, Boolean loadCustomData = true, List<long> customDataTypes = null, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			// Rows become objects in Loaded state, in input order. Navigation objects are loaded
			// before custom data, and each step can be turned off by its flag.
			List<OpLocation> ret = new List<OpLocation>(db_objects.Length);
			db_objects.ToList().ForEach(db_object =>
			{
				OpLocation opLocation = new OpLocation(db_object);
				// Data carried inside the row itself is converted first, so LoadCustomData later
				// adds provider rows after it.
				if (opLocation.U_DATA_ARRAY != null && opLocation.U_DATA_ARRAY.Length > 0)
				{
					opLocation.DataList.AddRange(OpData.ConvertList(opLocation.U_DATA_ARRAY, dataProvider));
				}
				ret.Add(opLocation);
			});
			if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
			if (loadCustomData) LoadCustomData(ref ret, dataProvider, customDataTypes, autoTransaction, transactionLevel, commandTimeout);
			return ret;
		}

		public static void LoadNavigationProperties(ref List<OpLocation> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			if (list.IsNotEmpty())
			{
				// One provider call per kind of related object, each with distinct ids, turned
				// into a dictionary by id. This keeps the number of calls fixed however many
				// locations there are.
				Dictionary<int, OpLocationType> locTypesDict = dataProvider.GetLocationType(list.Select(l => l.ID_LOCATION_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_LOCATION_TYPE, l => l);
				Dictionary<int, OpDistributor> distributorsDict = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR, l => l);
				Dictionary<int, OpConsumer> consumersDict = dataProvider.GetConsumer(list.Where(l => l.ID_CONSUMER != null).Select(l => (int)l.ID_CONSUMER).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout,false).ToDictionary(l => l.ID_CONSUMER, l => l);
				Dictionary<int, OpLocationStateType> locationStateTypesDict = dataProvider.GetLocationStateType(list.Select(l => l.ID_LOCATION_STATE_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_LOCATION_STATE_TYPE, l => l);
				foreach (OpLocation opLocation in list)
				{
					// The assigned objects carry the same ids the location already has, so the
					// setters' inequality checks leave the id fields unchanged.
					opLocation.LocationType = locTypesDict.TryGetValue(opLocation.ID_LOCATION_TYPE);
					opLocation.Distributor = distributorsDict.TryGetValue(opLocation.ID_DISTRIBUTOR);
					if (opLocation.ID_CONSUMER != null) opLocation.Consumer = consumersDict.TryGetValue((int)opLocation.ID_CONSUMER);
					// Links the consumer back to the location. When several locations share one
					// consumer object, the last one in the list is what CurrentLocation keeps.
					if (opLocation.Consumer != null) opLocation.Consumer.CurrentLocation = opLocation;
					opLocation.LocationStateType = locationStateTypesDict.TryGetValue(opLocation.ID_LOCATION_STATE_TYPE);
				}
			}
		}

		public static void LoadCustomData(ref List<OpLocation> list, IDataProvider dataProvider, List<long> customDataTypes = null, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			if (list != null && list.Count > 0)
			{
				List<long> idLocationList = list.Select(l => l.ID_LOCATION).ToList();
				List<OpData> customDataList = new List<OpData>();
				// An explicit list of data types wins; otherwise the provider's ILocationDataTypes
				// is used. With neither, no data is queried and customDataList stays empty.
				if (customDataTypes != null && customDataTypes.Count > 0)
					customDataList = dataProvider.GetDataFilter(true, false, null, null, null, idLocationList.ToArray(), customDataTypes.ToArray(), null, null, null, null,
						autoTransaction, transactionLevel, commandTimeout);
				else if (dataProvider.ILocationDataTypes != null && dataProvider.ILocationDataTypes.Count > 0)
					customDataList = dataProvider.GetDataFilter(true, false, null, null, null, idLocationList.ToArray(), dataProvider.ILocationDataTypes.ToArray(), null, null, null, null,
						autoTransaction, transactionLevel, commandTimeout);
				if (customDataList.Count > 0)
				{
					// Needs distinct IdLocation values in list, since ToDictionary throws on a
					// duplicate key. Every returned row must also carry an IdLocation value, which
					// must be one of the listed ids.
					var locDict = list.ToDictionary(w => w.IdLocation);
					customDataList.ForEach(w =>
					{
						locDict[w.IdLocation.Value].DataList.Add(w);
					});
				}

				 // Starting from an empty dictionary lets the loop below look up servers even when
				 // no location has a server id.
				 var lorrotecServerDict = new Dictionary<int, OpLorrotecServer>();
				if (list.Any(w => w.IdLorrotecServer != null))
				{
					lorrotecServerDict = dataProvider.GetLorrotecServer(list.Where(l => l.IdLorrotecServer != null).Select(l => (int)l.IdLorrotecServer).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_LORROTEC_SERVER, l => l);
				}
				// Unlike the server lookup, this call is made even when no location has an actor,
				// and the provider then receives an empty id array.
				var actorDict = dataProvider.GetActor(list.Where(l => l.IdActor != null).Select(l => (int)l.IdActor).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_ACTOR, l => l);
				
				foreach (var item in list)
				{
					if (item.IdLorrotecServer != null)
					{
						item.LorrotecServer = lorrotecServerDict.TryGetValue((int)item.IdLorrotecServer);
					}
					else
					{
						// After this assignment the setter has written id 18 into entry 17002, so
						// IdLorrotecServer is no longer null for this location.
						item.LorrotecServer = new OpLorrotecServer() { IdLorrotecServer = 18, DnsName = "localhost", StandardDescription = "localhost" };
						// Must run after the LorrotecServer assignment above, which is what
						// creates or changes the 17002 entry.
						item.DataList.SetStatus(17002, OpChangeState.Loaded);
					}
					// An actor is attached only for a positive id. A missing or zero id leaves
					// Actor as it was.
					if (item.IdActor != null && item.IdActor > 0)
					{
						item.Actor = actorDict.TryGetValue((int)item.IdActor);
					}
				}
			}
		}

		#endregion
	}
}
