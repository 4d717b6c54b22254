/*
 * Wraps one inherited DB row, which holds a serial number, an optional parent serial number, a
 * start time and a packet count, as a business object whose properties read and write those fields
 * directly. ConvertList copies each DB row into a new object and then runs the navigation and
 * custom-data steps, neither of which assigns anything further. Equality, hashing and ordering all
 * rest on IdDataMissingAnalogReadouts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    /// <summary>
    /// Represents the OpenSuite business object for database table DW.DATA_MISSING_ANALOG_READOUTS
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class OpDataMissingAnalogReadouts : LORROTEC.Suite.Data.DB.DB_DATA_MISSING_ANALOG_READOUTS, IComparable,
        IEquatable<OpDataMissingAnalogReadouts>, IOpChangeState
    {
        public long IdDataMissingAnalogReadouts
        {
            get { return this.ID_DATA_MISSING_ANALOG_READOUTS; }
            set { this.ID_DATA_MISSING_ANALOG_READOUTS = value; }
        }
        
        public long SerialNbr
        {
            get { return this.SERIAL_NBR; }
            set { this.SERIAL_NBR = value; }
        }

        public long? SerialNbrParent
        {
            get { return this.SERIAL_NBR_PARENT; }
            set { this.SERIAL_NBR_PARENT = value; }
        }

        public DateTime MissingDataStartTime
        {
            get { return this.MISSING_DATA_START_TIME; }
            set { this.MISSING_DATA_START_TIME = value; }
        }

        public int PacketsCount
        {
            get { return this.PACKETS_COUNT; }
            set { this.PACKETS_COUNT = value; }
        }

        #region IOpChangeState

        [System.Runtime.Serialization.DataMember]
        public OpChangeState OpState { get; set; }

        #endregion

        #region Constructors

        public OpDataMissingAnalogReadouts()
        {
        }

        /// <summary>
        /// Copies the columns from the given DB row through the base copy constructor; OpState
        /// stays unset.
        /// </summary>
        public OpDataMissingAnalogReadouts(LORROTEC.Suite.Data.DB.DB_DATA_MISSING_ANALOG_READOUTS clone)
            : base(clone)
        {
        }
        
        #endregion

        #region Methods

        public override string ToString()
        {
            return "DataMissingAnalogReadouts [" + this.IdDataMissingAnalogReadouts.ToString() + "]";
        }

        #endregion

        #region Static

        public static List<OpDataMissingAnalogReadouts> ConvertList(LORROTEC.Suite.Data.DB.DB_DATA_MISSING_ANALOG_READOUTS[] db_objects, IDataProvider dataProvider)
        {
            // Defaults to running the navigation step.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpDataMissingAnalogReadouts> ConvertList(LORROTEC.Suite.Data.DB.DB_DATA_MISSING_ANALOG_READOUTS[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // db_objects must not be null because its Length sizes the list; the output keeps the
            // input order.
            List<OpDataMissingAnalogReadouts> ret = new List<OpDataMissingAnalogReadouts>(db_objects.Length);

            db_objects.ToList().ForEach(db_object =>
            {
                ret.Add(new OpDataMissingAnalogReadouts(db_object));
            });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            // Runs regardless of loadNavigationProperties, and since it is private it is reached
            // only from here.
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDataMissingAnalogReadouts> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                foreach (OpDataMissingAnalogReadouts dataMissingAnalogReadouts in list)
                {

                }
            }
        }

        private static void LoadCustomData(ref List<OpDataMissingAnalogReadouts> list, IDataProvider dataProvider)
        {

        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Implements the IComparable.CompareTo method.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDataMissingAnalogReadouts)
            {
                if (ToString() != null)
                {
                    // Orders by the "DataMissingAnalogReadouts [id]" text with culture string
                    // comparison, so id 10 sorts before id 9; any other type compares as 0.
                    return ToString().CompareTo((obj as OpDataMissingAnalogReadouts).ToString());
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        
        #endregion

        #region IEquatable<OpDataMissingAnalogReadouts> Members

        /// <summary>
        /// Equality uses only the id, so unsaved objects with id 0 compare equal, and a null
        /// argument gives false.
        /// </summary>
        public bool Equals(OpDataMissingAnalogReadouts other)
        {
            if (other == null)
            {
                return false;
            }
            return this.IdDataMissingAnalogReadouts.Equals(other.IdDataMissingAnalogReadouts);
        }
        
        #endregion

        public override bool Equals(object obj)
        {
            if (obj is OpDataMissingAnalogReadouts)
            {
                return this.IdDataMissingAnalogReadouts == ((OpDataMissingAnalogReadouts)obj).IdDataMissingAnalogReadouts;
            }
            else
            {
                // Arguments of other types fall back to the inherited equality.
                return base.Equals(obj);
            }
        }

        #region Operators

        public static bool operator ==(OpDataMissingAnalogReadouts left, OpDataMissingAnalogReadouts right)
        {
            // The object casts keep the null checks from calling this operator again; two nulls
            // are equal, and a null on one side only is unequal.
            if (((object)left) == null)
            {
                return ((object)right) == null;
            }
            return left.Equals(right);
        }

        public static bool operator !=(OpDataMissingAnalogReadouts left, OpDataMissingAnalogReadouts right)
        {
            if (((object)left) == null)
            {
                return ((object)right) != null;
            }
            return !left.Equals(right);
        }

        #endregion

        /// <summary>
        /// Hashes the same id Equals compares, keeping hashing consistent with equality.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdDataMissingAnalogReadouts.GetHashCode();
        }
    }
}
