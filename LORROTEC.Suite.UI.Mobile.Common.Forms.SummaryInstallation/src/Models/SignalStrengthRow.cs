/*
 * Turns one tank's serial number, capacity, radio protocol and a list of measure collections into
 * labelled strings, numbers and Xamarin.Forms images for display. The constructor stores all of
 * the state. Every getter then recomputes its result from that state each time it is read, and
 * nothing is cached. Readings are found by numeric data-type id, and the value used is the first
 * measure of the first matching collection. Battery and signal levels are first reduced to small
 * numbers, and separate getters map those numbers to image files through StyleManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common.Enums;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Models
{
    class SignalStrengthRow
    {
        /// <summary>
        /// Optional and may be null. Its only use is to find the capacity unit, which is the entry
        /// with id 2005.
        /// </summary>
        readonly List<OpDataType> _dataTypeList;
        /// <summary>
        /// May be null or empty. Most getters treat either case as having no readings and return a
        /// placeholder.
        /// </summary>
        private List<MeasureCollection> _dataList;

        private Protocol _protocolType;

        private string _tankCapacity;

        private string _tankMeterNumber;

        public SignalStrengthRow(string tankSN, string tankCapacity, Protocol protocolType,
            List<MeasureCollection> listData, List<OpDataType> dataTypeList = null)
        {
            _dataTypeList = dataTypeList;
            _dataList = listData;
            _protocolType = protocolType;
            // The setters store the raw values, and the getters add a translated label. A value
            // read back is therefore not the value that was passed in.
            TankMeterNumber = tankSN;
            TankCapacity = tankCapacity;

        }

        public string TankMeterNumber
        {
            get => $"{TranslateExtension.ResourceManager.GetString("Tank")}: {_tankMeterNumber}";
            set => _tankMeterNumber = value;
        }

        public string TankCapacity
        {
            get
            {
                // The unit falls back to "m3" when the type list is null, has no id 2005 entry, or
                // that entry has no unit name.
                var unit = _dataTypeList?.FirstOrDefault(q => q.IdDataType == 2005)?.Unit?.Name ?? "m3";
                // Capacity is shown as "-" whenever there are no readings, even when a capacity
                // string was supplied.
                if (_dataList == null || _dataList.Count == 0)
                {
                    return $"{TranslateExtension.ResourceManager.GetString("TankCapacityShort")}: -";
                }

                return $"{TranslateExtension.ResourceManager.GetString("TankCapacityShort")}: {_tankCapacity} {unit}";
            }
            set => _tankCapacity = value;
        }

        public string TankLVL
        {
            get
            {
                if (_dataList == null || _dataList.Count == 0)
                {
                    return "-%";
                }

                // Keeps only level series (id 100102) that hold at least one measure. A series
                // with null or empty Measures is dropped here, so the reads below cannot hit it.
                var values = _dataList.Where(q => q.IdDataType == 100102 && q.Measures != null && q.Measures.Count > 0).ToList();

                if (values == null || values.Count == 0)
                {
                    return "-%";
                }

                // With several level series, the one with IndexNbr 0 is read; if none has
                // that index, the first series is read. A single series is read
                // whatever its index.
                var level = values.Count > 1 ?
                    Convert.ToDouble((values.Where(q => q.IndexNbr == 0).FirstOrDefault() ?? values.FirstOrDefault()).Measures.FirstOrDefault().Value)
                    : Convert.ToDouble(values.FirstOrDefault().Measures.FirstOrDefault().Value);

                // Only values in (0, 100] are shown. For example, 0 or 120 gives "-%", 100 gives
                // "100%", and 45.5 gives "45.5%" (formatted with the current culture).
                if (level <= 0 || level > 100)
                { return "-%"; }

                return $"{level.ToString()}%";
            }
        }

        public ImageSource ImageTypeSignal
        {
            get
            {
                // Only Sigfox and LoRa have an icon; any other protocol yields null.
                switch (_protocolType)
                {
                    case Protocol.HTTPSIGFOX: 
                        return StyleManager.GetImageSource("sigfox.png", ResourceType.Image);
                    case Protocol.HTTPLORA:
                        return StyleManager.GetImageSource("lora.png", ResourceType.Image);
                    default:
                        return null;
                }
            }
        }

        public double? BatteryLvlPercent
        {
            get
            {
                if (_dataList == null || _dataList.Count == 0)
                {
                    return null;
                }

                // Battery readings use id 104848. The first measure of the first non-empty series
                // is returned as it is, with no range check, and null means there is no reading.
                var values = _dataList.Where(q => q.IdDataType == 104848 && q.Measures != null && q.Measures.Count > 0).ToList();

                if (values == null || values.Count == 0)
                {
                    return null;
                }

                return Convert.ToDouble(values.FirstOrDefault().Measures.FirstOrDefault().Value);
            }
        }

        public ImageSource BatteryLVL
        {
            get
            {
                // The integer cases match the double only when it is exactly equal. The value n
                // maps to BatteryN+1: for example, 3 gives Battery4.png and 0 gives Battery1.png.
                // A fractional value such as 2.5, any other value, and null all fall to
                // Battery0.png.
                switch (BatteryLvlPercent)
                {
                    case null:
                        return StyleManager.GetImageSource("Battery0.png", ResourceType.Image);
                    case 3:
                        return StyleManager.GetImageSource("Battery4.png", ResourceType.Image);
                        
                    case 2:
                        return StyleManager.GetImageSource("Battery3.png", ResourceType.Image);
                    case 1:
                        return StyleManager.GetImageSource("Battery2.png", ResourceType.Image);
                    case 0:
                        return StyleManager.GetImageSource("Battery1.png", ResourceType.Image);
                    default:
                        return StyleManager.GetImageSource("Battery0.png", ResourceType.Image);
                }

            }
        }

        public double SignalLVL
        {
            get
            {
                // Three sources are tried in order of priority. Id 104162 is returned unchanged.
                // Failing that, id 104458 and then id 104697 are converted into a level from 1 to
                // 4. With none of the three present, the result is 0.
                if (_dataList != null && _dataList.Count > 0 &&
                    _dataList.Exists(q => q.IdDataType == 104162 && q.Measures != null && q.Measures.Count > 0))
                {

                    return Convert.ToDouble(_dataList.Where(q => q.IdDataType == 104162).FirstOrDefault().Measures
                        .FirstOrDefault().Value);
                }

                if (_dataList != null && _dataList.Count > 0 &&
                    _dataList.Exists(q => q.IdDataType == 104458 && q.Measures != null && q.Measures.Count > 0))
                {
                    var val = Convert.ToDouble(_dataList.Where(q => q.IdDataType == 104458).FirstOrDefault().Measures
                        .FirstOrDefault().Value);
                    
                    // Buckets: -120 gives 1, -110 gives 2, -80 gives 3, and -60 or higher gives 4.
                    if (val < -112)
                    {
                        return 1;
                    }

                    if (val < -105)
                    {
                        return 2;
                    }

                    if (val < -60)
                    {
                        return 3;
                    }

                    if (val >= -60)
                    {
                        return 4;
                    }

                    // Reached only when val is NaN, because every comparison above is then false.
                    return 0;
                }

                if (_dataList != null && _dataList.Count > 0 &&
                    _dataList.Exists(q => q.IdDataType == 104697 && q.Measures != null && q.Measures.Count > 0))
                {

                    var val = Convert.ToDouble(_dataList.Where(q => q.IdDataType == 104697).FirstOrDefault().Measures
                        .FirstOrDefault().Value);
                    
                    // The same buckets as for id 104458, applied to the id 104697 value.
                    if (val < -112)
                    {
                        return 1;
                    }

                    if (val < -105)
                    {
                        return 2;
                    }

                    if (val < -60)
                    {
                        return 3;
                    }

                    if (val >= -60)
                    {
                        return 4;
                    }

                    return 0;
                }

                return 0;
            }
        }

        public ImageSource SignalLVLImage
        {
            get
            {
                // The switch compares the double for exact equality with 1 to 4. A directly
                // reported id 104162 value such as 0, 2.5 or 7 therefore shows SingalLvl0.png.
                switch (SignalLVL)
                {
                    case 1:
                        return StyleManager.GetImageSource("SingalLvl1.png", ResourceType.Image);
                    case 2:
                        return StyleManager.GetImageSource("SingalLvl2.png", ResourceType.Image);
                    case 3:
                        return StyleManager.GetImageSource("SingalLvl3.png", ResourceType.Image);
                    case 4:
                        return StyleManager.GetImageSource("SingalLvl4.png", ResourceType.Image);
                    default:
                        return StyleManager.GetImageSource("SingalLvl0.png", ResourceType.Image);
                }
            }
        }

        public ImageSource AntennaImage
        {
            get
            {
                return StyleManager.GetImageSource("antenna.png", ResourceType.Image);
            }
        }

        public string AntennaCount
        {
            get
            {
                // For Sigfox the count is a fixed "1" whenever the data list is not null, even if
                // it is empty. For LoRa the count is read from the readings, and any other
                // protocol gives "-".
                switch (_protocolType)
                {

                    case Protocol.HTTPSIGFOX:
                        if (_dataList == null)
                        {
                            return "-";
                        }

                        return "1";

                    case Protocol.HTTPLORA:
                        if (_dataList == null)
                        {
                            return "-";
                        }

                        try
                        {
                            // Id 104851 is preferred and id 104733 is the fallback. Each counts
                            // only if its first measure has a non-null value, and the result is
                            // that value's string form.
                            if (_dataList.Exists(q => q.IdDataType == 104851 && q.Measures.FirstOrDefault().Value != null))
                            {
                                return _dataList.Where(q => q.IdDataType == 104851).FirstOrDefault().Measures
                                    .FirstOrDefault().Value.ToString();
                            }
                            else if (_dataList.Exists(q => q.IdDataType == 104733 && q.Measures.FirstOrDefault().Value != null))
                            {
                                return _dataList.Where(q => q.IdDataType == 104733).FirstOrDefault().Measures
                                    .FirstOrDefault().Value.ToString();
                            }

                        }
                        catch (Exception)
                        {
                            // Any exception thrown while reading these measures is caught here and
                            // shown as "-" instead.
                            return "-";
                        }

                        // Reached when neither id 104851 nor id 104733 has a usable first value.
                        return "-";

                    default:
                        return "-"; 
                }
            }
        }


    }
}
