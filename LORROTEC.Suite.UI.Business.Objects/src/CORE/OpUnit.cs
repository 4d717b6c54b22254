/*
 * Wraps a unit database row (DB_UNIT) as a business object. It exposes the row's columns as
 * properties, loads the unit's description and base unit through an IDataProvider, and converts
 * numeric values between units. ConvertList turns raw rows into OpUnit instances and, when asked,
 * fetches each row's description and base unit; Clone reuses that path. Equality uses IdUnit
 * alone: Equals, both operators and GetHashCode all compare it, while CompareTo orders by the
 * display text from GetDescription. The dictionary ChangeUnit overload picks a target unit per
 * data type, then calls the direct overload, which converts through the shared base unit using
 * each unit's Scale and Bias.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpUnit : DB_UNIT, IComparable, IReferenceType, IOpDescription, IOpChangeState
    {
        /// <summary>
        /// Description record fetched by ConvertList; it is serialized with the object through the
        /// data contract.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;
        /// <summary>
        /// Base unit object; ConvertList sets it only when the row's base id differs from its own
        /// id.
        /// </summary>
        [DataMember]
        private OpUnit _UnitBase;

        [XmlIgnore]
        public int IdUnit { get { return ID_UNIT; } set { ID_UNIT = value; } }
        [XmlIgnore]
        public int IdUnitBase { get { return ID_UNIT_BASE; } set { ID_UNIT_BASE = value; } }
        [XmlIgnore]
        public double Scale { get { return SCALE; } set { SCALE = value; } }
        [XmlIgnore]
        public double Bias { get { return BIAS; } set { BIAS = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }
        [XmlIgnore]
        public long? IdDescr { get { return ID_DESCR; } set { ID_DESCR = value; } }
        
        public OpDescr Descr
        {
            get { return _Descr; }
            // Setting the description also writes its id into ID_DESCR, and null clears that
            // column, so the row and the object stay consistent.
            set
            {
                _Descr = value;
                ID_DESCR = value == null ? null : (long?)value.ID_DESCR;
            }
        }
        [XmlIgnore]
        public OpUnit UnitBase
        {
            get { return _UnitBase; }
            set
            {
                _UnitBase = value;
                // Assigning null makes the unit its own base by copying ID_UNIT into ID_UNIT_BASE.
                ID_UNIT_BASE = value == null ? ID_UNIT : value.ID_UNIT_BASE;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpUnit() : base() { }
        /// <summary>
        /// Wraps an existing row; ConvertList uses this to build each OpUnit from a fetched row.
        /// </summary>
        public OpUnit(DB_UNIT clone) : base(clone) { }

        public override string ToString()
        {
            return GetDescription();
        }

        /// <summary>
        /// Shorthand that always loads navigation properties with the default transaction settings.
        /// </summary>
        public static List<OpUnit> ConvertList(DB_UNIT[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <param name="autoTransaction">Als geen transactie is opgestart, maak er dan een aan</param>
        public static List<OpUnit> ConvertList(DB_UNIT[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpUnit> result = new List<OpUnit>(list.Length);
            foreach (DB_UNIT item in list)
            {
                OpUnit opItem = new OpUnit(item);
                if (loadNavigationProperties)
                {
                    // Each row costs up to two extra provider queries, one for its description and
                    // one for its base unit, all with the same transaction options.
                    if (item.ID_DESCR.HasValue)
                        opItem.Descr = dataProvider.GetDescr(new long[] { item.ID_DESCR.Value }, false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();
                    // A row whose base id equals its own id is a base unit itself, so nothing is
                    // fetched and UnitBase stays null.
                    if (item.ID_UNIT_BASE != item.ID_UNIT)
                        opItem.UnitBase = dataProvider.GetUnit(new int[] { item.ID_UNIT_BASE }, false, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();
                }

                result.Add(opItem);
            }
            // Runs once over the finished list, after every item has been built.
            LoadCustomData(ref result, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return result;
        }

        /// <param name="autoTransaction">Als geen transactie is opgestart, maak er dan een aan</param>
        private static void LoadCustomData(ref List<OpUnit> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        public object Clone(IDataProvider dataProvider)
        {
            // Copies only the row columns; Descr, UnitBase and OpState are not carried over
            // directly.
            OpUnit newItem = new OpUnit();

            newItem.IdUnit = IdUnit;
            newItem.IdUnitBase = IdUnitBase;
            newItem.Scale = Scale;
            newItem.Bias = Bias;
            newItem.Name = Name;
            newItem.IdDescr = IdDescr;

            // With a provider, the copy (itself a DB_UNIT) is rewrapped by ConvertList so its
            // description and base unit are fetched again; without one it keeps only the ids.
            if (dataProvider != null)
                newItem = ConvertList(new DB_UNIT[] { newItem }, dataProvider)[0];

            return newItem;
        }

        public int CompareTo(object obj)
        {
            // Orders by display text, so units sort by description or name; a non-OpUnit argument,
            // or a null text on this side, compares as equal (0).
            if (obj is OpUnit)
            {
                if (ToString() != null)
                    return ToString().CompareTo(((OpUnit)obj).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }

        public override bool Equals(object obj)
        {
            // Two units are equal when their IdUnit matches, whatever their name, scale or bias;
            // GetHashCode hashes the same id so hashed collections agree with Equals.
            if (obj is OpUnit)
                return IdUnit == ((OpUnit)obj).IdUnit;
            return base.Equals(obj);
        }

        public static bool operator ==(OpUnit left, OpUnit right)
        {
            // Casting to object tests for null without calling back into this operator.
            if (left as object == null)
                return right as object == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpUnit left, OpUnit right)
        {
            if (left as object == null)
                return right as object != null;
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return IdUnit.GetHashCode();
        }

        /// <summary>
        /// Converteert een object naar een andere eenheid
        /// </summary>
        public static object ChangeUnit(object data, OpDataType dataType, Dictionary<long, OpUnit> dataTypeUnitDict, Dictionary<long, int?> dataTypeFractionalDigitsDict = null)
        {
            // Converts only when a target unit is registered for this data type; otherwise data is
            // returned untouched.
            if (data != null && dataTypeUnitDict.Keys.Count > 0 && dataType != null && dataTypeUnitDict.ContainsKey(dataType.IdDataType))
            {
                OpUnit toUnit = dataTypeUnitDict[dataType.IdDataType];
                // Source and target must share a base unit, and the class must be one of the three
                // physical numeric classes.
                if (toUnit != null && dataType.Unit != null && dataType.Unit.IdUnitBase == toUnit.IdUnitBase &&
                    (dataType.IdDataTypeClass == (int)DataTypeClass.PhysicalFloat || dataType.IdDataTypeClass == (int)DataTypeClass.PhysicalInteger || dataType.IdDataTypeClass == (int)DataTypeClass.PhysicalDecimal))
                {
                    // Fractional digits come from the second dictionary when it holds this data
                    // type; otherwise null is passed and no rounding is done.
                    data = OpUnit.ChangeUnit(data, dataType, dataType.Unit, toUnit, dataTypeFractionalDigitsDict == null || !dataTypeFractionalDigitsDict.ContainsKey(dataType.IdDataType) ? (int?)null : dataTypeFractionalDigitsDict[dataType.IdDataType]);
                }
            }
            return data;
        }

        /// <summary>
        /// Converteert een object naar een andere eenheid
        /// pre.: beide eenheden zijn aangemaakt in relatie tot dezelfde basis-eenheid
        /// </summary>
        public static object ChangeUnit(object data, OpDataType dataType, OpUnit fromUnit, OpUnit toUnit, int? fractionalDigits = null)
        {
            // Also rejects data types that have a reference type; if any check fails, the input is
            // returned unchanged.
            if (data != null && dataType != null && fromUnit != null && toUnit != null && fromUnit.IdUnitBase == toUnit.IdUnitBase &&
                dataType.IdReferenceType == null && (dataType.IdDataTypeClass == (int)DataTypeClass.PhysicalFloat || dataType.IdDataTypeClass == (int)DataTypeClass.PhysicalInteger || dataType.IdDataTypeClass == (int)DataTypeClass.PhysicalDecimal))
            {
                switch ((DataTypeClass)dataType.IdDataTypeClass)
                {
                    case DataTypeClass.PhysicalFloat:
                        // Converts through the base unit: multiply by the source scale and add its
                        // bias, then subtract the target bias and divide by the target scale. For
                        // example, scale 0.001 and bias 0 turn 2500 into 2.5 in the base unit, and
                        // a target with scale 1 and bias 0 returns 2.5. Equal unit ids skip the
                        // arithmetic but still allow rounding.
                        if (fromUnit.IdUnit != toUnit.IdUnit)
                            data = ((fromUnit.Scale * Convert.ToDouble(data, System.Globalization.CultureInfo.InvariantCulture) + fromUnit.Bias) - toUnit.Bias) / toUnit.Scale;
                        // Non-negative digits round to that many decimals with halves away from
                        // zero; with 2 digits, 1.125 becomes 1.13.
                        if (fractionalDigits != null && fractionalDigits >= 0)
                            data = Math.Round(Convert.ToDouble(data, System.Globalization.CultureInfo.InvariantCulture), fractionalDigits.Value, MidpointRounding.AwayFromZero);
                        // Negative digits round to tens, hundreds and so on: with -2, 1234.5 is
                        // divided by 100 to 12.345, rounded to 12 and multiplied back to 1200.
                        if (fractionalDigits != null && fractionalDigits < 0)
                            data = Math.Round(Convert.ToDouble(data, System.Globalization.CultureInfo.InvariantCulture) / Math.Pow(10, Math.Abs(fractionalDigits.Value)), MidpointRounding.AwayFromZero) * Math.Pow(10, Math.Abs(fractionalDigits.Value));
                        break;
                    case DataTypeClass.PhysicalInteger:
                        // Same arithmetic as the float case, done in double, so the result is a
                        // double rather than an integer type.
                        if (fromUnit.IdUnit != toUnit.IdUnit)
                            data = ((fromUnit.Scale * Convert.ToDouble(data, System.Globalization.CultureInfo.InvariantCulture) + fromUnit.Bias) - toUnit.Bias) / toUnit.Scale;
                        if (fractionalDigits != null && fractionalDigits >= 0)
                            data = Math.Round(Convert.ToDouble(data, System.Globalization.CultureInfo.InvariantCulture), fractionalDigits.Value, MidpointRounding.AwayFromZero);
                        if (fractionalDigits != null && fractionalDigits < 0)
                            data = Math.Round(Convert.ToDouble(data, System.Globalization.CultureInfo.InvariantCulture) / Math.Pow(10, Math.Abs(fractionalDigits.Value)), MidpointRounding.AwayFromZero) * Math.Pow(10, Math.Abs(fractionalDigits.Value));
                        break;                       
                    case DataTypeClass.PhysicalDecimal:
                        // The decimal path casts scale and bias to decimal, so conversion and
                        // rounding stay in decimal arithmetic. A zero target scale throws
                        // DivideByZeroException here, while the double paths yield infinity.
                        if (fromUnit.IdUnit != toUnit.IdUnit)
                            data = ((decimal)fromUnit.Scale * Convert.ToDecimal(data, System.Globalization.CultureInfo.InvariantCulture) + (decimal)fromUnit.Bias - (decimal)toUnit.Bias) / (decimal)toUnit.Scale;
                        if (fractionalDigits != null && fractionalDigits >= 0)
                            data = Math.Round(Convert.ToDecimal(data, System.Globalization.CultureInfo.InvariantCulture), fractionalDigits.Value, MidpointRounding.AwayFromZero);
                        if (fractionalDigits != null && fractionalDigits < 0)
                            data = Math.Round(Convert.ToDecimal(data, System.Globalization.CultureInfo.InvariantCulture) / Convert.ToDecimal(Math.Pow(10, Math.Abs(fractionalDigits.Value))), MidpointRounding.AwayFromZero) * Convert.ToDecimal(Math.Pow(10, Math.Abs(fractionalDigits.Value)));
                        break;                      
                }
            }
            return data;
        }

        #region IReferenceType Members
        /// <summary>
        /// The reference key is the unit id, and the reference value is the unit object itself.
        /// </summary>
        public object GetReferenceKey()
        {
            return this.IdUnit;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.Unit;
        }
        #endregion

        #region IOpDescription methods
        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            // Prefers the loaded description text and falls back to Name, so ToString and
            // CompareTo show whichever is available.
            if (Descr != null)
                return Descr.Description;
            else
                return Name;
        }
        #endregion
    }
}
