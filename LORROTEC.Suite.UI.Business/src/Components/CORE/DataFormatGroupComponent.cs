/*
 * Checks input values against per-data-type format rules and fetches, deletes and applies data
 * format group settings through IDataProvider. GetHierarchicalDataFormatGroupDetails fetches the
 * format rows for an operator's id, its distributor and a module. SetDataTypeUnit turns those rows
 * into customised output units on copies of data types. CheckDataTypeFormat takes a list of the
 * same row type and validates one value. DeleteDataFormatGroup removes a group's detail rows
 * before the group itself. All methods are static and keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{  
    #region DataFormatGroupComponent
    /// <summary>
    /// <para>Class                : DataFormatGroupComponent </para>
    /// <para>Description          : </para>
    /// <para>Enhancements         : </para>
    /// <para>Authors				: </para>
    /// <para>Date                    : </para>
    /// </summary>
    public class DataFormatGroupComponent
    {
        #region CheckDataTypeFormat
        /// <summary>
        /// CheckDataTypeFormat
        /// </summary>
        /// <param name="formatDetails">formatDetails</param>
        /// <param name="dataType">dataType</param>
        /// <param name="value">value</param>
        /// <param name="errorMsg">errorMsg</param>
        /// <returns>bool</returns>
        public static bool CheckDataTypeFormat(List<OpDataFormatGroupDetails> formatDetails, OpDataType dataType, object value, out string errorMsg)
        {
            // Starts empty so that every passing path, and the unknown-class path, hands back an
            // empty message.
            errorMsg = string.Empty;

            // Only rows for this data type that carry an out format take part; rows for other
            // types are ignored.
            List<OpDataFormatGroupDetails> tmp = formatDetails.Where(d => d.IdDataType == dataType.IdDataType && d.DataTypeFormatOut != null).ToList();
            
            // With no applicable rule any value passes, including null.
            if (tmp.Count == 0)
                return true;

            // A null value fails only if at least one applicable rule marks it as required.
            // Otherwise it passes without any length or range checks.
            if (value == null)
            {
                if (tmp.Exists(d => d.DataTypeFormatOut.IsRequired == true))
                {
                    errorMsg = ResourcesText.ValueRequired;
                    return false;
                }
                else
                    return true;
            }

            // Rules are tried in list order and the first violation's message is returned. A class
            // other than Text, Integer or Decimal returns false while errorMsg stays empty.
            switch (dataType.IdDataTypeClass)
            {
                case (int)DataTypeClass.Text:
                    foreach (OpDataFormatGroupDetails d in tmp)
                    {
                        // Length is taken from value.ToString() and both bounds are inclusive;
                        // with TextMaxLength 5, "abcde" passes and "abcdef" (length 6) fails.
                        if (d.DataTypeFormatOut.TextMaxLength.HasValue && value.ToString().Length > d.DataTypeFormatOut.TextMaxLength.Value)
                        {
                            errorMsg = string.Format(ResourcesText.MaxPermissibleLenght, d.DataTypeFormatOut.TextMaxLength);
                            return false;
                        }

                        if (d.DataTypeFormatOut.TextMinLength.HasValue && value.ToString().Length < d.DataTypeFormatOut.TextMinLength.Value)
                        {
                            errorMsg = string.Format(ResourcesText.MinPermissibleLenght, d.DataTypeFormatOut.TextMinLength);
                            return false;
                        }
                    }
                    return true;
                case (int)DataTypeClass.Integer:
                    long longValue;
                    try
                    {
                        // Convert.ToInt64 parses strings with the current culture and rounds
                        // floating values to the nearest even integer, so 12.5 becomes 12 and 13.5
                        // becomes 14; a string such as "12.5" throws instead and is reported as an
                        // invalid integer.
                        longValue = Convert.ToInt64(value);
                    }
                    catch
                    {
                        errorMsg = string.Format(ResourcesText.TheValueIsNotValidIntegerValue);
                        return false;
                    }

                    foreach (OpDataFormatGroupDetails d in tmp)
                    {
                        // Minimum is checked before maximum, so a value outside both bounds of one
                        // rule reports the minimum message.
                        if (d.DataTypeFormatOut.NumberMinValue.HasValue && longValue < d.DataTypeFormatOut.NumberMinValue.Value)
                        {
                            errorMsg = string.Format(ResourcesText.MinPermissibleValue, d.DataTypeFormatOut.NumberMinValue);
                            return false;
                        }

                        if (d.DataTypeFormatOut.NumberMaxValue.HasValue && longValue > d.DataTypeFormatOut.NumberMaxValue.Value)
                        {
                            errorMsg = string.Format(ResourcesText.MaxPermissibleValue, d.DataTypeFormatOut.NumberMaxValue);
                            return false;
                        }
                    }
                    return true;
                case (int)DataTypeClass.Decimal:
                    // Commas become dots so that both separators parse under the invariant
                    // culture: "3,5" becomes "3.5" and gives 3.5. A value with a thousands
                    // separator, such as "1.234,5", becomes "1.234.5" and fails as not a valid
                    // real value.
                    string s = value.ToString().Replace(',', '.');
                    double doubleValue;
                    try
                    {
                        doubleValue = Convert.ToDouble(s, CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        errorMsg = string.Format(ResourcesText.TheValueIsNotValidRealValue);
                        return false;
                    }
                    foreach (OpDataFormatGroupDetails d in tmp)
                    {
                        // Same inclusive bounds as the integer branch, compared against the parsed
                        // double.
                        if (d.DataTypeFormatOut.NumberMinValue.HasValue && doubleValue < d.DataTypeFormatOut.NumberMinValue.Value)
                        {
                            errorMsg = string.Format(ResourcesText.MinPermissibleValue, d.DataTypeFormatOut.NumberMinValue);
                            return false;
                        }

                        if (d.DataTypeFormatOut.NumberMaxValue.HasValue && doubleValue > d.DataTypeFormatOut.NumberMaxValue.Value)
                        {
                            errorMsg = string.Format(ResourcesText.MaxPermissibleValue, d.DataTypeFormatOut.NumberMaxValue);
                            return false;
                        }
                    }
                    return true;
                default:
                    return false;
            }

        }

        #endregion

        #region GetHierarchicalDataFormatGroupDetails

        /// <summary>
        /// GetHierarchicalDataFormatGroupDetails
        /// </summary>
        /// <param name="dataProvider">dataProvider</param>
        /// <param name="opOperator">opOperator</param>
        /// <param name="module">module</param>
        /// <returns>List<OpDataFormatGroupDetails></returns>
        public static List<OpDataFormatGroupDetails> GetHierarchicalDataFormatGroupDetails(IDataProvider dataProvider, OpOperator opOperator, Module module)
        {
            // Casts the enum to its int value and delegates, so both overloads return the same
            // rows.
            return GetHierarchicalDataFormatGroupDetails(dataProvider, opOperator, (int)module);
        }
        /// <summary>
        /// GetHierarchicalDataFormatGroupDetails
        /// </summary>
        /// <param name="dataProvider">dataProvider</param>
        /// <param name="opOperator">opOperator</param>
        /// <param name="module">module</param>
        /// <returns>List<OpDataFormatGroupDetails></returns>
        public static List<OpDataFormatGroupDetails> GetHierarchicalDataFormatGroupDetails(IDataProvider dataProvider, OpOperator opOperator, int module)
        {
            // A missing provider or operator yields an empty list rather than an exception.
            // Callers such as SetDataTypeUnit then simply find no customised units.
            if (dataProvider == null || opOperator == null) return new List<OpDataFormatGroupDetails>();

            // The rows are looked up by the operator's id together with its distributor id and the
            // module.
            return dataProvider.GetHierarchicalDataFormatGroupDetails(
                    opOperator.IdOperator,
                    opOperator.IdDistributor,
                    module,
                    true);
        }
        #endregion

        #region DeleteDataFormatGroup
        /// <summary>
        /// DeleteDataFormatGroup
        /// </summary>
        /// <param name="dataProvider">dataProvider</param>
        /// <param name="dataFormatGroupToRemove">dataFormatGroupToRemove</param>
        public static void DeleteDataFormatGroup(IDataProvider dataProvider, OpDataFormatGroup dataFormatGroupToRemove)
        {
            // Without a provider the call does nothing and reports nothing.
            if (dataProvider == null) return;

            // Detail rows of the group are deleted one by one before the group itself, so no
            // detail row is left pointing to a deleted group.
            foreach (OpDataFormatGroupDetails d in dataProvider.GetDataFormatGroupDetails(new int[] { dataFormatGroupToRemove.IdDataFormatGroup }))
                dataProvider.DeleteDataFormatGroupDetails(d);

            dataProvider.DeleteDataFormatGroup(dataFormatGroupToRemove);
        }
        #endregion

        #region SetDataTypeUnit

        /// <summary>
        /// Returns new OpDataType objects, never the caller's, with Unit replaced wherever the
        /// operator's format rows define an output unit. Null or empty input gives an empty list.
        /// </summary>
        public static List<OpDataType> SetDataTypeUnit(IDataProvider dataProvider, OpOperator loggedOperator, Module module, List<OpDataType> dataTypes)
        {
            if (dataTypes == null || dataTypes.Count == 0)
                return new List<OpDataType>();

            List<OpDataType> newDataTypes = new List<OpDataType>();
            foreach (OpDataType dataType in dataTypes)
            {
                // Working on copies keeps the caller's objects unchanged when Unit is overridden
                // below. The related properties are assigned explicitly from the source.
                OpDataType tmp = new OpDataType(dataType);
                tmp.Descr = dataType.Descr;
                tmp.DataTypeClass = dataType.DataTypeClass;
                tmp.ReferenceType = dataType.ReferenceType;
                tmp.DataTypeFormat = dataType.DataTypeFormat;
                tmp.Unit = dataType.Unit;

                newDataTypes.Add(tmp);
            }

            // Maps IdDataType to its output unit. The preloaded UnitOut is used when present;
            // otherwise the unit is fetched by IdUnitOut. Rows without IdUnitOut are dropped. The
            // rows are reduced to one per data type first, because ToDictionary throws on a
            // repeated key.
            var customUnitDic = GetHierarchicalDataFormatGroupDetails(dataProvider, loggedOperator, module)
                .Distinct(x => x.IdDataType)
                .Where(x => x.IdUnitOut.HasValue)
                .ToDictionary(k => k.IdDataType, v => v.UnitOut == null ? dataProvider.GetUnit(v.IdUnitOut.Value) : v.UnitOut);

            if (customUnitDic.Count > 0)
            {
                // ToDictionary throws if the input list holds the same IdDataType twice.
                var dataTypeDic = newDataTypes.ToDictionary(d => d.IdDataType);
                foreach (var pair in customUnitDic)
                {
                    // A unit that resolved to null, or a data type not in the list, leaves the
                    // copied default unit in place. For example, a row for a type that was not
                    // passed in changes nothing.
                    if (pair.Value != null && dataTypeDic.ContainsKey(pair.Key))
                        dataTypeDic[pair.Key].Unit = pair.Value;
                }
            }

            return newDataTypes;
        }
        #endregion
    }
    #endregion
}
