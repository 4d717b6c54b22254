/*
 * Wraps one archived measurement row inherited from the DB layer as a business object. It exposes
 * the row's columns as properties and pairs each foreign key with an optional loaded reference
 * object whose setter keeps the key in step. ConvertList turns DB rows into these objects, then
 * LoadNavigationProperties fills Meter, Location, DataType, DataSource and DataSourceType with one
 * provider lookup per table. LoadCustomData then copies a clone of the data type's Unit, so it
 * needs DataType loaded first. The typed Value* accessors and ValueUnit read the untyped Value,
 * ParseValue writes it according to the data type class, and the two ChangeUnit overloads rescale
 * numeric values between units that share a base unit; identity, equality, hashing and ordering
 * all rest on IdDataArch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    /// <summary>
    /// Represents the OpenSuite business object for database table DW.DATA_ARCH
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class OpDataArch : LORROTEC.Suite.Data.DB.DW.DB_DATA_ARCH, IComparable,
        IEquatable<OpDataArch>, IOpData, IOpChangeState, IOpDataProvider
    {
        #region Properties

        /// <summary>
        /// Each column property reads and writes the inherited field directly, so a change here is
        /// a change to the underlying row data and no navigation object is touched.
        /// </summary>
        public long IdDataArch
        {
            get { return this.ID_DATA_ARCH; }
            set { this.ID_DATA_ARCH = value; }
        }

        public long? SerialNbr
        {
            get { return this.SERIAL_NBR; }
            set { this.SERIAL_NBR = value; }
        }

        public long? IdMeter
        {
            get { return this.ID_METER; }
            set { this.ID_METER = value; }
        }

        public long? IdLocation
        {
            get { return this.ID_LOCATION; }
            set { this.ID_LOCATION = value; }
        }

        public long IdDataType
        {
            get { return this.ID_DATA_TYPE; }
            set { this.ID_DATA_TYPE = value; }
        }

        public int IndexNbr
        {
            get { return this.INDEX_NBR; }
            set { this.INDEX_NBR = value; }
        }

        public object Value
        {
            get { return this.VALUE; }
            set { this.VALUE = value; }
        }

        public DateTime Time
        {
            get { return this.TIME; }
            set { this.TIME = value; }
        }

        public long? IdDataSource
        {
            get { return this.ID_DATA_SOURCE; }
            set { this.ID_DATA_SOURCE = value; }
        }

        public int? IdDataSourceType
        {
            get { return this.ID_DATA_SOURCE_TYPE; }
            set { this.ID_DATA_SOURCE_TYPE = value; }
        }

        public long? IdAlarmEvent
        {
            get { return this.ID_ALARM_EVENT; }
            set { this.ID_ALARM_EVENT = value; }
        }

        /// <summary>
        /// Casts the stored STATUS number to the enum with no range check, so a number outside the
        /// defined members passes through unchanged in both directions.
        /// </summary>
        public DataStatus DataStatus
        {
            get { return (DataStatus)this.STATUS; }
            set { this.STATUS = (long)value; }
        }

        public CORE.OpMeter Meter
        {
            get { return _Meter; }
            set
            {
                // Setting the reference also rewrites ID_METER from it, and assigning null clears
                // the key to null; the Location, DataSource and DataSourceType setters below
                // follow the same pattern.
                _Meter = value;
                ID_METER = value != null ? (long?)value.ID_METER : null;
            }
        }
        [System.Runtime.Serialization.DataMember]
        private CORE.OpMeter _Meter;

        public CORE.OpLocation Location
        {
            get
            {
                return _Location;
            }
            set
            {
                _Location = value;
                ID_LOCATION = value != null ? (long?)value.ID_LOCATION : null;
            }
        }
        [System.Runtime.Serialization.DataMember]
        private CORE.OpLocation _Location;

        public CORE.OpDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                // ID_DATA_TYPE is not nullable like the other keys, so assigning a null DataType
                // writes 0 into it.
                _DataType = value;
                ID_DATA_TYPE = value != null ? value.ID_DATA_TYPE : 0;
            }
        }
        [System.Runtime.Serialization.DataMember]
        private CORE.OpDataType _DataType;

        public OpDataSource DataSource
        {
            get
            {
                return _DataSource;
            }
            set
            {
                _DataSource = value;
                ID_DATA_SOURCE = value != null ? (long?)value.ID_DATA_SOURCE : null;
            }
        }
        [System.Runtime.Serialization.DataMember]
        private OpDataSource _DataSource;
        
        public OpDataSourceType DataSourceType
        {
            get
            {
                return _DataSourceType;
            }
            set
            {
                _DataSourceType = value;
                ID_DATA_SOURCE_TYPE = value != null ? (int?)value.ID_DATA_SOURCE_TYPE : null;
            }
        }
        [System.Runtime.Serialization.DataMember]
        private OpDataSourceType _DataSourceType;

        #endregion

        #region IOpData

        /// <summary>
        /// IOpData aliases that address the same IdDataArch and IndexNbr fields under the
        /// interface's names.
        /// </summary>
        public long IdData
        {
            get { return this.IdDataArch; }
            set { this.IdDataArch = value; }
        }

        public int Index
        {
            get { return this.IndexNbr; }
            set { this.IndexNbr = value; }
        }

        #endregion

        #region IOpDataProvider

        [System.Runtime.Serialization.DataMember]
        public OpChangeState OpState { get; set; }

        public object ReferencedObject { get; set; }

        #endregion
        
        #region Alarm

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        [System.Runtime.Serialization.DataMember]
        public CORE.OpUnit Unit { get; set; }

        public String ValueUnit
        {
            get
            {
                // The bracketed suffix needs a loaded DataType, a Unit with a non-empty Name and a
                // value, yet the suffix text comes from the Unit's ToString rather than from Name.
                // Without those, the plain value text is returned, and a null Value gives null.
                if (DataType != null && Unit != null && !string.IsNullOrEmpty(Unit.Name) && Value != null)
                {
                    return string.Format("{0} [{1}]", Value, Unit);
                }
                else if (Value != null)
                {
                    return Value.ToString();
                }
                else
                {
                    return null;
                }
            }
        }

        public decimal? ValueDecimal
        {
            get
            {
                // Any conversion failure is swallowed and reported as null, so a Value of "abc"
                // yields null rather than an exception, while a string such as "12.5" converts
                // using the current culture; ValueDouble and ValueLong below behave the same way.
                try
                {
                    if (Value != null)
                    {
                        return Convert.ToDecimal(Value);
                    }
                }
                catch { }
                return null;
            }
        }

        public double? ValueDouble
        {
            get
            {
                try
                {
                    if (Value != null)
                    {
                        return Convert.ToDouble(Value);
                    }
                }
                catch { }
                return null;
            }
        }

        public long? ValueLong
        {
            get
            {
                try
                {
                    if (Value != null)
                    {
                        // Convert.ToInt64 rounds fractional inputs to the nearest even integer, so
                        // a double 2.5 gives 2 and 3.5 gives 4.
                        return Convert.ToInt64(Value);
                    }
                }
                catch { }
                return null;
            }
        }

        public DateTime? ValueDateTime
        {
            get
            {
                try
                {
                    // Only a Value already boxed as DateTime is returned; a string holding a date
                    // is not parsed and gives null, and ValueBool below applies the same rule to
                    // bool.
                    if (Value != null && Value is DateTime)
                    {
                        return Convert.ToDateTime(Value);
                    }
                }
                catch { }
                return null;
            }
        }

        public bool? ValueBool
        {
            get
            {
                try
                {
                    if (Value != null && Value is bool)
                    {
                        return Convert.ToBoolean(Value);
                    }
                }
                catch { }
                return null;
            }
        }

        public string ValueString
        {
            get
            {
                try
                {
                    // Plain text of the value; unlike ValueUnit no unit is appended.
                    if (Value != null)
                    {
                        return Value.ToString();
                    }
                }
                catch { }
                return null;
            }
        }

        #endregion

        #region Constructors

        public OpDataArch()
        {
        }

        /// <summary>
        /// Copies the columns from the given DB row through the base copy constructor; navigation
        /// objects, Unit and OpState stay unset.
        /// </summary>
        public OpDataArch(LORROTEC.Suite.Data.DB.DW.DB_DATA_ARCH clone)
            : base(clone)
        {
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return "DataArch [" + this.IdDataArch.ToString() + "]";
        }

        /// <summary>
        /// Use this method to properly parse the Value. This method requires the DataType to be populated
        /// to determine the data type class of the Value; numeric values are scaled with the Unit Scale and Bias when a unit is given.
        /// </summary>
        public void ParseValue(object value, CORE.OpUnit unit)
        {
            // DataType must be loaded before calling, since its IdDataTypeClass picks the parse
            // branch, and value must not be null because it is turned into text first.
            CORE.OpDataType dataType = DataType;

            // Only a decimal point and a leading sign are accepted, so thousands separators,
            // exponents or surrounding whitespace make Parse throw; the decimal separator follows
            // the current culture.
            const System.Globalization.NumberStyles numberStyle
                = System.Globalization.NumberStyles.AllowDecimalPoint |
                  System.Globalization.NumberStyles.AllowLeadingSign;
            string strValue = value.ToString();

            // Real
            if (dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.Analog)
            {
                // With a unit the parsed number is scaled and then offset, e.g. "1.5" with Scale 2
                // and Bias 1 becomes 1.5 * 2 + 1 = 4.0.
                value = unit == null ? double.Parse(strValue, numberStyle) : double.Parse(strValue, numberStyle) * unit.Scale + unit.Bias;
            }
            // Decimal
            else if (dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.AnalogDecimal)
            {
                value = unit == null ? decimal.Parse(strValue, numberStyle) : decimal.Parse(strValue, numberStyle) * (decimal)unit.Scale + (decimal)unit.Bias;
            }
            // Digital
            else if (dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.Digital)
            {
                // int.Parse with AllowDecimalPoint accepts "5.0" but throws for "5.5" because the
                // fractional digits are not zero.
                value = unit == null ? int.Parse(strValue, numberStyle) : int.Parse(strValue, numberStyle) * unit.Scale + unit.Bias;
            }
            // State
            else if (dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.State)
            {
                // State values keep their text form unchanged.
                value = strValue;
            }
            // Boolean
            else if (dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.Boolean)
            {
                value = bool.Parse(strValue);
            }
            // Time
            else if (dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.Time ||
                     dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.Date ||
                     dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.DateTime)
            {
                value = DateTime.Parse(strValue);
            }

            // For a data type class matched by none of the branches, the incoming object is stored
            // as given, without parsing or scaling.
            Value = value;
        }

        #endregion

        #region Static

        public static List<OpDataArch> ConvertList(LORROTEC.Suite.Data.DB.DW.DB_DATA_ARCH[] list, IDataProvider dataProvider) {
            // Defaults to loading both the navigation properties and the unit.
            return ConvertList(list, dataProvider, true, true);
        }

        public static List<OpDataArch> ConvertList(LORROTEC.Suite.Data.DB.DW.DB_DATA_ARCH[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool loadCustomData = true)
        {
            List<OpDataArch> dataArchList = new List<OpDataArch>(list.Length);

            foreach (LORROTEC.Suite.Data.DB.DW.DB_DATA_ARCH dbDataArch in list)
            {
                OpDataArch dataArch = new OpDataArch(dbDataArch);
                dataArchList.Add(dataArch);
            }

            // Navigation must run before custom data. LoadCustomData reads DataType.Unit, and
            // freshly built objects have no DataType, so with loadNavigationProperties false no
            // Unit is assigned.
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref dataArchList, dataProvider);
            }
            if (loadCustomData)
            {
                LoadCustomData(ref dataArchList, dataProvider);
            }

            return dataArchList;
        }

        public static void LoadNavigationProperties(ref List<OpDataArch> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                #region Get Collections

                // Each table is fetched once for the distinct keys present in the list, and the
                // results are indexed by key. The loop below therefore does dictionary lookups
                // instead of one provider call per row, and rows without a key add nothing to the
                // request.
                var meterDict = dataProvider.GetMeter(list.Where(l => l.ID_METER.HasValue).Select(l => l.ID_METER.Value).Distinct().ToArray()).ToDictionary(l => l.ID_METER);
                var locationDict = dataProvider.GetLocation(list.Where(l => l.ID_LOCATION.HasValue).Select(l => l.ID_LOCATION.Value).Distinct().ToArray()).ToDictionary(l => l.ID_LOCATION);
                var dataTypeDict = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);
                var dataSourceDict = dataProvider.GetDataSource(list.Where(l => l.ID_DATA_SOURCE.HasValue).Select(l => l.ID_DATA_SOURCE.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_SOURCE);
                var dataSourceTypeDict = dataProvider.GetDataSourceType(list.Where(l => l.ID_DATA_SOURCE_TYPE.HasValue).Select(l => l.ID_DATA_SOURCE_TYPE.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_SOURCE_TYPE);

                #endregion

                foreach (OpDataArch archiveData in list)
                {
                    if (archiveData.ID_METER.HasValue)
                    {
                        // Assigning through the property setters also rewrites each key from the
                        // loaded object, so a lookup that yields null clears the key, to null or,
                        // for the data type, to 0.
                        archiveData.Meter = meterDict.TryGetValue(archiveData.ID_METER.Value);
                    }
                    if (archiveData.ID_LOCATION.HasValue)
                    {
                        archiveData.Location = locationDict.TryGetValue(archiveData.ID_LOCATION.Value);
                    }
                    archiveData.DataType = dataTypeDict.TryGetValue(archiveData.ID_DATA_TYPE);
                    if (archiveData.ID_DATA_SOURCE.HasValue)
                    {
                        archiveData.DataSource = dataSourceDict.TryGetValue(archiveData.ID_DATA_SOURCE.Value);
                    }
                    if (archiveData.ID_DATA_SOURCE_TYPE.HasValue)
                    {
                        archiveData.DataSourceType = dataSourceTypeDict.TryGetValue(archiveData.ID_DATA_SOURCE_TYPE.Value);
                    }
                }
            }
        }

        public static void LoadCustomData(ref List<OpDataArch> list, IDataProvider dataProvider)
        {
            // list must not be null; rows whose DataType or its Unit is missing keep their current
            // Unit, and the others receive a clone of the data type's unit made through the
            // provider.
            foreach (OpDataArch archiveData in list)
            {
                if (archiveData.DataType != null && archiveData.DataType.Unit != null)
                {
                    archiveData.Unit = (CORE.OpUnit)archiveData.DataType.Unit.Clone(dataProvider);
                }
            }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Implements the IComparable.CompareTo method.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDataArch)
            {
                // ToString here never returns null, so ordering is by the "DataArch [id]" text
                // under culture string comparison: "DataArch [10]" sorts before "DataArch [9]"
                // because '1' comes before '9'. Any argument that is not an OpDataArch compares as
                // 0.
                if (ToString() != null)
                {
                    return ToString().CompareTo((obj as OpDataArch).ToString());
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

        #region IEquatable<OpDataArch> Members

        /// <summary>
        /// Equality is by IdDataArch alone, so two unsaved objects that both still hold id 0 count
        /// as equal, and a null argument gives false.
        /// </summary>
        public bool Equals(OpDataArch other)
        {
            if (other == null)
            {
                return false;
            }
            return this.IdDataArch.Equals(other.IdDataArch);
        }
        
        #endregion

        public override bool Equals(object obj)
        {
            if (obj is OpDataArch)
            {
                return this.IdDataArch == ((OpDataArch)obj).IdDataArch;
            }
            else
            {
                // Arguments of other types fall back to the inherited equality.
                return base.Equals(obj);
            }
        }

        #region Operators

        public static bool operator ==(OpDataArch left, OpDataArch right)
        {
            // Casting to object keeps the null checks from calling this operator again; two nulls
            // are equal, and a null on one side only is unequal.
            if (((object)left) == null)
            {
                return ((object)right) == null;
            }
            return left.Equals(right);
        }

        public static bool operator !=(OpDataArch left, OpDataArch right)
        {
            if (((object)left) == null)
            {
                return ((object)right) != null;
            }
            return !left.Equals(right);
        }

        #endregion

        /// <summary>
        /// Hashes the same id that Equals compares, keeping the two consistent for dictionaries and
        /// sets.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdDataArch.GetHashCode();
        }

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Resolves only DataType, through the provider's single-id lookup; the other
            // references stay as they are.
            DataType = dataProvider.GetDataType(ID_DATA_TYPE);
        }

        public object Clone(IDataProvider dataProvider)
        {
            // Copies the column values field by field, and Value is assigned as the same object
            // reference. Without a provider the copy has no navigation objects, Unit or
            // ReferencedObject.
            OpDataArch dataArch = new OpDataArch();
            dataArch.IdData = IdData;
            dataArch.SerialNbr = SerialNbr;
            dataArch.IdMeter = IdMeter;
            dataArch.IdLocation = IdLocation;
            dataArch.IdDataType = IdDataType;
            dataArch.Index = Index;
            dataArch.Value = Value;
            dataArch.Time = Time;
            dataArch.IdDataSource = IdDataSource;
            dataArch.IdDataSourceType = IdDataSourceType;
            dataArch.IdAlarmEvent = IdAlarmEvent;
            dataArch.DataStatus = DataStatus;

            if (dataProvider != null)
            {
                // ConvertList builds yet another object from the copy and loads navigation
                // properties and the unit into it, so the reference returned is that converted
                // object, not the one filled above.
                dataArch = ConvertList(new LORROTEC.Suite.Data.DB.DW.DB_DATA_ARCH[] { dataArch }, dataProvider)[0];
            }

            // OpState is copied last because the conversion step replaces the object and would
            // drop a value set earlier.
            dataArch.OpState = this.OpState;
            return dataArch;
        }

        /// <summary>
        /// Rescales values in place and returns the same list; dataTypeUnitDict must not be null. A
        /// distinct DataType among the rows is converted only when the dictionary has an entry for
        /// it, its current Unit shares IdUnitBase with the target unit, and its class is Analog,
        /// Digital or AnalogDecimal. All other rows, and rows with a null Value, are left
        /// untouched.
        /// </summary>
        public static List<OpDataArch> ChangeUnit(List<OpDataArch> dataSource, Dictionary<long, CORE.OpUnit> dataTypeUnitDict, Dictionary<long, int?> dataTypeFractionalDigitsDict = null)
        {
            if (dataSource != null && dataSource.Count > 0 && dataTypeUnitDict.Keys.Count > 0)
            {
                foreach (CORE.OpDataType dataType in dataSource.Where(d => d.DataType != null).Select(d => d.DataType).Distinct().ToList())
                {
                    if (dataType != null && dataTypeUnitDict.ContainsKey(dataType.IdDataType))
                    {
                        CORE.OpUnit newUnit = dataTypeUnitDict[dataType.IdDataType];
                        if (newUnit != null && dataType.Unit != null && dataType.Unit.IdUnitBase == newUnit.IdUnitBase)
                        {
                            if (dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.Analog || dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.Digital || dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.AnalogDecimal)
                            {
                                dataSource.Where(d => d.IdDataType == dataType.IdDataType && d.Value != null)
                                    .ToList().ForEach(d => 
                                    {
                                        d.Unit = newUnit;
                                        if (d.Value != null)
                                        {
                                            // The source unit is the data type's own Unit, not the
                                            // row's current Unit; the fractional digit count comes
                                            // from the optional dictionary and is null when
                                            // absent.
                                            d.Value = CORE.OpUnit.ChangeUnit(d.Value, d.DataType, dataType.Unit, newUnit, dataTypeFractionalDigitsDict == null || !dataTypeFractionalDigitsDict.ContainsKey(dataType.IdDataType) ? (int?)null : dataTypeFractionalDigitsDict[dataType.IdDataType]);
                                        }
                                    });
                            }
                        }
                    }
                }
            }
            return dataSource;
        }

        /// <summary>
        /// Works like the overload above, but the source unit comes from fromDataTypeUnitDict
        /// instead of the data type. Both dictionaries must be non-null and contain the data type
        /// id, and the two units must share IdUnitBase.
        /// </summary>
        public static List<OpDataArch> ChangeUnit(List<OpDataArch> dataSource, Dictionary<long, CORE.OpUnit> fromDataTypeUnitDict, Dictionary<long, CORE.OpUnit> toDataTypeUnitDict, Dictionary<long, int?> dataTypeFractionalDigitsDict = null)
        {
            if (dataSource != null && dataSource.Count > 0 && fromDataTypeUnitDict.Keys.Count > 0 && toDataTypeUnitDict.Keys.Count > 0)
            {
                foreach (CORE.OpDataType dataType in dataSource.Where(d => d.DataType != null).Select(d => d.DataType).Distinct().ToList())
                {
                    if (dataType != null && fromDataTypeUnitDict.ContainsKey(dataType.IdDataType) && toDataTypeUnitDict.ContainsKey(dataType.IdDataType))
                    {
                        CORE.OpUnit fromUnit = fromDataTypeUnitDict[dataType.IdDataType];
                        CORE.OpUnit toUnit = toDataTypeUnitDict[dataType.IdDataType];
                        if (fromUnit != null && toUnit != null && fromUnit.IdUnitBase == toUnit.IdUnitBase)
                        {
                            if (dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.Analog || dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.Digital || dataType.IdDataTypeClass == (long)CommonEnums.DataTypeClass.AnalogDecimal)
                            {
                                dataSource.Where(d => d.IdDataType == dataType.IdDataType && d.Value != null)
                                    .ToList().ForEach(d =>
                                    {
                                        d.Unit = toUnit;
                                        if (d.Value != null)
                                        {
                                            d.Value = CORE.OpUnit.ChangeUnit(d.Value, d.DataType, fromUnit, toUnit, dataTypeFractionalDigitsDict == null || !dataTypeFractionalDigitsDict.ContainsKey(dataType.IdDataType) ? (int?)null : dataTypeFractionalDigitsDict[dataType.IdDataType]);
                                        }
                                    });
                            }
                        }
                    }
                }
            }
            return dataSource;
        }
    }
}
