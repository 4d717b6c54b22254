/*
 * Builds the display values for one device row in a signal list from the measure collections it is
 * given. The constructor stores the raw list, the device protocol and the serial and capacity
 * strings. Each getter then recomputes its value on every read by finding a collection with a
 * fixed numeric data-type id and reading its first measure. A null list means the data is still
 * loading, so the spinner flag is set and the text flag cleared. An empty list makes the text
 * getters return waiting or placeholder values.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Models
{
    internal class SignalStrengthRow
    {
        private List<OpDataType> _dataTypeList;
        /// <summary>
        /// Getters read this list on every access, so replacing or changing it alters what every
        /// later read returns.
        /// </summary>
        public List<MeasureCollection> _dataList;
        public readonly Protocol _protocolType;
        private string _tankCapacity;
        private string _tankMeterNumber;
        public readonly DateTime? Time;

        /// <summary>
        /// A list that is empty but not null counts as loaded here, so the text shows. The optional
        /// dataTypes list is used only by TankCapacity to find its unit.
        /// </summary>
        public SignalStrengthRow(string deviceSn, string tankCap, Protocol device, List<MeasureCollection> rawstringAnswer, DateTime? addTimeStamp, List<OpDataType> dataTypes = null)
        {
            _dataTypeList = dataTypes;
            _dataList = rawstringAnswer;
            _protocolType = device;
            Time = addTimeStamp;
            TankMeterNumber = deviceSn;
            TankCapacity = tankCap;

            if(_dataList == null)
            {
                TextVisible = false;
                ActivityIndicatorVisible = true;
            }
            else
            {
                TextVisible = true;
                ActivityIndicatorVisible = false;
            }
        }
       

        public string TankMeterNumber
        {
            get {
                // The serial is shown only once at least one collection exists; until then the row
                // shows the localized waiting text instead.
                if(_dataList == null || _dataList.Count == 0)
                {
                    return TranslateExtension.LocalResourceManager.GetString("WaitingForPacket");
                }
                return $"{TranslateExtension.ResourceManager.GetString("Tank")}: {_tankMeterNumber}";
            }
            set { _tankMeterNumber = value; }
        }

        public string TankCapacity
        {
            get {
                // The unit falls back to "m3" when there is no type list, no entry with id 2005,
                // or that entry has no unit.
                var unitType = _dataTypeList?.FirstOrDefault(q => q.IdDataType == 2005)?.Unit?.Name ?? "m3";
                if (_dataList == null || _dataList.Count == 0)
                {
                    return null;
                }
                return $"{TranslateExtension.ResourceManager.GetString("TankCapacityShort")}: {_tankCapacity} {unitType}";
            }
            set { _tankCapacity = value; }
        }

        public double? GasLevelPercentageValue
        {
            get
            {
                if (_dataList == null || _dataList.Count == 0) return null;
                // Reads only the first collection with id 100102 and only its first measure.
                if (!_dataList.Exists(q => q.IdDataType == 100102)) return null;
                var tanklvl = _dataList.First(q => q.IdDataType == 100102);
                if(tanklvl == null || tanklvl.Measures == null || tanklvl.Measures.Count == 0) return null;

                var lvlValue = Convert.ToDouble(tanklvl.Measures.First().Value);
                // Values strictly between 0 and 1 are taken as fractions, so 0.42 becomes 42. A
                // value of exactly 1 is not scaled and stays 1.
                if(lvlValue > 0 && lvlValue < 1)
                {
                    lvlValue *= 100;
                }
                // After scaling, anything outside (0, 100] gives null: 0 gives null, 150 gives
                // null, 100 stays 100.
                if(lvlValue <= 0 || lvlValue > 100)
                {
                    return null;
                }

                return lvlValue;
            }
        }

        public string TankLVL
        {
            get
            {
                // Reading this property also rewrites both visibility flags. An empty list
                // switches the row back to the spinner even if the constructor showed the text.
                List<MeasureCollection> tankLvl = null;
                if (_dataList == null || _dataList.Count == 0)
                {
                    TextVisible = false;
                    ActivityIndicatorVisible = true;
                }
                else
                {
                    // Only level collections that actually carry measures are kept, so the
                    // FirstOrDefault below always has a measure to read.
                    tankLvl = _dataList.Where(q => q.IdDataType == 100102 && q.Measures != null && q.Measures.Count > 0).ToList();
                    TextVisible = true;
                    ActivityIndicatorVisible = false;
                }

                if(tankLvl == null || tankLvl.Count == 0) return $"-%";               

                // When several level collections exist, only the one with IndexNbr 0 is read. If
                // none has that index, no level is shown.
                var lvlSource = tankLvl.Count > 1 ? tankLvl.Where(q => q.IndexNbr == 0).FirstOrDefault() : tankLvl.FirstOrDefault();
                if (lvlSource == null) return $"-%";
                var lvl = Convert.ToDouble(lvlSource.Measures.FirstOrDefault().Value);

                // Unlike GasLevelPercentageValue, fractions are not scaled here, so 0.42 is
                // printed as "0.42%" and 0 falls to "-%".
                if(lvl <= 0 || lvl > 100) return $"-%";

                return $"{lvl.ToString()}%";
            }
        }

        public ImageSource ImageTypeSignal
        {
            get {
                switch(_protocolType)
                {
                    case Protocol.Sigfox:
                        return StyleManager.GetImageSource("sigfox.png", ResourceType.Image);
                    case Protocol.LoraWan:
                        return StyleManager.GetImageSource("lora.png", ResourceType.Image);
                    // Protocols other than Sigfox and LoraWan get no icon.
                    default:return null;
                }
            }
        }

        public double? BatteryLvlPercent
        {
            get
            {
                // -1 marks missing data, including a null or empty list or no battery collection
                // with measures; this getter itself never returns null.
                if (_dataList == null || _dataList.Count == 0) return -1;
                var Batterylvl = _dataList.Where(q => q.IdDataType == 104848 && q.Measures != null && q.Measures.Count > 0).ToList();
                if(Batterylvl == null || Batterylvl.Count == 0) return -1;
                return Convert.ToDouble(Batterylvl.FirstOrDefault().Measures.FirstOrDefault().Value);
            }
        }

        public ImageSource BatteryLVL
        {
            get
            {
                if (BatteryLvlPercent == null) return null;
                // Each comparison reads BatteryLvlPercent again. Levels 3 to 0 map to images 4 to
                // 1. Any other value, including the -1 marker, shows Battery0.
                if(BatteryLvlPercent == 3) return StyleManager.GetImageSource("Battery4.png", ResourceType.Image);
                if(BatteryLvlPercent == 2) return StyleManager.GetImageSource("Battery3.png", ResourceType.Image);
                if(BatteryLvlPercent == 1) return StyleManager.GetImageSource("Battery2.png", ResourceType.Image);
                if(BatteryLvlPercent == 0) return StyleManager.GetImageSource("Battery1.png", ResourceType.Image);
                return StyleManager.GetImageSource("Battery0.png", ResourceType.Image);
            }            
        }

        public double SignalLVL
        {
            get
            {
                // The sources are tried in a fixed order: 104162 is used as an already bucketed
                // level, then 104458, then 104697. If none has measures, the level is 0.
                if (_dataList != null && _dataList.Count > 0)
                {
                    if (_dataList.Exists(q => q.IdDataType == 104162 && q.Measures != null && q.Measures.Count > 0))
                    {
                        return Convert.ToDouble(_dataList.Where(q => q.IdDataType == 104162).FirstOrDefault().Measures.FirstOrDefault().Value);
                    }
                }
                
                if (_dataList != null && _dataList.Count > 0)
                {
                    if (_dataList.Exists(q => q.IdDataType == 104458 && q.Measures != null && q.Measures.Count > 0))
                    {
                        var value = Convert.ToDouble(_dataList.Where(q => q.IdDataType == 104458).FirstOrDefault().Measures.FirstOrDefault().Value);
                        // Buckets a reading: -120 gives 1, -108 gives 2, -80 gives 3, and -60 or
                        // above gives 4. The final 0 is reached only when the value is NaN, since
                        // every comparison is false.
                        return value < -112 ? 1 : value < -105 ? 2 : value < -60 ? 3 : value >= -60 ? 4 : 0;
                    }
                }

                if(_dataList != null && _dataList.Count > 0)
                {
                    if(_dataList.Exists(q => q.IdDataType == 104697 && q.Measures != null && q.Measures.Count > 0))
                    {
                        var value = Convert.ToDouble(_dataList.Where(q => q.IdDataType == 104697).FirstOrDefault().Measures.FirstOrDefault().Value);
                        return value < -112 ? 1 : value < -105 ? 2 : value < -60 ? 3 : value >= -60 ? 4 : 0;
                    }
                }

                return 0;
            }
        }

        public ImageSource SignalLVLImage
        {
            get
            {
                var lvl = SignalLVL;
                // Only levels 1 to 4 get their own image. A 0, or a 104162 value outside that
                // range, shows the level 0 image.
                if (lvl == 1) return StyleManager.GetImageSource("SingalLvl1.png", ResourceType.Image);
                if (lvl == 2) return StyleManager.GetImageSource("SingalLvl2.png", ResourceType.Image);
                if (lvl == 3) return StyleManager.GetImageSource("SingalLvl3.png", ResourceType.Image);
                if (lvl == 4) return StyleManager.GetImageSource("SingalLvl4.png", ResourceType.Image);
                return StyleManager.GetImageSource("SingalLvl0.png", ResourceType.Image);
            }
            
        }

        /// <summary>
        /// Plain flags with no change notification, set by the constructor and by the TankLVL
        /// getter.
        /// </summary>
        public bool ActivityIndicatorVisible { get; set; }

        public bool TextVisible { get; set; }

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
                switch (_protocolType) {
                    case Protocol.Sigfox:
                        // Sigfox always reports one antenna once a list exists, even an empty one.
                        if (_dataList == null) return "-";
                        return "1";
                    case Protocol.LoraWan:
                        if (_dataList == null) return "-";
                        // If a matching collection has null or empty Measures, the lambdas or the
                        // .Value access throw. The catch turns that into "-" instead of an
                        // exception.
                        try
                        {
                            // Id 104851 takes priority over 104733 when both are present.
                            if (_dataList.Exists(q => q.IdDataType == 104851 && q.Measures.FirstOrDefault().Value != null))
                            {
                                return _dataList.Where(q => q.IdDataType == 104851).FirstOrDefault().Measures.FirstOrDefault().Value.ToString();
                            }
                            if (_dataList.Exists(q => q.IdDataType == 104733 && q.Measures.FirstOrDefault().Value != null))
                            {
                                return _dataList.Where(q => q.IdDataType == 104733).FirstOrDefault().Measures.FirstOrDefault().Value.ToString();
                            }
                            return "-";
                        }
                        catch(Exception)
                        {
                            return "-";
                        }                       
                    default: return "-";
                }
            }
        }

        public bool ErrorInstallation
        {
            get {
                if(_dataList == null || _dataList.Count == 0)
                {
                    return false;
                }
                // With no list or no collection with id 104849 that has measures, no installation
                // error is reported.
                var error = _dataList.Where(q => q.IdDataType == 104849 && q.Measures != null && q.Measures.Count > 0).ToList();
                if(error == null || error.Count == 0)
                {
                    return false;
                }
                // The first measure is converted with Convert.ToBoolean, so a numeric value counts
                // as true when non-zero.
                return Convert.ToBoolean(error.FirstOrDefault().Measures.FirstOrDefault().Value);
            }
        }
    }
}
