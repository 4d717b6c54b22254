/*
 * Builds the column descriptors for a location grid and offers lookups for data type descriptions,
 * units and unit-converted values, all read through the user session's data provider.
 * CreateColumnInfo starts from the active Location view, resolves four sortable column ids from a
 * named data type group or from fallback ids, and then applies the operator's sort settings
 * through ApplyOrderByToColumnInfo. The lookup methods catch every exception and return an empty
 * string or null instead. GroupBy collects items into a dictionary of lists and yields them as
 * Grouping objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common.Enums;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Business.Components.CORE;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using UserSession = LORROTEC.Suite.UI.Mobile.Common.Core.Utils.UserSession;
using static LORROTEC.Suite.Common.Extensions;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Utils
{
    /// <summary>
    /// Holds only static helpers, so callers never need an instance; every lookup takes the session
    /// explicitly rather than keeping state.
    /// </summary>
    public class Utils
    {
        #region Property

        #endregion

        #region Constructor

        #endregion
        #region Method

        /// <summary>
        /// Create column info for Location grid
        /// </summary>
        /// <param name="userSession">UserSession</param>
        /// <returns>Column Info</returns>
        public static ColumnInfo[] CreateColumnInfo(UserSession userSession)
        {
            // Each column of the active Location view becomes an unsorted ColumnInfo that keeps
            // its data type id and name, in the view's column order.
            List<ColumnInfo> columnInfo = userSession.ActiveViewDefinitions[ReferenceType.Location]
                .Columns
                .Select(q => new ColumnInfo(q.IdDataType, SortType.NoSort, name: q.Name)).ToList();

            List<OpDataTypeInGroup> dataTypeGroup = DataTypeGroupComponent.GetDataTypeInGroup(userSession.MobileDataProvider, "IMREVAINSTALLATION_LOCATION_GRID_PARAMS_TO_DISPLAY");
            // The group is used only if it has an entry with order number 3 or 4; otherwise all
            // four ids fall back to built-in constants, so a group holding only entries 1 and 2 is
            // ignored entirely.
            if (!dataTypeGroup.Exists(q => q.OrderNbr == 3 || q.OrderNbr == 4))
                dataTypeGroup = null;
            // Order numbers 1 to 4 of the group pick the fuel level, location name, last readout
            // and location status ids; any missing entry falls back to its constant.
            var idFuelLevelDataType = dataTypeGroup?.FirstOrDefault(q => q.OrderNbr == 1)?.IdDataType ?? 104781L;
            var idLocationNameDataType = dataTypeGroup?.FirstOrDefault(q => q.OrderNbr == 2)?.IdDataType ?? 1L;
            var idLastReadoutDataType = dataTypeGroup?.FirstOrDefault(q => q.OrderNbr == 3)?.IdDataType ?? 104780L;
            var idLocationStatusDataType = dataTypeGroup?.FirstOrDefault(q => q.OrderNbr == 4)?.IdDataType ?? 168L;

            // Positions 0 through 4 are visited in ascending order, so a sort setting whose order
            // number lies outside that range is never applied. At each position at most one
            // setting is applied, checked as status, fuel level, name, then last readout, so when
            // two settings share a number only the earlier one in that list takes effect. Each
            // applied column is moved to the end, so with name at 0 and status at 1 the list ends
            // with name, then status.
            for (int i = 0; i <= 4; i++)
            {
                if (userSession.OperatorSettings.LocationStatusSortType != null && userSession.OperatorSettings.LocationStatusSortTypeOrderNbr != null && userSession.OperatorSettings.LocationStatusSortTypeOrderNbr == i)
                    ApplyOrderByToColumnInfo(columnInfo, idLocationStatusDataType, userSession.OperatorSettings.LocationStatusSortType.Value);
                else if (userSession.OperatorSettings.FuelLevelSortType != null && userSession.OperatorSettings.FuelLevelSortTypeOrderNbr != null && userSession.OperatorSettings.FuelLevelSortTypeOrderNbr == i)
                    ApplyOrderByToColumnInfo(columnInfo, idFuelLevelDataType, userSession.OperatorSettings.FuelLevelSortType.Value);
                else if (userSession.OperatorSettings.LocationNameSortType != null && userSession.OperatorSettings.LocationNameSortTypeOrderNbr != null && userSession.OperatorSettings.LocationNameSortTypeOrderNbr == i)
                    ApplyOrderByToColumnInfo(columnInfo, idLocationNameDataType, userSession.OperatorSettings.LocationNameSortType.Value);
                else if (userSession.OperatorSettings.LastReadoutDateSortType != null && userSession.OperatorSettings.LastReadoutDateSortTypeOrderNbr != null && userSession.OperatorSettings.LastReadoutDateSortTypeOrderNbr == i)
                    ApplyOrderByToColumnInfo(columnInfo, idLastReadoutDataType, userSession.OperatorSettings.LastReadoutDateSortType.Value);
            }

            return columnInfo.ToArray();
        }

        /// <summary>
        /// Apply order by column info
        /// </summary>
        /// <param name="columnInfo">Column Info</param>
        /// <param name="idDataType">Id Data Type</param>
        /// <param name="sortType">Sort By</param>
        public static void ApplyOrderByToColumnInfo(List<ColumnInfo> columnInfo, long idDataType, SortType sortType)
        {
            // The id must be present in the list; First throws when no column matches, and
            // CreateColumnInfo does not catch it.
            ColumnInfo current = columnInfo.First(q => q.IdDataType == idDataType);
            // A new descriptor is built rather than changed in place; it carries the requested
            // sort type and keeps the group level and name of the old one.
            ColumnInfo newColumeInfo = new ColumnInfo(idDataType, sortType, current.GroupLevel, current.Name);
            // Removing and then appending moves the column to the end, which is how
            // CreateColumnInfo's loop order becomes the final sort priority.
            columnInfo.RemoveAt(columnInfo.IndexOf(current));
            columnInfo.Add(newColumeInfo);
        }

        /// <summary>
        /// Get data type description
        /// </summary>
        /// <param name="userSession">User Session</param>
        /// <param name="idDataType">Id Data Type</param>
        /// <returns>Data Type Description</returns>
        public static string GetDescr(UserSession userSession, long idDataType)
        {
            try
            {
                // The text is the data type's ToString result; a null data type or any exception
                // gives an empty string.
                return userSession.MobileDataProvider.GetDataType(idDataType)?.ToString() ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get data type description
        /// </summary>
        /// <param name="userSession">User Session</param>
        /// <param name="groupName">Group Name</param>
        /// <param name="idDataType">Id Data Type</param>
        /// <returns>Data Type Description</returns>
        public static string GetDescr(UserSession userSession, string groupName, long idDataType)
        {
            var groupDescr = string.Empty;
            try
            {
                // The group is looked up by name on every call; nothing is cached.
                var dataTypes = DataTypeGroupComponent.GetDataTypeInGroup(userSession.MobileDataProvider, groupName);

                if (dataTypes != null && dataTypes.Count > 0)
                {
                    // Returns the description of the first group entry with this id, or an empty
                    // string when none matches; a missing Descr throws, which the catch turns into
                    // an empty string.
                    groupDescr = dataTypes.Count(q => q.IdDataType == idDataType) > 0 ? dataTypes.First(q => q.IdDataType == idDataType).Descr.Description : string.Empty;
                }

                return groupDescr;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get unit in string format
        /// </summary>
        /// <param name="userSession">User Session</param>
        /// <param name="idDataType">Id Data Type</param>
        /// <returns>Unit</returns>
        public static string GetUnit(UserSession userSession, long idDataType)
        {
            try
            {
                // Requests the data type with its output unit customized by the session's format
                // group values, then takes that unit's text; a missing entry, a missing unit or
                // any exception yields an empty string.
                return DataTypeComponent.GetDataTypeWithCustomizedOutUnit(userSession.MobileDataProvider, new[] { idDataType }, userSession.DataTypeFormatGroup.Select(q => q.Value).ToList()).TryGetValue(idDataType)?.Unit?.ToString() ?? string.Empty;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Get unit
        /// </summary>
        /// <param name="userSession">User Session</param>
        /// <param name="idDataType">Id Data Type</param>
        /// <returns>Unit</returns>
        public static OpUnit GetUnit(UserSession userSession, long idDataType, bool getCustomizedUnit = true)
        {
            try
            {
                // True returns the customized output unit, false the data type's own unit;
                // GetFormattedValue uses both.
                if(getCustomizedUnit)
                    return DataTypeComponent.GetDataTypeWithCustomizedOutUnit(userSession.MobileDataProvider, new[] { idDataType }, userSession.DataTypeFormatGroup.Select(q => q.Value).ToList()).TryGetValue(idDataType)?.Unit;
                else
                    return userSession.MobileDataProvider.GetDataType(idDataType)?.Unit;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get data type
        /// </summary>
        /// <param name="userSession">User Session</param>
        /// <param name="idDataType">Id Data Type</param>
        /// <returns>Data Type</returns>
        public static OpDataType GetDataType(UserSession userSession, long idDataType)
        {
            try
            {
                // Unlike the provider call, this never throws; any failure is reported as null.
                return userSession.MobileDataProvider.GetDataType(idDataType);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get formatted value
        /// </summary>
        /// <param name="userSession">User Session</param>
        /// <param name="idDataType">Id Data Type</param>
        /// <param name="value">Value</param>
        /// <returns>Formatted Value</returns>
        public static object GetFormattedValue(UserSession userSession, long idDataType, object value)
        {
            // Converts the value from the data type's own unit to the customized unit. Both unit
            // lookups swallow errors, so either argument may be null.
            return OpUnit.ChangeUnit(value, GetDataType(userSession, idDataType), GetUnit(userSession, idDataType, false), GetUnit(userSession, idDataType, true));
        }

        /// <summary>
        /// Get column name
        /// </summary>
        /// <param name="view">View</param>
        /// <param name="idDataType">Id Data Type</param>
        /// <param name="idx">Column Index No.</param>
        /// <returns>Column Name</returns>
        public static string GetColumnName(OpView view, long idDataType, int idx)
        {
            OpViewColumn column = null;

            // When several columns match both id and index, the first match is taken directly;
            // otherwise the view's own lookup resolves the column by id and index.
            if (view.Columns.Count(q => q.IdDataType == idDataType && q.ColumnIndexNbr == idx) > 1)
            {
                column = view.Columns.FirstOrDefault(q => q.IdDataType == idDataType && q.ColumnIndexNbr == idx);
            }
            else
            {
                column = view.GetViewColumn(idDataType,indexNbr : idx);
            }
            // No matching column gives an empty name.
            if (column == null) return string.Empty;

            return column.Name;
        }

        /// <summary>
        /// Group by function
        /// </summary>
        /// <typeparam name="TSource">Source</typeparam>
        /// <typeparam name="TKey">Key</typeparam>
        /// <param name="source">Collection of source</param>
        /// <param name="keySelector">Key Selector</param>
        /// <returns>Group by collection</returns>
        public static IEnumerable<IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // Because this is an iterator, the source is read only when the result is enumerated,
            // in full before the first group is yielded, and again on each new enumeration.
            var dictionary = new Dictionary<TKey, List<TSource>>();

            foreach (TSource item in source)
            {
                var key = keySelector(item);

                // Items keep their source order within a group; a null key throws, since the
                // dictionary does not accept null keys.
                if (dictionary.Keys.Contains(key))
                {
                    dictionary[key].Add(item);
                }
                else
                {
                    dictionary.Add(key, new List<TSource> { item });
                }
            }

            foreach (var group in dictionary)
            {
                // Each group wraps the dictionary's list itself; nothing is copied.
                yield return new Grouping<TKey, TSource>(group.Key, group.Value);
            }
        }

        /// <summary>
        /// Order by 
        /// </summary>
        /// <typeparam name="TSource">Source</typeparam>
        /// <typeparam name="TKey">Key</typeparam>
        /// <param name="source">Source</param>
        /// <param name="keySelector">Key Selector</param>
        /// <returns>Order by collection</returns>
        public static IEnumerable<TSource> OrderBy<TSource, TKey>(IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            return default(IEnumerable<TSource>);
        }
        #endregion

    }
    /// <summary>
    /// Grouping class
    /// </summary>
    /// <typeparam name="TKey">Grouping key</typeparam>
    /// <typeparam name="TElement">Grouping element</typeparam>
    class Grouping<TKey, TElement> : IGrouping<TKey, TElement>
    {
        TKey _key;
        /// <summary>
        /// The group enumerates whatever collection it was given, so later changes to that
        /// collection show through.
        /// </summary>
        IEnumerable<TElement> _elements;
        public Grouping(TKey key, IEnumerable<TElement> elements)
        {
            _key = key;
            _elements = elements;
        }

        public TKey Key
        {
            get { return _key; }
        }
        public IEnumerator<TElement> GetEnumerator()
        {
            return _elements.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator forwards to the generic one so both walk the same elements.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
