/*
 * Wraps one indexed, typed value that belongs to a meter type class, and links it to its parent
 * OpMeterTypeClass and its OpDataType. ConvertList copies the rows and then, if asked, resolves
 * both links for the whole list with one provider call per link type. The MeterTypeClass and
 * DataType setters keep the matching id fields in step with the assigned objects. Equality,
 * hashing and the text used for sorting all come from IdMeterTypeClassData. Clone can either copy
 * only the fields or rebuild the copy through ConvertList so that its links are loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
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
    public class OpMeterTypeClassData : DB_METER_TYPE_CLASS_DATA, IComparable, IEquatable<OpMeterTypeClassData>, IOpData, IOpChangeState, IOpDataProvider
    {
        /// <summary>
        /// Navigation objects are kept next to their ids; the setters below keep each pair
        /// consistent.
        /// </summary>
        [DataMember]
        private OpMeterTypeClass _MeterTypeClass;
        [DataMember]
        private OpDataType _DataType;

        #region Properties
        public Int64 IdMeterTypeClassData
        {
            get { return this.ID_METER_TYPE_CLASS_DATA; }
            set { this.ID_METER_TYPE_CLASS_DATA = value; }
        }

        public Int32 IdMeterTypeClass
        {
            get { return this.ID_METER_TYPE_CLASS; }
            set { this.ID_METER_TYPE_CLASS = value; }
        }

        public Int64 IdDataType
        {
            get { return this.ID_DATA_TYPE; }
            set { this.ID_DATA_TYPE = value; }
        }

        public Int32 IndexNbr
        {
            get { return this.INDEX_NBR; }
            set { this.INDEX_NBR = value; }
        }

        public object Value
        {
            get { return this.VALUE; }
            set { this.VALUE = value; }
        }


        public OpMeterTypeClass MeterTypeClass
        {
            get { return _MeterTypeClass; }
            set
            {
                _MeterTypeClass = value;
                // A null parent resets the id to 0 rather than leaving the previous id in place.
                this.ID_METER_TYPE_CLASS = (value == null) ? 0 : value.ID_METER_TYPE_CLASS;
            }
        }

        public OpDataType DataType
        {
            get { return _DataType; }
            set
            {
                _DataType = value;
                // As with the parent link, a null data type sets ID_DATA_TYPE to 0.
                this.ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE;
            }
        }

        /// <summary>
        /// Property indicating the object state
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// IOpData interface property
        /// </summary>
        public long IdData
        {
            // IdData and Index are the IOpData names for IdMeterTypeClassData and IndexNbr, and
            // they read and write the same fields.
            get { return this.IdMeterTypeClassData; }
            set { this.IdMeterTypeClassData = value; }
        }

        /// <summary>
        /// IOpData interface property
        /// </summary>
        public int Index
        {
            get { return this.IndexNbr; }
            set { this.IndexNbr = value; }
        }

        /// <summary>
        /// An untyped slot that nothing in this class sets or reads.
        /// </summary>
        public object ReferencedObject { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        /// Creates new OpMeterTypeClassData
        /// </summary>
        public OpMeterTypeClassData()
            : base()
        {

            // Objects created here start as New; the copying constructor marks them Loaded
            // instead.
            OpState = OpChangeState.New;
        }

        /// <summary>
        /// Creates new OpMeterTypeClassData based on DataObject
        /// </summary>
        /// <param name="clone">Data Object</param>
        public OpMeterTypeClassData(DB_METER_TYPE_CLASS_DATA clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>String value os current object</returns>
        public override String ToString()
        {
            // Gives text such as "MeterTypeClassData [12]", which CompareTo then compares as
            // strings.
            return "MeterTypeClassData [" + this.IdMeterTypeClassData + "]";
        }

        /// <summary>
        /// Converts an array of DB objects to a generic list of OpMeterTypeClassData objects
        /// </summary>
        /// <param name="db_objects">DB Objects array</param>
        /// <returns>Generic list of OpMeterTypeClassData objects</returns>
        public static List<OpMeterTypeClassData> ConvertList(DB_METER_TYPE_CLASS_DATA[] db_objects, IDataProvider dataProvider)
        {
            // The short form loads both navigation properties and custom data.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpMeterTypeClassData> ConvertList(DB_METER_TYPE_CLASS_DATA[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties = true, Boolean loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpMeterTypeClassData> ret = new List<OpMeterTypeClassData>(db_objects.Length);
            // Each row is wrapped through the copying constructor, so every result starts in the
            // Loaded state.
            db_objects.ToList().ForEach(delegate(DB_METER_TYPE_CLASS_DATA db_object)
            {
                ret.Add(new OpMeterTypeClassData(db_object));
            });
            // Navigation properties are resolved only after the whole list exists, so that one
            // batched query can serve all rows.
            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData) LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpMeterTypeClassData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Null or empty lists skip the provider calls entirely.
            if (list != null && list.Count > 0)
            {
                // Distinct ids cut the request to one entry per parent. For example, rows with
                // parents 5, 5 and 7 request [5, 7]. ToDictionary throws if the provider returns
                // the same id twice.
                var MeterTypeClass = dataProvider.GetMeterTypeClass(list.Select(l => l.ID_METER_TYPE_CLASS).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_METER_TYPE_CLASS);
                // Data types are fetched in one batch in the same way. The three boolean flags are
                // passed to GetDataType exactly as shown here.
                var DataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);

                foreach (var item in list)
                {
                    // Each item is matched by id against the dictionaries built above. Assigning
                    // through the setters also rewrites the ids from whatever objects were found.
                    item.MeterTypeClass = MeterTypeClass.TryGetValue(item.ID_METER_TYPE_CLASS);
                    item.DataType = DataType.TryGetValue(item.ID_DATA_TYPE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpMeterTypeClassData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        /// <summary>
        /// Method to support object sorting
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Comparison result</returns>
        public int CompareTo(Object obj)
        {
            // Sorting is by ToString text, so ids compare as strings. For example,
            // "MeterTypeClassData [12]" comes before "MeterTypeClassData [3]" because '1' sorts
            // before '3'.
            if (obj is OpMeterTypeClassData)
            {
                if (ToString() == null) return 0;
                return (ToString()).CompareTo(((OpMeterTypeClassData)obj).ToString());
            }
            return 0;
        }

        #endregion

        #region IEquatable impl

        public bool Equals(OpMeterTypeClassData other)
        {
            // A null argument is never equal to this object; the check goes through the overloaded
            // == operator.
            if (other == null)
                return false;
            // Equality means equal row ids. Two new objects that both still have id 0 therefore
            // count as equal.
            return this.IdMeterTypeClassData.Equals(other.IdMeterTypeClassData);
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpMeterTypeClassData)
                return IdMeterTypeClassData == ((OpMeterTypeClassData)obj).IdMeterTypeClassData;
            // Objects of other types are handed to the base class Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpMeterTypeClassData left, OpMeterTypeClassData right)
        {
            if (ReferenceEquals(left, null))
            {
                // Two nulls count as equal; a null on the left and an object on the right do not.
                return ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpMeterTypeClassData left, OpMeterTypeClassData right)
        {
            if (ReferenceEquals(left, null))
            {
                return !ReferenceEquals(right, null);
            }
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // The hash uses the same id as Equals.
            return this.IdMeterTypeClassData.GetHashCode();
        }
        #endregion

        #region ICloneable impl

        public object Clone(IDataProvider dataProvider)
        {
            // The copy starts in the New state; the state of the original is restored at the end.
            OpMeterTypeClassData clone = new OpMeterTypeClassData();
            clone.IdMeterTypeClassData = this.IdMeterTypeClassData;
            clone.IdMeterTypeClass = this.IdMeterTypeClass;
            clone.IdDataType = this.IdDataType;
            clone.IndexNbr = this.IndexNbr;
            clone.Value = this.Value;
            // IdData and Index write the same fields that were just copied, so these two lines
            // repeat earlier assignments.
            clone.IdData = this.IdData;
            clone.Index = this.Index;
            if (dataProvider != null)
                clone = ConvertList(new OpMeterTypeClassData[] { clone }, dataProvider)[0];
            // Setting OpState last ensures the copy reports the original's state in both cases: a
            // plain copy would otherwise say New, and a converted copy would say Loaded.
            clone.OpState = OpState;
            return clone;
        }
        #endregion
        #region IOpDataProvider impl

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Only the data type is looked up again here; the MeterTypeClass link is left as it
            // is.
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        #endregion
    }
}
