using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpDataArch : DB_DATA_ARCH, IComparable, IEquatable<OpDataArch>, IReferenceType, IOpDescription, IOpChangeState
    {
        #region Navigation
        /// <summary>
        /// The data type object is kept in a separate field so it can be serialized with the
        /// reading, while ID_DATA_TYPE lives in the database base class.
        /// </summary>
        [DataMember]
        private OpDataType _DataType = default(OpDataType);
        #endregion

        #region Properties
        /// <summary>
        /// identifier
        /// </summary>
        public Int64 IdDataArch
        {
            get { return ID_DATA_ARCH; }
            set { ID_DATA_ARCH = value; }
        }
        /// <summary>
        /// serial number is used to identify current data (up-coming purposes)
        /// </summary>
        public Int64? SerialNbr
        {
            get { return SERIAL_NBR; }
            set { SERIAL_NBR = value; }
        }
        public Int64 IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }
        /// <summary>
        /// index number identifying to which tarif data is related
        /// </summary>
        public int IndexNbr
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = value; }
        }
        /// <summary>
        /// data value
        /// </summary>
        public object Value
        {
            get { return VALUE; }
            set { VALUE = value; }
        }
        /// <summary>
        /// timestamp of data
        /// </summary>
        public DateTime Time
        {
            get { return TIME; }
            set { TIME = value; }
        }
        /// <summary>
        /// indicates if archived data represents action
        /// </summary>
        public Boolean IsAction
        {
            get { return IS_ACTION; }
            set { IS_ACTION = value; }
        }
        /// <summary>
        /// indicates if archived data represents alarm
        /// </summary>
        public Boolean IsAlarm
        {
            get { return IS_ALARM; }
            set { IS_ALARM = value; }
        }
        /// <summary>
        /// package to which this data record belongs to - it is not set (null) when package is of type preview
        /// </summary>
        public Int64? IdPacket
        {
            get { return ID_PACKET; }
            set { ID_PACKET = value; }
        }
        /// <summary>
        /// meter/device which data belongs to
        /// </summary>
        public Int64? IdMeter
        {
            get { return ID_METER; }
            set { ID_METER = value; }
        }
        /// <summary>
        /// location on which this data was reported
        /// </summary>
        public Int64? IdLocation
        {
            get { return ID_LOCATION; }
            set { ID_LOCATION = value; }
        }
        /// <summary>
        /// data type object (navigation property)
        /// </summary>
        public OpDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
                // Assigning DataType keeps ID_DATA_TYPE in step with it; assigning null sets the
                // id to 0 rather than leaving the previous id.
                ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
            }
        }

        /// <summary>
        /// Operation member of this class
        /// </summary>        
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public OpDataArch()
        {
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="clone">Cloned instance object of type LORROTEC.Suite.Data.DB.DB_DATA_ARCH</param>
        public OpDataArch(DB_DATA_ARCH clone)
            : base(clone)
        {
        }
        #endregion //end constructor

        #region public

        #region ToString()
        /// <summary>
        /// default implemetations of ToString()
        /// </summary>
        /// <returns>string description of object</returns>
        public override string ToString()
        {
            return GetDescription();
        }
        #endregion


        #region convert list

        /// <summary>
        /// Conversion list of DB_DATA_ARCH to list OpDataArch
        /// </summary>
        /// <param name="db_objects">list of DB_DATA_ARCH</param>
        /// <param name="dataProvider">Data Provider (needed to load navigation)</param>
        /// <returns>List of OpDataArch</returns>
        public static List<OpDataArch> ConvertList(DB_DATA_ARCH[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Conversion list of DB_DATA_ARCH to list OpDataArch
        /// </summary>
        /// <param name="db_objects">list of DB_DATA_ARCH</param>
        /// <param name="dataProvider">Data Provider (needed to load navigation)</param>
        /// <param name="loadNavigationProperties">boolean to indicate whether to perform navigation loading</param>
        /// <returns>List of OpDataArch</returns>
        public static List<OpDataArch> ConvertList(DB_DATA_ARCH[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // The list is sized to the input up front; a null array throws here, and an empty
            // array yields an empty list with no provider calls made by the navigation step.
            List<OpDataArch> ret = new List<OpDataArch>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpDataArch(db_object)));
            // When navigation loading is skipped, DataType stays null but IdDataType still holds
            // the value copied from the database record.
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);
            // Custom data loading always runs, whether or not navigation was loaded.
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }


        /// <summary>
        /// This method is used to load the Business Object Navigation properties
        /// </summary>
        /// <param name="list">the list of OpDataArch to append the navigation properties to</param>
        /// <param name="dataProvider">IDataProvider implementation - provides data</param>
        public static void LoadNavigationProperties(ref List<OpDataArch> list, IDataProvider dataProvider)
        {
            // A null or empty list is left untouched and the provider is never called.
            if ((list != null) && (list.Count > 0))
            {
                // One provider call fetches every distinct data type at once, so a list of 1000
                // readings over 3 data types asks for 3 ids, not 1000.
                Dictionary<long, OpDataType> DictDataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE, l => l);

                foreach (OpDataArch l in list)
                {
                    // A data type missing from the provider result leaves DataType null, and the
                    // DataType setter then resets IdDataType to 0, so the original id is lost for
                    // that reading.
                    l.DataType = DictDataType.TryGetValue(l.ID_DATA_TYPE);
                }
            }
        }

        /// <summary>
        /// This method is used to load the rest of non-standard Business Object properties
        /// </summary>
        /// <param name="list">the list of OpDataArch to append the navigation properties to</param>
        /// <param name="dataProvider">IDataProvider implementation - provides data</param>
        private static void LoadCustomData(ref List<OpDataArch> list, IDataProvider dataProvider)
        {
        }
        #endregion

        #region Transform
        #endregion


        #endregion //end public






        #region interface


        #region IComparable

        public int CompareTo(object obj)
        {
            // Ordering is by description text, so 10 sorts before 9 because "DataArch [10]"
            // compares below "DataArch [9]"; any object that is not an OpDataArch compares as
            // equal.
            if (obj is OpDataArch)
                return this.ToString()
                        != null ? this.ToString().CompareTo((obj as OpDataArch).ToString())
                                : 0;
            else return 0;
        }

        #endregion //end IComparable

        #region IEquatable<OpDataArch>

        public bool Equals(OpDataArch other)
        {
            if (other == null) return false;
            return this.IdDataArch.Equals(other.IdDataArch);
        }

        #endregion //end IEquatable<OpDataArch>

        #region Override Equals + Inequal operator ==/!=

        public override bool Equals(object obj)
        {
            // Equality and hashing use IdDataArch only, so two unsaved objects that both have id 0
            // are equal and share a hash code.
            if (obj is OpDataArch) return this.IdDataArch == ((OpDataArch)obj).IdDataArch; else return base.Equals(obj);
        }

        public static bool operator ==(OpDataArch left, OpDataArch right)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(left, right)) return true;

            // If one is null, but not both, return false.
            if (((object)left == null) || ((object)right == null)) return false;
            // Both sides are known to be non-null by this point, so the instance Equals can be
            // called safely.
            return left.Equals(right);
        }

        public static bool operator !=(OpDataArch left, OpDataArch right)
        {
            return !(left == right);
        }

        #endregion //end Override Equals + Inequal operator ==/!=

        #region Override GetHashCode

        /// <summary>
        /// Changing IdDataArch on an object held in a hash set or dictionary key leaves it under
        /// its old hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdDataArch.GetHashCode();
        }
        #endregion //end Override GetHashCode

        #endregion //end interface

        #region IReferenceType Members

        /// <summary>
        /// interface implentation IReferenceType.GetReferenceKey()
        /// </summary>
        /// <returns>returns object reference key</returns>
        public object GetReferenceKey() { return this.IdDataArch; }

        /// <summary>
        /// interface implentation IReferenceType.GetReferenceValue()
        /// </summary>
        /// <returns>returns object instance itself</returns>
        public object GetReferenceValue() { return this; }

        /// <summary>
        /// interface implentation IReferenceType.GetReferenceType()
        /// </summary>
        /// <returns>returns object reference type </returns>
        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType() { return LORROTEC.Suite.Common.Enums.ReferenceType.DATA_ARCH; }

        #endregion //end IReferenceType Members

        #region IOpDescription
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            // The description shows only the identifier, so ToString and CompareTo depend on it
            // alone.
            return String.Format("DataArch [{0}]", IdDataArch.ToString());
        }
        #endregion

    }

}
