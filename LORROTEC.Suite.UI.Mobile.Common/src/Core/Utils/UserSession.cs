/*
 * Holds the state of one logged-in operator session and performs its startup and logout. A
 * constructor picks either a hub server address or a direct database collector URL, and the data
 * provider serves every query. InitSession downloads the file database, then loads the operator's
 * profile, view definitions, data format groups and custom format strings, in that order, timing
 * each step. LoggedOperator must be set before InitSession, because the later steps read it;
 * LogOut resets the in-memory state and stores an empty session.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Components.CORE;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using static LORROTEC.Suite.UI.Business.Objects.ObjectCustomString;
using LORROTEC.Suite.UI.Business.Objects.Util;
using static LORROTEC.Suite.UI.Business.Objects.Utils;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public class UserSession
    {
        /// <summary>
        /// Backing data source for every call here; InitSession, SaveSession and LogOut require it
        /// to be set, while RestoreSession tolerates null.
        /// </summary>
        public IMobileDataProvider MobileDataProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Zalogowany operator.
        /// </summary>
        public OpOperator LoggedOperator
        {
            get;
            set;
        }

        /// <summary>
        /// Moduł aplikacji.
        /// </summary>
        public Module Module
        {
            get;
            set;
        }

        public OperatorSettings OperatorSettings
        {
            get;
            set;
        }

        /// <summary>
        /// Cleared by LogOut.
        /// </summary>
        public OpLorrotecServer CurrentLORROTECServer
        {
            get;
            set;
        }

        /// <summary>
        /// Set only by the hub-address constructor; the collector-URL constructor leaves it null.
        /// </summary>
        public OpLorrotecServer HubLORROTECServer
        {
            get;
            set;
        }

        /// <summary>
        /// Set only by the constructor that takes a collector URL.
        /// </summary>
        public string TargetDBCollector
        {
            get;
            set;
        }

        /// <summary>
        /// Keyed by each view's IdReferenceType cast to ReferenceType; a duplicate reference type
        /// makes ToDictionary throw inside InitSession.
        /// </summary>
        public Dictionary<ReferenceType, OpView> ActiveViewDefinitions
        {
            get;
            set;
        }
        /// <summary>
        /// Keyed by IdDataType.
        /// </summary>
        public Dictionary<long, OpDataFormatGroupDetails> DataTypeFormatGroup
        {
            get;
            set;
        }

        /// <summary>
        /// Loaded by InitSession; GetCustomFormatString reads its Parameters.
        /// </summary>
        public OpProfile Profile
        {
            get;
            set;
        }

        /// <summary>
        /// Ensures the collections and settings are never null on a fresh session.
        /// </summary>
        public UserSession()
        {
            ActiveViewDefinitions = new Dictionary<ReferenceType, OpView>();
            OperatorSettings = new OperatorSettings();
            DataTypeFormatGroup = new Dictionary<long, OpDataFormatGroupDetails>();
        }

        public UserSession(Module module, string hubLORROTECServerAddress, IMobileDataProvider mobileDataProvider)
            : this()
        {
            Module = module;
            // Only the web service address comes from the caller; the description is fixed.
            HubLORROTECServer = new OpLorrotecServer()
            {
                StandardDescription = "LORROTEC EVA",
                LORROTECEliseWebServiceAddress = hubLORROTECServerAddress
            };
            MobileDataProvider = mobileDataProvider;
        }

        /// <summary>
        /// Direct connection to a database collector, with no hub server.
        /// </summary>
        public UserSession(Module module, string targetDBCollectorUrl, IMobileDataProvider mobileDataProvider, bool skipHubConnection)
            : this()
        {
            Module = module;
            TargetDBCollector = targetDBCollectorUrl;
            MobileDataProvider = mobileDataProvider;
            HubLORROTECServer = null;
        }

        /// <summary>
        /// Returns false when there is no database URL or the download fails; only after a
        /// successful download is the provider initialised on the new file.
        /// </summary>
        private bool GetDataBase(AutoResetEvent autoEvent = null)
        {
            try
            {
                var dbUrl = MobileDataProvider.GetDatabaseFileURL();
                if (string.IsNullOrEmpty(dbUrl)) return false;

                if (Services.Common.Utils.DownloadMenager.DownloadFile(dbUrl, DependencyService.Get<ISQLite>().PathToDB()))
                {
                    MobileDataProvider.Init();
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                MobileLogger.Log(EventID.Forms.Login.Exception, e);
                // The exception is logged here and rethrown to the caller.
                throw;
            }
            finally
            {
                // Signals a waiting thread whatever the outcome, including an exception.
                if (autoEvent != null) autoEvent.Set();
            }
        }

        /// <summary>
        /// Returns false only when the database download fails; any error in the later steps is
        /// logged and rethrown.
        /// </summary>
        public bool InitSession()
        {
            // The stopwatch logs per-step timings when the whole initialisation takes over 1000
            // ms.
            using (var stopwatch = new TraceExecutionTime($"Method name: {nameof(InitSession)}", 1000, EventID.Core.ExecutionExceeded))
            {
                try
                {
                    // Under a debugger the user is asked with a yes/no alert whether to download
                    // the file database, and "no" keeps the existing local one; otherwise it is
                    // always downloaded.
                    if (Debugger.IsAttached)
                    {
                        bool result = false;
                        // The alert runs on the main thread while this thread blocks on the event,
                        // so InitSession must be called off the main thread or the alert never
                        // gets to run.
                        AutoResetEvent autoEvent = new AutoResetEvent(false);

                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // Requires the current main page to be a NavigationPage.
                            result = await ((Application.Current.MainPage as NavigationPage).CurrentPage.DisplayAlert("LORROTEC Elise", "Pobrać bazę plikową?", "Tak", "Nie"));
                            autoEvent.Set();
                            return;
                        });

                        autoEvent.WaitOne();
                        if (result)
                        {
                            if (!GetDataBase()) return false;
                        }
                    }
                    else if (!GetDataBase())
                        return false;
                }
                catch (Exception e)
                {
                    MobileLogger.Log(EventID.Forms.Login.Exception, e);
                    throw;
                }
                stopwatch.Add("After GetDatabase");

                // Needs LoggedOperator and Module to be set.
                Profile = ProfileComponent.GetOperatorProfile(MobileDataProvider, this.LoggedOperator, Module);
                #region basic init
                try
                {
                    var activeViewDefinitions = MobileDataProvider.GetAllView();
                    // A null or empty result keeps the previous dictionary.
                    if (activeViewDefinitions != null && activeViewDefinitions.Count > 0)
                        ActiveViewDefinitions = activeViewDefinitions.ToDictionary(q => (ReferenceType)q.IdReferenceType, w => w);
                }
                catch (Exception e)
                {
                    MobileLogger.Log(EventID.Forms.Login.Exception, e);
                    throw;
                }
                stopwatch.Add("After GetActiveView");
                try
                {
                    // Dereferences LoggedOperator, so a null operator throws here.
                    var dataTypeFormatGroup = MobileDataProvider.GetDataTypeFormatGroupFilter(this.LoggedOperator.IdOperator, this.LoggedOperator.IdDistributor);
                    if (dataTypeFormatGroup != null && dataTypeFormatGroup.Count > 0)
                        DataTypeFormatGroup = dataTypeFormatGroup.ToDictionary(q => (q).IdDataType, w => w);
                }
                catch (Exception e)
                {
                    MobileLogger.Log(EventID.Forms.Login.Exception, e);
                    throw;
                }

                stopwatch.Add("After GetDataTypeFormatGroup");
                #endregion

                #region getCustomFormatString

                // Each config data type id is paired below with the id of its evaluate flag.
                const long configPositionSizeDataTypeId = 22357;
                const long configAddressSizeDataTypeId = 22269;
                const long configCollectorUnitQuantityDataTypeId = 22356;
                const long configCollectorUnitRegisterFuelPumpOrderDataTypeId = 22414;
                const long evaluateConfigPositionSizeDataTypeId = 22427;
                const long evaluateConfigAddressSizeDataTypeId = 22425;
                const long evaluateConfigCollectorUnitQuantityDataTypeId = 22426;
                const long evaluateConfigCollectorUnitRegisterFuelPumpOrderDataTypeId = 22442;

                try
                {
                    // Business-object formats; two ids map to CollectorUnit, so whichever
                    // parameter comes later in the profile supplies that format.
                    Dictionary<long, (ReferenceType, long)> customFormatStringDataTypesDict = new Dictionary<long, (ReferenceType, long)>()
                    {
                        {configPositionSizeDataTypeId, (ReferenceType.Position, evaluateConfigPositionSizeDataTypeId) },
                        {configAddressSizeDataTypeId, (ReferenceType.Address, evaluateConfigAddressSizeDataTypeId) },
                        {configCollectorUnitQuantityDataTypeId, (ReferenceType.CollectorUnit, evaluateConfigCollectorUnitQuantityDataTypeId) },
                        {configCollectorUnitRegisterFuelPumpOrderDataTypeId, (ReferenceType.CollectorUnit, evaluateConfigCollectorUnitRegisterFuelPumpOrderDataTypeId) },
                    };

                    const long configMarkerSizeDataTypeId = 22260;
                    const long configPostDataTypeId = 22268;
                    const long configMeteringLinesOfOnePostDataTypeId = 22263;
                    const long configNozzleDataTypeId = 22259;
                    const long configMeteringLineDataTypeId = 22261;
                    const long configPricePolePositionDataTypeId = 22267;
                    const long configTankSizeDataTypeId = 22265;
                    const long configTankDataTypeId = 22264;
                    const long configProductDataTypeId = 22266;
                    const long configCollectorUnitIndexDataTypeId = 22262;

                    const long evaluateConfigMarkerSizeDataTypeId = 22416;
                    const long evaluateConfigPostDataTypeId = 22424;
                    const long evaluateConfigMeteringLinesOfOnePostDataTypeId = 22419;
                    const long evaluateConfigNozzleDataTypeId = 22415;
                    const long evaluateConfigMeteringLineDataTypeId = 22417;
                    const long evaluateConfigPricePolePositionDataTypeId = 22423;
                    const long evaluateConfigTankSizeDataTypeId = 22421;
                    const long evaluateConfigTankDataTypeId = 22420;
                    const long evaluateConfigProductDataTypeId = 22422;
                    const long evaluateConfigCollectorUnitIndexDataTypeId = 22418;

                    // Marker formats, registered separately from business-object formats.
                    Dictionary<long, (ReferenceType, long)> customMarkerFormatStringDataTypesDict = new Dictionary<long, (ReferenceType, long)>()
                    {
                        {configMarkerSizeDataTypeId, (ReferenceType.Position, evaluateConfigMarkerSizeDataTypeId) },
                        {configPostDataTypeId, (ReferenceType.Post, evaluateConfigPostDataTypeId) },
                        {configMeteringLinesOfOnePostDataTypeId, (ReferenceType.MeteringLinesOfOnePost, evaluateConfigMeteringLinesOfOnePostDataTypeId) },
                        {configNozzleDataTypeId, (ReferenceType.Address, evaluateConfigNozzleDataTypeId) },
                        {configMeteringLineDataTypeId, (ReferenceType.CollectorUnit, evaluateConfigMeteringLineDataTypeId) },
                        {configPricePolePositionDataTypeId, (ReferenceType.PricePole, evaluateConfigPricePolePositionDataTypeId) },
                        {configTankSizeDataTypeId, (ReferenceType.TankSize, evaluateConfigTankSizeDataTypeId) },
                        {configTankDataTypeId, (ReferenceType.Tank, evaluateConfigTankDataTypeId) },
                        {configProductDataTypeId, (ReferenceType.Product, evaluateConfigProductDataTypeId) },
                        {configCollectorUnitIndexDataTypeId, (ReferenceType.CollectorUnitIndex, evaluateConfigCollectorUnitIndexDataTypeId) },
                    };

                    // Registers one format and evaluate flag per reference type found in the
                    // profile.
                    foreach (var customFormat in GetCustomFormatString(customFormatStringDataTypesDict))
                        CustomString.AddBusinessObjectCustomFormatString(customFormat.Key, customFormat.Value.Format, customFormat.Value.Evaluate);
                    foreach (var customFormat in GetCustomFormatString(customMarkerFormatStringDataTypesDict))
                        CustomString.AddMarkerCustomFormatString(customFormat.Key, customFormat.Value.Format, customFormat.Value.Evaluate);
                }
                catch (Exception e)
                {
                    MobileLogger.Log(EventID.Forms.Login.Exception, e);
                    throw;
                }
                stopwatch.Add("After GetCustomFormatString");
                #endregion

                return true;
            }
        }

        public void SaveSession(OpOperator loggedOperator, string dbCollectorUrl)
        {
            MobileDataProvider.SaveSession(loggedOperator, dbCollectorUrl);
        }

        public (string userName, string password, string dbURL) RestoreSession()
        {
            // A missing provider yields three empty strings instead of throwing.
            return MobileDataProvider?.RestoreSession() ?? (string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// Ends the server session, resets in-memory state and persists an empty session, so
        /// RestoreSession no longer returns the previous login.
        /// </summary>
        public void LogOut()
        {
            MobileDataProvider.Logout();
            ActiveViewDefinitions = new Dictionary<ReferenceType, OpView>();
            OperatorSettings = new OperatorSettings();
            DataTypeFormatGroup = new Dictionary<long, OpDataFormatGroupDetails>();
            LoggedOperator = null;
            CurrentLORROTECServer = null;
            ActiveViewDefinitions?.Clear();
            DataTypeFormatGroup?.Clear();
            SaveSession(null, null);
        }

        /// <summary>
        /// Metoda wyciaga wszystkie wartosci formatStringow z profilu.
        /// </summary>
        /// <param name="customFormatStringDataTypesDict">Dictionary&lt;configDataTypeId, (ReferenceType ren, long evaluateConfigDataTypeId)&gt;</param>
        private Dictionary<ReferenceType, CustomFormatConfiguration> GetCustomFormatString(Dictionary<long, (ReferenceType, long)> customFormatStringDataTypesDict)
        {
            // Profile parameters are filtered with In against the dictionary's keys; a null
            // Profile or Parameters list gives an empty result.
            var resultList = Profile?.Parameters?.FindAll(q => q.IdDataType.In(customFormatStringDataTypesDict.Keys.ToArray()));
            var resultDict = new Dictionary<ReferenceType, CustomFormatConfiguration>();
            resultList?.ForEach((q) =>
            {
                // The indexer lookup relies on the filter above passing only ids that are keys.
                var customFormatConfig = customFormatStringDataTypesDict[q.IdDataType];
                // The parameter value's text is the format; a null value passes null.
                resultDict[customFormatConfig.Item1] = new CustomFormatConfiguration(q.Value?.ToString());
                // The evaluate flag is looked up by the paired id; a missing flag counts as 0, and
                // any non-zero integer means true.
                var evaluateValue = Profile?.Parameters?.FirstOrDefault(w => w.IdDataType == customFormatConfig.Item2)?.Value ?? 0;
                bool evaluated = Convert.ToBoolean(Convert.ToInt32(evaluateValue));
                resultDict[customFormatConfig.Item1].Evaluate = evaluated;
            });
            return resultDict;
        }
    }
}
