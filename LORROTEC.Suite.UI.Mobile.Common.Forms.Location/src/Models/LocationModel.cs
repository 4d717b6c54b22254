/*
 * Wraps an OpLocation for display in a location list, reading each shown value through the user
 * session's active METER view definition. The constructor reads the location's MeterTypeClass and,
 * the first time that class is seen, resolves four column names (fuel level, name, last readout,
 * status) from a data type group. It stores them in the static ColumnDataTypeDict, which all
 * instances share. The getters look up their column by MeterTypeClass, so they depend on the
 * constructor having filled that entry. Most getters swallow failures and return a placeholder,
 * and the fuel getters set ShowError along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Components.CORE;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models
{
    public class LocationModel
    {
        /// <summary>
        /// Keyed by meter type class; Item1 holds the fuel level column name (read back with
        /// ToString), Item2 the name column, Item3 the last readout column and Item4 the status
        /// column. Once a class has an entry, later instances reuse it without reading the group
        /// again.
        /// </summary>
        public static Dictionary<MeterTypeClass, Tuple<object, string, string, string>> ColumnDataTypeDict = new Dictionary<MeterTypeClass, Tuple<object, string, string, string>>();
        public MeterTypeClass MeterTypeClass;
        private long FuelLevelIdDataType;

        private UserSession UserSession { get; set; }

        public OpLocation BaseLocation { get; set; }

        public string LastReadout
        {
            get
            {
                try
                {
                    var view = UserSession.ActiveViewDefinitions[ReferenceType.METER];
                    // Reads the last readout date from the column stored in Item3.
                    DateTime? lastRead = BaseLocation.GetDynamicValue<DateTime>(view, ColumnDataTypeDict[MeterTypeClass].Item3);

                    if (lastRead == null || lastRead == DateTime.MinValue)
                    {
                        return TranslateExtension.ResourceManager.GetString("EmptyValuePlaceholder");
                    }

                    // Renders the current culture's month-and-day pattern on the first line and
                    // the four-digit year on the second.
                    return string.Format("{0:m}\r\n{0:yyyy}", lastRead);
                }
                catch (Exception)
                {
                    // Any failure, such as a missing dictionary or view key or a failed
                    // conversion, shows the same placeholder as a missing date.
                    return TranslateExtension.ResourceManager.GetString("EmptyValuePlaceholder");
                }
            }
        }

        /// <summary>
        /// Reads the same column as LastReadout but returns a DateTime, with DateTime.MinValue
        /// meaning no readout, so callers can compare dates.
        /// </summary>
        public DateTime LastReadoutDate
        {
            get
            {
                try
                {
                    DateTime? val = BaseLocation.GetDynamicValue<DateTime>(UserSession.ActiveViewDefinitions[ReferenceType.METER], ColumnDataTypeDict[MeterTypeClass].Item3);

                    if (val == null || val == DateTime.MinValue)
                    {
                        return DateTime.MinValue;
                    }

                    return val.Value;
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// Unlike the other getters this has no try/catch, so a missing view or dictionary key
        /// throws to the caller.
        /// </summary>
        public string Name
        {
            get
            {
                var view = UserSession.ActiveViewDefinitions[ReferenceType.METER];
                return BaseLocation.GetDynamicValue<string>(view, ColumnDataTypeDict[MeterTypeClass].Item2);
            }
        }

        public bool DeviceStatus
        {
            get
            {
                try
                {
                    var view = UserSession.ActiveViewDefinitions[ReferenceType.METER];
                    // Any failure reads as false, which StatusImage shows as the OK image.
                    return BaseLocation.GetDynamicValue<bool>(view, ColumnDataTypeDict[MeterTypeClass].Item4);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public ImageSource StatusImage
        {
            get
            {
                if (DeviceStatus)
                {
                    return StyleManager.GetImageSource("deviceStatusError.png");
                }
                else
                {
                    return StyleManager.GetImageSource("deviceStatusOK.png");
                }
            }
        }

        public double FuelStatus
        {
            get
            {
                // -1.0 is passed as the default, so getting -1 back means the value was missing or
                // actually stored as -1.
                var val = -1.0;
                var view = UserSession.ActiveViewDefinitions[ReferenceType.METER];
                val = BaseLocation.GetDynamicValue(view, ColumnDataTypeDict[MeterTypeClass].Item1.ToString(), val);
                if (val == -1)
                {
                    // Reading this getter has a side effect; ShowError is only ever set to true,
                    // never cleared.
                    ShowError = true;
                }

                return val;
            }
        }

        public ImageSource FuelImage
        {
            get
            {
                try
                {
                    var val = FuelStatus;
                    OpDataFormatGroupDetails formatGroup = null;
                    double maxVal = 0;
                    // The upper bound comes from the format group of the fuel column's data type,
                    // preferring the output format's maximum over the input format's.
                    long idDataType = UserSession.ActiveViewDefinitions[ReferenceType.METER].GetIDDataType(ColumnDataTypeDict[MeterTypeClass].Item1.ToString());
                    formatGroup = UserSession.DataTypeFormatGroup?.TryGetValue(idDataType);

                    // Since && binds tighter than ||, this is true when the group is missing or
                    // when neither format has a maximum.
                    if (formatGroup == null || (formatGroup.DataTypeFormatOut == null || !formatGroup.DataTypeFormatOut.NumberMaxValue.HasValue) && (formatGroup.DataTypeFormatIn == null || !formatGroup.DataTypeFormatIn.NumberMaxValue.HasValue))
                    {
                        ShowError = true;
                        return StyleManager.GetImageSource("fuelStatusError.png");
                    }
                    else
                    {
                        if (formatGroup.DataTypeFormatOut != null && formatGroup.DataTypeFormatOut.NumberMaxValue.HasValue)
                        {
                            maxVal = formatGroup.DataTypeFormatOut.NumberMaxValue.Value;
                        }
                        else if (formatGroup.DataTypeFormatIn != null && formatGroup.DataTypeFormatIn.NumberMaxValue.HasValue)
                        {
                            maxVal = formatGroup.DataTypeFormatIn.NumberMaxValue.Value;
                        }
                    }

                    var doubleVal = GenericConverter.Parse<double>(val);

                    // Bands are relative to the maximum; for example with a maximum of 1000 and a
                    // value of 300, 300 is above 200 but at most 350, so fuelStatus1.png is shown.
                    // A missing value of -1 falls in the lowest band.
                    if (doubleVal <= maxVal * 0.2)
                    {
                        return StyleManager.GetImageSource("fuelStatus.png");
                    }
                    else if (doubleVal <= maxVal * 0.35)
                    {
                        return StyleManager.GetImageSource("fuelStatus1.png");
                    }
                    else if (doubleVal <= maxVal * 0.5)
                    {
                        return StyleManager.GetImageSource("fuelStatus2.png");
                    }
                    else
                    {
                        return StyleManager.GetImageSource("fuelStatus3.png");
                    }
                }
                catch (Exception)
                {
                    // Any exception, such as a missing dictionary key or view definition, yields
                    // the error image.
                    ShowError = true;
                    return StyleManager.GetImageSource("fuelStatusError.png");
                }
            }
        }

        public string RowColor
        {
            get
            {
                // An empty or missing flag box value gives a semi-transparent grey row; any value
                // gives a fully transparent background.
                var flagBoxColorProperty = BaseLocation.GetDynamicValue<string>(UserSession.ActiveViewDefinitions[ReferenceType.METER], 10003L);
                if (string.IsNullOrEmpty(flagBoxColorProperty))
                {
                    return "#80a0a0a0";
                }
                return "#00000000";
            }
        }

        public bool ShowError { get; set; } = false;

        public LocationModel(UserSession session, OpLocation clone)
        {
            UserSession = session;

            BaseLocation = clone;

            // The meter type class selects which cached set of column names this instance uses.
            MeterTypeClass = BaseLocation.GetDynamicValue<MeterTypeClass>(UserSession.ActiveViewDefinitions[ReferenceType.METER], 10025L);

            // Column names are resolved once per meter type class and shared by all later
            // instances.
            if (ColumnDataTypeDict.ContainsKey(MeterTypeClass))
            {
                return;
            }

            // Get params from DataTypeGroup.
            var paramsDataType = DataTypeGroupComponent.GetDataTypeInGroup(UserSession.MobileDataProvider, "IMREVAINSTALLATION_LOCATION_GRID_PARAMS", 51, (long)MeterTypeClass);
            if (paramsDataType == null || paramsDataType.Count == 0)
            {
                // With no group entries for this class, the lookup is repeated without the class
                // filter.
                paramsDataType = DataTypeGroupComponent.GetDataTypeInGroup(UserSession.MobileDataProvider, "IMREVAINSTALLATION_LOCATION_GRID_PARAMS", null, null);
            }
            // A group with neither order 3 nor order 4 is dropped entirely, so all four columns
            // fall back to their built-in data type IDs. A null result from the fallback call
            // is treated the same way.
            if (paramsDataType == null || !paramsDataType.Exists(q => q.OrderNbr == 3 || q.OrderNbr == 4))
            {
                paramsDataType = null;
            }
            // Each order number missing from the group falls back to its built-in ID; for example
            // a group with orders 1 and 3 only takes fuel level and last readout from the group
            // and uses 1L and 168L for name and status.
            var fuelLevelDataType = paramsDataType?.FirstOrDefault(q => q.OrderNbr == 1)?.IdDataType ?? 104781L;
            // A data type missing from the view yields a null column name, which is still stored
            // and later passed to the getters.
            string fuelLevelColumn = UserSession.ActiveViewDefinitions[ReferenceType.METER].GetViewColumn(fuelLevelDataType)?.Name;
            var locationNameDataType = paramsDataType?.FirstOrDefault(q => q.OrderNbr == 2)?.IdDataType ?? 1L;
            string locationNameColumn = UserSession.ActiveViewDefinitions[ReferenceType.METER].GetViewColumn(locationNameDataType)?.Name;
            var lastReadoutDataType = paramsDataType?.FirstOrDefault(q => q.OrderNbr == 3)?.IdDataType ?? 104780L;
            string lastReadoutColumn = UserSession.ActiveViewDefinitions[ReferenceType.METER].GetViewColumn(lastReadoutDataType)?.Name;
            var locationStatusDataType = paramsDataType?.FirstOrDefault(q => q.OrderNbr == 4)?.IdDataType ?? 168L;
            string locationStatusColumn = UserSession.ActiveViewDefinitions[ReferenceType.METER].GetViewColumn(locationStatusDataType)?.Name;

            // Store dataType column names in dictionary.
            ColumnDataTypeDict.Add(MeterTypeClass, new Tuple<object, string, string, string>(fuelLevelColumn, locationNameColumn, lastReadoutColumn, locationStatusColumn));
        }

        public override bool Equals(object obj)
        {
            // A string argument acts as a case-insensitive search term, matching when it occurs in
            // the name, address, CID or location ID; for example "12" matches ID 3124.
            if (obj.GetType() == typeof(string))
            {
                string objVal = ((string)obj).ToUpper();
                bool nameContains = BaseLocation.Name?.ToUpper().Contains(objVal) ?? false;
                bool addressContains = BaseLocation.Address?.ToUpper().Contains(objVal) ?? false;
                bool cidContains = BaseLocation.CID?.ToUpper().Contains(objVal) ?? false;
                bool idContains = BaseLocation.IdLocation.ToString().ToUpper().Contains(objVal);

                return nameContains || addressContains || cidContains || idContains;
            }

            // Any other argument falls back to reference equality.
            return base.Equals(obj);
        }
    }
}
