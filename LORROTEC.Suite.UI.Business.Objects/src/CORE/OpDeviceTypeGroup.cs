using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;


namespace LORROTEC.Suite.UI.Business.Objects.CORE
{

    /// <summary>
    /// Device Type Group - Group of same products
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceTypeGroup : DB_DEVICE_TYPE_GROUP, System.IComparable, IReferenceType, IOpDescription, IOpChangeState
    {
		#region "Properties"

		/// <summary>
		/// Wraps a device type group record; these properties read and write the record fields
		/// directly.
		/// </summary>
		public int IdDeviceTypeGroup
		{
			get { return ID_DEVICE_TYPE_GROUP; }
			set { ID_DEVICE_TYPE_GROUP = value; }
		}


		public string Name
		{
			get { return NAME; }
			set { NAME = value; }
		}


		public string Description
		{
			get { return DESCRIPTION; }
			set { DESCRIPTION = value; }
		}



		/// <summary>
		/// Local operation state
		/// </summary>
		[DataMember]
		public OpChangeState OpState { get; set; }
		#endregion


		#region "Constructors"

		public OpDeviceTypeGroup() : base()
		{ }

		/// <summary>
		/// Unlike the in-group link, no change state is set here, so OpState keeps its default
		/// value.
		/// </summary>
		public OpDeviceTypeGroup(DB_DEVICE_TYPE_GROUP clone) : base(clone)
		{ }
		#endregion "Constructors"

		#region "Conversion"

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Display text and sort order both come from NAME alone, through GetDescription.
			return GetDescription();
		}


		/// <summary>
		/// Itterate LORROTEC data array and convert to Object List
		/// </summary>
		public static List<OpDeviceTypeGroup> ConvertList(DB_DEVICE_TYPE_GROUP[] list, IDataProvider dataProvider)
		{
			return ConvertList(list, dataProvider, true);
		}


		/// <summary>
		/// Itterate LORROTEC data array and convert to Object List
		/// </summary>
		public static List<OpDeviceTypeGroup> ConvertList(DB_DEVICE_TYPE_GROUP[] list, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			// loadNavigationProperties is accepted for a uniform signature but nothing is loaded
			// for groups.
			List<OpDeviceTypeGroup> NewList = new List<OpDeviceTypeGroup>(list.Length);
			foreach (DB_DEVICE_TYPE_GROUP item in list)
			{
				OpDeviceTypeGroup newItem = new OpDeviceTypeGroup(item);
				NewList.Add(newItem);
			}
			LoadCustomData(ref NewList, dataProvider);
			return NewList;
		}

		private static void LoadCustomData(ref List<OpDeviceTypeGroup> list, IDataProvider dataProvider)
		{

		}
		#endregion


		#region "IComparable"

		public int CompareTo(object obj)
		{
			if (obj is OpDeviceTypeGroup)
			{
				if (this.ToString() != null)
				{
					// A null name on the other object still compares, since string.CompareTo
					// treats null as smaller.
					return this.ToString().CompareTo((obj as OpDeviceTypeGroup).ToString());
				}
			}
			return 0;
		}

		#endregion

		public object GetReferenceKey()
		{
			// The group id serves as the key when this object is used as a reference value.
			return IdDeviceTypeGroup;
		}

		public object GetReferenceValue()
		{
			return this;
		}
		
		public ReferenceType GetReferenceType()
		{
			return ReferenceType.OpDeviceTypeGroup;
		}
		
		public string GetDescription(CultureInfo cultureInfo = null)
		{
			// The culture argument is ignored; the stored name is returned untranslated.
			return NAME;
		}
	}
}
