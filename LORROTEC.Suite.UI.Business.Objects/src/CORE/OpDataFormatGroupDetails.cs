/*
 * Wraps a data format group details row as a UI object. The row pairs a data type with a format
 * group and carries optional input and output data type formats and units. ConvertList turns rows
 * into objects marked Loaded. LoadNavigationProperties then collects the referenced ids, fetches
 * data types, formats and units in at most three provider calls, and attaches them through setters
 * that also rewrite the id columns. Equality and hashing use the pair IdDataFormatGroup and
 * IdDataType, while ToString and ordering use only the group id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using System.Data;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary> 
    /// Represents a DataFormatGroupDetails object (ID_DATA_FORMAT_GROUP,ID_DATA_TYPE) for UI manipulation. 
    /// </summary> 
    [Serializable]
    [DataContract]
    public class OpDataFormatGroupDetails : Data.DB.DB_DATA_FORMAT_GROUP_DETAILS, IComparable, IEquatable<OpDataFormatGroupDetails>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// Each of these six cached objects is paired with an id column. Each setter below assigns
        /// both, so the id follows whatever object was last set.
        /// </summary>
        [DataMember]
        private OpDataFormatGroup _DataFormatGroup;

        [DataMember]
        private OpDataType _DataType;

        [DataMember]
        private OpUnit _UnitIn;

        [DataMember]
        private OpUnit _UnitOut;

        [DataMember]
        private OpDataTypeFormat _DataTypeFormatIn;

        [DataMember]
        private OpDataTypeFormat _DataTypeFormatOut;

        #endregion //Properties

        #region Public Properities

        /// <summary>
        /// ID_DATA_FORMAT_GROUP
        /// </summary>
        public int IdDataFormatGroup
        {
            get { return ID_DATA_FORMAT_GROUP; }
            set { ID_DATA_FORMAT_GROUP = value; }
        }

        /// <summary>
        /// ID_DATA_TYPE
        /// </summary>
        public long IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }

        /// <summary>
        /// ID_DATA_TYPE_FORMAT_IN
        /// </summary>
        public int? IdDataTypeFormatIn
        {
            get { return ID_DATA_TYPE_FORMAT_IN; }
            set { ID_DATA_TYPE_FORMAT_IN = value; }
        }

        /// <summary>
        /// ID_DATA_TYPE_FORMAT_OUT
        /// </summary>
        public int? IdDataTypeFormatOut
        {
            get { return ID_DATA_TYPE_FORMAT_OUT; }
            set { ID_DATA_TYPE_FORMAT_OUT = value; }
        }

        /// <summary>
        /// ID_UNIT_IN
        /// </summary>
        public int? IdUnitIn
        {
            get { return ID_UNIT_IN; }
            set { ID_UNIT_IN = value; }
        }

        /// <summary>
        /// ID_UNIT_OUT
        /// </summary>
        public int? IdUnitOut
        {
            get { return ID_UNIT_OUT; }
            set { ID_UNIT_OUT = value; }
        }

        public OpDataFormatGroup DataFormatGroup
        {
            get
            {
                return _DataFormatGroup;
            }
            set
            {
                _DataFormatGroup = value;
                // A null group writes 0 into the non-nullable ID_DATA_FORMAT_GROUP instead of
                // clearing it, unlike the nullable unit and format ids below.
                ID_DATA_FORMAT_GROUP = value == null ? 0 : value.ID_DATA_FORMAT_GROUP;
            }
        }

        public OpDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
                // Likewise, a null data type stores 0L in ID_DATA_TYPE.
                ID_DATA_TYPE = value == null ? 0L : value.ID_DATA_TYPE;
            }
        }
        public OpUnit UnitIn
        {
            get
            {
                return _UnitIn;
            }
            set
            {
                _UnitIn = value;
                // The nullable unit id is cleared on null; a unit with ID_UNIT 7 stores 7. UnitOut
                // applies the same rule to ID_UNIT_OUT.
                ID_UNIT_IN = value == null ? null : new int?(value.ID_UNIT);
            }
        }

        public OpUnit UnitOut
        {
            get
            {
                return _UnitOut;
            }
            set
            {
                _UnitOut = value;
                ID_UNIT_OUT = value == null ? null : new int?(value.ID_UNIT);
            }
        }

        public OpDataTypeFormat DataTypeFormatIn
        {
          get
          {
            return _DataTypeFormatIn;
          }
          set
          {
            _DataTypeFormatIn = value;
            // A null format clears ID_DATA_TYPE_FORMAT_IN. DataTypeFormatOut applies the same rule
            // to the OUT column.
            ID_DATA_TYPE_FORMAT_IN = value == null ? null : new int?(value.ID_DATA_TYPE_FORMAT);
          }
        }

        public OpDataTypeFormat DataTypeFormatOut
        {
          get
          {
            return _DataTypeFormatOut;
          }
          set
          {
            _DataTypeFormatOut = value;
            ID_DATA_TYPE_FORMAT_OUT = value == null ? null : new int?(value.ID_DATA_TYPE_FORMAT);
          }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion //Public Properities

        #region Constructors

        /// <summary>
        /// Creates an blank instance of an OpDataFormatGroupDetails object.
        /// </summary>
        public OpDataFormatGroupDetails() : base()
        {
            // A blank object starts as New, while the copy constructor marks Loaded. OpState
            // therefore tells objects built from an existing DB_DATA_FORMAT_GROUP_DETAILS apart
            // from ones created here.
            OpState = OpChangeState.New;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="clone"></param>
        public OpDataFormatGroupDetails(Data.DB.DB_DATA_FORMAT_GROUP_DETAILS clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion //Constructors

        #region Public Methods

        public override string ToString()
        {
            // Only the group id appears, for example "DataFormatGroupDetails [2]". Two details of
            // group 2 with different data types therefore print the same.
            return "DataFormatGroupDetails [" + IdDataFormatGroup.ToString() + "]";
        }

        #region NavigationProperty and CustomData

        #region NavigationProperty

        public static List<OpDataFormatGroupDetails> ConvertList(Data.DB.DB_DATA_FORMAT_GROUP_DETAILS[] db_objects, IDataProvider dataProvider)
        {
            // Always loads navigation properties. Custom data has no flag here, because
            // ConvertList calls LoadCustomData unconditionally.
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Convert an array of DB_ objects to a OpUI_ list
        /// </summary>
        /// <param name="db_objects">Array of DB_ objects</param>
        /// <param name="dataProvider">Filled data provider</param>
        /// <param name="loadNavigationProperties"></param>
        /// <returns>Converted list</returns>
        public static List<OpDataFormatGroupDetails> ConvertList(Data.DB.DB_DATA_FORMAT_GROUP_DETAILS[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // db_objects must not be null, because its Length is read first. Each row becomes an
            // object whose OpState is Loaded through the copy constructor.
            List<OpDataFormatGroupDetails> ret = new List<OpDataFormatGroupDetails>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpDataFormatGroupDetails(db_object)); });
            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider);
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        #endregion //NavigationProperty

        #region CustomData

        public static void LoadNavigationProperties(ref List<OpDataFormatGroupDetails> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // ID_DATA_TYPE is not nullable, so every row contributes an id, and Distinct sends
                // each one once. ToDictionary throws if the provider returns two data types with
                // the same ID_DATA_TYPE.
                var dtDictionary = dataProvider.GetDataType((from l in list select l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);

                // These start empty so the lookups below still work when no row has a format or
                // unit id and the provider call is skipped.
                Dictionary<int, OpDataTypeFormat> dataTypeFormatDictionary = new Dictionary<int, OpDataTypeFormat>();
                Dictionary<int, OpUnit> unitDictionary = new Dictionary<int, OpUnit>();

                // IN and OUT ids share one list per kind, so one GetDataTypeFormat call and one
                // GetUnit call cover both directions. For example, IN ids [3,4] and OUT id [4]
                // become the request [3,4].
                List<int> dtfIds = new List<int>();
                List<int> unitIds = new List<int>();

                if (list.Any(q => q.ID_DATA_TYPE_FORMAT_IN.HasValue))
                    dtfIds.AddRange(list.Where(q => q.ID_DATA_TYPE_FORMAT_IN.HasValue).Select(q => q.ID_DATA_TYPE_FORMAT_IN.Value));

                if (list.Any(q => q.ID_DATA_TYPE_FORMAT_OUT.HasValue))
                    dtfIds.AddRange(list.Where(q => q.ID_DATA_TYPE_FORMAT_OUT.HasValue).Select(q => q.ID_DATA_TYPE_FORMAT_OUT.Value));

                if (list.Any(q => q.ID_UNIT_IN.HasValue))
                    unitIds.AddRange(list.Where(q => q.ID_UNIT_IN.HasValue).Select(q => q.ID_UNIT_IN.Value));

                if (list.Any(q => q.ID_UNIT_OUT.HasValue))
                    unitIds.AddRange(list.Where(q => q.ID_UNIT_OUT.HasValue).Select(q => q.ID_UNIT_OUT.Value));


                // The provider is called only when at least one id was found. Distinct removes ids
                // shared by several rows or used in both directions.
                if (dtfIds.Count > 0)
                    dataTypeFormatDictionary = dataProvider.GetDataTypeFormat(dtfIds.Distinct().ToArray()).ToDictionary(q => q.ID_DATA_TYPE_FORMAT);

                if (unitIds.Count > 0)
                    unitDictionary = dataProvider.GetUnit(unitIds.Distinct().ToArray()).ToDictionary(q => q.ID_UNIT);


                foreach (var op in list)
                {
                    // The DataType setter also rewrites ID_DATA_TYPE from the lookup result; a
                    // null result would store 0.
                    op.DataType = dtDictionary.TryGetValue(op.ID_DATA_TYPE);
              
                    // Try get the DataFormats from the found dictionaries
                    if (op.ID_DATA_TYPE_FORMAT_IN.HasValue)
                        op.DataTypeFormatIn = dataTypeFormatDictionary.TryGetValue(op.ID_DATA_TYPE_FORMAT_IN.Value);
                    // Only rows that have an id reach the setter, so a null OUT id leaves
                    // DataTypeFormatOut and its column untouched.
                    if (op.ID_DATA_TYPE_FORMAT_OUT.HasValue)
                        op.DataTypeFormatOut = dataTypeFormatDictionary.TryGetValue(op.ID_DATA_TYPE_FORMAT_OUT.Value);

                    // Try get the Units from the dictionary
                    if (op.ID_UNIT_IN.HasValue)
                        op.UnitIn = unitDictionary.TryGetValue(op.ID_UNIT_IN.Value);
                    if (op.ID_UNIT_OUT.HasValue)
                        op.UnitOut = unitDictionary.TryGetValue(op.ID_UNIT_OUT.Value);
                }
            }
        }

        private static void LoadCustomData(ref List<OpDataFormatGroupDetails> list, IDataProvider dataProvider)
        {
        }


        #endregion //CustomData
        #endregion //NavigationProperty and CustomData

        #region Comparer

        public int CompareTo(object obj)
        {
            if (obj is OpDataFormatGroupDetails)
            {
                // Compares the ToString text with the culture-sensitive string.CompareTo, so
                // groups sort by id as text: "[10]" comes before "[2]". Two details of the same
                // group compare as 0 even when Equals says they differ. Objects of other types
                // also give 0.
                return ToString() != null ? ToString().CompareTo((obj as OpDataFormatGroupDetails).ToString()) : 0;
            }
            return 0;
        }

        public bool Equals(OpDataFormatGroupDetails other)
        {
            // A null other makes operator == return true at once. A non-null other leads operator
            // == to call Equals(null) once, which stops at the reference check, so this test
            // yields false.
            if (other == (OpDataFormatGroupDetails)null) return false;
            // Equality and the hash use both IdDataFormatGroup and IdDataType, so details of the
            // same group with different data types stay distinct.
            return IdDataFormatGroup.Equals(other.IdDataFormatGroup) && IdDataType.Equals(other.IdDataType);
        }

        public override bool Equals(object obj)
        {
            // Delegates to the typed Equals so both overloads compare the same pair of ids; any
            // other type falls through to the base class.
            if (obj is OpDataFormatGroupDetails)
                return Equals((OpDataFormatGroupDetails)obj);
            return base.Equals(obj);
        }

        /// <summary>
        /// Casting to object checks for null references without calling this operator again. Two
        /// nulls are equal.
        /// </summary>
        public static bool operator ==(OpDataFormatGroupDetails left, OpDataFormatGroupDetails right)
        {
            if (((object)left) == null)
                return ((object)right) == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpDataFormatGroupDetails left, OpDataFormatGroupDetails right)
        {
            if (((object)left) == null)
                return ((object)right) != null;
            return !left.Equals(right);
        }

        /// <summary>
        /// Example: group 2 and data type 10 give (2 * 397) ^ 10 = 794 ^ 10 = 784. unchecked lets
        /// the product wrap for large ids instead of throwing. Changing either id while the object
        /// is a key in a hashed collection makes it unreachable there.
        /// </summary>
        public override int GetHashCode()
        {
            // Must match Equals, which compares IdDataFormatGroup and IdDataType.
            return unchecked((this.IdDataFormatGroup.GetHashCode() * 397) ^ this.IdDataType.GetHashCode());
        }

        #endregion //Comparer

        #endregion //Public Methods
    }
}
