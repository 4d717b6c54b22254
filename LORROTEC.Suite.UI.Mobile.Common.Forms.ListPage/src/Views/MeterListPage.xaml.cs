/*
 * Lists the meters installed at a task's or intent's location, lets the user filter and pick one,
 * and reports each choice to the installation presenter as an Intent sent with SendMessage. The
 * constructor reads the location and any pending meter edits from the incoming Intent, loads
 * meters through the static GetMeter, and fills the list through AddElementsToList. Next, Back,
 * Add and per-row Edit each build a new Intent with navigation flags; the presenter decides where
 * to go. The static meterDataToEdit is shared by all instances and must be set before GetMeter
 * runs, because GetMeter copies its DataList values onto the loaded meters.
 */
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Forms.ListPage.Models;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.ListPage.Views;
using System.Collections.ObjectModel;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.Util;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.ListPage.Views
{
    public partial class MeterListPage : BasePage, IBasePage
    {
        /// <summary>
        /// Handed to the presenter as FieldName.DataTypeGroupNameToEdit when the add-meter step is
        /// requested.
        /// </summary>
        private const string DataTypeGroupNameToEdit = "IMREVAINSTALLATION_METER_PANEL_PARAMS_TO_EDIT";
        // Data source.
        private ObservableCollection<RowModel> _allElementsOnList; 
        // Data source. 
        private ObservableCollection<RowModel> _listToDisplay;
        // All meter on location
        private List<OpMeter> opMeters;
        /// <summary>
        /// Data type IDs passed to GetMeter; stays null unless the Intent carries
        /// AvailableDataTypesForMeter, in which case GetMeter uses its own default list.
        /// </summary>
        private List<long> meterDataTypeToGet;
        private OpLocation opLocation;
        private OpTask task;
        /// <summary>
        /// Static so that the static GetMeter can read it; each constructor replaces it, so the
        /// last page built decides which edited data is applied.
        /// </summary>
        private static List<OpMeter> meterDataToEdit;

        // Shows en Hide button for add meter function
        public bool AllowAddTank { get; set; }
        // Command for edit button
        public Command OnImageClickEdit { get; set; }
      
        public MeterListPage() : this (null)
        {
        }

        /// <summary>
        /// Builds the page from the presenter's Intent; every lookup uses TryGetValue, so missing
        /// keys leave fields null rather than throwing.
        /// </summary>
        public MeterListPage (Intent intent) : base(intent)
        {
            InitializeComponent();
            task = Intent.TryGetValue<OpTask>(FieldName.OpTask);
            // The task's location wins; the Location key in the Intent is only read when there is
            // no task or the task has no location.
            if(task != null && task.Location != null)
            {
                opLocation = task.Location;
            }
            if (opLocation == null)
            {
                opLocation = Intent.TryGetValue<OpLocation>(FieldName.Location);
            }
            meterDataToEdit = Intent.TryGetValue<List<OpMeter>>(FieldName.UpdateMeterData);
            // Kept non-null so GetMeter's lookups on it never see null from this constructor.
            if(meterDataToEdit == null)
            {
                meterDataToEdit = new List<OpMeter>();
            }

            bAddTank.Clicked += BAddTank_Clicked;
            bBack.Clicked += BBack_Clicked;
            bNext.Clicked += BNext_Clicked;

            if(Intent.HasValue(FieldName.AvailableDataTypesForMeter))
            {
                meterDataTypeToGet = Intent.TryGetValue<List<long>>(FieldName.AvailableDataTypesForMeter);
            }
            // Without a logged-in operator the add button keeps its visibility from the XAML.
            if(UserSession.LoggedOperator != null)
            {
                bAddTank.IsVisible = UserSession.LoggedOperator.HasPermission(OpPermission.Permission.InstallationNewMeters);
            }
            
            NavigationBar.Title = Intent.TryGetValue<string>(FieldName.Title);

            // Must follow the meterDataToEdit assignment above, or pending edits would not be
            // merged into the loaded meters.
            opMeters = GetMeter(UserSession.MobileDataProvider, opLocation, meterDataTypeToGet);
            AddElementsToList(opMeters);
            // With fewer than five rows the search bar is hidden and the grid is rebuilt with
            // three rows holding Row0, Row2 and Row3; for example, 4 meters give this compact
            // layout. The early return also skips the Android search bar height below.
            if(_allElementsOnList.Count < 5)
            {
                GridSearchBar.IsVisible = SearchBar.IsVisible = false;
                ParentGrid.Children.Clear();
                ParentGrid.RowDefinitions = StyleManager.GetStyleElement<RowDefinitionCollection>("ThreeRowDefinitionCollection");
                ParentGrid.Children.Add(Row0,0,0);
                ParentGrid.Children.Add(Row2,0,1);
                ParentGrid.Children.Add(Row3,0,2);
                return;
            }
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
            {
                SearchBar.HeightRequest = 40;
            }

        }

        #region Base functions

        /// <summary>
        /// Returns null; this page shows its own Back, Next and Add buttons.
        /// </summary>
        public BottomButton[] GetBottomButtonList()
        {
            return null;
        }

        public void LoadPageResources()
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);

            PageBackGroud.Source = (ImageSource)Intent.TryGetValue(FieldName.BackGroundImage);

            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        /// <summary>
        /// Returns a handler that does nothing, so messages sent to this page are ignored.
        /// </summary>
        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            return (sender, args) =>
            { };
        }
        #endregion

        #region UI Events.

        /// <summary>
        /// Requires a selection: with none it logs, shows a translated alert and sends nothing to
        /// the presenter.
        /// </summary>
        async void BNext_Clicked(object sender, EventArgs e)
        {
            RowModel selectedItem = null;
            if(ItemsListView.SelectedItem != null)
            {
                selectedItem = (RowModel)ItemsListView.SelectedItem;
            }
            
            if(selectedItem == null)
            {
                MobileLogger.Log(EventID.Forms.Installation.Info, MobileLogger.Params(new object[] { "Nothig select from list" }));
                await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"),
                        TranslateExtension.ResourceManager.GetString("SelectItemFromList"),
                        TranslateExtension.ResourceManager.GetString("OK"));
                return;
            }
            MobileLogger.Log(EventID.Forms.Installation.SelectedItem, MobileLogger.Params(new object[] { string.Format("{0}",selectedItem.ElementObject) }));

            
            var intentResponse = new Intent();

            var meter = Intent.TryGetValue<OpMeter>(FieldName.MeterWithListInstallMethod);
            // Flags NewValueWasSelected only when the Intent holds a meter and the chosen meter
            // has a different ID_METER; with no such meter the flag is left out.
            if (meter != null && selectedItem.ElementObject != null && selectedItem.ElementObject is OpMeter && meter.ID_METER != (selectedItem.ElementObject as OpMeter).ID_METER)
            {
                intentResponse.AddValue(FieldName.NewValueWasSelected, true);
            }
            intentResponse.AddValue(FieldName.TankListAdditinalStep, selectedItem.ElementObject);
            intentResponse.AddValue(FieldName.MoveNext, true);
            // Meters without a current device count as free; the multi-select list is sent only
            // when more than one is free, e.g. 2 free meters send both, 1 free meter removes the
            // key.
            if (opMeters != null && opMeters.Count(q => q.CurrentDevice == null) > 1)
            {
                intentResponse.AddValue(FieldName.MeterListForMultiSelect, opMeters.FindAll(q => q.CurrentDevice == null));
            }
            else
            {
                intentResponse.DeleteValue(FieldName.MeterListForMultiSelect);
            }
            
            // A meter that already has a device also asks the presenter for the extra step that
            // opens the meter-data confirmation page.
            if((selectedItem.ElementObject as OpMeter).CurrentDevice != null)
            {
                intentResponse.AddValue(FieldName.MoveAdditionalStep, true);
                intentResponse.AddValue(FieldName.AdditionalStepValue, Constants.JalsarelAdditionalStep.ConfirmMeterDataPage);
            }
            
            SendMessage(MessageSource.InstallationPresenter, intentResponse);
           
            
        }
        private void BBack_Clicked(object sender, EventArgs e)
        {
            var intent = new Intent();
            intent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.InstallationPresenter, intent);
        }

        /// <summary>
        /// Sends the same MoveBack message as the Back button and returns true, which stops
        /// Xamarin.Forms from popping the page itself, so the presenter controls navigation.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            var intent = new Intent();
            intent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.InstallationPresenter, intent);
            return true;
        }
        /// <summary>
        /// Asks the presenter for the add-meter step and passes the background, the edit group
        /// name, the entity type and fixed type/state IDs for the new meter.
        /// </summary>
        private void BAddTank_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);

            var intent = new Intent();
            intent.AddValue(FieldName.MoveAdditionalStep, true);
            intent.DeleteValue(FieldName.AdditionalStepValue);
            intent.AddValue(FieldName.BackGroundImage, PageBackGroud.Source);
            // Unlike Next, one free meter is enough here (>= 1), so a single free meter is still
            // offered for multi-select.
            if (opMeters != null && opMeters.Count(q => q.CurrentDevice == null) >= 1)
            {
                intent.AddValue(FieldName.MeterListForMultiSelect, opMeters.FindAll(q => q.CurrentDevice == null));
            }
            else
            {
                intent.DeleteValue(FieldName.MeterListForMultiSelect);
            }
            intent.AddValue(FieldName.DataTypeGroupNameToEdit, DataTypeGroupNameToEdit);
            intent.AddValue(FieldName.EditEntityType, ReferenceType.EvainInstallation);

            intent.AddValue(FieldName.TypesAndState, new Dictionary<ReferenceType, long>()
                                        { { ReferenceType.MeterType, 3L },
                                                    { ReferenceType.MeterState, 1L } });

            intent.AddValue(FieldName.AdditionalStepValue, Constants.JalsarelAdditionalStep.AddMeterPage);

            SendMessage(MessageSource.InstallationPresenter, intent);


            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }
        

        /// <summary>
        /// Filters by case-insensitive substring match on FirstRow; an empty query restores the
        /// full list. Both branches rebuild _listToDisplay from _allElementsOnList, so filtering
        /// never loses rows.
        /// </summary>
        void TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_allElementsOnList == null || _allElementsOnList.Count == 0)
                return;

            if (string.IsNullOrEmpty((sender as SearchBar)?.Text))
            {
                _listToDisplay.Clear();
                _listToDisplay.AddRange(_allElementsOnList);
            }
            else
            {
                _listToDisplay.Clear();
                _listToDisplay.AddRange(_allElementsOnList.Where(q => q.FirstRow.ToUpper().Contains((sender as SearchBar).Text.ToUpper())));
            }
        }

        #region Meter edit
        /// <summary>
        /// Raised by a row's edit action; anything that is not an OpMeter is ignored.
        /// </summary>
        private void ListPage_EditMeterEvent(object source)
        {
            if (source is OpMeter)
            {
                var intent = new Intent();
                intent.AddValue(FieldName.OpMeter, source);
                intent.AddValue(FieldName.BackGroundImage, PageBackGroud.Source);
                intent.AddValue(FieldName.MoveAdditionalStep, true);
                // The edited meter is left out of the free count: if it has no device it is one of
                // the free meters, so at least two are needed. With 1 free meter equal to the
                // edited one, 1 > 1 fails and the key is removed.
                var listAvaiable = (source as OpMeter).CurrentDevice != null ? 0 : 1;
                if (opMeters != null && opMeters.Count(q => q.CurrentDevice == null) > listAvaiable)
                {
                    intent.AddValue(FieldName.MeterListForMultiSelect, opMeters.FindAll(q => q.CurrentDevice == null));
                }
                else
                {
                    intent.DeleteValue(FieldName.MeterListForMultiSelect);
                }
        
                SendMessage(MessageSource.InstallationPresenter, intent);
            }
        }
        #endregion

        #endregion

        #region Private Functions

        /// <summary>
        /// Wraps each item in a RowModel with the operator's edit permission (true when no operator
        /// is logged in), attaches the edit handler and binds the result to the list view.
        /// </summary>
        private void AddElementsToList<T>(List<T> list)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            ItemsListView.BeginRefresh();
            var canEdit = true;
            if (UserSession.LoggedOperator != null)
            {
                canEdit = UserSession.LoggedOperator.HasPermission(23);
            }
            // Binding a fresh collection replaces any earlier rows; with a null or empty list the
            // view ends up empty.
            _listToDisplay = new ObservableCollection<RowModel>();
            ItemsListView.ItemsSource = _listToDisplay;
            _allElementsOnList = new ObservableCollection<RowModel>();

            if (list != null && list.Count > 0)
            {
                                
                _listToDisplay.AddRange(new List<RowModel>(list.Select(q => new RowModel(q, canEdit))));
                

            } 
            if (_listToDisplay != null && _listToDisplay.Count > 0)
            {
                // Fix a double calling to handler
                _listToDisplay.ForEach(q => { q.EditMeterEvent -= ListPage_EditMeterEvent; });
                _listToDisplay.ForEach(q => { q.EditMeterEvent += ListPage_EditMeterEvent; });
            }

            // Copy new items in local list.
            _allElementsOnList = new ObservableCollection<RowModel>(_listToDisplay);

            // Fix for refresh list view
            ItemsListView.ItemsSource = null;
            ItemsListView.ItemsSource = _listToDisplay;
            
            // A single meter is selected at once, so Next works without a tap.
            if(_listToDisplay.Count == 1)
            {
                ItemsListView.SelectedItem = _listToDisplay.First();
            }
            ItemsListView.EndRefresh();
            MobileLogger.Log(EventID.Core.ExitFunction);
        }
        /// <summary>
        /// Never returns null: a null provider or location, no open equipment, no matching meters
        /// or any exception all give an empty list. The finally block logs exit on every path.
        /// </summary>
        public static List<OpMeter> GetMeter(IMobileDataProvider mobileDataProvider, OpLocation opLocation, List<long> dataTypeForMeter = null)
        {
            try
            {
                if(mobileDataProvider == null || opLocation == null)
                {
                    return new List<OpMeter>();
                }
                // Without a caller list a fixed default set of data type IDs is used.
                if ( dataTypeForMeter == null)
                {
                    dataTypeForMeter = new List<long>()
                    {  
                        2005L,
                        2006L,
                        2024L
                    };
                }
                // Stores the data types on the shared provider, which changes it for later calls
                // made through that provider.
                mobileDataProvider.IMeterDataTypes = dataTypeForMeter;
                
                MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
                // Loads equipment for this one location, limited by the custom clause to rows
                // whose END_TIME is null.
                var locationEquipments = mobileDataProvider.GetLocationEquipmentFilter(true, false, false, null, new long[] { opLocation.IdLocation }, null, null, null,
                    new TypeDateTimeCode() { Mode = default(TypeDateTimeCode.ModeType) }, customWhereClause: "[END_TIME] is null");
                if(locationEquipments != null && locationEquipments.Count > 0)
                {
                    var meterType = mobileDataProvider.GetMeterTypeFilter(true, false, null, null, null, new int[] { 1 });
                    var metertypeIdList = meterType?.Select(q => q.ID_METER_TYPE).ToArray();
                    var resultListMeter = new List<OpMeter>();
                    foreach (var item in locationEquipments)
                    {
                        
                        if (item.Meter != null)
                        {
                            // If the meter type lookup returns null, every meter is kept;
                            // otherwise the meter's ID_METER_TYPE must pass In against the IDs it
                            // returned.
                            if(meterType == null || item.Meter.ID_METER_TYPE.In(metertypeIdList))
                            {
                                // Device and location from the equipment row are attached as
                                // single-item lists, so CurrentDevice checks elsewhere see the
                                // installed device.
                                if(item.Device != null)
                                {
                                    item.Meter.CurrentDevices = new List<OpDevice>()
                                    {
                                        item.Device
                                    };
                                }
                                if (item.Location != null)
                                {
                                    item.Meter.CurrentLocations = new List<OpLocation>()
                                    {
                                        item.Location
                                    };
                                }
                                // Pending edits replace the loaded DataList only when an entry
                                // with the same IdMeter has a non-empty DataList.
                                if(meterDataToEdit != null && meterDataToEdit.Count > 0 && meterDataToEdit.Exists(q => q.IdMeter == item.Meter.IdMeter && q.DataList != null && q.DataList.Count > 0 ))
                                {
                                    item.Meter.DataList = meterDataToEdit.FirstOrDefault(q => q.IdMeter == item.Meter.IdMeter ).DataList;
                                }
                                
                                resultListMeter.Add(item.Meter);
                            }
                            
                        }
                            
                    }
                    if(resultListMeter != null && resultListMeter.Count > 0)
                    {
                        return resultListMeter;
                    }
                }
                return new List<OpMeter>();
            }
            catch (Exception e)
            {
                MobileLogger.Log(EventID.Core.Exception, e);
                return new List<OpMeter>();
            }
            finally
            {
                MobileLogger.Log(EventID.Core.ExitFunction);
            }
        }

        #endregion

        #region Access properties

        #endregion

    }
}
