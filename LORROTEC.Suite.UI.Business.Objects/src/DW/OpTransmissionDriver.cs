/*
 * Wraps a transmission driver database row in a business object whose identity is its integer id
 * and whose display text is its name. ConvertList wraps each row through the copy constructor,
 * then runs the navigation and custom-data steps, neither of which alters the list here. Equality,
 * hashing and the == and != operators all rest on IdTransmissionDriver, while sorting goes through
 * ToString, which returns Name via GetDescription. The reference methods expose that id as the key
 * and the object itself as the value.
 */
using LORROTEC.Suite.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    [Serializable]
    public partial class OpTransmissionDriver : LORROTEC.Suite.Data.DB.Objects.DW.DB_TRANSMISSION_DRIVER, IComparable, IEquatable<OpTransmissionDriver>, IReferenceType, IOpDescription, IOpChangeState
    {
                /// <summary>
                /// Each property reads and writes its inherited column field directly and never
                /// touches OpState, so the object and its row share one set of values.
                /// </summary>
                public int IdTransmissionDriver { get { return ID_TRANSMISSION_DRIVER; } set { ID_TRANSMISSION_DRIVER = value; } }
        public int IdTransmissionDriverType { get { return ID_TRANSMISSION_DRIVER_TYPE; } set { ID_TRANSMISSION_DRIVER_TYPE = value; } }
        public string TransmissionDriverTypeName { get { return TRANSMISSION_DRIVER_TYPE_NAME; } set { TRANSMISSION_DRIVER_TYPE_NAME = value; } }
        public string Name { get { return NAME; } set { NAME = value; } }
        public string ResponseAddress { get { return RESPONSE_ADDRESS; } set { RESPONSE_ADDRESS = value; } }
        public string Plugin { get { return PLUGIN; } set { PLUGIN = value; } }
        public bool? IsActive { get { return IS_ACTIVE; } set { IS_ACTIVE = value; } }
        public int? IdTransmissionDriverDAQ { get { return ID_TRANSMISSION_DRIVER_DAQ; } set { ID_TRANSMISSION_DRIVER_DAQ = value; } }
        
        [DataMember]public OpChangeState OpState { get; set; }
        /// <summary>
        /// Both constructors create this list empty and ConvertList does not fill it, so it holds
        /// items only if a caller adds them.
        /// </summary>
        [DataMember]public OpDataList<OpTransmissionDriverData> DataList { get; set; }

        public OpTransmissionDriver() : base() 
        {
            DataList = new OpDataList<OpTransmissionDriverData>();
        }

        /// <summary>
        /// Copies the row through the base constructor; neither constructor sets OpState, so it
        /// keeps its enum default.
        /// </summary>
        public OpTransmissionDriver(LORROTEC.Suite.Data.DB.Objects.DW.DB_TRANSMISSION_DRIVER clone) : base(clone)
        {
            DataList = new OpDataList<OpTransmissionDriverData>();
        }

        #region==========  GENERIC METHODS  ==========

        public override string ToString(){
            return GetDescription();
        }
        
        public static List<OpTransmissionDriver> ConvertList(LORROTEC.Suite.Data.DB.Objects.DW.DB_TRANSMISSION_DRIVER[] db_objects, IDataProvider dataProvider) 
        {
            return ConvertList(db_objects, dataProvider, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        
        public static List<OpTransmissionDriver> ConvertList(LORROTEC.Suite.Data.DB.Objects.DW.DB_TRANSMISSION_DRIVER[] db_objects, IDataProvider dataProvider,
            bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null array throws here on Length, and an empty array gives an empty list; rows are
            // wrapped in input order.
            List<OpTransmissionDriver> ret = new List<OpTransmissionDriver>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpTransmissionDriver(db_object)));
            
            if (loadNavigationProperties) {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

		public static void LoadNavigationProperties(ref List<OpTransmissionDriver> list, IDataProvider dataProvider,
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) 
        {
			if (list != null && list.Count > 0) {
			}
        }
        
        static private void LoadCustomData(ref List<OpTransmissionDriver> list, IDataProvider dataProvider,
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) 
        {
        }

        public int CompareTo(object obj)
        {
            if (obj is OpTransmissionDriver)
            {
                // A null Name makes ToString null, and the two objects then rank as equal;
                // otherwise names use the culture-sensitive string order, so "Alpha" sorts before
                // "Beta". An object of any other type also yields 0.
                if (ToString() != null)
                    return ToString().CompareTo((obj as OpTransmissionDriver).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }

        public bool Equals(OpTransmissionDriver other) 
        {
            if (other == null)
                return false;

            return this.IdTransmissionDriver.Equals(other.IdTransmissionDriver);
        }

        public override bool Equals(object obj) 
        {
            if (obj is OpTransmissionDriver)
                return IdTransmissionDriver == (obj as OpTransmissionDriver).IdTransmissionDriver;

            else
                return base.Equals(obj);
        }

        public static bool operator ==(OpTransmissionDriver left, OpTransmissionDriver right)
        {
            // Two nulls are equal, a null and a non-null are not, and otherwise Equals by id
            // decides.
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);

            return left.Equals(right);
        }

        public static bool operator !=(OpTransmissionDriver left, OpTransmissionDriver right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashes only the id to match Equals, so changing IdTransmissionDriver while the
            // object is a key in a hash-based collection leaves it under its old hash.
            return IdTransmissionDriver.GetHashCode();
        }



        #endregion

        public object GetReferenceKey()
        {
		    return IdTransmissionDriver; 
		}

		public object GetReferenceValue()
		{
		    return this;
		}

		public Common.Enums.ReferenceType GetReferenceType()
		{
			return Common.Enums.ReferenceType.OpTransmissionDriver; 
		}

		/// <summary>
		/// The culture argument is ignored; the result is the raw NAME, which may be null.
		/// </summary>
		public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
		{
		    return NAME;
		}
    }
}
