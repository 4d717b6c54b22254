/*
 * Keeps an operator's list preferences: a search value, a sort direction and order number per
 * column, auto-login and a default map zoom level. The search and sort setters raise
 * OperatorSettingsChanged on every assignment, even when the value is unchanged, so a caller can
 * read and reset that flag to detect edits. AutoLogin and DefaultMapZoomLevel don't touch the
 * flag.
 */
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using System;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public class OperatorSettings
    {

        #region private member
        /// <summary>
        /// Only this flag's accessors take lock(this); the other fields are read and written
        /// without it.
        /// </summary>
        private bool _operatorSettingsChanged = false;
        public bool _autoLogin = false;
        private string _lastLocationListSearchValue;
        /// <summary>
        /// By default status sorts descending with order number 0 and fuel level ascending with
        /// order number 1, while name and readout date have no sort.
        /// </summary>
        private SortType? _locationStatusSortType = SortType.DESC;
        private int? _locationStatusSortTypeOrderNbr = 0;
        private SortType? _fuelLevelSortType = SortType.ASC;
        private int? _fuelLevelSortTypeOrderNbr = 1;
        private SortType? _locationNameSortType = null;
        private int? _locationNameSortTypeOrderNbr = null;
        private SortType? _lastReadoutDateSortType = null;
        private int? _lastReadoutDateSortTypeOrderNbr = null;

        private int _defaultMapZoomLevel = 0;
        #endregion

        #region public member

        public bool OperatorSettingsChanged
        {
            get
            {
                lock (this)
                {
                    return _operatorSettingsChanged;
                }
            }
            set
            {
                lock (this)
                {
                    _operatorSettingsChanged = value;
                }
            }
        }

        /// <summary>
        /// Unlike the sort and search setters, this one doesn't mark the settings changed.
        /// </summary>
        public bool AutoLogin
        {
            get
            {
                return _autoLogin;
            }
            set
            {
                _autoLogin = value;
            }
        }

        public string LastLocationListSearchValue
        {
            get
            {
                return _lastLocationListSearchValue;
            }
            set
            {
                _lastLocationListSearchValue = value;
                OperatorSettingsChanged = true;
            }
        }

        public SortType? LocationStatusSortType
        {
            get
            {
                return _locationStatusSortType;
            }
            set
            {
                _locationStatusSortType = value;
                OperatorSettingsChanged = true;
            }
        }

        public int? LocationStatusSortTypeOrderNbr
        {
            get
            {
                return _locationStatusSortTypeOrderNbr;
            }
            set
            {
                _locationStatusSortTypeOrderNbr = value;
                OperatorSettingsChanged = true;
            }
        }

        public SortType? FuelLevelSortType
        {
            get
            {
                return _fuelLevelSortType;
            }
            set
            {
                _fuelLevelSortType = value;
                OperatorSettingsChanged = true;
            }
        }

        public int? FuelLevelSortTypeOrderNbr
        {
            get
            {
                return _fuelLevelSortTypeOrderNbr;
            }
            set
            {
                _fuelLevelSortTypeOrderNbr = value;
                OperatorSettingsChanged = true;
            }
        }

        public SortType? LocationNameSortType
        {
            get
            {
                return _locationNameSortType;
            }
            set
            {
                _locationNameSortType = value;
                OperatorSettingsChanged = true;
            }
        }

        public int? LocationNameSortTypeOrderNbr
        {
            get
            {
                return _locationNameSortTypeOrderNbr;
            }
            set
            {
                _locationNameSortTypeOrderNbr = value;
                OperatorSettingsChanged = true;
            }
        }

        public SortType? LastReadoutDateSortType
        {
            get
            {
                return _lastReadoutDateSortType;
            }
            set
            {
                _lastReadoutDateSortType = value;
                OperatorSettingsChanged = true;
            }
        }

        public int? LastReadoutDateSortTypeOrderNbr
        {
            get
            {
                return _lastReadoutDateSortTypeOrderNbr;
            }
            set
            {
                _lastReadoutDateSortTypeOrderNbr = value;
                OperatorSettingsChanged = true;
            }
        }
		
        /// <summary>
        /// The getter returns the mapped zoom level rather than the value last assigned, so writing
        /// a read value back can change it: set 10, read 13, set 13, read 12.
        /// </summary>
        public int DefaultMapZoomLevel
        {
            get
            {
                return _defaultMapZoomLevel;
            }
            set
            {
                // Maps 1..20 onto zoom levels piecewise with fixed anchors 1→0, 5→9, 10→13, 15→16
                // and 20→18; values outside 1..20 leave the level unchanged.
                if (value == 1)
                {
                    _defaultMapZoomLevel = 0;
                }
                else if (value > 1 && value < 5) 
                {
                    // Falls as the value grows: 2→4, 3→3 (8/3≈2.67), 4→2.
                    _defaultMapZoomLevel = (int)Math.Round(8 / Convert.ToDouble(value));
                }
                else if (value == 5)
                {
                    _defaultMapZoomLevel = 9;
                }
                else if (value > 5 && value < 10)
                {
                    // 3/(10-value) grows toward the anchor: 6→10, 7→10, 8→11 (1.5 rounds to 2
                    // under Math.Round's default to-even rule), 9→12.
                    _defaultMapZoomLevel = 9 + (int)Math.Round(3 / Convert.ToDouble(10 - value));
                }
                else if (value == 10)
                {
                    _defaultMapZoomLevel = 13;
                }
                else if (value > 10 && value < 15)
                {
                    // Adds to 10, so after 10→13 the level drops back: 11→11, 12→11, 13→12, 14→13.
                    _defaultMapZoomLevel = 10 + (int)Math.Round(3 / Convert.ToDouble(15 - value));
                }
                else if (value == 15)
                {
                    _defaultMapZoomLevel = 16;
                }
                else if (value > 15 && value < 20)
                {
                    // Gives 16→16, 17→16, 18→17 and 19→18, which meets the anchor at 20.
                    _defaultMapZoomLevel = 15 + (int)Math.Round(3 / Convert.ToDouble(20 - value));
                }
                else if (value == 20)
                {
                    _defaultMapZoomLevel = 18;
                }
            }
        }
        #endregion
    }
}
