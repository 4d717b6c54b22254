/*
 * Helpers for data type identifiers and units. GetHelperFieldName and GetHelperIdByName convert
 * between helper data type ids and field names by adding or removing a "HELPER_" style prefix.
 * GetDataTypeWithCustomizedOutUnit loads data types by id and overrides their Unit with the output
 * unit from the data format group rows. It obtains those rows from DataFormatGroupComponent for a
 * logged operator and module, or takes them from the caller.
 */
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using Module = LORROTEC.Suite.Common.Enums.Module;
using LORROTEC.Suite.Common;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    #region DataTypeComponent
    /// <summary>
    /// <para>Class                : DataTypeComponent </para>
    /// <para>Description          : </para>
    /// <para>Enhancements         : </para>
    /// <para>Authors				: </para>
    /// <para>Date                    : </para>
    /// </summary>
    public class DataTypeComponent
    {
        #region GetHelperFieldName
        /// <summary>
        /// <para>Class                : DataTypeComponent </para>
        /// <para>Method                : GetHelperFieldName </para>
        /// <para>Description          : </para>
        /// <para>Enhancements         : </para>
        /// <para>Authors				: </para>
        /// <para>Date                    : </para>
        /// </summary>
        /// <param name="idDataType"></param>
        /// <returns></returns>
        public static string GetHelperFieldName(long idDataType)
        {
            // Builds the field name by removing a prefix from the name registered for the id. The
            // prefix depends on the id.
            string fieldName = null;
            string idDataTypeName = LORROTEC.Suite.Common.DataType.GetName(idDataType);

            switch (idDataType)
            {
                // For these two ids "HELPER_LOCATION_" is removed. string.Replace removes every
                // occurrence, not only a leading one.
                case 10009:
                case 10010:
                    fieldName = idDataTypeName.Replace("HELPER_LOCATION_", "");
                    break;
                case LORROTEC.Suite.Common.DataType.HELPER_SIM_CARD_SERIAL_NBR:
                    fieldName = idDataTypeName.Replace("HELPER_SIM_CARD_", "");
                    break;
                default:
                    // Any other id loses "HELPER_", so a name such as "HELPER_SERIAL_NBR" becomes
                    // "SERIAL_NBR".
                    fieldName = idDataTypeName.Replace("HELPER_", "");
                    break;
            }

            return fieldName;
        }

        #endregion

        #region GetHelperIdByName
        /// <summary>
        /// GetHelperIdByName
        /// </summary>
        /// <param name="tableName">tableName</param>
        /// <param name="columnName">columnName</param>
        /// <returns>long</returns>
        public static long GetHelperIdByName(string tableName, string columnName)
        {
            // A blank column name returns -1 without any lookup.
            if (string.IsNullOrWhiteSpace(columnName))
                return -1;

            if (string.IsNullOrWhiteSpace(tableName))
                return LORROTEC.Suite.Common.DataType.GetId(string.Format("HELPER_{0}", columnName));

            switch (tableName.ToUpper())
            {
                case "SIM_CARD":
                    // Only the SIM_CARD table with column SERIAL_NBR maps to the dedicated
                    // constant. Any other column of that table falls back to the generic "HELPER_"
                    // lookup.
                    if (columnName.ToUpper() == "SERIAL_NBR")
                        return LORROTEC.Suite.Common.DataType.HELPER_SIM_CARD_SERIAL_NBR;
                    else
                        return LORROTEC.Suite.Common.DataType.GetId(string.Format("HELPER_{0}", columnName));
                default:
                    return LORROTEC.Suite.Common.DataType.GetId(string.Format("HELPER_{0}", columnName));
            }

        }
        #endregion

        #region GetDataTypeWithCustomizedOutUnit
        /// <summary>
        /// GetDataTypeWithCustomizedOutUnit
        /// </summary>
        /// <param name="dataProvider">dataProvider</param>
        /// <param name="idDataType">idDataType</param>
        /// <param name="loggedOperator">loggedOperator</param>
        /// <param name="module">module</param>
        /// <returns>Dictionary<long, OpDataType></returns>
        public static Dictionary<long, OpDataType> GetDataTypeWithCustomizedOutUnit(IDataProvider dataProvider, long[] idDataType, OpOperator loggedOperator, Module module)
        {
            // An empty row list results when the provider or operator is null. The types are then
            // returned with their default units.
            List<OpDataFormatGroupDetails> dataFormatGroupDetails = DataFormatGroupComponent.GetHierarchicalDataFormatGroupDetails(dataProvider, loggedOperator, module);

            return GetDataTypeWithCustomizedOutUnit(dataProvider, idDataType, dataFormatGroupDetails);
        }
        /// <summary>
        /// GetDataTypeWithCustomizedOutUnit
        /// </summary>
        /// <param name="dataProvider">dataProvider</param>
        /// <param name="idDataType">idDataType</param>
        /// <param name="dataFormatGroupDetails">dataFormatGroupDetails</param>
        /// <returns>Dictionary<long, OpDataType></returns>
        public static Dictionary<long, OpDataType> GetDataTypeWithCustomizedOutUnit(IDataProvider dataProvider, long[] idDataType, List<OpDataFormatGroupDetails> dataFormatGroupDetails)
        {

            // Fetches the data types for the requested ids from the provider.
            List<OpDataType> dataTypes = dataProvider.GetDataTypeFilter(true, false, idDataType, null);

            // Same mapping as in SetDataTypeUnit. Preloaded UnitOut is preferred, otherwise the
            // unit is fetched by IdUnitOut, with one entry per data type.
            var groupDetailsDic = dataFormatGroupDetails
                .Distinct(x => x.IdDataType)
                .Where(x => x.IdUnitOut.HasValue)
                .ToDictionary(k => k.IdDataType, v => v.UnitOut == null ? dataProvider.GetUnit(v.IdUnitOut.Value) : v.UnitOut);

            // When no custom unit exists, the loaded types are returned with their
            // default units.
            if (groupDetailsDic == null || groupDetailsDic.Count == 0)
                return dataTypes.ToDictionary(d => d.IdDataType);

            // ToDictionary throws if the provider returns the same IdDataType twice.
            var dataTypeDic = dataTypes.ToDictionary(d => d.IdDataType);
            foreach (var pair in groupDetailsDic)
            {
                // Unlike SetDataTypeUnit, Unit is overwritten on the very objects the provider
                // returned, not on copies. A null unit or an id not loaded leaves the default
                // unit.
                if (pair.Value != null && dataTypeDic.ContainsKey(pair.Key))
                    dataTypeDic[pair.Key].Unit = pair.Value;
            }

            return dataTypeDic;
        }

        #endregion
    }
    #endregion
}
