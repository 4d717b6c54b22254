using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;


namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Specifies the Device Type Groups of the current Device Type.
    /// Each device type may be part of one or different device type groups.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceTypeInGroup : DB_DEVICE_TYPE_IN_GROUP, System.IComparable, IOpChangeState
    {
		#region Original Properties - DO NOT DELETE !!

		public int IdDeviceTypeGroup
		{
			get { return ID_DEVICE_TYPE_GROUP; }
			// The new id goes through OpDataUtil.SetNewIndex together with the old value and this
			// object rather than being stored directly.
			set { ID_DEVICE_TYPE_GROUP = OpDataUtil.SetNewIndex<OpDeviceTypeInGroup>(ID_DEVICE_TYPE_GROUP, value, this); }
		}


		public int IdDeviceType
		{
			get { return ID_DEVICE_TYPE; }
			set { ID_DEVICE_TYPE = OpDataUtil.SetNewIndex<OpDeviceTypeInGroup>(ID_DEVICE_TYPE, value, this); }
		}


		#endregion Original Properties - DO NOT DELETE !!

		[DataMember]
		private OpDeviceTypeGroup _DeviceTypeGroup;

        public OpDeviceTypeGroup DeviceTypeGroup
		{
			get { return _DeviceTypeGroup; }
			set
			{
				_DeviceTypeGroup = value;
				// Clearing the group also resets its id to 0 through the property setter above.
				IdDeviceTypeGroup = value == null ? 0 : value.ID_DEVICE_TYPE_GROUP;
			}
		}
		[DataMember]
		private OpDeviceType _DeviceType;

        public OpDeviceType DeviceType
		{
			get { return _DeviceType; }
			set
			{
				_DeviceType = value;
				// Clearing the device type resets its id to 0 the same way.
				IdDeviceType = value == null ? 0 : value.ID_DEVICE_TYPE;
			}
		}


		/// <summary>
		/// Local operation state
		/// </summary>
		[DataMember]
		public OpChangeState OpState { get; set; }

		//--------------------------------------------------------------
		#region Constructors
		public OpDeviceTypeInGroup()
			: base()
		{
			// Objects built in code start as New, while objects built from a record start as
			// Loaded; the change tracking depends on this difference.
			OpState = OpChangeState.New;
		}

		public OpDeviceTypeInGroup(DB_DEVICE_TYPE_IN_GROUP clone) : base(clone)
		{
			OpState = OpChangeState.Loaded;
		}

		#endregion Constructors

		//--------------------------------------------------------------
		#region Conversion
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Only the group id appears, so links to the same group but different device types
			// look alike.
			return "DeviceTypeInGroup [" + IdDeviceTypeGroup.ToString() + "]";
		}


		/// <summary>
		/// Itterate LORROTEC data array and convert to Object List
		/// </summary>
		public static List<OpDeviceTypeInGroup> ConvertList(DB_DEVICE_TYPE_IN_GROUP[] list, IDataProvider dataProvider)
		{
			return ConvertList(list, dataProvider, true);
		}


		/// <summary>
		/// Itterate LORROTEC data array and convert to Object List
		/// </summary>
		public static List<OpDeviceTypeInGroup> ConvertList(DB_DEVICE_TYPE_IN_GROUP[] list, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			List<OpDeviceTypeInGroup> NewList = new List<OpDeviceTypeInGroup>(list.Length);
			foreach (DB_DEVICE_TYPE_IN_GROUP item in list)
			{
				OpDeviceTypeInGroup newItem = new OpDeviceTypeInGroup(item);
				if (loadNavigationProperties)
				{
					// Fetches one device type per link; the group navigation property is never
					// loaded here.
					newItem.DeviceType = dataProvider.GetDeviceType(item.ID_DEVICE_TYPE);
				}
				NewList.Add(newItem);
			}
			LoadCustomData(ref NewList, dataProvider);
			return NewList;
		}

		private static void LoadCustomData(ref List<OpDeviceTypeInGroup> list, IDataProvider dataProvider)
		{

		}
		#endregion Conversion

		#region "IComparable"

		public int CompareTo(object obj)
		{
			if (obj is OpDeviceTypeInGroup)
			{
				if (this.ToString() != null)
				{
					// Sorting compares the ToString text, so ids are ordered as strings: group 10
					// sorts before group 9.
					return this.ToString().CompareTo((obj as OpDeviceTypeInGroup).ToString());
				}
			}
			return 0;
		}

		#endregion
	}
}
