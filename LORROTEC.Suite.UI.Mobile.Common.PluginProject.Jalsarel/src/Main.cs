/*
 * Runs a page-by-page installation wizard as an IMobilePlugin, with the shared WizardIntent as the
 * state every member reads and writes. Start resolves the time limit and runs Manager, which reads
 * one-shot move flags from the intent and works out the next step from the Step enum order. It
 * then swaps the page on top of the main navigation stack. Pages and save handlers answer only
 * through intent keys and MessagingCenter messages; photos are kept per step and edited meters in
 * a list until the summary and send pages take them. Side branches are tracked in
 * ActualAdditionalStep, and a countdown over the middle steps ends the run at the dashboard when
 * it expires.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using static LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Constants;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Core.Views;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Views;
using LORROTEC.Suite.UI.Mobile.Common.Forms.ListPage.Views;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Meter.Views;
using LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Views;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Task.Views;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel.Views;
using LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel.Resources;
using LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel.Utils.Constants;
using LORROTEC.Suite.UI.Business.Components.CORE;
using System.Reflection;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;
using Grid = Xamarin.Forms.Grid;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;

namespace LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel

{
    /// <summary>
    ///   <para>
    /// Implements the Jalsarel plugin interface for installing jalsarel meters.
    /// 
    /// The main steps in the installation workflow are:
    /// 
    /// - Location Selection: Select the location to perform the installation.
    /// 
    /// - Meter Selection: Choose the meter to be installed.
    /// 
    /// - Photos: Take photos of the meter and its surroundings.
    /// 
    /// - Value Entry: Enter initial meter reading values.
    /// 
    /// - Summary: View summary of installation.
    /// 
    /// - Send Data: Send the installation data to the server.
    /// 
    /// Additional edge case steps include:
    /// 
    /// - Removing devices: Remove installed devices before new installation.
    /// 
    /// - Editing meters: Edit existing meter configurations.
    /// 
    /// - Aborting tasks: Allow canceling the entire installation workflow.
    /// </para>
    ///   <para>It contains important data members like installation steps, meters to install, photos taken, etc.</para>
    ///   <para>On start, the workflow starts with location selection and proceeds sequentially through meter selection, photos, value entry, summary, and sending data. Additional edge case steps are invoked as needed.</para>
    /// </summary>
    public class Main : IMobilePlugin
    {
        /// <summary>
        /// Backing store for WizardIntent; everything else reads it through that property, which
        /// writes the current navigation bar options into it on every access.
        /// </summary>
        private Intent _intent;       
        /// <summary>
        /// The main application page.
        /// </summary>
        private Page _mainPage;

        /// <summary>
        /// The actual main steap in workflow.
        /// </summary>
        private Utils.Constants.Step? ActualStep;

        /// <summary>
        /// If additional step inform what is the actual is selected.
        /// </summary>
        private JalsarelAdditionalStep? ActualAdditionalStep;

        /// <summary>
        /// Store all mete photos in memory. Save photo is last step on send resutl.
        /// </summary>
        private Dictionary<Utils.Constants.Step, Tuple<string, string, byte[]>> listPhoto;
        
        /// <summary>
        /// Store all meters .
        /// </summary>
        private List<LORROTEC.Suite.UI.Business.Objects.CORE.OpMeter> meterDataToSave;

        /// <summary>
        /// Get user session.
        /// </summary>
        private UserSession _userSession;

        /// <summary>
        /// Page currently displayed.
        /// </summary>
        private Page _actualDispleyPage;

        /// <summary>
        /// Invoke after back step from additional step.
        /// </summary>
        private Page _previosuPageAdditional;

        /// <summary>
        /// Actual navigation bar paramter.
        /// </summary>
        private NavigationBarOptions _defaultNavigationBarOptions;

        /// <summary>
        /// Countdown for the timed middle part of the wizard. Manager creates it when the route
        /// reaches LocationSelector, TankList or a first PlacePhoto and the time limit is positive,
        /// then starts or stops it per target step; expiry and Finish dispose it.
        /// </summary>
        private InstallationTimer InstallationTimer;

        /// <summary>
        /// Every read writes DefaultNavigationBarOptions back into the intent, and reading those
        /// options also resets the title margin and the arrow click. So even a plain HasValue check
        /// through this property has those side effects, and any page handed the intent sees the
        /// latest bar settings.
        /// </summary>
        private LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Intent WizardIntent
        {
            get
            {
                if (_intent != null) 
                {
                    _intent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);
                }
                return _intent;
            }
            set
            {
                _intent = value;
            }
        }

        /// <summary>
        /// Built once, then changed in place by each page getter, so title, progress bar and button
        /// state carry over from the last page built unless the next getter sets them again.
        /// </summary>
        private LORROTEC.Suite.UI.Mobile.Common.Controls.Common.NavigationBarOptions DefaultNavigationBarOptions
        {
            get
            {
                if (_defaultNavigationBarOptions == null)
                {
                    // Button01 is wired to OpenAbortDialogAsync, so the top-bar button on every
                    // wizard page that shows it opens the abort prompt.
                    _defaultNavigationBarOptions = new NavigationBarOptions()
                    {
                        Title = string.Empty,
                        TitleFontAttributes = FontAttributes.Bold,
                        TitleIsVisible = true,
                        TitleLabelMargin = new Thickness(0, 35, 0, 5),
                        TitleAlignment = Alignment.Center,
                        AdditionalTitle = string.Empty,
                        AdditionalTitleIsVisible = false,
                        AdditionalTitleFontAttributes = FontAttributes.None,
                        AdditionalTitleFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) - 2,
                        AdditionalTitleStyle = StyleManager.StyleDictionary["HeaderLabel"] as Style,
                        SetDefaultMainGridColor = false,
                        UseTitleAsAdditionalTitle = false,
                        NavigationArrorOptions = new CachedImageOptions()
                        {
                            OnClick = null,
                            Source = null,
                            IsVisible = true,
                            IsEnable = true,
                            HexColor = (string)Application.Current.Resources["WhiteAlpha"],
                        },
                        ArrowColor = (string)Application.Current.Resources["WhiteAlpha"],
                        ArrowImage = StyleManager.GetImageSource("arrowBack.png", ResourceType.Core, true),
                        AdditionalImage = StyleManager.GetImageSource("abort_process.png", ResourceType.Core, true),
                        AdditionalImageColor = (string)Application.Current.Resources["WhiteAlpha"],
                        Button01Options = new CachedImageOptions()
                        {
                            Source = null,
                            IsVisible = true,
                            IsEnable = true,
                            HexColor = (string)Application.Current.Resources["WhiteAlpha"],
                            OnClick = OpenAbortDialogAsync
                        },
                        MainGridOptions = new Grid
                        {
                            BackgroundColor = Color.Transparent,
                            Padding = new Thickness(0, 5, 0, 0)
                        }
                    };
                }

                // The margin is recomputed on every read from AdditionalTitleIsVisible: with a
                // small header the title gets (0,0,0,-5) so it sits close above the second line,
                // without one it gets a uniform 10. This replaces the margin given in the
                // initializer on the first read.
                if (_defaultNavigationBarOptions.AdditionalTitleIsVisible)
                {
                    _defaultNavigationBarOptions.TitleLabelMargin = new Thickness(0, 0, 0, -5);
                }
                else
                {
                    _defaultNavigationBarOptions.TitleLabelMargin = new Thickness(10);
                }

                // A click handler put on the back arrow lasts only until the next read of this
                // property, because each read sets it back to null.
                if (_defaultNavigationBarOptions != null && _defaultNavigationBarOptions.NavigationArrorOptions != null && _defaultNavigationBarOptions.NavigationArrorOptions.OnClick != null)
                {
                    _defaultNavigationBarOptions.NavigationArrorOptions.OnClick = null;
                }

                return _defaultNavigationBarOptions;
            }
            set
            {
                _defaultNavigationBarOptions = value;
            }  
            
        }

        /// <summary>
        /// Its integer value is what Start matches against the profile parameters to find this
        /// plugin's time limit.
        /// </summary>
        public MobilePlugin CurrentMobilePlugin => MobilePlugin.Jalsarel;

        /// <summary>
        /// How much time task installtaion should be exucude
        /// </summary>
        public TimeSpan CurrentMobilePluginMaxDurationTime { get; set; }

        /// <summary>
        /// Version of the plugin assembly.
        /// </summary>
        public Version GetPluginVersion => Assembly.GetAssembly(GetType()).GetName().Version;

        /// <summary>
        /// The plugin takes no named commands; its steps are driven through the intent.
        /// </summary>
        public object ExecutCommand(string commandName, object value)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Plugin check this element, if set to true move next to new step.
        /// </summary>
        private bool MoveNext
        {
            get
            {
                if (WizardIntent == null)
                {
                    return false;
                }

                if (!WizardIntent.HasValue(FieldName.MoveNext))
                {
                    return false;
                }

                // Reading consumes the flag: the value is returned once and the key deleted, so a
                // second read returns false. Manager therefore copies each move flag into a local
                // once per call.
                var v = WizardIntent.GetValue<bool>(FieldName.MoveNext);
                WizardIntent.DeleteValue(FieldName.MoveNext);
                return v;
            }
        }

        /// <summary>
        /// Plugin check this element, if set to true move back to previous step.
        /// </summary>
        private bool MoveBack
        {
            get
            {
                if (WizardIntent == null)
                {
                    return false;
                }

                if (!WizardIntent.HasValue(FieldName.MoveBack))
                {
                    return false;
                }

                // Same read-and-delete pattern as MoveNext; no intent or no flag reads as false.
                var v = WizardIntent.GetValue<bool>(FieldName.MoveBack);
                WizardIntent.DeleteValue(FieldName.MoveBack);
                return v;
            }
        }

        /// <summary>
        /// Plugin check this element, if rue go to aditional step.
        /// Next step is in AdditionalStepValue.
        /// </summary>
        private bool MoveAdditionalStep
        {
            get
            {
                if (WizardIntent == null)
                {
                    return false;
                }

                if (!WizardIntent.HasValue(FieldName.MoveAdditionalStep))
                {
                    return false;
                }
                // Read-and-delete like the other move flags; when true, Manager handles the move
                // as an additional-step move and returns before any Step arithmetic.
                var result = WizardIntent.GetValue<bool>(FieldName.MoveAdditionalStep);
                WizardIntent.DeleteValue(FieldName.MoveAdditionalStep);
                return result;
            }
        }

        /// <summary>
        /// Plugin check this element, if set to true www directly to the dashbourd.
        /// </summary>
        private bool MoveToDashboard
        {
            get
            {
                if (WizardIntent == null)
                {
                    return false;
                }

                if (!WizardIntent.HasValue(FieldName.MoveToDashboard))
                {
                    return false;
                }

                // Only evaluated in Manager's additional-step branch when moveback is false, so a
                // dashboard flag sent together with MoveBack stays in the intent for a later pass.
                var v = WizardIntent.GetValue<bool>(FieldName.MoveToDashboard);
                WizardIntent.DeleteValue(FieldName.MoveToDashboard);
                return v;
            }
        }

        /// <summary>
        /// Variable coordinates movement in additional step, if to true clear mterdata.
        /// </summary>
        private bool ClearMeterDataToEdit
        {
            get
            {
                if (WizardIntent == null)
                {
                    return false;
                }

                if (!WizardIntent.HasValue(FieldName.ClearSelectMeterData))
                {
                    return false;
                }

                // Consumed by Manager on each pass; when true, the edited meter list and its
                // UpdateMeterData key are emptied before the move is computed.
                var v = WizardIntent.GetValue<bool>(FieldName.ClearSelectMeterData);
                WizardIntent.DeleteValue(FieldName.ClearSelectMeterData);
                return v;
            }
        }

        /// <summary>
        /// Plugins check this element, on next additional step.
        /// </summary>
        private JalsarelAdditionalStep GetAdditionalStep
        {
            get
            {
                if (WizardIntent == null)
                {
                    return JalsarelAdditionalStep.ShowMenu;
                }

                if (!WizardIntent.HasValue(FieldName.AdditionalStepValue))
                {
                    return JalsarelAdditionalStep.ShowMenu;
                }

                
                // Missing intent or missing value falls back to ShowMenu, so a bare
                // MoveAdditionalStep request opens the edit menu; the value is deleted once read.
                var v = WizardIntent.GetValue<JalsarelAdditionalStep>(FieldName.AdditionalStepValue);
                WizardIntent.DeleteValue(FieldName.AdditionalStepValue);
                return v;
            }
        }

        /// <summary>
        /// List of data type used for find meter.
        /// </summary>
        private List<long> DataTypeForMeter = new List<long>()
        {
            2006,
            2005,
            2024,
            2112
        };

        /// <summary>
        /// Installation device
        /// </summary>
        private OpDevice DeviceToInstall
        {
            get
            {
                // Null until some page or handler writes OpDevice into the intent; the ALEVEL
                // photo, helper and detection pages read its SerialNbr and DeviceType.
                if (WizardIntent.HasValue(FieldName.OpDevice))
                {
                    return WizardIntent.TryGetValue<OpDevice>(FieldName.OpDevice);
                }

                return null;
            }
        }

        /// <summary>
        /// Meter to install
        /// </summary>
        private OpMeter MeterToInstall
        {
            get
            {
                // Set by Manager when leaving TankList with a meter in TankListAdditinalStep, or
                // directly by CheckSkipTankList; the tank photo names are built from its
                // MeterSerialNbr.
                if (WizardIntent.HasValue(FieldName.OpMeter))
                {
                    return WizardIntent.TryGetValue<OpMeter>(FieldName.OpMeter);
                }

                return null;
            }
        }

        /// <summary>
        /// Location to install
        /// </summary>
        private OpLocation LocationToInstall
        {
            get
            {
                // An explicit Location key wins; otherwise the stored task's location is used, and
                // null comes back when neither key is present.
                if (WizardIntent.HasValue(FieldName.Location))
                {
                    return WizardIntent.TryGetValue<OpLocation>(FieldName.Location);
                }

                if (WizardIntent.HasValue(FieldName.OpTask))
                {
                    var task = WizardIntent.TryGetValue<OpTask>(FieldName.OpTask);
                    return task.Location;
                }
                return null;
            }
        }

        private OpTask GetTask
        {
            get
            {
                // The task chosen on the location step or by CheckSkipLocationSelector; pages
                // receive it under OpTask.
                if (WizardIntent.HasValue(FieldName.OpTask))
                {
                    return WizardIntent.TryGetValue<OpTask>(FieldName.OpTask);
                }

                return null;
            }
        }

        /// <summary>
        /// Get user sessnion.
        /// </summary>
        private UserSession UserSession
        {
            get
            {
                // Fetched from the intent on first use and then cached in _userSession, so later
                // writes to the UserSession key do not change what this returns.
                if (_userSession == null)
                {
                    _userSession = WizardIntent.TryGetValue<UserSession>(FieldName.UserSession);
                }

                return _userSession;
            }
        }

        /// <summary>
        /// Get CID location, if value is null 
        /// </summary>
        private  string LocationCID
        {
            get
            {
                string value = string.Empty;

                // Falls back to the task's location and finally to an empty string, not null.
                // Example: with no CID anywhere the place photo name comes out as "CID()".
                if(LocationToInstall !=null  && !string.IsNullOrEmpty( LocationToInstall.CID))
                {
                   value = LocationToInstall.CID;
                }
                else
                {
                    var task = GetTask;
                    if (task != null && task.Location != null && !string.IsNullOrEmpty(task.Location.CID))
                    {
                        value = task.Location.CID;
                    }
                }

                return value;

            }
        }

        /// <summary>
        /// Mark nit to auto change installation step if task haven ot time to inst all last meters
        /// </summary>
        bool IsAutomaticChangeActivity = true;
        /// <summary>
        /// The intent field is still null here, so a fresh intent is created. The main page is
        /// captured now and all later navigation goes through its Navigation stack, so
        /// Application.Current.MainPage must already be set when the plugin is constructed.
        /// </summary>
        public Main()
        {
           

            if (WizardIntent == null)
            {
                WizardIntent = new Intent();
            }

            _mainPage = Application.Current.MainPage;
        }

       
        /// <summary>
        /// Start work plugin
        /// </summary>
        public void Start()
        {
            // On a Start while not running, photos and edited meters left from an earlier run are
            // dropped. A Start while already running keeps them and only runs Manager again.
            if (!IsRunning)
            {
                if (listPhoto != null)
                    listPhoto.Clear();

                if (meterDataToSave != null)
                    meterDataToSave.Clear();

                IsRunning = true;
            }

            // The resource manager and assembly must be set before Manager builds any page,
            // because the page getters load their strings and images from this plugin's resources.
            TranslateExtension.LocalResourceManager = Resources.Resources.ResourceManager;
            StyleManager.CurrentDllAssembly = Assembly.GetAssembly(GetType());
            // Finds the first profile parameter of data type 10282 whose value equals this
            // plugin's enum number, then reads data type 10283 at the same index as minutes.
            // Example: 45 gives a 45-minute limit, 2700 seconds for the timer; zero, a negative
            // value or no entry leaves the limit at zero, and no timer is created.
            IOpData pluginProfile = UserSession.Profile?.Parameters?.FirstOrDefault(q => q.IdDataType == 10282 && Convert.ToInt32(q.Value) == (int)CurrentMobilePlugin);
            if (pluginProfile != null)
            {
                int itemValue = UserSession.Profile.Parameters.TryGetValue<int>(10283, pluginProfile.Index);
                if (itemValue > 0)
                {
                    CurrentMobilePluginMaxDurationTime = new TimeSpan(0, itemValue, 0);
                }
            }
            Manager();
        }

        /// <summary>
        /// Finish work plugin
        /// </summary>
        public void Finish()
        {
            // Clears the data provider's task cache and every intent key, then resets the step so
            // the next Start begins again at entry-step selection. Photos and edited meters are
            // not cleared here; the next Start drops them because IsRunning is then false.
            if (UserSession?.MobileDataProvider != null)
            {
                UserSession.MobileDataProvider.ClearTaskDataCache();
            }

            WizardIntent?.Clear();

            IsRunning = false;
            ActualStep = null;
            _actualDispleyPage = null;

            InstallationTimer?.Dispose();
            InstallationTimer = null;
        }

        /// <summary>
        /// Hands out the live intent rather than a new one, so callers that change it change the
        /// plugin's state.
        /// </summary>
        public LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Intent GetIntent
        {
            get
            {
                if (WizardIntent != null)
                {
                    return WizardIntent;
                }

                WizardIntent = new LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Intent();
                return WizardIntent;
            }
        } 

        /// <summary>
        /// Is running plugin true or false.
        /// </summary>
        public bool IsRunning { get; set; }

        /// <summary>
        /// Add element  to plugin intent.
        /// 
        /// </summary>
        /// <param name="elemntsToAdd">List FieldName and value. Can set null</param>
        public void AddToIntent(List<Tuple<FieldName, object>> elemntsToAdd)
        {
            // Each pair goes through the single-field AddToIntent; a null or empty list only makes
            // sure an intent exists.
            if (WizardIntent == null)
            {
                WizardIntent = new Intent();
            }

            if (elemntsToAdd != null && elemntsToAdd.Count > 0)
            {
                elemntsToAdd.ForEach(q => 
                {
                    AddToIntent(q.Item1, q.Item2);
                });
            }
        }

        /// <summary>
        /// Remove elemtn form plugin
        /// </summary>
        /// <param name="elementsToRemove">Element type FieldType</param>
        public void RemoveFromIntent(List<FieldName> elementsToRemove)
        {
            // Fields that are not present are skipped by the single-field overload, so duplicates
            // or unknown keys in the list are harmless.
            if (WizardIntent != null && elementsToRemove != null && elementsToRemove.Count > 0)
            {
                elementsToRemove.ForEach(q => 
                {
                    RemoveFromIntent(q);
                });
            }
        }

        /// <summary>
        /// With replace the given intent becomes the plugin's state; otherwise its keys are merged
        /// into the current one through AddIntent. A null intent leaves the state unchanged in both
        /// cases.
        /// </summary>
        public void SetIntent(Intent intent, bool replace = false)
        {
            if (WizardIntent == null)
            {
                WizardIntent = new Intent();
            }

            if (intent != null)
            {
                if (replace)
                {
                    WizardIntent = intent;
                }
                else
                {
                    WizardIntent.AddIntent(intent,false);
                }
            }
        }


        /// <summary>
        /// Main plugin function impelmet step to step installation work.
        /// </summary>
        private async void Manager()
        {
            _ = new Intent();
            // Logs the step the previous pass left behind; null means this is the first pass since
            // construction or Finish.
            MobileLogger.Log(EventID.Forms.PluginMenager.StarMenager, MobileLogger.Params("JalsarelPlugin"));
            MobileLogger.Log(EventID.Forms.PluginMenager.PreviousDispleyStep, MobileLogger.Params(ActualStep == null ? "null" : ActualStep.ToString()));
            // First pass picks the entry step. Location selection is skipped when the operator has
            // exactly one location, and then the tank list is skipped when that location has one
            // meter without a device, so the run can open straight on PlacePhoto.
            if (ActualStep == null)
            {
                ActualStep = Utils.Constants.Step.LocationSelector;
                MobileLogger.Log(EventID.Forms.PluginMenager.CheckSkip, MobileLogger.Params("Location selector"));
                if (CheckSkipLocationSelector())
                {
                    MobileLogger.Log(EventID.Forms.PluginMenager.SkipElement, MobileLogger.Params("Location selector"));
                    ActualStep = Utils.Constants.Step.TankList;
                    MobileLogger.Log(EventID.Forms.PluginMenager.CheckSkip, MobileLogger.Params("Meter list"));
                    if (CheckSkipTankList())
                    {
                        MobileLogger.Log(EventID.Forms.PluginMenager.SkipElement, MobileLogger.Params("Meter list"));
                        // A skip counts as a fresh start: DeleteMetersDataToSave makes this same
                        // pass clear photo memory below, and UpdateMeterData is rewritten to the
                        // current edited meter list, which is null before any edit.
                        WizardIntent.AddValue(FieldName.DeleteMetersDataToSave, true);

                        if (WizardIntent.HasValue(FieldName.UpdateMeterData))
                        {
                            WizardIntent.DeleteValue(FieldName.UpdateMeterData);
                        }

                        WizardIntent.AddValue(FieldName.UpdateMeterData, meterDataToSave);
                        ActualStep = Utils.Constants.Step.PlacePhoto;
                    }
                }
            }

            // These reads consume their keys, and they happen before
            // ExecuteActionsOfAdditionalStep, so the flags are gone even when that method ends the
            // pass early. moveto is the SkipSelectMeter value, set when the tank list was skipped.
            bool movenext = MoveNext;
            bool moveback = MoveBack;
            bool movetoadditionalstep = MoveAdditionalStep;
            bool moveto = WizardIntent.TryGetValue<bool>(FieldName.SkipSelectMeter, false);
            if (ExecuteActionsOfAdditionalStep())
            {
                return;
            }

            MobileLogger.Log(EventID.Forms.PluginMenager.WayToMove, MobileLogger.Params(movenext, moveback, movetoadditionalstep));
            // Photos from earlier steps are dropped whenever a skip check or save handler asked
            // for a fresh meter; ClearPhotoMemory also removes the request key so it acts once.
            if (WizardIntent.HasValue(FieldName.DeleteMetersDataToSave))
            {
                ClearPhotoMemory();
            }

            if (ClearMeterDataToEdit)
            {
                MobileLogger.Log(EventID.Forms.PluginMenager.ClearElemeny, MobileLogger.Params("Meter data to edit"));
                if (meterDataToSave != null)
                    meterDataToSave.Clear();

                WizardIntent.DeleteValue(FieldName.UpdateMeterData);
            }

            // Back moves that need more than the plain step down are adjusted here; steps not
            // listed fall through to targetStep - 1 below.
            if (moveback)
            {
                switch (ActualStep)
                {
                    case Utils.Constants.Step.TankPhoto:
                    case Utils.Constants.Step.TankPhotoSecond:
                        break;
                    // Back from ConfigureNextTank leaves the wizard: ReturnToMenu becomes the
                    // target, and the final check below turns it into GoToDashboard.
                    case Utils.Constants.Step.ConfigureNextTank:
                        MobileLogger.Log(EventID.Forms.PluginMenager.AddtionalStep, MobileLogger.Params("Configure Next Tank"));
                        moveback = false;
                        ActualStep = Utils.Constants.Step.ReturnToMenu;
                        break;
                    // Both flags are cleared so the ±1 arithmetic below leaves DetectionIoT as the
                    // target; back from the dial check redraws the detection page.
                    case Utils.Constants.Step.CheckInstalledDial:
                        moveback = false;
                        movenext = false;
                        ActualStep = Utils.Constants.Step.DetectionIoT;
                        break;
                    // When the tank list was skipped, back from the first photo asks whether to
                    // abort the task instead of moving; while an additional step is open the
                    // normal back applies.
                    case Utils.Constants.Step.PlacePhoto:
                        if (!ActualAdditionalStep.HasValue && moveto)
                        {
                            OpenAbortDialogAsync(null, null);
                            return;
                        }

                        break;
                    // Back from the tank list also asks whether to abort, unless an additional
                    // step is open or the list was skipped, in which cases the normal back runs.
                    case Utils.Constants.Step.TankList:
                        if (!ActualAdditionalStep.HasValue && !moveto)
                        {
                            OpenAbortDialogAsync(null, null);
                            return;
                        }

                        break;
                    // Dropping SelectedDial and TotalVolume makes the dial form open empty the
                    // next time it is reached, since PageEnterOriginalDialogForm prefills from
                    // SelectedDial.
                    case Utils.Constants.Step.EnterOriginalDial:
                        WizardIntent.DeleteValue(FieldName.SelectedDial);
                        WizardIntent.DeleteValue(FieldName.TotalVolume);
                        break;
                }
            }

            if (movenext)
            {
                // Confirming from the abort page arrives as a forward move while TaskAbort is the
                // additional step; stored photos and their pending photo and send keys are
                // discarded then.
                if (movetoadditionalstep && ActualAdditionalStep.HasValue)
                {
                    if ((JalsarelAdditionalStep)ActualAdditionalStep == JalsarelAdditionalStep.TaskAbort)
                    {
                        MobileLogger.Log(EventID.Forms.PluginMenager.AddtionalStep, MobileLogger.Params("Task abort"));
                        if ((listPhoto != null) && (listPhoto.Count > 0))
                        {
                            listPhoto.Clear();
                            WizardIntent.DeleteValue(FieldName.SavePhotoLocal);
                            WizardIntent.DeleteValue(FieldName.DataSentToServer);
                        }
                    }
                }

                // Forward moves: the photo steps first store the picture just taken, and a few
                // steps replace the plain +1 with a jump.
                switch (ActualStep)
                {
                    // These steps go forward by the plain +1 with nothing to store.
                    case Utils.Constants.Step.EnterOriginalDial:
                    case Utils.Constants.Step.ScanAlevel:
                    case Utils.Constants.Step.AlevelMountingHint:
                    case Utils.Constants.Step.HelperImageRemoveMagnet:
                    case Utils.Constants.Step.HelperImageSwipeMagnet:
                    case Utils.Constants.Step.DetectionIoT:
                        break;
                    // If the chosen location has a single meter without a device, the tank list is
                    // skipped: the target becomes PlacePhoto and movenext is cleared so the +1
                    // below does not overshoot.
                    case Utils.Constants.Step.LocationSelector:
                        MobileLogger.Log(EventID.Forms.PluginMenager.AddtionalStep, MobileLogger.Params("Location selector"));
                        if (CheckSkipTankList())
                        {
                            ClearPhotoMemory();
                            if (WizardIntent.HasValue(FieldName.UpdateMeterData))
                            {
                                WizardIntent.DeleteValue(FieldName.UpdateMeterData);
                            }

                            WizardIntent.AddValue(FieldName.UpdateMeterData, meterDataToSave);
                            ActualStep = Utils.Constants.Step.PlacePhoto;
                            movenext = false;
                        }

                        break;
                    // Forward from the dial check jumps to HelperImageRemoveMagnet, with both
                    // flags cleared so the jump target is kept as is.
                    case Utils.Constants.Step.CheckInstalledDial:
                        moveback = false;
                        movenext = false;
                        ActualStep = Utils.Constants.Step.HelperImageRemoveMagnet;
                        break;
                    // Starting the next tank targets TankList and strips the intent by ClearCache
                    // down to task, location, session and settings keys, so the previous meter,
                    // device and dial values are gone.
                    case Utils.Constants.Step.ConfigureNextTank:
                        MobileLogger.Log(EventID.Forms.PluginMenager.AddtionalStep, MobileLogger.Params("Configure next tank"));
                        movenext = false;
                        ActualStep = Utils.Constants.Step.TankList;
                        ClearCache();
                        break;
                    // A meter picked or added on the list arrives in TankListAdditinalStep; only
                    // an object whose exact runtime type is OpMeter is moved to the OpMeter key
                    // that the photo pages read.
                    case Utils.Constants.Step.TankList:
                        MobileLogger.Log(EventID.Forms.PluginMenager.AddtionalStep, MobileLogger.Params("Tank list"));
                        if (WizardIntent.HasValue(FieldName.TankListAdditinalStep))
                        {
                            var valueMeter = WizardIntent.TryGetValue(FieldName.TankListAdditinalStep);

                            if (valueMeter.GetType() == typeof(LORROTEC.Suite.UI.Business.Objects.CORE.OpMeter))
                            {
                                WizardIntent.DeleteValue(FieldName.TankListAdditinalStep);
                                WizardIntent.AddValue(FieldName.OpMeter, valueMeter);
                            }
                        }

                        break;
                    // Each photo step stores its picture under its own Step key only when the page
                    // left bytes in SavePhotoLocal; leaving without a photo stores nothing and the
                    // step still advances.
                    case Utils.Constants.Step.TankPhoto:
                        MobileLogger.Log(EventID.Forms.PluginMenager.AddtionalStep, MobileLogger.Params("Tank photo"));
                        if (WizardIntent.HasValue(FieldName.SavePhotoLocal))
                        {
                            AddPhoto();
                        }

                        break;
                    case Utils.Constants.Step.AlevelPhoto:
                        MobileLogger.Log(EventID.Forms.PluginMenager.AddtionalStep, MobileLogger.Params("Alevel photo"));
                        if (WizardIntent.HasValue(FieldName.SavePhotoLocal))
                        {
                            AddPhoto();
                        }

                        break;
                    case Utils.Constants.Step.PlacePhoto:
                        MobileLogger.Log(EventID.Forms.PluginMenager.AddtionalStep, MobileLogger.Params("Place photo"));
                        if (WizardIntent.HasValue(FieldName.SavePhotoLocal))
                        {
                            AddPhoto();
                        }

                        break;
                    case Utils.Constants.Step.TankPhotoSecond:
                        MobileLogger.Log(EventID.Forms.PluginMenager.AddtionalStep, MobileLogger.Params("Tank photo second"));
                        if (WizardIntent.HasValue(FieldName.SavePhotoLocal))
                        {
                            AddPhoto();
                        }

                        break;
                    // Leaving the summary forward drops the in-memory photos and edited meters
                    // together with their SavePhotoLocal and UpdateMeterData keys.
                    case Utils.Constants.Step.SummaryInstallation:
                        MobileLogger.Log(EventID.Forms.PluginMenager.AddtionalStep, MobileLogger.Params("Summary installation"));
                        if (movenext)
                        {
                            if ((listPhoto != null) && (listPhoto.Count > 0))
                            {
                                listPhoto.Clear();
                                if (WizardIntent.HasValue(FieldName.SavePhotoLocal))
                                {
                                    WizardIntent.DeleteValue(FieldName.SavePhotoLocal);
                                }
                            }

                            if ((meterDataToSave != null) && (meterDataToSave.Count > 0))
                            {
                                meterDataToSave.Clear();
                                if (WizardIntent.HasValue(FieldName.UpdateMeterData))
                                {
                                    WizardIntent.DeleteValue(FieldName.UpdateMeterData);
                                }
                            }
                        }

                        break;
                }
            }

            // Additional-step moves are handled on their own and return before the Step arithmetic
            // and timer logic run. A page change here replaces the top page in place with
            // InsertPageBefore plus PopAsync, so the stack depth stays the same.
            if (movetoadditionalstep)
            {
                MobileLogger.Log(EventID.Forms.PluginMenager.MoveToAddtionalStep, null);
                if (moveback)
                {
                    Page replacedPage = null;

                    // Back from the abort page redisplays the step page it interrupted, rebuilt by
                    // PageSelector from ActualStep, which the TaskAbort getter leaves unchanged.
                    // Back from any other additional page shows a freshly built tank list.
                    if (ActualAdditionalStep.HasValue
                    && (JalsarelAdditionalStep)ActualAdditionalStep == JalsarelAdditionalStep.TaskAbort
                    && _previosuPageAdditional != null)
                    {
                        replacedPage = _actualDispleyPage;
                        _actualDispleyPage = PageSelector;
                    }
                    else
                    {
                        replacedPage = _actualDispleyPage;
                        _actualDispleyPage = PageSelectorGet(Utils.Constants.Step.TankList);
                    }
                    
                    ActualAdditionalStep = null;
                    _previosuPageAdditional = null;
                    _mainPage.Navigation.InsertPageBefore(_actualDispleyPage, replacedPage);
                    await _mainPage.Navigation.PopAsync(true);
                }
                else if (MoveToDashboard)
                {
                    GoToDashboard();
                }
                else
                {
                    // Otherwise the additional page named by AdditionalStepValue, or the edit menu
                    // when none is given, replaces the current page.
                    var replacedPage = _actualDispleyPage;
                    _actualDispleyPage = AdditionalStepPageGet;
                    _mainPage.Navigation.InsertPageBefore(_actualDispleyPage, replacedPage);
                    await _mainPage.Navigation.PopAsync(true);
                }
                return;
            }

            // The next step is plain arithmetic on the Step enum values, so the enum order is the
            // wizard order. Example: at TankPhoto with movenext the target is TankPhoto + 1; with
            // both flags set the changes cancel and the current step is rebuilt.
            int targetStep = (int)ActualStep;
            if (moveback)
            {
                targetStep--;
            }

            if (movenext)
            {
                targetStep++;
            }

            // The timer is rebuilt whenever the route lands on step value 0 or 1, that is, before
            // the timed part begins. Going back to the start and forward again gives a fresh
            // countdown instead of resuming the old one. When both were skipped, it is built on
            // the first landing on step 2.
            if (targetStep == (int)Utils.Constants.Step.LocationSelector || targetStep == (int)Utils.Constants.Step.TankList || (targetStep == (int)Utils.Constants.Step.PlacePhoto && InstallationTimer == null))
            {
                // A zero limit skips creation entirely. An older timer is unhooked before disposal
                // so its Finished handler is not called for a countdown that has been replaced.
                if (CurrentMobilePluginMaxDurationTime.TotalSeconds > 0)
                {
                    if (InstallationTimer != null)
                    {
                        InstallationTimer.Finished -= InstallationTimer_Finished;
                        InstallationTimer?.Dispose();
                    }
                    MobileLogger.Log(EventID.PluginProject.Jalsarel.CreateInstallationTimer, MobileLogger.Params(CurrentMobilePluginMaxDurationTime.ToString()));
                    InstallationTimer = new InstallationTimer((int)CurrentMobilePluginMaxDurationTime.TotalSeconds, 1, CurrentMobilePluginMaxDurationTime);
                    InstallationTimer.Finished += InstallationTimer_Finished;
                }
            }

            // Step value 2 is where the countdown starts. Every later step below 12 keeps it
            // running, steps from 12 up stop it, and steps below 2 keep it stopped. The
            // inst_IsTimerStarted flag is published so pages can show or hide the progress bar in
            // the same way. The timer was created above at step 0, 1 or on the first step 2.
            if (targetStep == (int)Utils.Constants.Step.PlacePhoto && CurrentMobilePluginMaxDurationTime.TotalSeconds > 0)
            {
                // With a positive limit, the creation block above leaves a timer in place whenever
                // the target is PlacePhoto, so it can be started here without a null check; the
                // timer object itself is also put in the intent.
                InstallationTimer.StartAndCheckIfTimerIsRunning();
                WizardIntent.AddValue(FieldName.inst_TimerTask, InstallationTimer);
                WizardIntent.AddValue(FieldName.inst_IsTimerStarted, true);
            }
            else if (targetStep >= (int)Utils.Constants.Step.SummaryInstallation)
            {
                InstallationTimer?.Stop();
                WizardIntent.AddValue(FieldName.inst_IsTimerStarted, false);
            }
            else if (targetStep < (int)Utils.Constants.Step.PlacePhoto)
            {
                WizardIntent.AddValue(FieldName.inst_IsTimerStarted, false);
                InstallationTimer?.Stop();
            }
            else
            {
                WizardIntent.AddValue(FieldName.inst_IsTimerStarted, true);
                InstallationTimer?.StartAndCheckIfTimerIsRunning();
            }

            // Back onto a skipped step moves one step further. Example: a back move landing on
            // TankList (1) while SkipSelectMeter is set goes on to 0, and with
            // SkipLocationSelector also set to -1, which ends in GoToDashboard below.
            if (targetStep == (int)Utils.Constants.Step.TankList
                && moveback
                && WizardIntent.HasValue(FieldName.SkipSelectMeter))
            {
                targetStep--;
            }

            if (targetStep == (int)Utils.Constants.Step.LocationSelector
                && moveback
                && WizardIntent.HasValue(FieldName.SkipLocationSelector))
            {
                targetStep--;
            }

            // Landing back on location selection forgets the chosen task and location, so the
            // selector starts without a choice and LocationCID falls back to empty.
            if (targetStep == (int)Utils.Constants.Step.LocationSelector
                && moveback)
            {
                WizardIntent.DeleteValue(FieldName.OpTask);
                WizardIntent.DeleteValue(FieldName.Location);
            }

            // ConfigureNextTank is only shown after a send: the DataSentToServer flag must be
            // present and is consumed; without it the run ends on the dashboard.
            if (targetStep == (int)Utils.Constants.Step.ConfigureNextTank)
            {
                if (!WizardIntent.HasValue(FieldName.DataSentToServer))
                {
                    GoToDashboard();
                    return;
                }

                WizardIntent.DeleteValue(FieldName.DataSentToServer);
            }

            // A target below zero or ReturnToMenu leaves the wizard. Otherwise the step is
            // committed and its page built by PageSelector, whose getters also set ActualStep and
            // in most cases ActualAdditionalStep.
            if (targetStep < 0
                || targetStep == (int)Utils.Constants.Step.ReturnToMenu)
            {
                GoToDashboard();
            }
            else
            {
                ActualStep = (Utils.Constants.Step)targetStep;
                var replacedPage = _actualDispleyPage;
                _actualDispleyPage = PageSelector;
                // The first page of a run is pushed; later pages replace the current top page, so
                // the wizard keeps a single entry on the navigation stack.
                if (_actualDispleyPage != null && replacedPage != null)
                {
                    _mainPage.Navigation.InsertPageBefore(_actualDispleyPage, replacedPage);
                    await _mainPage.Navigation.PopAsync(true);
                }
                else if (_actualDispleyPage != null)
                {
                    await _mainPage.Navigation.PushAsync(_actualDispleyPage, true);
                }
            }
        }

        /// <summary>
        /// The handler may be raised off the UI thread, so the alert and navigation are run on the
        /// main thread. After the alert the timer is disposed and dropped and the run goes to the
        /// dashboard; ActualStep and the collected data are left as they are.
        /// </summary>
        private void InstallationTimer_Finished(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                MobileLogger.Log(EventID.PluginProject.Jalsarel.TaskTimeExpired);
                await _mainPage.DisplayAlert(TranslateExtension.GetString("Alert"), TranslateExtension.GetString("TaskTimeExpired"),
                    TranslateExtension.GetString("OK"));

                InstallationTimer?.Dispose();
                InstallationTimer = null;
                GoToDashboard();
            });
        }

        private void RemoveFromIntent(FieldName elementsToRemove)
        {
            if (WizardIntent != null && WizardIntent.HasValue(elementsToRemove))
            {
                WizardIntent.DeleteValue(elementsToRemove);
            }
        }

        private void AddToIntent(FieldName field, object element) 
        {
            if (WizardIntent == null)
            {
                WizardIntent = new Intent();
                return;
            }

            WizardIntent.AddValue(field, element);
        }

        /// <summary>
        /// Set main and small  header on page.
        /// </summary>
        /// <param name="header"></param>
        /// <param name="SmallHeader"></param>
        private void SetHeaderText(string header, string? SmallHeader = null)
        {
            // The HeaderTxt and SmallHeaderTxt keys are removed and the title goes into the shared
            // navigation bar options instead, which are then written back into WizardIntent.
            if (WizardIntent == null)
            {
                WizardIntent = new Intent();
            }
            else
            {
                WizardIntent.DeleteValue(FieldName.HeaderTxt);
                WizardIntent.DeleteValue(FieldName.SmallHeaderTxt);
            }

            DefaultNavigationBarOptions.Title = header;

            // A null or empty small header hides the second line; the visibility set here also
            // switches the title margin on the next read of DefaultNavigationBarOptions.
            if (!string.IsNullOrEmpty(SmallHeader))
            {
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = true;
                DefaultNavigationBarOptions.AdditionalTitle = SmallHeader;
            }
            else
            {
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = false;
            }

            WizardIntent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);
        }
        /// <summary>
        /// Set helper image
        /// </summary>
        private void SetHelperImage(ImageSource image)
        {
            // Replaces any earlier helper image in the shared intent so each helper page shows its
            // own picture.
            if (WizardIntent == null)
            {
                WizardIntent = new Intent();
            }
            else
            {
                WizardIntent.DeleteValue(FieldName.HelperImage);
            }
            WizardIntent.AddValue(FieldName.HelperImage,image);
        }

        /// <summary>
        /// Save actual photo in memory before send it and trash from intent
        /// </summary>
        private void AddPhoto()
        {
            // The photo bytes, its name (BottomPhotoDescription) and its caption are read, then
            // removed from the intent together with CorrectnessPhoto, even when no bytes came
            // back, so the next photo page does not inherit them.
            var photoData = WizardIntent.TryGetValue<byte[]>(FieldName.SavePhotoLocal);
            var tHeader = WizardIntent.TryGetValue<string>(FieldName.BottomPhotoDescription);
            var tSmallHeader = WizardIntent.TryGetValue<string>(FieldName.CorrectnessDescriptionBottom);
            MobileLogger.Log(EventID.Forms.PluginMenager.AddPhotoToMemory, MobileLogger.Params(ActualStep != null ? ActualStep.Value.ToString() : "null", tHeader));


            WizardIntent.DeleteValue(FieldName.SavePhotoLocal);
            WizardIntent.DeleteValue(FieldName.BottomPhotoDescription);
            WizardIntent.DeleteValue(FieldName.CorrectnessDescriptionBottom);
            if (WizardIntent.HasValue(FieldName.CorrectnessPhoto))
            {
                WizardIntent.DeleteValue(FieldName.CorrectnessPhoto);
            }

            if (photoData == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(tHeader))
            {
                // A photo without a name is stored as "Defult", so every stored entry has a
                // non-empty Item1; the caption in Item2 may stay null.
                tHeader = "Defult";
            }
            // One photo per step: the key is ActualStep, so retaking a photo on the same step
            // replaces the earlier tuple of name, caption and bytes instead of adding a second
            // one.
            if (listPhoto == null)
            {
                listPhoto = new Dictionary<Utils.Constants.Step, Tuple<string, string, byte[]>>() { { (Utils.Constants.Step)ActualStep, new Tuple<string, string, byte[]>(tHeader, tSmallHeader, photoData) } };
            }
            else
            {
                if (listPhoto.ContainsKey((Utils.Constants.Step)ActualStep))
                {
                    listPhoto[(Utils.Constants.Step)ActualStep] = new Tuple<string, string, byte[]>(tHeader, tSmallHeader, photoData);
                }
                else
                {
                    listPhoto.Add((Utils.Constants.Step)ActualStep, new Tuple<string, string, byte[]>(tHeader, tSmallHeader, photoData));
                }
            }

            MobileLogger.Log(EventID.Forms.PluginMenager.AddPhotoToMemorySucess);
        }

        /// <summary>
        /// Find photo in memory on addthional step like touch camera and add photo to new view.
        /// </summary>
        /// <param name="intent"></param>
        /// <param name="actualStep"></param>
        private void AddExisitPhotoToIntent(ref Intent intent, Utils.Constants.Step? actualStep)
        {
            // A stored photo is reused only when its caption (Item2) is not null; its bytes go
            // under CorrectnessPhoto in the page's intent, and nothing is added when the step has
            // no stored photo.
            if (actualStep != null && listPhoto != null && listPhoto.Count > 0)
            {
                if (listPhoto.ContainsKey((Utils.Constants.Step)actualStep))
                {
                    if (listPhoto[(Utils.Constants.Step)actualStep].Item2 != null)
                    {
                        intent.AddValue(FieldName.CorrectnessPhoto, listPhoto[(Utils.Constants.Step)actualStep].Item3);
                    }
                }
            }
        }

        /// <summary>
        /// Send message to main view to come ack to mian dasbord maim
        /// </summary>
        private void GoToDashboard()
        {
            // Only the additional step is reset; ActualStep and the collected data stay until
            // Finish or the next Start. The host is told through a BackMainDashboardInvoke message
            // whose intent carries GoMenu.
            MobileLogger.Log(EventID.Forms.PluginMenager.BackToDashBoard);
            ActualAdditionalStep = null;
            var intent = new LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Intent();
            intent.AddValue(FieldName.GoMenu, true);
            SendMessage(MessageSource.BackMainDashboardInvoke, intent);
        }

        /// <summary>
        /// Clear cache except mandatory param to return to dashboard.
        /// </summary>
        private void ClearCache()
        {
            List<FieldName> FieldsNotToClear = new List<FieldName>
        {
            FieldName.OpTask,
            FieldName.Location,
            FieldName.DataSentToServer,
            FieldName.UserSession,
            FieldName.LoggedOperator,
            FieldName.MobileDataProvider,
            FieldName.skippedSteps,
            FieldName.PluginSettings,
        };

            ActualAdditionalStep = null;
            // Keys are walked from a copy of the intent, so deleting from WizardIntent does not
            // change the collection being enumerated.
            if (WizardIntent != null)
            {
                Intent intent = new Intent();
                intent.AddIntent(WizardIntent);

                foreach (FieldName intentItem in intent.GetKeys())
                {
                    if (!FieldsNotToClear.Contains(intentItem))
                    {
                        WizardIntent.DeleteValue(intentItem);
                    }
                }
            }
        }

        /// <summary>
        /// Clear photo memory
        /// </summary>
        private void ClearPhotoMemory()
        {
            MobileLogger.Log(EventID.Forms.PluginMenager.ClearElemeny, MobileLogger.Params("Photos in memory"));
            if (listPhoto != null)
            {
                listPhoto.Clear();
            }

            // Removing DeleteMetersDataToSave makes each clear request act once: Manager checks
            // the key on every pass, and clears photos only while it is present.
            WizardIntent.DeleteValue(FieldName.DeleteMetersDataToSave);
        }

        /// <summary>
        /// Send the message 
        /// </summary>
        /// <param name="messageSource"></param>
        /// <param name="args"></param>
        protected void SendMessage(MessageSource messageSource, params object[] args)
        {
            try
            {
                // The payload is an array with the message source first and the arguments after
                // it, sent under the "MainApp" name. A failure is logged and added to ServiceQueue
                // rather than thrown, so the calling save handler or dialog carries on.
                List<object> messages = new List<object>();
                messages.Add(messageSource);
                messages.AddRange(args);
                MobileLogger.Log(EventID.Core.SendingMessage, MobileLogger.Params(messageSource, (args != null && args.Length > 0 ? string.Join(", ", args) : "<NULL>")));
                MessagingCenter.Send(MessagingCenter.Instance, "MainApp", messages.ToArray());
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.PluginMenager.Exception, ex);
                ServiceQueue.Add(ex);
            }
        }

        /// <summary>
        /// Select page for the actual step.
        /// </summary>
        private Page PageSelector
        {
            // Maps ActualStep to a freshly built page; each getter also sets ActualStep itself.
            // Any step without a case here yields the tank list page.
            get
            {
                MobileLogger.Log(EventID.Forms.PluginMenager.NextStepToDispley, MobileLogger.Params(ActualStep.ToString()));
                switch (ActualStep)
                {
                    case Utils.Constants.Step.ConfigureNextTank:
                        return ConfigureNextTank;
                    case Utils.Constants.Step.LocationSelector:
                        return LocationSelector;
                    case Utils.Constants.Step.TankList:
                        return PageTankList;
                    case Utils.Constants.Step.PlacePhoto:
                        return PagePlacePhoto;
                    case Utils.Constants.Step.TankPhoto:
                        return PageTakePhotoTankWithTable;
                    case Utils.Constants.Step.TankPhotoSecond:
                        return PageTakePhotoTankWithOutTable;
                    case Utils.Constants.Step.EnterOriginalDial:
                        return PageEnterOriginalDialogForm;
                    case Utils.Constants.Step.ScanAlevel:
                        return PageScanBarcodeAlevel;
                    case Utils.Constants.Step.AlevelMountingHint:
                        return PageAlevelMountingHint;
                    case Utils.Constants.Step.AlevelPhoto:
                        return PageTakePhotoAlevel;
                    case Utils.Constants.Step.HelperImageRemoveMagnet:
                        return PageHelperRemoveMagnet;
                    case Utils.Constants.Step.HelperImageSwipeMagnet:
                        return PageHelperSwapMagnet;
                    case Utils.Constants.Step.DetectionIoT:
                        return PageDetectionIoT;
                    case Utils.Constants.Step.SummaryInstallation:
                        return SummaryInstallation;
                    case Utils.Constants.Step.CommunicateToServer:
                        return CommunicateToServer;
                    case Utils.Constants.Step.SummaryInstallationStatus:
                        return SummaryInstallationStatus;
                }
                return PageTankList;
            }
        }

        /// <summary>
        /// Get page to display from given step
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        private Page PageSelectorGet(Utils.Constants.Step step)
        {
            // Same mapping for an explicit step; Manager uses it to rebuild the tank list after an
            // additional page. Steps without a case default to the tank list page.
            switch (step)
            {
                case Utils.Constants.Step.ConfigureNextTank:
                    return ConfigureNextTank;
                case Utils.Constants.Step.LocationSelector:
                    return LocationSelector;
                case Utils.Constants.Step.TankList:
                    return PageTankList;
                case Utils.Constants.Step.TankPhoto:
                    return PageTakePhotoTankWithTable;
                case Utils.Constants.Step.TankPhotoSecond:
                    return PageTakePhotoTankWithOutTable;
                case Utils.Constants.Step.EnterOriginalDial:
                    return PageEnterOriginalDialogForm;
                case Utils.Constants.Step.ScanAlevel:
                    return PageScanBarcodeAlevel;
                case Utils.Constants.Step.AlevelMountingHint:
                    return PageAlevelMountingHint;
                case Utils.Constants.Step.AlevelPhoto:
                    return PageTakePhotoAlevel;
                case Utils.Constants.Step.HelperImageRemoveMagnet:
                    return PageHelperRemoveMagnet;
                case Utils.Constants.Step.HelperImageSwipeMagnet:
                    return PageHelperSwapMagnet;
                case Utils.Constants.Step.DetectionIoT:
                    return PageDetectionIoT;
                case Utils.Constants.Step.SummaryInstallation:
                    return SummaryInstallation;
                case Utils.Constants.Step.CommunicateToServer:
                    return CommunicateToServer;
                case Utils.Constants.Step.SummaryInstallationStatus:
                    return SummaryInstallationStatus;
                default:
                    return PageTankList;
            }
        }

        /// <summary>
        /// Take photo page with tank surroundings and location CID.
        /// </summary>
        private Page PagePlacePhoto
        {
            get
            {
                // Builds its own Intent filled from WizardIntent, so the images and texts added
                // below go only to this photo page and are not written into WizardIntent.
                Intent intent = new Intent();

                intent.AddIntent(WizardIntent);
                intent.AddValue(FieldName.TopPhotoImage, StyleManager.GetImageSource("tankHelpl.png", ResourceType.Local, false));
                intent.AddValue(FieldName.BottomPhotoImage, StyleManager.GetImageSource("tankSourrundings.png", ResourceType.Local, false));
                intent.AddValue(FieldName.CorrectnessDescriptionTopPhoto, Resources.Resources.ResourceManager.GetString("WithTankSurroundings"));
                intent.AddValue(FieldName.CorrectnessDescriptionHelperTopPhoto, Resources.Resources.ResourceManager.GetString("UseCamera"));
                // This name becomes Item1 when AddPhoto stores the photo. Example: a location CID
                // of 123 gives "CID(123)".
                intent.AddValue(FieldName.BottomPhotoDescription, string.Format("CID({0})", LocationCID));
                intent.AddValue(FieldName.CorrectnessDescriptionBottom, Core.Resources.Resources.PhotoOfTankSurroundings);
                intent.AddValue(FieldName.KeyboardLock, IsAutomaticChangeActivity);
                intent.AddValue(FieldName.OpTask, GetTask);

                DefaultNavigationBarOptions.Title = TranslateExtension.GetString("TakePhoto");
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = false;
                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = true;
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                intent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);
                // A photo kept from an earlier visit to this step is handed back to the page.
                AddExisitPhotoToIntent(ref intent, Utils.Constants.Step.PlacePhoto);
                var page = new TakePhotoPage(intent);
                ActualStep = Utils.Constants.Step.PlacePhoto;
                ActualAdditionalStep = null;
                return page;
            }
        }

        /// <summary>
        /// Photo page take photo with traditional dial
        /// </summary>
        private Page PageTakePhotoTankWithTable
        {
            get
            {
                Intent intent = new Intent();

                intent.AddIntent(WizardIntent);
                intent.AddValue(FieldName.TopPhotoImage, StyleManager.GetImageSource("tankHelpl.png", ResourceType.Local, false));
                intent.AddValue(FieldName.BottomPhotoImage, StyleManager.GetImageSource("nameplate.png", ResourceType.Local, false));
                intent.AddValue(FieldName.CorrectnessDescriptionTopPhoto, Resources.Resources.ResourceManager.GetString("IdentificationPlate"));
                intent.AddValue(FieldName.CorrectnessDescriptionHelperTopPhoto, Resources.Resources.ResourceManager.GetString("UseCamera"));
                // Needs OpMeter in the intent. Example: CID 123 and meter serial M7 give
                // "CID(123)_METERSN(M7)_1)"; the 1 and the 2 of the next page keep the two tank
                // photo names apart.
                intent.AddValue(FieldName.BottomPhotoDescription, string.Format("CID({0})_METERSN({1})_1)", LocationCID, MeterToInstall.MeterSerialNbr));
                intent.AddValue(FieldName.CorrectnessDescriptionBottom, Core.Resources.Resources.PhotoOfNameplate);
                intent.AddValue(FieldName.KeyboardLock, IsAutomaticChangeActivity);
                intent.AddValue(FieldName.OpTask, GetTask);

                DefaultNavigationBarOptions.Title = TranslateExtension.GetString("TakePhoto");
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = false;
                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = true;
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                intent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);
                AddExisitPhotoToIntent(ref intent, Utils.Constants.Step.TankPhoto);
                var page = new TakePhotoPage(intent);
                ActualStep = Utils.Constants.Step.TankPhoto;
                ActualAdditionalStep = null;
                return page;
            }
        }

        /// <summary>
        /// Photo page without table dial
        /// </summary>
        private Page PageTakePhotoTankWithOutTable
        {
            get
            {
                Intent intent = new Intent();

                intent.AddIntent(WizardIntent);
                intent.AddValue(FieldName.TopPhotoImage, StyleManager.GetImageSource("tankHelpl.png", ResourceType.Local, false));
                intent.AddValue(FieldName.BottomPhotoImage, StyleManager.GetImageSource("orginalDial.png", ResourceType.Local, false));
                intent.AddValue(FieldName.CorrectnessDescriptionTopPhoto, Resources.Resources.ResourceManager.GetString("WithOutIdentificationPlate"));
                intent.AddValue(FieldName.CorrectnessDescriptionHelperTopPhoto, Resources.Resources.ResourceManager.GetString("UseCamera"));
                // Same pattern as the first tank photo with suffix 2, for example
                // "CID(123)_METERSN(M7)_2)".
                intent.AddValue(FieldName.BottomPhotoDescription, string.Format("CID({0})_METERSN({1})_2)", LocationCID, MeterToInstall.MeterSerialNbr));
                intent.AddValue(FieldName.CorrectnessDescriptionBottom, Core.Resources.Resources.PhotoOfOriginalDial);
                intent.AddValue(FieldName.KeyboardLock, IsAutomaticChangeActivity);
                intent.AddValue(FieldName.OpTask, GetTask);
                
                // IsInstallationProgressBarVisible is not set here, so this page keeps whatever
                // value the previously built page left in the shared options.
                DefaultNavigationBarOptions.Title = TranslateExtension.GetString("TakePhoto");
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = false;
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                intent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);
                AddExisitPhotoToIntent(ref intent, Utils.Constants.Step.TankPhotoSecond);
                var page = new TakePhotoPage(intent);
                ActualStep = Utils.Constants.Step.TankPhotoSecond;
                ActualAdditionalStep = null;
                return page;
            }
        }

        /// <summary>
        /// Enter dial value page.
        /// </summary>
        private Page PageEnterOriginalDialogForm
        {
            get
            {
                Intent intent = new Intent();
                intent.AddIntent(WizardIntent);

                // The form hands its entry back through SaveAfterSingleDataTypeForm, which records
                // the reading and requests the next step.
                Core.Utils.Delegates.Save del = new Core.Utils.Delegates.Save(SaveAfterSingleDataTypeForm);
                intent.AddValue(FieldName.SingleDataTypeDeafultForm_SaveData, del);
                //22606 // Installation_BaseVolume [Installation_BaseVolume] - Field is Mandatory
                intent.AddValue(FieldName.SingleDataTypeDeafultForm_DataType, 22606L);
                intent.AddValue(FieldName.SingleDataTypeDeafultForm_NavigationBar, Resources.Resources.ResourceManager.GetString("OriginalDial_NavigationBar"));
                intent.AddValue(FieldName.SingleDataTypeDeafultForm_Header, Resources.Resources.ResourceManager.GetString("OriginalDial_Header"));
                intent.AddValue(FieldName.SingleDataTypeDeafultForm_EntryPlaceholder, Resources.Resources.ResourceManager.GetString("OriginalDial_Placeholder"));
                intent.AddValue(FieldName.KeyboardLock, IsAutomaticChangeActivity);

                // After a back move Manager has deleted SelectedDial, so the field opens empty;
                // otherwise the whole number entered earlier is prefilled, or an empty string when
                // the stored value is null.
                if (WizardIntent.HasValue(FieldName.SelectedDial))
                {
                    int? selectedDial = WizardIntent.TryGetValue<int?>(FieldName.SelectedDial);
                    intent.AddValue(FieldName.SIngleDataTypeDefaultForm_DefaultValue,
                        selectedDial?.ToString() ?? "");
                }

                intent.AddValue(FieldName.SingleDataTypeDeafultForm_Photo,
                    StyleManager.GetImageSource("oldDialSecond.png", ResourceType.Local, false));

                DefaultNavigationBarOptions.Title = TranslateExtension.GetString("OriginalDial_NavigationBar");
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = false;
                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = true;
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                intent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);

                var form = new SingleDataTypeDeafultForm(intent);

                ActualStep = Utils.Constants.Step.EnterOriginalDial;
                ActualAdditionalStep = null;
                return form;
            }
        }

        /// <summary>
        /// Help page how mount alevel.
        /// </summary>
        private Page PageAlevelMountingHint
        {
            get
            {
                // Unlike the photo pages, this page gets WizardIntent itself, so the header,
                // helper image and description written here stay in the shared intent for the
                // pages that follow.
                SetHeaderText(TranslateExtension.LocalResourceManager.GetString("AlevelInstallation"));
                SetHelperImage(StyleManager.GetImageSource("alevelMountingHint.png", ResourceType.Local, false));
                WizardIntent.AddValue(FieldName.DescriptionTxt, TranslateExtension.LocalResourceManager.GetString("AlevelMountingHint"));
                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = true;
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                WizardIntent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);
                var page = new HelperImagePage(WizardIntent);
                ActualStep = Utils.Constants.Step.AlevelMountingHint;
                ActualAdditionalStep = null;
                return page;
            }
        }

        /// <summary>
        /// Last step - make photo installed alevel - foto with serial on tak
        /// </summary>
        private Page PageTakePhotoAlevel
        {
            get
            {
                var intent = new Intent();

                intent.AddIntent(WizardIntent);

                intent.AddValue(FieldName.TopPhotoImage, StyleManager.GetImageSource("tankHelpl.png", ResourceType.Local, false));
                intent.AddValue(FieldName.BottomPhotoImage, StyleManager.GetImageSource("alevelInstalled.png", ResourceType.Local, false));
                intent.AddValue(FieldName.CorrectnessDescriptionTopPhoto, Resources.Resources.ResourceManager.GetString("TakeAlevelPhoto"));
                intent.AddValue(FieldName.CorrectnessDescriptionHelperTopPhoto, Resources.Resources.ResourceManager.GetString("UseCamera"));
                // Needs both a meter and a device in the intent. Example: CID 123, meter M7 and
                // device 555 give "CID(123)_METERSN(M7)_ALEVELSN(555)_3".
                intent.AddValue(FieldName.BottomPhotoDescription,
                    string.Format("CID({0})_METERSN({1})_ALEVELSN({2})_3",
                        LocationCID,
                        MeterToInstall.MeterSerialNbr,
                        DeviceToInstall.SerialNbr));

                intent.AddValue(FieldName.CorrectnessDescriptionBottom, Core.Resources.Resources.PhotoOfInstalledAlevel);
                intent.AddValue(FieldName.KeyboardLock, IsAutomaticChangeActivity);
                intent.AddValue(FieldName.OpTask, GetTask);

                // A stored ALEVEL photo is reused only when its name contains the current device
                // serial; otherwise it is removed and a new one must be taken. Example: a stored
                // name with ALEVELSN(555) and device 777 now selected drops the entry.
                if (listPhoto.ContainsKey(Utils.Constants.Step.AlevelPhoto))
                {
                    if (!listPhoto[Utils.Constants.Step.AlevelPhoto].Item1.Contains(DeviceToInstall.SerialNbr.ToString()))
                    {
                        listPhoto.Remove(Utils.Constants.Step.AlevelPhoto);
                    }
                    else
                    {
                        AddExisitPhotoToIntent(ref intent, Utils.Constants.Step.AlevelPhoto);
                    }

                }

                DefaultNavigationBarOptions.Title = TranslateExtension.GetString("TakePhoto");
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = false;
                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = true;
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                intent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);

                var page = new TakePhotoPage(intent);
                ActualStep = Utils.Constants.Step.AlevelPhoto;

                ActualAdditionalStep = null;

                return page;
            }
        }

        /// <summary>
        /// Main page. Contann a list of mobile device.
        /// </summary>
        private Page PageTankList
        {
            get
            {
                // Works on WizardIntent directly; UpdateMeterData is refreshed with the current
                // edited meter list (null before the first edit) so the list page receives the
                // meters changed in this run.
                SetHeaderText(TranslateExtension.ResourceManager.GetString("ChooseTank"));
                if (WizardIntent.HasValue(FieldName.UpdateMeterData))
                {
                    WizardIntent.DeleteValue(FieldName.UpdateMeterData);
                }
                WizardIntent.AddValue(FieldName.UpdateMeterData, meterDataToSave);
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                WizardIntent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);
                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = false;
                WizardIntent.AddValue(FieldName.AvailableDataTypesForMeter, DataTypeForMeter); 

                var tankList = new MeterListPage(WizardIntent);
                ActualStep = Utils.Constants.Step.TankList;
                ActualAdditionalStep = null;
                return tankList;
            }
        }

        /// <summary>
        /// Scan barcode alevel.
        /// </summary>
        private Page PageScanBarcodeAlevel
        {
            get
            {
                // Sets up the shared intent for scanning a device serial number, limited by device
                // type to the four listed type ids.
                WizardIntent.AddValue(FieldName.BarcodeIco, StyleManager.GetImageSource("barcode.png", ResourceType.Local, true));
                WizardIntent.AddValue(FieldName.BarcodeScannerPage_ReferenceType, ReferenceType.DEVICE_SERIAL_NUMBER);
                WizardIntent.AddValue(FieldName.BarcodeScannerPage_AdditionalReferenceType, new Dictionary<ReferenceType, long[]>()
                {
                    { ReferenceType.DEVICE_TYPE , new long[]
                    {
                    291,
                    268,
                    273,
                    289}
                    }});

                WizardIntent.AddValue(FieldName.BarcodeScannerPage_Descr, Resources.Resources.ResourceManager.GetString("BarcodeDescr"));
                WizardIntent.AddValue(FieldName.BarcodeScannerPage_Header, Resources.Resources.ResourceManager.GetString("BarcodeHeader"));

                DefaultNavigationBarOptions.Title = TranslateExtension.GetString("ScanBarcode");
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = false;
                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = true;
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                WizardIntent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);                
                var page = new BarcodeScannerPage(WizardIntent);
                ActualStep = Utils.Constants.Step.ScanAlevel;
                ActualAdditionalStep = null;
                return page;
            }
        }

        /// <summary>
        /// Find iotdetection page.
        /// </summary>
        private Page PageDetectionIoT
        {
            get
            {
                // The small header shows the device serial, so a device must be in the intent
                // before this step is built.
                SetHeaderText(TranslateExtension.GetString("DetectedIoT"), $"{TranslateExtension.ResourceManager.GetString("Device")} SN: {DeviceToInstall.SerialNbr}");
                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = true;
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                // The answers of an earlier pass of this step are dropped; the summary reads how
                // this pass ended.
                WizardIntent.DeleteValue(FieldName.VolumeSent);
                WizardIntent.DeleteValue(FieldName.DialErrorIgnored);
                WizardIntent.DeleteValue(FieldName.DeviceCommunicates);
                WizardIntent.DeleteValue(FieldName.LatchStair);
                var page = new DetectionSignal(WizardIntent);
                ActualStep = Utils.Constants.Step.DetectionIoT;
                ActualAdditionalStep = null;
                return page;
            }
        }

        /// <summary>
        /// Helper swap alevel.
        /// </summary>
        private Page PageHelperSwapMagnet
        {
            get
            {
                // The small header uses the device type name and serial, so the device must carry
                // its DeviceType here.
                SetHeaderText(TranslateExtension.LocalResourceManager.GetString("TriggerTransmission"), $"{DeviceToInstall.DeviceType.Name} {DeviceToInstall.SerialNbr}");
                SetHelperImage(StyleManager.GetImageSource("swapMagnet.PNG", ResourceType.Local, false));
                WizardIntent.AddValue(FieldName.DescriptionTxt, TranslateExtension.LocalResourceManager.GetString("SwipeMagnet"));

                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = true;
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                WizardIntent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);
                var page = new HelperImagePage(WizardIntent);
                ActualStep = Utils.Constants.Step.HelperImageSwipeMagnet;
                ActualAdditionalStep = null;
                return page;
            }
        }

        /// <summary>
        /// Helper remove alevel. Silable button bit ready complete installation.
        /// </summary>
        private Page PageHelperRemoveMagnet
        {
            get
            {
                SetHeaderText(TranslateExtension.LocalResourceManager.GetString("RemoveMagnet"), $"{DeviceToInstall.DeviceType.Name} {DeviceToInstall.SerialNbr}");
                SetHelperImage(StyleManager.GetImageSource("removeMagnet.PNG", ResourceType.Local, false));
                // DescriptionTxt is deleted before adding, replacing the text the swap-magnet page
                // left in the shared intent.
                WizardIntent.DeleteValue(FieldName.DescriptionTxt);
                WizardIntent.AddValue(FieldName.DescriptionTxt, TranslateExtension.LocalResourceManager.GetString("KeepMagnet"));
                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = true;
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                WizardIntent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);
                var page = new HelperImagePage(WizardIntent);
                ActualStep = Utils.Constants.Step.HelperImageRemoveMagnet;
                ActualAdditionalStep = null;
                return page;
            }
        }

        /// <summary>
        /// Summary installation page.
        /// </summary>
        private Page SummaryInstallation
        {
            get
            {
                Intent intent = new Intent();

                // The page works on a copy: the shared navigation bar options and photo key are
                // removed from it and replaced by this page's own values.
                intent.AddIntent(WizardIntent);

                intent.DeleteValue(FieldName.NavigationBarOptions);
                intent.DeleteValue(FieldName.SavePhotoLocal);
                intent.AddValue(FieldName.UpdateMeterData, meterDataToSave);
                // TankDataEdited is true only when at least one meter was added or edited in this
                // run.
                intent.AddValue(FieldName.TankDataEdited, meterDataToSave != null && meterDataToSave.Count > 0);
                List<Tuple<string, string, byte[]>> photos = new();
                // The per-step dictionary is flattened into a list of name, caption and bytes, one
                // per step that holds a photo; the SavePhotoLocal key is left out when there are
                // none.
                if (listPhoto != null && listPhoto.Count > 0)
                {
                    foreach (KeyValuePair<Utils.Constants.Step, Tuple<string, string, byte[]>> item in listPhoto)
                    {
                        photos.Add(new Tuple<string, string, byte[]>(item.Value.Item1, item.Value.Item2, item.Value.Item3));
                    }
                }

                if (photos != null && photos.Count > 0)
                {
                    intent.AddValue(FieldName.SavePhotoLocal, photos);
                }

                DefaultNavigationBarOptions.Title = TranslateExtension.GetString("SummaryIoTInstallation");
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = false;
                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = false;
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                intent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);

                var opTask = intent.TryGetValue<OpTask>(FieldName.OpTask);
                var device = intent.TryGetValue<OpDevice>(FieldName.OpDevice);
                var meter = intent.TryGetValue<OpMeter>(FieldName.OpMeter);

                List<InformationModel> Models = new List<InformationModel>();

                // The info rows depend on what is known: location name and CID need a task with a
                // location, the device row needs a device, and the two meter rows read data types
                // 2006 and 2112 from the meter's data list.
                if (opTask?.Location != null)
                {
                    Models.Add(new InformationModel(TranslateExtension.GetString("Location"), opTask.Location.Name));
                    Models.Add(new InformationModel(TranslateExtension.GetString("CID"), opTask.Location.CID));
                }

                if (device != null)
                {
                    Models.Add(new InformationModel(TranslateExtension.GetString("AlevelSN"), device.SerialNbr.ToString()));
                }

                if (meter?.DataList != null)
                {
                    Models.Add(new InformationModel(TranslateExtension.GetString("SupplierTankSN"), meter.DataList.TryGetValue<string>(2006L)));
                    Models.Add(new InformationModel(TranslateExtension.GetString("ManufaturerTankSN"), meter.DataList.TryGetValue<string>(2112L)));
                }

                intent.AddValue(FieldName.ListObjects, Models);

                SummaryIoTInstallation page = new SummaryIoTInstallation(intent);
                ActualStep = Utils.Constants.Step.SummaryInstallation;
                ActualAdditionalStep = null;
                return page;
            }
        }

        /// <summary>
        /// Page with location selector
        /// </summary>
        private Page LocationSelector
        {
            get
            {
                Intent intent = new Intent();
                intent.AddIntent(WizardIntent);

                intent.AddValue(FieldName.AvailableDataTypesForMeter, DataTypeForMeter);
                DefaultNavigationBarOptions.Title = TranslateExtension.GetString("ChooseLocation");
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = false;
                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = false;
                DefaultNavigationBarOptions.Button01Options.IsEnable = true;
                DefaultNavigationBarOptions.Button01Options.IsVisible = true;
                intent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);

                var page = new SelectLocation(intent);
                ActualStep = Utils.Constants.Step.LocationSelector;
                return page;
            }
        }

        /// <summary>
        /// Configure next tank page - search by adreess and paramters.
        /// </summary>
        private Page ConfigureNextTank
        {
            get
            {
                Intent intent = new Intent();

                intent.AddIntent(WizardIntent);
                DefaultNavigationBarOptions.Title = TranslateExtension.GetString("Configuration");
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = false;
                DefaultNavigationBarOptions.IsInstallationProgressBarVisible = false;
                DefaultNavigationBarOptions.Button01Options.IsEnable = false;
                DefaultNavigationBarOptions.Button01Options.IsVisible = false;
                intent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);
                intent.AddValue(FieldName.ConfigureIcon, StyleManager.GetImageSource("tank.png", ResourceType.Local, false));
                ConfigureNextMeter page = new ConfigureNextMeter(intent);
                ActualStep = Utils.Constants.Step.ConfigureNextTank;
                ActualAdditionalStep = null;
                return page;
            }
        }

        /// <summary>
        /// Send data communicate
        /// </summary>
        private Page CommunicateToServer
        {
            get
            {
                // Sending ends the timed part: the timer stops and inst_IsTimerStarted is set
                // false before the copy, so the send page receives it as false.
                InstallationTimer?.Stop();
                Intent intent = new Intent();
                WizardIntent.AddValue(FieldName.inst_IsTimerStarted, false);
                intent.AddIntent(WizardIntent);
                // These inst_ keys are removed from WizardIntent only after copying, so the send
                // page still receives them while later pages start without them.
                WizardIntent.DeleteValue(FieldName.inst_ApstPage_CorrectAnswer);
                WizardIntent.DeleteValue(FieldName.inst_ImageSource);
                WizardIntent.DeleteValue(FieldName.inst_List_ApstPage_CorrectAnswer);
                intent.DeleteValue(FieldName.NavigationBarOptions);
                intent.DeleteValue(FieldName.SavePhotoLocal);
                intent.AddValue(FieldName.UpdateMeterData, meterDataToSave);

                //Loading image
                intent.AddValue(FieldName.inst_ImageSource, StyleManager.GetImageSource("communicationToServer.png", ResourceType.Local, true));

                List<Tuple<string, string, byte[]>> photos = new();
                if (listPhoto != null && listPhoto.Count > 0)
                {
                    foreach (var item in listPhoto)
                    {
                        photos.Add(new Tuple<string, string, byte[]>(item.Value.Item1, item.Value.Item2, item.Value.Item3));
                    }
                }

                if (photos != null && photos.Count > 0)
                {
                    intent.AddValue(FieldName.SavePhotoLocal, photos);
                }

                DefaultNavigationBarOptions.Title = TranslateExtension.GetString("CommunicateToServer");
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = false;
                DefaultNavigationBarOptions.Button01Options.IsEnable = false;
                DefaultNavigationBarOptions.Button01Options.IsVisible = false;
                intent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);

                SendDataToServer page = new SendDataToServer(intent);
                ActualStep = Utils.Constants.Step.CommunicateToServer;
                // ActualAdditionalStep is set to SendDataToServer here, whereas the other main
                // step pages set it to null.
                ActualAdditionalStep = JalsarelAdditionalStep.SendDataToServer;
                return page;
            }
        }

        /// <summary>
        /// Summary istallation screen
        /// </summary>
        private Page SummaryInstallationStatus
        {
            get
            {
                Intent intent = new Intent();
                var skip = WizardIntent.TryGetValue<bool>(FieldName.SkipSummaryInstallation, false);

                // Built from a copy with the timer flag off, no error flag and one status page id;
                // the abort button is hidden on this page as on the send and configure-next pages.
                intent.AddIntent(WizardIntent, false);
                intent.AddValue(FieldName.inst_IsTimerStarted, false);
                intent.DeleteValue(FieldName.NavigationBarOptions);

                DefaultNavigationBarOptions.Title = TranslateExtension.GetString("Configuration");
                DefaultNavigationBarOptions.AdditionalTitleIsVisible = false;
                DefaultNavigationBarOptions.Button01Options.IsEnable = false;
                DefaultNavigationBarOptions.Button01Options.IsVisible = false;
                intent.AddValue(FieldName.NavigationBarOptions, DefaultNavigationBarOptions);

                intent.AddValue(FieldName.inst_hasErrors, false);
                intent.AddValue(FieldName.inst_idsApstPage,
                    new List<long>
                    {
                        22844
                    });
                SummaryInstallationStatus page = new(intent);

                ActualStep = Utils.Constants.Step.SummaryInstallationStatus;
                ActualAdditionalStep = null;
                return page;
            }
        }

        /// <summary>
        /// Get additional step paga
        /// </summary>
        private Page AdditionalStepPageGet
        {
            get
            {
                // Consumes AdditionalStepValue; a missing or unmatched value shows the edit menu.
                // SummaryInstallation and SendDataToServer map to the same pages as the main
                // status and send steps.
                JalsarelAdditionalStep selectAdditinalStep = GetAdditionalStep;
                MobileLogger.Log(EventID.Forms.PluginMenager.AddtionalStepToDispley, MobileLogger.Params(selectAdditinalStep.ToString()));
                switch (selectAdditinalStep)
                {
                    case JalsarelAdditionalStep.ShowMenu:
                        return EditMenuPage;
                    case JalsarelAdditionalStep.AddMeterPage:
                        return AddTankPage;
                    case JalsarelAdditionalStep.EditMeterPage:
                        return EditTankPage;
                    case JalsarelAdditionalStep.RemoveAlevelPage:
                        return RemoveAlevelPage;
                    case JalsarelAdditionalStep.ConfirmMeterDataPage:
                        return ConfirmReplaceDevice;
                    case JalsarelAdditionalStep.TaskAbort:
                        return TaskAbort;
                    case JalsarelAdditionalStep.SummaryInstallation:
                        return SummaryInstallationStatus;
                    case JalsarelAdditionalStep.SendDataToServer:
                        return CommunicateToServer;
                    case JalsarelAdditionalStep.CheckInstalledDial:
                        return CheckInstalledDial;
                }
                return EditMenuPage;
            }
        }


        /// <summary>
        /// Add tank page.
        /// </summary>
        private Page AddTankPage
        {
            get
            {
                Intent intent = new Intent();
                // SetHeaderText runs before the copy, so the copy already carries the new title in
                // its navigation bar options.
                SetHeaderText(TranslateExtension.ResourceManager.GetString("AddTank"));
                intent.AddIntent(WizardIntent);

                intent.AddValue(FieldName.GenericDataTypeDefaultForm_DefaultDataType, new long[]
                {
                    2006,
                    2005,
                    2024
                   
                });

                intent.AddValue(FieldName.GenericDataTypeDefaultForm_ReferenceType, ReferenceType.LORROTEC_METER);

                // The new meter starts as a template with three empty data entries, the first at
                // index 0; the form fills them and returns the object to SaveAfterAddTank.
                intent.AddValue(FieldName.GenericDataTypeDefaultForm_ReferenceValue,
                    new OpMeter()
                    {
                        DataList = new OpDataList<OpData>()
                        {
                            new OpData()
                            {
                                ID_DATA_TYPE = 2006,
                                INDEX_NBR = 0
                            },
                            new OpData()
                            {
                                ID_DATA_TYPE = 2005
                            },
                            new OpData()
                            {
                                ID_DATA_TYPE = 2024
                            },
                        },                        
                    });

                intent.AddValue(FieldName.GenericDataTypeDefaultForm_DataTypeGroupReferenceType, new Dictionary<ReferenceType, long>()
                {
                    { ReferenceType.LORROTEC_METER_TYPE, 3 },
                    { ReferenceType.LORROTEC_METER_CLASS_TYPE, 1 }
                });
                Core.Utils.Delegates.Save saveHandler = new Core.Utils.Delegates.Save(SaveAfterAddTank);
                intent.AddValue(FieldName.GenericDataTypeDefaultForm_Save, saveHandler);
                intent.AddValue(FieldName.GenericDataTypeDefaultForm_DataTypeGroupNameToEdit, "IMREVAINSTALLATION_METER_PANEL_PARAMS_TO_EDIT");
                intent.AddValue(FieldName.GenericDataTypeDefaultForm_DataTypeGroupNameRequired, "IMREVAINSTALLATION_METER_PARAMS_REQUIRED");
                var form = new GenericDataTypeDefultForm(intent);

                // ActualStep stays TankList, so the forward move requested after saving is
                // computed from the tank list.
                ActualStep = Utils.Constants.Step.TankList;
                ActualAdditionalStep = JalsarelAdditionalStep.AddMeterPage;
                return form;
            }
        }

        /// <summary>
        /// Page to edit tank.
        /// </summary>
        private Page EditTankPage
        {
            get
            {
                Intent intent = new Intent();
                // The meter picked for editing comes from MeterToEdit; its own meter type id also
                // selects the data type group the form edits.
                var selectedMeterToEdit = WizardIntent.TryGetValue<OpMeter>(FieldName.MeterToEdit);

                SetHeaderText(TranslateExtension.ResourceManager.GetString("EditTank"));
                intent.AddIntent(WizardIntent);

                intent.AddValue(FieldName.GenericDataTypeDefaultForm_DefaultDataType, new long[]
                {
                    2006,
                    2005,
                    2024,
                });

                intent.AddValue(FieldName.GenericDataTypeDefaultForm_ReferenceType, ReferenceType.LORROTEC_METER);
                intent.AddValue(FieldName.GenericDataTypeDefaultForm_ReferenceValue, selectedMeterToEdit);

                Core.Utils.Delegates.Save saveHandler = new Core.Utils.Delegates.Save(SaveAfterEditTank);
                intent.AddValue(FieldName.GenericDataTypeDefaultForm_Save, saveHandler);
                intent.AddValue(FieldName.GenericDataTypeDefaultForm_DataTypeGroupNameToEdit, "IMREVAINSTALLATION_METER_PANEL_PARAMS_TO_EDIT");
                intent.AddValue(FieldName.GenericDataTypeDefaultForm_DataTypeGroupNameRequired, "IMREVA_INSTAL_METER_REQUIRED_PARAMS");
                intent.AddValue(FieldName.GenericDataTypeDefaultForm_DataTypeGroupReferenceType, new Dictionary<ReferenceType, long> { { ReferenceType.LORROTEC_METER_TYPE, selectedMeterToEdit.IdMeterType } });
                var form = new GenericDataTypeDefultForm(intent);

                ActualStep = Utils.Constants.Step.TankList;
                ActualAdditionalStep = JalsarelAdditionalStep.AddMeterPage;
                return form;
            }
        }

        /// <summary>
        /// Remove page
        /// 
        /// After it is accepted, the associated meter->device->photo object is removed from there.
        /// </summary>
        private Page RemoveAlevelPage
        {
            get
            {
                Intent intent = new Intent();

                intent.AddIntent(WizardIntent);
                // The page's copy gets the current edited meter list, so it works on the meters
                // changed in this run.
                intent.AddValue(FieldName.UpdateMeterData, meterDataToSave);
                RemoveAlevelPage page = new RemoveAlevelPage(intent);
                ActualStep = Utils.Constants.Step.TankList;
                ActualAdditionalStep = JalsarelAdditionalStep.RemoveAlevelPage;
                return page;
            }
        }

        /// <summary>
        /// Work an additional step (the remove-ALEVEL page) hands on: its queued actions go to the
        /// send queue, and its follow-up, when given, runs on the page shown instead of a move.
        /// </summary>
        /// <returns>True when the follow-up ran.</returns>
        private bool ExecuteActionsOfAdditionalStep()
        {
            if (WizardIntent.HasValue(FieldName.ExecuteActions))
            {
                // The action queue is taken out of the intent first, then drained in order into
                // ServiceQueue.
                var actions = WizardIntent.TryGetValue<Queue<QueueElement>>(FieldName.ExecuteActions);
                WizardIntent.DeleteValue(FieldName.ExecuteActions);
                while (actions != null && actions.Count > 0)
                {
                    ServiceQueue.Add(actions.Dequeue());
                }
            }

            if (!WizardIntent.HasValue(FieldName.OnMessageReceivedDelegate))
            {
                return false;
            }

            // The follow-up receives the page now shown, or null when that page is not a BasePage.
            // Returning true stops Manager before any move, even though the move flags were
            // already consumed.
            var followUp = WizardIntent.TryGetValue<Core.Utils.Delegates.GoNextPage>(FieldName.OnMessageReceivedDelegate);
            WizardIntent.DeleteValue(FieldName.OnMessageReceivedDelegate);
            followUp?.Invoke(_actualDispleyPage as Core.BasePage);
            return true;
        }

        /// <summary>
        /// Edit menu page edit page - move too tank list - add, edit remove alevel.
        /// </summary>
        private Page EditMenuPage
        {
            get
            {
                Intent intent = new Intent();

                // ActualStep is set to TankList so a back move from the menu lands on the tank
                // list.
                intent.AddIntent(WizardIntent);
                EditOptionsMeterMenuPage page = new EditOptionsMeterMenuPage(intent);
                ActualStep = Utils.Constants.Step.TankList;
                ActualAdditionalStep = JalsarelAdditionalStep.EditMenu;
                return page;
            }
        }

        /// <summary>
        /// Confirm replace page - only visbake when operator has alevel installed, if new alevel is selecteed.
        /// </summary>
        private Page ConfirmReplaceDevice
        {
            get
            {
                Intent intent = new Intent();

                intent.AddIntent(WizardIntent);
                // The confirm page gets the meter data type list, the same one used for the tank
                // list lookups.
                intent.AddValue(FieldName.AvailableDataTypesForMeter, DataTypeForMeter);
                ConfirmReplaceAlevelPage page = new ConfirmReplaceAlevelPage(intent);

                ActualStep = Utils.Constants.Step.TankList;
                ActualAdditionalStep = JalsarelAdditionalStep.ConfirmMeterDataPage;
                return page;
            }
        }

        private Page TaskAbort
        {
            get
            {
                // Remembers the interrupted page; Manager's back branch checks it to redisplay the
                // step page. ActualStep is left as it is, so that redisplay rebuilds the same
                // step.
                _previosuPageAdditional = _actualDispleyPage;
                Intent intent = new Intent();

                intent.AddIntent(WizardIntent);
                intent.AddValue(FieldName.inst_IsTimerStarted, false);
                intent.DeleteValue(FieldName.NavigationBarOptions);
                intent.DeleteValue(FieldName.SavePhotoLocal);
                List<Tuple<string, string, byte[]>> photos = new();
                if (listPhoto != null && listPhoto.Count > 0)
                {
                    foreach (var item in listPhoto)
                    {
                        photos.Add(new Tuple<string, string, byte[]>(item.Value.Item1, item.Value.Item2, item.Value.Item3));
                    }
                }
                if (photos != null && photos.Count > 0)
                {
                    // Photos go to the abort page under ListOfAttachments rather than
                    // SavePhotoLocal, in the same flattened form as on the summary page.
                    intent.AddValue(FieldName.ListOfAttachments, photos);
                }
                TaskAbortPage page = new TaskAbortPage(intent);
                ActualAdditionalStep = JalsarelAdditionalStep.TaskAbort;

                return page;
            }
        }

        private Page CheckInstalledDial
        {
            get
            {
                // Header and helper image go into WizardIntent, while the description and the
                // image size, alignment and margin are set only on this page's copy.
                SetHeaderText(Resources.Resources.ResourceManager.GetString("CheckInstalledDial"));
                SetHelperImage(StyleManager.GetImageSource("newDial.png", ResourceType.Local, false));
                Intent intent = new Intent();

                intent.AddIntent(WizardIntent);
                intent.DeleteValue(FieldName.DescriptionTxt);
                intent.AddValue(FieldName.DescriptionTxt, Resources.Resources.ResourceManager.GetString("CheckCorrectnessAndCompatibilityDial"));
                intent.AddValue(FieldName.HelperImageWidthRequest, 250);
                intent.AddValue(FieldName.HelperImageHeightRequest, 250);
                intent.AddValue(FieldName.HelperImageHorizontalOptions, LayoutOptions.Start);
                intent.AddValue(FieldName.HelperImageVerticalOptions, LayoutOptions.Center);
                intent.AddValue(FieldName.HelperImageMargin, new Thickness(0, 0, 0, 50));

                HelperImagePage page = new HelperImagePage(intent);
                ActualStep = Utils.Constants.Step.CheckInstalledDial;
                // Sets both the main and the additional step, so Manager's CheckInstalledDial
                // cases decide where back and next lead.
                ActualAdditionalStep = JalsarelAdditionalStep.CheckInstalledDial;
                return page;
            }
        }

        /// <summary>
        /// Execute query abort task.
        /// </summary>
        /// <param name="sender">Invoke non</param>
        public async void OpenAbortDialogAsync(Xamarin.Forms.View sender, object args)
        {
            MobileLogger.Log(EventID.PluginProject.Jalsarel.EnterFunction);

            // Answering No leaves the step, the intent and the collected data unchanged.
            bool answer = await _mainPage.DisplayAlert(
                TranslateExtension.ResourceManager.GetString("Alert"),
                TranslateExtension.ResourceManager.GetString("DoYouWantToAbortTask"),
               TranslateExtension.ResourceManager.GetString("Yes"),
                TranslateExtension.ResourceManager.GetString("No"));

            MobileLogger.Log(EventID.PluginProject.Jalsarel.AbortInstallation, MobileLogger.Params(answer));
            if (!answer)
            {
                return;
            }

            // On Yes, a copy of the intent without bar options carries MoveAdditionalStep and
            // AdditionalStepValue set to TaskAbort, the keys Manager reads to open the abort page.
            Intent currentIntent = new Intent();
            currentIntent.AddIntent(WizardIntent, false);
            currentIntent.DeleteValue(FieldName.NavigationBarOptions);
            currentIntent.AddValue(FieldName.MoveAdditionalStep, true);
            currentIntent.AddValue(FieldName.AdditionalStepValue, JalsarelAdditionalStep.TaskAbort);

            SendMessage(MessageSource.CurrentPluginExecuteStep, currentIntent);
            MobileLogger.Log(EventID.PluginProject.Jalsarel.ExitFunction);
        }

        /// <summary>
        /// Check skip location step.
        /// </summary>
        /// <returns>Yes is tru - easy task.</returns>
        private bool CheckSkipLocationSelector()
        {
            // The operator's tasks are kept only when their status is in the operator's allowed
            // list; a null allowed list becomes empty, which filters out every task.
            var tasks = SelectLocation.GetTasks(UserSession.MobileDataProvider, UserSession.LoggedOperator, null);
            var allowedTaskStatus = SelectLocation.GetTaskStatusFromOperator(UserSession.LoggedOperator, 721);

            MobileLogger.Log(EventID.Forms.Location.SelectLocation.AllowedTaskStatusToEdit, new object[] { allowedTaskStatus != null ? string.Join(",", allowedTaskStatus.Select(q => ((OpTaskStatus.Enum)q).ToString())) : "<null>" });

            if(allowedTaskStatus == null)
            {
                allowedTaskStatus = new List<int>();
            }

            if (tasks != null)
            {
                tasks = tasks.Where(q => q.IdTaskStatus.In(allowedTaskStatus.ToArray())).ToList();
            }

            MobileLogger.Log(EventID.Forms.Location.SelectLocation.GetTask, new object[] { tasks != null ? tasks.Count.ToString() : "<null>" });

            int countLocation = 0;

            // With permission 701 the count comes from the locations the data provider returns,
            // and one location with no usable task gets a new task created for it. Without it only
            // distinct locations of the filtered tasks count. Example: tasks at locations A, A and
            // B count 2, so the selector is shown.
            if (UserSession.LoggedOperator.HasPermission(701))
            {
                var locations = SelectLocation.GetLocations(UserSession.MobileDataProvider, null, 2);
                countLocation = locations?.Count ?? 0;
                if (locations != null && locations.Count == 1 && (tasks == null || tasks.Count == 0))
                {
                    tasks = new List<OpTask>
                    {
                        SelectLocation.CreateNewTask(UserSession.MobileDataProvider, UserSession.LoggedOperator.IdOperator, UserSession.LoggedOperator.IdDistributor,locations.First())
                    };
                }
            }
            else
            {
                var tasksWithLocation = tasks.Where(q => q.IdLocation != null);
                countLocation = tasksWithLocation?.Select(w => w.IdLocation.Value).Distinct().Count() ?? 0;
            }

            MobileLogger.Log(EventID.Forms.Location.SelectLocation.GetLocation, new object[] { countLocation });

            // Exactly one location means the selector is skipped: the task with the highest
            // PRIORITY is stored with its location, plus the SkipLocationSelector flag that
            // Manager's back logic checks.
            if (tasks != null && countLocation == 1)
            {
                tasks = tasks.OrderByDescending(q => q.PRIORITY).ToList();
                OpTask task = tasks.First();
                MobileLogger.Log(EventID.Forms.Location.SelectLocation.MatchingTask, new object[] { task == null ? "<null>" : task.ToString() });
                MobileLogger.Log(EventID.Forms.Dashboard.SkipSelectLocation);
                WizardIntent.AddValue(FieldName.OpTask, task);
                WizardIntent.AddValue(FieldName.Location, task.Location);
                
                WizardIntent.AddValue(FieldName.SkipLocationSelector, true);
                WizardIntent.AddValue(FieldName.DeleteMetersDataToSave, true);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Check skip select tank.
        /// </summary>
        /// <returns>True is easy task.</returns>
        private bool CheckSkipTankList()
        {
            // An earlier skip flag is cleared first, so after this call the flag reflects only
            // this check.
            if (WizardIntent != null && WizardIntent.HasValue(FieldName.SkipSelectMeter))
            {
                WizardIntent.DeleteValue(FieldName.SkipSelectMeter);
            }

            var location = WizardIntent.TryGetValue<OpLocation>(FieldName.Location, false);
            if (location != null)
            {
                var meters = MeterListPage.GetMeter(UserSession.MobileDataProvider, location, DataTypeForMeter);
                // Skipped only for exactly one meter without a current device; that meter goes
                // into both TankListAdditinalStep and OpMeter. Two or more meters, or one that
                // already has a device, show the list, and the meters are stored as ListOpMeter.
                if (meters != null 
                    && meters.Count == 1
                    && meters.FirstOrDefault().CurrentDevice == null)
                {
                    MobileLogger.Log(EventID.Forms.Dashboard.SkipSelectTank);
                    WizardIntent.AddValue(FieldName.AvailableDataTypesForMeter, DataTypeForMeter);
                    WizardIntent.AddValue(FieldName.SkipSelectMeter, true);
                    WizardIntent.AddValue(FieldName.TankListAdditinalStep, meters.First());
                    WizardIntent.AddValue(FieldName.OpMeter,  meters.First());
                    WizardIntent.AddValue(FieldName.DeleteMetersDataToSave, true);
                    if (!WizardIntent.HasValue(FieldName.DataSentToServer))
                    {
                        WizardIntent.DeleteValue(FieldName.DataSentToServer);
                    }
                    return true;
                }
                else if (meters != null && meters.Count > 0)
                {
                    WizardIntent.AddValue(FieldName.ListOpMeter, meters);
                }
            }

            return false;
        }



        /// <summary>
        /// Event handler, after Intent add new tank, invoke if confirm and back to installation and next step select alevel after return save collect data in memory.
        /// </summary>
        /// <param name="intent">Intent send return from install data enter page.</param>
        public void SaveAfterAddTank(Intent intent)
        {
            if (intent == null)
            {
                return;
            }

            OpMeter ReferenceValue = intent.TryGetValue<object>(FieldName.GenericDataTypeDefaultForm_ReferenceValue) as OpMeter;
            // A new meter always gets IdMeter 0, meter type 3 and the logged operator's
            // distributor.
            ReferenceValue.IdMeter = 0; // ADD OpMeter
            ReferenceValue.IdMeterType = 3; //ADD OpMeter
            ReferenceValue.IdDistributor = UserSession.LoggedOperator.IdDistributor;

            if (ReferenceValue != null && ReferenceValue.DataList != null && ReferenceValue.DataList.Count > 0)
            {
                if (meterDataToSave == null)
                    meterDataToSave = new List<OpMeter>();
                // Entries with the same IdMeter are replaced. Since every added meter has IdMeter
                // 0, adding a second tank in one run replaces the first in meterDataToSave.
                var meters = meterDataToSave.Where(q => q.IdMeter == ReferenceValue.IdMeter).ToList();

                //HACK - może to być lista
                if (meters != null && meters.Count > 0)
                {
                    meters.ForEach(q => meterDataToSave.Remove(q));
                }

                meterDataToSave.Add(ReferenceValue);

            }

            // DeleteMetersDataToSave is set before WizardIntent is merged in. The message then
            // asks for a plain forward move, which Manager runs from TankList, clearing old photos
            // and moving the new meter to OpMeter.
            var mainIntent = new Intent();
            mainIntent.AddValue(FieldName.DeleteMetersDataToSave, true);

            mainIntent.AddIntent(WizardIntent, false);
            mainIntent.AddValue(FieldName.TankListAdditinalStep, ReferenceValue);
            mainIntent.AddValue(FieldName.MoveAdditionalStep, false);
            mainIntent.AddValue(FieldName.MoveNext, true);
            mainIntent.AddValue(FieldName.MeterAdded, true);

            SendMessage(MessageSource.ReadMeterInstallationRequest,mainIntent);
        }

       

        /// <summary>
        /// Handler respons, after Edit tank form.
        /// </summary>
        /// <param name="intent">Intent send return from install data enter page.</param>
        public void SaveAfterEditTank(Intent intent)
        {
            if (intent == null)
            {
                return;
            }
            var mainIntent = new Intent();
            var edit = intent.TryGetValue<bool>(FieldName.MeterOfNewType);

            OpMeter ReferenceValue = intent.TryGetValue<object>(FieldName.GenericDataTypeDefaultForm_ReferenceValue) as OpMeter;
            OpMeter MeterToInstall = WizardIntent.TryGetValue<OpMeter>(FieldName.OpMeter);

            // Editing a meter other than the one chosen for install marks the stored photos for
            // clearing, because their names carry the chosen meter's serial.
            if (MeterToInstall != null
                && ReferenceValue != null
                && MeterToInstall.IdMeter != ReferenceValue.IdMeter)
            {
                mainIntent.AddValue(FieldName.DeleteMetersDataToSave, true);
            }

            mainIntent.AddIntent(WizardIntent, false);

            if (ReferenceValue != null && ReferenceValue.DataList != null && ReferenceValue.DataList.Count > 0)
            {
                if (meterDataToSave == null)
                    meterDataToSave = new List<OpMeter>();
                // An earlier edit of the same meter is replaced, so the list holds one entry per
                // IdMeter.
                var meters = meterDataToSave.Where(q => q.IdMeter == ReferenceValue.IdMeter).ToList();

                //HACK - może to być lista
                if (meters != null && meters.Count > 0)
                {
                    meters.ForEach(q => meterDataToSave.Remove(q));
                }


                meterDataToSave.Add(ReferenceValue);
            }

            // The edit returns through Manager's additional-step back branch, which redisplays the
            // tank list.
            mainIntent.AddValue(FieldName.MoveAdditionalStep, true);
            mainIntent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.ReadMeterInstallationRequest,mainIntent);
        }

        

        /// <summary>
        /// Invoke if single dialog form page return value.
        /// </summary>
        /// <param name="intent">Value with dial</param>
        public void SaveAfterSingleDataTypeForm(Intent intent)
        {
            if (intent == null)
            {
                return;
            }

            Intent currentIntent = new Intent();
            currentIntent.AddIntent(WizardIntent, false);
            OpData history = intent.TryGetValue<OpData>(FieldName.SingleDataTypeDeafultForm_EntryValue);
            OpTask task = intent.TryGetValue<OpTask>(FieldName.OpTask);

            // A missing task is logged and thrown, so no reading is stored and no move is
            // requested.
            if (task == null)
            {
                MobileLogger.Log(EventID.Forms.Installation.TaskIsNull);
                throw new Exception("OpTask is null");
            }

            // The meter serial is read as a string from the OpMeter key of the form's intent.
            string meterSerialNbr = intent.TryGetValue<string>(FieldName.OpMeter);

            //HACK: Powinien to robic kompponent.
            double realVolume = 0;
            
            // Commas become dots and the text is parsed culture-invariantly. Example: "12,5"
            // parses to 12.5, is recorded with the current time, and SelectedDial becomes 12
            // because the cast truncates. Text that does not parse records nothing.
            if (Double.TryParse(history.Value.ToString().Trim().Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out realVolume))
            {
                TaskComponent.TaskProceedCurrentTankMeterReadingStepLatch(UserSession.MobileDataProvider, task, meterSerialNbr, realVolume, null, DateTime.Now);
                currentIntent.AddValue(FieldName.SelectedDial,(int)realVolume);
            }

            // TotalVolume keeps the raw entry whether or not it parsed, and MoveNext asks Manager
            // to continue forward from EnterOriginalDial.
            currentIntent.AddValue(FieldName.TotalVolume, history);
            currentIntent.AddValue(FieldName.MoveNext, true);
            SendMessage(MessageSource.ReadMeterInstallationRequest, currentIntent);
        }
    }
}
