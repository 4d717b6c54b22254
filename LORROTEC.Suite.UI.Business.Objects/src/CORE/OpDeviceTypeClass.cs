/*
 * Wraps a device type class database row as a business object, exposing its columns through
 * properties and optionally attaching a description object. ConvertList builds one object per row,
 * fetches each description through the data provider when navigation loading is on, and then
 * passes the finished list to LoadCustomData, which does nothing. ToString prefers the description
 * text over the name, and CompareTo orders objects by that string.
 */
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace LORROTEC.Suite.UI.Business.Objects.CORE
{

    [Serializable]
    [DataContract]
    public class OpDeviceTypeClass : DB_DEVICE_TYPE_CLASS, System.IComparable, IOpChangeState
    {

        #region Original Properties - DO NOT DELETE !!
		[XmlIgnore]
		public int IdDeviceTypeClass
		{
			get { return ID_DEVICE_TYPE_CLASS; }
			set { ID_DEVICE_TYPE_CLASS = value; }
		}


		[XmlIgnore]
		public string Name
		{
			get { return NAME; }
			set { NAME = value; }
		}


		[XmlIgnore]
		public System.Nullable<long> IdDescr
		{
			get { return ID_DESCR; }
			set { ID_DESCR = value; }
		}


        #endregion Original Properties - DO NOT DELETE !!

		[DataMember]
		private OpDescr _Descr;

        public OpDescr Descr
		{
			get { return _Descr; }
			set
			{
				_Descr = value;
				// Keeps ID_DESCR in step with the attached description, so a null description
				// clears the id to null.
				ID_DESCR = value == null ? (long?)null : value.ID_DESCR;
			}
		}


		/// <summary>
		/// Local operation state
		/// </summary>
		[DataMember]
		public OpChangeState OpState { get; set; }

		#region "ENUMs"
		/// <summary>
		/// ENUMs
		/// </summary>
		public enum Enum
		{
			OKO = 1,
			RADIO_DEVICE = 2,
			ATG = 3,
			OTHER = 4,
			COMPONENT = 5
		}
		#endregion


		//--------------------------------------------------------------
		#region "Constructors"

		public OpDeviceTypeClass()
			: base()
		{

		}

		/// <summary>
		/// The row's values come through the base constructor, and OpState keeps its default value
		/// here.
		/// </summary>
		public OpDeviceTypeClass(DB_DEVICE_TYPE_CLASS clone) : base(clone)
		{

    }

        #endregion "Constructors"

        //--------------------------------------------------------------
        #region "Conversion"

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// An attached description's text wins; otherwise the raw name is returned, which may
			// be null.
			return Descr != null ? Descr.Description : Name;
		}


		/// <summary>
		/// Itterate LORROTEC data array and convert to Object List
		/// </summary>
		public static List<OpDeviceTypeClass> ConvertList(DB_DEVICE_TYPE_CLASS[] list, IDataProvider dataProvider)
		{
			// Navigation loading is on by default, so each row with a description id costs one
			// GetDescr call.
			return ConvertList(list, dataProvider, true);
		}


		/// <summary>
		/// Itterate LORROTEC data array and convert to Object List
		/// </summary>
		public static List<OpDeviceTypeClass> ConvertList(DB_DEVICE_TYPE_CLASS[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			// The capacity matches the input length, and a null array throws here.
			List<OpDeviceTypeClass> NewList = new List<OpDeviceTypeClass>(list.Length);
			foreach (var item in list)
			{
				OpDeviceTypeClass newItem = new OpDeviceTypeClass(item);
				if (loadNavigationProperties)
				{
					// Rows without ID_DESCR keep Descr null, and FirstOrDefault also leaves it
					// null when the provider returns no match.
					if (item.ID_DESCR.HasValue) 
                        newItem.Descr = dataProvider.GetDescr(new long[] { item.ID_DESCR.Value }, false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();
				}
				NewList.Add(newItem);
			}
			// Runs once, after every row has been converted.
			LoadCustomData(ref NewList, dataProvider, autoTransaction, transactionLevel, commandTimeout);
			return NewList;
		}

		private static void LoadCustomData(ref List<OpDeviceTypeClass> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{

		}
		#endregion


		#region "IComparable"

		public int CompareTo(object obj)
		{
			// A null or differently typed argument falls through and returns 0, as if equal.
			if (obj is OpDeviceTypeClass)
			{
				if (this.ToString() != null)
				{
					// Uses a culture-sensitive string comparison, so "ATG" against "OKO" gives a
					// negative value.
					return this.ToString().CompareTo((obj as OpDeviceTypeClass).ToString());
				}
			}
			return 0;
		}

		#endregion
	}
}
