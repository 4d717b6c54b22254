/*
 * Builds a page of editable fields for the data values on a reference object and hands the edited
 * object back through a save callback. The constructor reads its settings from the Intent and
 * copies the object's OpData or OpTaskData values into ElementDataList. It then works out which
 * data type ids to show and starts PrepareData on a background task. PrepareData resolves the data
 * types from a named group (or from the default ids), the required group and the format rules, and
 * AddElements builds an Entry, DatePicker or Switch for each value, keyed by (data type id,
 * index). Continue compares each control with its stored value, validates and merges the changes
 * into the object's DataList and invokes the save delegate; Cancel and the back button send a
 * move-back message instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Components.CORE;
using LORROTEC.Suite.UI.Business.Components.Custom;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EventID = LORROTEC.Suite.UI.Mobile.Common.Logger.EventID;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GenericDataTypeDefultForm : BasePage, Interfaces.IBasePage
    {
        /// <summary>
        /// The object being edited; the constructor requires it to implement IOpObject of OpData or
        /// OpTaskData, and changed values are merged back into its DataList before SaveData is
        /// called.
        /// </summary>
        private object ReferenceValue;
        private ReferenceType ReferenceType;
        /// <summary>
        /// Working list of the reference object's existing values, filled in the constructor;
        /// FindValue reads initial control values from it and BContinue_Clicked updates its
        /// matching items.
        /// </summary>
        private List<IOpData> ElementDataList;
        /// <summary>
        /// Data type ids shown when no group name to edit is given or that group yields nothing;
        /// the constructor merges in the ids of the existing values.
        /// </summary>
        private long[] DefaultIdDataType;
        /// <summary>
        /// Invoked by Continue with an Intent carrying the reference value and whether anything
        /// changed.
        /// </summary>
        private Utils.Delegates.Save SaveData;

        /// <summary>
        /// Name of the group whose data types are shown, and name of the group whose data types
        /// must not be left empty in an Entry.
        /// </summary>
        private string DataTypeGroupNameToEdit = String.Empty, DataTypeGroupNameRequired = String.Empty;
        /// <summary>
        /// Format rules for the displayed data types, loaded by PrepareData and passed to
        /// CheckDataTypeFormat for each changed value.
        /// </summary>
        private List<OpDataFormatGroupDetails> dataFormatGroupDetails;
        /// <summary>
        /// Maps (data type id, value index) to the input control for that value; for yes/no types
        /// the Switch itself is stored, not the layout around it. Its count also sets each new
        /// block's grid row.
        /// </summary>
        private Dictionary<Tuple<long, int>, object> listElementToDisplay;
        /// <summary>
        /// Data types to display, in the order built by SetDataTypeInGroup or sorted by id in
        /// SetDefaultDataType; Continue also looks up a type here for its format check.
        /// </summary>
        private List<OpDataType> DataTypeInGroup;
        /// <summary>
        /// Data types from the required group; stays null when no required group name is given, and
        /// then no Entry is treated as required.
        /// </summary>
        private List<OpDataType> RequiredDataTypeInGroup;
        /// <summary>
        /// Optional (reference type, reference id) pairs; for each pair, both group lookups are
        /// repeated scoped to that reference and the results appended.
        /// </summary>
        private Dictionary<ReferenceType, long> DataTypeGroupReferenceType;


        public GenericDataTypeDefultForm() : this(null)
        {
        }
        /// <summary>
        /// Reads every setting from the intent, then logs and throws when the reference value is
        /// missing or of an unsupported type, or when it has no values and no group name to edit is
        /// given. ElementDataList must be filled before DefaultIdDataType is merged, and both
        /// before PrepareData starts in the background.
        /// </summary>
        public GenericDataTypeDefultForm(Intent intent) : base(intent)
        {
            InitializeComponent();
            MobileLogger.Log(EventID.Core.IntentContent, MobileLogger.Params(Intent));
            listElementToDisplay = new Dictionary<Tuple<long, int>, object>();
            DataTypeInGroup = new List<OpDataType>();
            ElementDataList = new List<IOpData>();
            DefaultIdDataType = Intent.TryGetValue<long[]>(FieldName.GenericDataTypeDefaultForm_DefaultDataType);
            DataTypeGroupNameToEdit = Intent.TryGetValue<string>(FieldName.GenericDataTypeDefaultForm_DataTypeGroupNameToEdit);
            DataTypeGroupNameRequired = Intent.TryGetValue<string>(FieldName.GenericDataTypeDefaultForm_DataTypeGroupNameRequired);
            DataTypeGroupReferenceType = Intent.TryGetValue<Dictionary<ReferenceType, long>>(FieldName.GenericDataTypeDefaultForm_DataTypeGroupReferenceType);
            ReferenceType = Intent.TryGetValue<ReferenceType>(FieldName.GenericDataTypeDefaultForm_ReferenceType);
            SaveData = Intent.TryGetValue<Utils.Delegates.Save>(FieldName.GenericDataTypeDefaultForm_Save);
            ReferenceValue = Intent.TryGetValue<object>(FieldName.GenericDataTypeDefaultForm_ReferenceValue);

            if (ReferenceValue == null)
            {
                MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.ReferenceValueCanNotBeNull);
                throw new Exception("Reference value can not be null");
            }

            // Both supported IOpObject kinds are copied into one IOpData list, so the rest of the
            // page treats them alike.
            if (ReferenceValue is IOpObject<OpData>)
            {
                foreach (var item in (ReferenceValue as IOpObject<OpData>).DataList)
                {
                    ElementDataList.Add(item);
                }
            }
            else if (ReferenceValue is IOpObject<OpTaskData>)
            {
                foreach (var item in (ReferenceValue as IOpObject<OpTaskData>).DataList)
                {
                    ElementDataList.Add(item);
                }
            }
            else
            {
                MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.ReferenceValueCMustImplementIOpObject);
                throw new Exception("Reference value must implement IOpObject");
            }


            // An object with no values must come with a group name to edit; default ids passed in
            // the intent do not satisfy this check.
            if (ElementDataList == null || ElementDataList.Count == 0)
            {
                if (string.IsNullOrEmpty(DataTypeGroupNameToEdit))
                {
                    MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.DataTypeGroupAndDefaultDataTypeError);
                    throw new Exception("Data type group name and default data type were not given");
                }
            }

            // With no ids in the intent, the ids of the existing values are used as they are,
            // repeats included. Otherwise the two sets are joined without duplicates: existing
            // types 10 and 12 plus intent ids 12 and 15 give 10, 12, 15.
            if (ElementDataList != null && DefaultIdDataType == null)
            {
                DefaultIdDataType = ElementDataList.Select(q => q.IdDataType).ToArray();
            }
            else if (ElementDataList != null && DefaultIdDataType != null)
            {
                var list = new List<long>();
                list.AddRange(ElementDataList.Select(q => q.IdDataType).ToArray());
                list.AddRange(DefaultIdDataType);
                DefaultIdDataType = list.Distinct().ToArray();
            }

            // Loading runs off the UI thread and controls are added later through
            // BeginInvokeOnMainThread; if Continue is pressed before any control is registered,
            // BContinue_Clicked returns without doing anything.
            Task.Run(() =>
            {
                PrepareData();
            });

            bContinue.Clicked += BContinue_Clicked;
            bCancel.Clicked += BCancel_Clicked;
        }

        /// <summary>
        /// No extra bottom buttons are supplied; the page has its own Continue and Cancel buttons.
        /// </summary>
        public BottomButton[] GetBottomButtonList()
        {
            return null;
        }

        /// <summary>
        /// Sets the page background from the image passed in the intent under LoadBackground.
        /// </summary>
        public void LoadPageResources()
        {
            MobileLogger.Log(EventID.Core.EnterFunction);
            PageBackGroud.Source = (ImageSource)Intent.TryGetValue(FieldName.LoadBackground);
            MobileLogger.Log(EventID.Core.ExitFunction);
        }

        /// <summary>
        /// Returns a handler that ignores every message.
        /// </summary>
        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            return new Action<IMessagingCenter, object[]>((sender, args) =>
            {
            });
        }

        /// <summary>
        /// Asks the main app, through a ListPage message, to move back an additional step; SaveData
        /// is not called, so nothing on the reference value is merged.
        /// </summary>
        private void BCancel_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            var intent = new Intent();
            intent.AddValue(FieldName.MoveAdditionalStep, true);
            intent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.ListPage, intent, "MainApp");
            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
        }

        /// <summary>
        /// Sends the same message as Cancel; returning true stops the default back navigation,
        /// leaving it to the main app.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            MobileLogger.Log(EventID.Forms.Installation.EnterFunction);
            var intent = new Intent();
            intent.AddValue(FieldName.MoveAdditionalStep, true);
            intent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.ListPage, intent, "MainApp");
            MobileLogger.Log(EventID.Forms.Installation.ExitFunction);
            return true;
        }

        /// <summary>
        /// For each registered control, works out whether its value differs from the stored one,
        /// validates each change and builds a New or Modified data item. An empty required Entry or
        /// a failed format check shows an alert and returns before anything is merged into the
        /// reference object or saved.
        /// </summary>
        private void BContinue_Clicked(object sender, EventArgs e)
        {
            if (listElementToDisplay == null || listElementToDisplay.Count == 0)
            {
                return;
            }

            var DataToSave = new List<IOpData>();

            foreach (var data in listElementToDisplay.Keys)
            {
                var idDataType = data.Item1;
                object newValue = null;
                // Entry text is compared with the first stored value of the type converted to
                // string; the required check below runs whether or not the text changed.
                if (listElementToDisplay[data] is Entry)
                {
                    var entryValue = (listElementToDisplay[data] as Entry).Text;
                    var valueHistory = FindValue<string>(idDataType);
                    if (entryValue != valueHistory)
                    {
                        newValue = entryValue;
                    }

                    // Only Entry fields are checked for being required, since a switch or date
                    // picker always holds a value.
                    if (string.IsNullOrEmpty(entryValue) && RequiredDataTypeInGroup != null && RequiredDataTypeInGroup.Exists(q => q.IdDataType == idDataType))
                    {
                        MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.ValueIsEmpty, new object[] { idDataType });
                        DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("ValueRequired"), TranslateExtension.ResourceManager.GetString("OK"));
                        return;
                    }
                }

                if (listElementToDisplay[data] is Switch)
                {
                    var switchValue = (listElementToDisplay[data] as Switch).IsToggled;
                    var valueHistory = FindValue<bool?>(idDataType);
                    // With no stored value the switch counts as changed even when off, so its
                    // state is saved as 1 or 0; a stored numeric 1 or 0 converts to true or false
                    // for the comparison.
                    if (valueHistory == null || switchValue != valueHistory.Value)
                    {
                        newValue = switchValue ? 1 : 0;
                    }
                }

                if (listElementToDisplay[data] is DatePicker)
                {
                    var dateValue = (listElementToDisplay[data] as DatePicker).Date;
                    // Only the date part of the stored value is compared, so a stored time of day
                    // alone never counts as a change.
                    var valueHistory = FindValue<DateTime?>(idDataType);
                    // As for a switch, with no earlier value the date shown counts as a change.
                    if (valueHistory == null || dateValue != valueHistory.Value.Date)
                    {
                        newValue = dateValue;
                    }
                }

                // newValue stays null for an unchanged control, so only changed values are
                // validated and saved.
                if (newValue != null)
                {
                    var errorMsg = string.Empty;
                    // The check uses this type's entry from DataTypeInGroup and the rules loaded
                    // by PrepareData; its error message is what the alert shows.
                    if (!DataFormatGroupComponent.CheckDataTypeFormat(dataFormatGroupDetails, DataTypeInGroup.First(q => q.IdDataType == idDataType), newValue, out errorMsg))
                    {
                        MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.WrongValue, new object[] { idDataType, errorMsg });
                        DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), errorMsg, TranslateExtension.ResourceManager.GetString("OK"));
                        return;
                    }

                    // A new item is built only when no stored value of this data type exists at
                    // all; otherwise an existing one is updated.
                    var needCreateNewData = false;
                    if (ElementDataList == null || ElementDataList.Count == 0)
                    {
                        needCreateNewData = true;
                    }
                    else if (!ElementDataList.Exists(q => q.IdDataType == idDataType))
                    {
                        needCreateNewData = true;
                    }

                    IOpData DataToChange = null;


                    if (!needCreateNewData)
                    {
                        // The value is matched by both data type and index, so each control writes
                        // to its own indexed value. If no value has that index, e.g. a single
                        // value shown at index 0, the type's first value is used.
                        DataToChange = ElementDataList.FirstOrDefault(q => q.IdDataType == idDataType && q.Index == data.Item2) ?? ElementDataList.First(q => q.IdDataType == idDataType);
                        DataToChange.Value = newValue;
                        // A negative IdData is looked up in the mobile data mapping, and a found
                        // mapping replaces it; without one the negative id is kept and the state
                        // below becomes Modified.
                        if (DataToChange.IdData < 0)
                        {
                            var idData = 0L;
                            if (MappingComponent.CheckIfMappingExsists(UserSession.MobileDataProvider, DataToChange.IdData, ReferenceType.GA_MOBILE_DATA, out idData))
                            {
                                DataToChange.IdData = idData;
                            }
                        }
                        // IdData 0 marks a value never stored, so it becomes New; any other id,
                        // including an unmapped negative one, gives Modified.
                        if (DataToChange.IdData == 0)
                        {
                            DataToChange.OpState = OpChangeState.New;
                        }
                        else
                        {
                            DataToChange.OpState = OpChangeState.Modified;
                        }
                        DataToSave.Add(DataToChange);
                    }
                    else
                    {
                        // This data type has no value on the record yet, so a new enabled OpData,
                        // or an OpTaskData for task-data records, is created at the control's
                        // index with IdData 0.
                        DataToChange = new OpData()
                        {
                            IdData = 0,
                            IdDataType = idDataType,
                            Index = data.Item2,
                            Status = (int)OpStatus.Enabled,
                            Value = newValue,
                            OpState = OpChangeState.New,
                        };
                        // For task-data records the OpData built above is replaced by an
                        // OpTaskData with the same id, type, index, value and state; Status is not
                        // set on it.
                        if (ReferenceValue is IOpObject<OpTaskData>)
                        {
                            IOpData taskData = new OpTaskData();
                            taskData.IdData = 0;
                            taskData.IdDataType = idDataType;
                            taskData.Index = data.Item2;
                            taskData.Value = newValue;
                            taskData.OpState = OpChangeState.New;
                            DataToChange = taskData;
                        }

                        DataToSave.Add(DataToChange);
                    }


                    MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.ForDataTypeEnterValue, MobileLogger.Params(idDataType, newValue, DataToChange.IdData, DataToChange.Index));
                }
            }


            // Each changed item replaces any item in the reference object's DataList with the same
            // IdData, data type and index, then is appended, so the list holds one item per such
            // key for every saved value.
            if (ReferenceValue is IOpObject<OpData> && DataToSave != null)
            {
                var reVa = (ReferenceValue as IOpObject<OpData>);
                foreach (var data in DataToSave)
                {
                    if ((reVa.DataList as List<OpData>).Exists(q => q.IdData == data.IdData && q.IdDataType == data.IdDataType && q.Index == data.Index))
                    {
                        (reVa.DataList as List<OpData>).RemoveAll(q => q.IdData == data.IdData && q.IdDataType == data.IdDataType && q.Index == data.Index);
                    }
                    (reVa.DataList as List<OpData>).Add(data as OpData);
                }
            }
            else if (ReferenceValue is IOpObject<OpTaskData> && DataToSave != null)
            {
                var reVa = (ReferenceValue as IOpObject<OpTaskData>);
                foreach (var data in DataToSave)
                {
                    if ((reVa.DataList as List<OpTaskData>).Exists(q => q.IdData == data.IdData && q.IdDataType == data.IdDataType && q.Index == data.Index))
                    {
                        (reVa.DataList as List<OpTaskData>).RemoveAll(q => q.IdData == data.IdData && q.IdDataType == data.IdDataType && q.Index == data.Index);
                    }
                    (reVa.DataList as List<OpTaskData>).Add(data as OpTaskData);
                }
            }

            // The reference value is always handed back; SaveDataToDB is true only when at least
            // one value changed, and nothing is invoked when SaveData is null.
            var intent = new Intent();
            intent.AddValue(FieldName.GenericDataTypeDefaultForm_ReferenceValue, ReferenceValue);
            intent.AddValue(FieldName.GenericDataTypeDefaultForm_SaveDataToDB, DataToSave != null && DataToSave.Count > 0);
            SaveData?.Invoke(intent);
        }

        /// <summary>
        /// Loads the data types for the default ids from the mobile data provider and sorts them by
        /// id. With no default ids it returns at once, leaving DataTypeInGroup as the empty list
        /// from the constructor.
        /// </summary>
        private void SetDefaultDataType()
        {
            MobileLogger.Log(EventID.Core.EnterFunction);
            if (DefaultIdDataType == null || DefaultIdDataType.Length == 0)
            {
                return;
            }

            DataTypeInGroup = UserSession.MobileDataProvider.GetDataTypeFilter(true, true, DefaultIdDataType);
            if (DataTypeInGroup != null)
            {
                DataTypeInGroup = DataTypeInGroup.OrderBy(q => q.IdDataType).ToList();
            }
            MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.DefaultDataType, new object[] { DataTypeInGroup == null ? "<null>" : string.Join(",", DataTypeInGroup.Select(q => q.IdDataType).ToArray()) });

            MobileLogger.Log(EventID.Core.ExitFunction);
        }

        /// <summary>
        /// Appends a group's data types to inGroup, mandatory ones first in their Index order, then
        /// the rest in their given order, skipping ids already present. Entries A (mandatory, index
        /// 2), B (optional) and C (mandatory, index 1) give C, A, B. Returns false only for a null
        /// or empty group, and then inGroup is left untouched, even if null.
        /// </summary>
        private bool SetDataTypeInGroup(ref List<OpDataType> inGroup, List<OpDataTypeInGroup> dataTypeInGroups)
        {
            MobileLogger.Log(EventID.Core.EnterFunction);
            if (dataTypeInGroups == null || dataTypeInGroups.Count == 0)
            {
                return false;
            }

            if (inGroup == null)
            {
                inGroup = new List<OpDataType>();
            }

            foreach (var dataType in dataTypeInGroups.Where(q => q.Mandatory).OrderBy(q => q.Index).Concat(dataTypeInGroups.Where(q => !q.Mandatory)))
            {
                if (!inGroup.Exists(q => q.IdDataType == dataType.IdDataType))
                {
                    inGroup.Add(dataType.DataType);
                }
            }

            MobileLogger.Log(EventID.Core.ExitFunction);
            return true;
        }

        /// <summary>
        /// Builds the display list, then the required list, then the format rules, then the
        /// controls. Any exception is logged and swallowed, leaving the page with whatever controls
        /// were already added.
        /// </summary>
        private void PrepareData()
        {
            MobileLogger.Log(EventID.Core.EnterFunction);
            try
            {
                if (string.IsNullOrEmpty(DataTypeGroupNameToEdit))
                {
                    SetDefaultDataType();
                }
                else
                {
                    MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.FindDataTypeInGroup, new object[] { DataTypeGroupNameToEdit });

                    // The unscoped group lookup falls back to the default ids only when it yields
                    // nothing; the reference-scoped lookups below are appended in either case.
                    if (!SetDataTypeInGroup(ref DataTypeInGroup,
                                  DataTypeGroupComponent.GetDataTypeInGroup(UserSession.MobileDataProvider, DataTypeGroupNameToEdit)))
                    {
                        SetDefaultDataType();
                    }
                    if (DataTypeGroupReferenceType != null && DataTypeGroupReferenceType.Count > 0)
                    {
                        foreach (var rt in DataTypeGroupReferenceType.Keys)
                        {
                            MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.FindDataTypeInGroupAndReference, new object[] { DataTypeGroupNameToEdit, rt.ToString("G"), DataTypeGroupReferenceType[rt] });
                            SetDataTypeInGroup(ref DataTypeInGroup,
                                               DataTypeGroupComponent.GetDataTypeInGroup(UserSession.MobileDataProvider, DataTypeGroupNameToEdit, (int)rt, DataTypeGroupReferenceType[rt]));
                        }
                    }
                }
                MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.FoundDataType,
                                  new object[] { DataTypeInGroup == null ? "<null>" : string.Join(",", DataTypeInGroup.Select(q => q.ToString()).ToArray()) });
                // Required types use the same two-step lookup, unscoped then per reference pair,
                // but with no fallback to default ids.
                if (!string.IsNullOrEmpty(DataTypeGroupNameRequired))
                {
                    MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.FindDataTypeInGroup, new object[] { DataTypeGroupNameRequired });
                    SetDataTypeInGroup(ref RequiredDataTypeInGroup,
                                  DataTypeGroupComponent.GetDataTypeInGroup(UserSession.MobileDataProvider, DataTypeGroupNameRequired));
                    if (DataTypeGroupReferenceType != null && DataTypeGroupReferenceType.Count > 0)
                    {
                        foreach (var rt in DataTypeGroupReferenceType.Keys)
                        {
                            MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.FindDataTypeInGroupAndReference, new object[] { DataTypeGroupNameRequired, rt.ToString("G"), DataTypeGroupReferenceType[rt] });
                            SetDataTypeInGroup(ref RequiredDataTypeInGroup,
                                               DataTypeGroupComponent.GetDataTypeInGroup(UserSession.MobileDataProvider, DataTypeGroupNameRequired, (int)rt, DataTypeGroupReferenceType[rt]));
                        }
                    }
                }
                MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.FoundRequiredDataType,
                                  new object[] { RequiredDataTypeInGroup == null ? "<null>" : string.Join(",", RequiredDataTypeInGroup.Select(q => q.ToString()).ToArray()) });
                // Format rules are loaded only for the displayed ids; with no display list an
                // empty rule list is used.
                if (DataTypeInGroup != null)
                {
                    dataFormatGroupDetails = UserSession.MobileDataProvider.GetDataFormatGroupDetailsFilter(true, true, null, DataTypeInGroup.Select(q => q.IdDataType).ToArray());
                    MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.FoundDataFormatGroupDetails,
                                      new object[] { dataFormatGroupDetails == null ? "<null>" : string.Join(",", dataFormatGroupDetails.Select(q => q.ToString()).ToArray()) });
                }
                else
                {
                    dataFormatGroupDetails = new List<OpDataFormatGroupDetails>();
                }

                AddElements(DataTypeInGroup);
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Core.Exception, ex);
            }
            finally
            {
                MobileLogger.Log(EventID.Core.ExitFunction);
            }
        }

        /// <summary>
        /// Returns the first stored value of the data type, whatever its index, converted to T. It
        /// returns default(T) when there are no values, none of that type, a null value, or the
        /// conversion throws. Nullable T is unwrapped for Convert.ChangeType, so
        /// FindValue&lt;DateTime?&gt; gives null when absent rather than DateTime.MinValue.
        /// </summary>
        private T FindValue<T>(long idDataType)
        {
            try
            {
                if (ElementDataList == null || ElementDataList.Count == 0)
                {
                    return default(T);
                }

                if (!ElementDataList.Exists(q => q.IdDataType == idDataType))
                {
                    return default(T);
                }

                var item = ElementDataList.First(q => q.IdDataType == idDataType);
                if (item == null || item.Value == null)
                {
                    return default(T);
                }

                var t = typeof(T);

                // Is it a nullable type?
                if (t.IsGenericType && t.GetGenericTypeDefinition().Equals
                    (typeof(Nullable<>)))
                {
                    t = Nullable.GetUnderlyingType(t);
                }

                // A stored "5" read as int gives 5; a value that cannot be converted throws and is
                // caught below, returning default(T).
                return (T)Convert.ChangeType(item.Value, t);
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Core.Exception, ex);
                return default(T);
            }
        }

        ///<summary>
        /// clear and add new controls to scrollview
        ///</summary>
        public void AddElements(List<OpDataType> dataTypesToDispley)
        {
            // Skips any data type that already has a registered control, so repeated calls add
            // only new types. Each remaining type gets one control per stored value of that type,
            // and at least one.
            MobileLogger.Log(EventID.Core.EnterFunction);
            if (dataTypesToDispley != null && dataTypesToDispley.Count > 0)
            {
                foreach (var item in dataTypesToDispley)
                {
                    if (listElementToDisplay.Keys.Count(q => q.Item1 == item.IdDataType) <= 0)
                    {
                        // Three stored values of type 20 give three controls; no stored value
                        // gives one.
                        var count = ElementDataList?.Count(q => q.IdDataType == item.IdDataType);
                        if (count == null || count == 0)
                        {
                            count = 1;
                        }
                        for (int i = 0; i < count; i++)
                        {
                            var stackLayout = new StackLayout();
                            var indexNum = 0;
                            var indexFindNum = ElementDataList?.FindAll(q => q.IdDataType == item.IdDataType);
                            // Stored indexes are used only when a type has two or more values; a
                            // single or missing value is shown at index 0, which BContinue_Clicked
                            // maps back to the type's first value. Stored indexes 0, 1 and 2 give
                            // keys (20,0), (20,1) and (20,2).
                            if (indexFindNum != null && indexFindNum.Count > 1)
                            {
                                indexNum = indexFindNum[i].Index;
                            }
                            var data = new Tuple<long, int>(item.IdDataType, indexNum);

                            if (listElementToDisplay != null && !listElementToDisplay.Keys.Contains(data))
                            {
                                View viewToAdd = null;
                                String typeDisplayed = String.Empty;
                                string fieldName = String.Empty;
                                // The label prefers the description and falls back to the name; a
                                // type with neither gets no control.
                                if ((item.Descr == null || string.IsNullOrEmpty(item.Descr.Description)) && !string.IsNullOrEmpty(item.Name))
                                {
                                    fieldName = item.Name;
                                }
                                else if ((item.Descr != null && !string.IsNullOrEmpty(item.Descr.Description)))
                                {
                                    fieldName = item.Descr.Description;
                                }
                                else
                                {
                                    continue;
                                }
                                // A type named Voltage with unit V at index 2 reads "Voltage (2)
                                // [V]"; the unit is added only when IdUnit is 5 or more and the
                                // unit has a name.
                                if (indexNum > 0)
                                {
                                    fieldName += $" ({indexNum})";
                                }
                                if (item.Unit != null && item.Unit.IdUnit >= 5 && !string.IsNullOrEmpty(item.Unit.Name))
                                {
                                    fieldName += $" [{item.Unit.Name}]";
                                }
                                Label label = GetLabel(fieldName);

                                // Only number, date and yes/no classes get a control; any other
                                // class leaves viewToAdd null and is skipped below. Numbers and
                                // dates put a label above the control, while yes/no sets label and
                                // switch side by side.
                                switch (item.IdDataTypeClass)
                                {
                                    case (int)OpDataTypeClass.Number:
                                    case (int)OpDataTypeClass.Number_keypredefined:
                                    case (int)OpDataTypeClass.Number_predefined:
                                    case (int)OpDataTypeClass.Number_fixed:
                                        stackLayout.Children.Add(GetLabel(fieldName));
                                        var entry = GetEntry(item, fieldName);
                                        entry.Margin = new Thickness(0, 0, 0, 10);
                                        viewToAdd = entry;
                                        typeDisplayed = "Entry";

                                        listElementToDisplay.Add(data, viewToAdd);
                                        break;
                                    case (int)OpDataTypeClass.Date:
                                        stackLayout.Children.Add(GetLabel(fieldName));
                                        var datePicker = GetDatePicker(item);
                                        datePicker.Margin = new Thickness(0, 0, 0, 10);
                                        viewToAdd = datePicker;
                                        typeDisplayed = "DataPicker";

                                        listElementToDisplay.Add(data, viewToAdd);
                                        break;
                                    case (int)OpDataTypeClass.YesNo:
                                        var switch1 = GetSwitch(item);
                                        switch1.HorizontalOptions = LayoutOptions.Start;
                                        label.HorizontalOptions = LayoutOptions.Start;
                                        label.Margin = new Thickness(0, 0, 10, 0);
                                        label.VerticalOptions = LayoutOptions.CenterAndExpand;
                                        var stackSwitch = new StackLayout() { Orientation = StackOrientation.Horizontal };
                                        stackSwitch.HorizontalOptions = LayoutOptions.FillAndExpand;

                                        stackSwitch.Margin = new Thickness(0, 0, 0, 10);
                                        stackSwitch.Children.Add(label);
                                        stackSwitch.Children.Add(switch1);
                                        viewToAdd = stackSwitch;
                                        typeDisplayed = "Switch";
                                        listElementToDisplay.Add(data, switch1);
                                        break;
                                }
                                if (viewToAdd == null)
                                {
                                    continue;
                                }
                                MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.AddNewElement, new object[] { fieldName, typeDisplayed.ToUpper() });
                                stackLayout.Children.Add(viewToAdd);


                                // The page's view tree is changed on the main thread, because this
                                // method runs on the background task started by the constructor.
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    AddToGrid(stackLayout, item.IdDataType);
                                });
                            }
                        }
                    }
                }
            }
            MobileLogger.Log(EventID.Core.ExitFunction);
        }

        /// <summary>
        /// Small white label that fills the row width.
        /// </summary>
        private Label GetLabel(string text)
        {
            Label label = new Label
            {
                Text = text,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
            };
            label.VerticalOptions = LayoutOptions.Fill;
            label.HorizontalOptions = LayoutOptions.FillAndExpand;
            label.TextColor = Color.White;
            return label;
        }

        /// <summary>
        /// Entry prefilled with the type's first stored value as text, with the field name as
        /// placeholder; on Android it gets a white background.
        /// </summary>
        private Entry GetEntry(OpDataType dataType, string placeholder)
        {
            Entry entry = new Entry()
            {
                Text = FindValue<string>(dataType?.IdDataType ?? 0),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry)),
                PlaceholderColor = Color.LightGray,
                Placeholder = placeholder,
                TextColor = Color.Black,

            };
            entry.VerticalOptions = LayoutOptions.Fill;
            entry.HorizontalOptions = LayoutOptions.FillAndExpand;
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    entry.BackgroundColor = Color.White;
                    break;
            }
            // Number, Number_keypredefined and Number_predefined get a numeric keyboard;
            // Number_fixed keeps the default one.
            if (dataType.IdDataTypeClass == (long)OpDataTypeClass.Number || dataType.IdDataTypeClass == (long)OpDataTypeClass.Number_keypredefined
                || dataType.IdDataTypeClass == (long)OpDataTypeClass.Number_predefined)
            {
                entry.Keyboard = Keyboard.Numeric;
            }
            return entry;
        }

        private DatePicker GetDatePicker(OpDataType dataType)
        {
            DatePicker datePicker = new DatePicker();
            // A stored date is shown; without one the picker keeps today.
            var startDate = FindValue<DateTime?>(dataType?.IdDataType ?? 0);
            if (startDate != null)
            {
                datePicker.Date = startDate.Value;
            }
            datePicker.VerticalOptions = LayoutOptions.FillAndExpand;
            datePicker.HorizontalOptions = LayoutOptions.FillAndExpand;
            return datePicker;
        }


        /// <summary>
        /// The switch starts on only when the first stored value converts to int 1; a missing or
        /// unconvertible value reads as 0 and leaves it off.
        /// </summary>
        private Switch GetSwitch(OpDataType dataType)
        {
            var startSwitch = FindValue<int>(dataType?.IdDataType ?? 0);
            Switch switchData = new Switch();
            switchData.VerticalOptions = LayoutOptions.FillAndExpand;
            switchData.HorizontalOptions = LayoutOptions.StartAndExpand;
            switchData.IsToggled = startSwitch == 1 ? true : false;

            return switchData;
        }

        /// <summary>
        /// Places the block in column 0 at a row derived from the number of controls registered
        /// when this runs on the main thread, and adds it to the scroll view's container.
        /// </summary>
        private void AddToGrid(View viewToAdd, long IdDataType)
        {
            MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.AddToGrid, MobileLogger.Params(IdDataType));

            Grid.SetColumn(viewToAdd, 0);
            Grid.SetRow(viewToAdd, listElementToDisplay.Count() - 1);
            viewToAdd.MinimumHeightRequest = 1;
            scrolViewContiner.Children.Add(viewToAdd);
        }
    }
}
