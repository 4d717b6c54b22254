/*
 * Wraps a meter type class database row as a business object with a description, state tracking,
 * equality and sorting. The ConvertList overloads build one object per row through the copying
 * constructor and can also fetch each row's description through the data provider. GetDescription
 * returns that description when one is loaded and otherwise the Name, and ToString and CompareTo
 * both use its result. Equality and hashing depend only on IdMeterTypeClass, and the Id, Key and
 * IdObject members all read that same integer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpMeterTypeClass : DB_METER_TYPE_CLASS, IComparable, IReferenceType, IOpDescription, IEquatable<OpMeterTypeClass>, IOpObject<OpMeterTypeClassData>, IOpDynamic, IOpChangeState
    {
        /// <summary>
        /// The loaded description object; the Descr setter keeps it and ID_DESCR pointing at the
        /// same record.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;
        /// <summary>
        /// Backing store for DynamicValues; no constructor creates it, so it stays null until a
        /// caller assigns a dictionary.
        /// </summary>
        [DataMember]
        private Dictionary<string, object> dynamicValues;
        #region Properties

        /// <summary>
        /// Navigate from IdMeterTypeClass - > ID_METER_TYPE_CLASS [Id]
        /// </summary>
        [XmlIgnore]
        public Int32 IdMeterTypeClass
        {
            get { return ID_METER_TYPE_CLASS; }
            set { ID_METER_TYPE_CLASS = value; }
        }

        /// <summary>
        /// Navigate from Name - > NAME [ShortName]
        /// </summary>
        [XmlIgnore]
        public String Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        /// <summary>
        /// Navigate from IdDescr - > ID_DESCR [ID Descr]
        /// </summary>
        [XmlIgnore]
        public Int64? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }


        /// <summary>
        /// Assigning null sets ID_DESCR to null, and assigning an object copies that object's
        /// ID_DESCR. The id that is stored therefore always follows the last object assigned here.
        /// </summary>
        public OpDescr Descr
        {
            get { return _Descr; }
            set
            {
                _Descr = value;
                this.ID_DESCR = (value == null) ? default(long?) : value.ID_DESCR;
            }
        }

        /// <summary>
        /// Property indicating the object state
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates new OpMeterTypeClass
        /// </summary>
        public OpMeterTypeClass()
            : base()
        {
            // New objects start with an empty data list and the New state.
            this.DataList = new OpDataList<OpMeterTypeClassData>();
            OpState = OpChangeState.New;
        }

        /// <summary>
        /// Creates new OpMeterTypeClass based on DataObject
        /// </summary>
        /// <param name="clone">Data Object</param>
        public OpMeterTypeClass(DB_METER_TYPE_CLASS clone)
            : base(clone)
        {
            // Objects built from an existing row are marked Loaded rather than New, and they get
            // their own new empty data list.
            this.DataList = new OpDataList<OpMeterTypeClassData>();
            this.OpState = OpChangeState.Loaded;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>String value os current object</returns>
        public override String ToString()
        {
            // Display text and sort order both come from GetDescription, so an object with no
            // Descr and a null Name gives null here.
            return GetDescription();
        }

        /// <summary>
        /// Converts an array of DB objects to a generic list of OpMeterTypeClass objects
        /// </summary>
        /// <param name="list">DB Objects array</param>
        /// <returns>Generic list of OpMeterTypeClass objects</returns>
        public static List<OpMeterTypeClass> ConvertList(DB_METER_TYPE_CLASS[] list, IDataProvider dataProvider)
        {
            // This short form always loads descriptions, with no transaction and the default
            // isolation and timeout values.
            return ConvertList(list, dataProvider, true);
        }

        public static List<OpMeterTypeClass> ConvertList(DB_METER_TYPE_CLASS[] list, IDataProvider dataProvider, Boolean loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var res = new List<OpMeterTypeClass>(list.Length);
            foreach (var o in list)
            {
                var ins = new OpMeterTypeClass(o);
                // Each row that has a description id sends its own GetDescr request in
                // dataProvider.UserLanguage. If that request returns nothing, FirstOrDefault
                // leaves Descr null, and GetDescription then falls back to Name.
                if (loadNavigationProperties && o.ID_DESCR.HasValue)
                    ins.Descr = dataProvider.GetDescr(new long[] { o.ID_DESCR.Value }, false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();
                res.Add(ins);
            }
            LoadCustomData(ref res, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return res;
        }

        private static void LoadCustomData(ref List<OpMeterTypeClass> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        /// <summary>
        /// Method to support object sorting
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Comparison result</returns>
        public int CompareTo(Object obj)
        {
            // Objects of any other type compare as equal (0), so a mixed list keeps no stable
            // order for them.
            if (obj is OpMeterTypeClass)
            {
                // A null description on this side counts as equal to anything. A non-null
                // description compared with a null one gives 1, because string.CompareTo treats
                // null as smaller.
                if (ToString() == null) return 0;
                return (ToString()).CompareTo(((OpMeterTypeClass)obj).ToString());
            }
            return 0;
        }

        public object GetReferenceKey()
        {
            // The integer id is boxed as the reference key, so lookups must use an Int32 key.
            return this.IdMeterTypeClass;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.MeterTypeClass;
        }
        #endregion

        #region IOpDescription Members
        /// <summary>
        /// The cultureInfo argument is ignored. The language is whatever language the Descr was
        /// loaded in, which ConvertList takes from dataProvider.UserLanguage.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            if (Descr != null)
                return Descr.Description;
            return Name;            
        }

        #endregion
        #region IEquatable impl

        public bool Equals(OpMeterTypeClass obj)
        {
            // A null argument is handed to the base class Equals.
            if (obj == null) return base.Equals(obj);
            // Only the id is compared. For example, two unsaved objects both with id 0 count as
            // equal even if their names differ.
            return this.IdMeterTypeClass == obj.IdMeterTypeClass;
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpMeterTypeClass)
                return IdMeterTypeClass == ((OpMeterTypeClass)obj).IdMeterTypeClass;
            return base.Equals(obj);
        }

        public static bool operator ==(OpMeterTypeClass left, OpMeterTypeClass right)
        {
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }

            // Once left is known to be non-null, the IEquatable overload decides, so equality
            // again means equal ids.
            return left.Equals(right);
        }

        public static bool operator !=(OpMeterTypeClass left, OpMeterTypeClass right)
        {
            if (ReferenceEquals(left, null))
            {
                return !ReferenceEquals(right, null);
            }
            return !left.Equals(right);
        }
        public override int GetHashCode()
        {
            // The hash is taken from the same id that Equals uses, which keeps dictionary and set
            // lookups consistent with equality.
            return this.IdMeterTypeClass.GetHashCode();
        }
        #endregion

        #region IOpObject impl

        [XmlIgnore]
        public object IdObject
        {
            get { return IdMeterTypeClass; }
            // Convert.ToInt32 turns null into 0 and throws OverflowException for a long outside
            // the Int32 range.
            set { IdMeterTypeClass = Convert.ToInt32(value); }
        }

        /// <summary>
        /// Holds the class's data entries (OpMeterTypeClassData). Both constructors replace it with
        /// a new empty list.
        /// </summary>
        [DataMember]
        public OpDataList<OpMeterTypeClassData> DataList { get; set; }

        public string CustomFormatString { get; set; }
        #endregion

        #region IOpDynamic impl

        [XmlIgnore]
        public object Key
        {
            get { return IdMeterTypeClass; }
        }

        [XmlIgnore]
        public Dictionary<string, object> DynamicValues
        {
            get { return dynamicValues; }
            set { dynamicValues = value; }
        }

        [XmlIgnore]
        public object Owner
        {
            // The object is its own owner for dynamic-value handling.
            get { return this; }
        }
        #endregion
    }
}
