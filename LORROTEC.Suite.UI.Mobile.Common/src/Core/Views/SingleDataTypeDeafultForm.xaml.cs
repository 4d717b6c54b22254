/*
 * Shows a page that asks for one value of a single data type, with its texts, images, data type id
 * and default value read from the page's Intent. LoadPageResources fills the controls, wires the
 * handlers, and starts PrepareData, which loads the data type and its format rules on a worker
 * thread. Typing is then filtered by data type class. Continue validates the text and passes a
 * result Intent holding a new OpData, the task and the meter serial number to the Save delegate
 * taken from the Intent. Cancel and the hardware back button both ask "MainApp" to move back
 * instead of navigating themselves.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Core.Views
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Linq;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
    using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
    using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;

    using LORROTEC.Suite.UI.Business.Objects;
    using LORROTEC.Suite.UI.Business.Objects.CORE;
    using LORROTEC.Suite.UI.Business.Components.CORE;
    using LORROTEC.Suite.UI.Mobile.Common.Logger;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleDataTypeDeafultForm : BasePage, IBasePage
    {
        #region Private Fields

        /// <summary>
        /// Supplied by the opener through the Intent and invoked by Continue with the result
        /// Intent; when it is null, Continue only validates.
        /// </summary>
        private LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Delegates.Save SaveData;

        /// <summary>
        /// Data type id from the Intent; used by PrepareData for both provider queries and stored
        /// as ID_DATA_TYPE in the saved OpData.
        /// </summary>
        private long idDataType;
        /// <summary>
        /// Written by the worker thread in PrepareData and read on the UI thread by Continue and
        /// the text filter.
        /// </summary>
        private List<OpDataFormatGroupDetails> dataFormatGroupDetails;
        private OpDataType opDataType;
        private string DefaultValue;
        
        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleDataTypeDeafultForm"/> class.
        /// </summary>
        /// <param name="intent">intent.</param>
        public SingleDataTypeDeafultForm(Intent intent) : base(intent)
        {
            InitializeComponent();

            Logger.MobileLogger.Log(EventID.Forms.Login.IntentContent, MobileLogger.Params(Intent));
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Null means this page adds no bottom buttons.
        /// </summary>
        public BottomButton[] GetBottomButtonList() => null;

        public void LoadPageResources()
        {
            NavigationBar.Title = Intent.TryGetValue<string>(FieldName.SingleDataTypeDeafultForm_NavigationBar);
            eEntry.Placeholder = Intent.TryGetValue<string>(FieldName.SingleDataTypeDeafultForm_EntryPlaceholder);
            lGenericHeader.Text = Intent.TryGetValue<string>(FieldName.SingleDataTypeDeafultForm_Header);
            PageBackground.Source = Intent.TryGetValue<ImageSource>(FieldName.LoadBackground);
            iGenericImage.Source = Intent.TryGetValue<ImageSource>(FieldName.SingleDataTypeDeafultForm_Photo);
            // idDataType and DefaultValue must be assigned before the Task.Run below, because
            // PrepareData reads both.
            idDataType = Intent.TryGetValue<long>(FieldName.SingleDataTypeDeafultForm_DataType);
            DefaultValue = Intent.TryGetValue<string>(FieldName.SIngleDataTypeDefaultForm_DefaultValue);

            bContinue.Clicked += BContinue_Clicked;
            bCancel.Clicked += BCancel_Clicked;
            eEntry.TextChanged += eEntry_TextChanged;

            // PrepareData runs on a worker thread, so opDataType and dataFormatGroupDetails stay
            // null until it finishes; until then typing is not filtered and Continue skips the
            // format check. It passes the keyboard and the default text to the main thread.
            Task.Run(() => { PrepareData(); });


            SaveData = Intent.TryGetValue<LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Delegates.Save>(FieldName.SingleDataTypeDeafultForm_SaveData);
        }
        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Gets the on message received.
        /// </summary>
        /// <returns></returns>
        public new Action<IMessagingCenter, object[]> OnMessageReceived() => new Action<IMessagingCenter, object[]>((sender, args) =>
        {
        });
        #endregion Internal Methods

        #region Private Methods

        private void BContinue_Clicked(object sender, EventArgs e)
        {
            Logger.MobileLogger.Log(EventID.Core.EnterFunction);
            string errorMessage = string.Empty;

            // Blank or whitespace-only text is rejected with a translated alert, and nothing is
            // saved.
            if(string.IsNullOrEmpty(eEntry.Text) || string.IsNullOrEmpty(eEntry.Text.Trim()))
            {
                Logger.MobileLogger.Log(EventID.Core.GenericDataTypeDefultForm.ValueIsEmpty, idDataType);
                this.DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("ValueRequired"), TranslateExtension.ResourceManager.GetString("OK"));
                return;
            }


            // errorMessage is filled by CheckDataTypeFormat and shown as the alert text when the
            // value breaks the format rules for this data type.
            if(opDataType != null && !DataFormatGroupComponent.CheckDataTypeFormat(dataFormatGroupDetails, opDataType, eEntry.Text, out errorMessage))
            {
                Logger.MobileLogger.Log(EventID.Core.SingleDataTypeDefultForm.WrongValue, idDataType, errorMessage);
                this.DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), errorMessage, TranslateExtension.ResourceManager.GetString("OK"));
                Logger.MobileLogger.Log(EventID.Core.ExitFunction);
                return;
            }

            // The value is stored untrimmed, so " 42 " is saved with its spaces; ID_DATA and
            // INDEX_NBR are 0 and OpState is New, marking a record not yet stored.
            OpData data = new OpData()
            {
                ID_DATA = 0,
                ID_DATA_TYPE = idDataType,
                INDEX_NBR = 0,
                STATUS = 1,
                VALUE = eEntry.Text,
                OpState = OpChangeState.New
            };

            // A fresh Intent carries only the result, while the page's own Intent supplies the
            // task and meter.
            Intent intent = new Intent();
            OpTask task = Intent.TryGetValue<OpTask>(FieldName.OpTask);
            OpMeter meter = Intent.TryGetValue<OpMeter>(FieldName.OpMeter);

            intent.AddValue(FieldName.SingleDataTypeDeafultForm_EntryValue, data);
            intent.AddValue(FieldName.OpTask, task);
            // Only the meter's serial number is passed on, so a meter is required here; a null
            // meter would throw when its serial number is read.
            intent.AddValue(FieldName.OpMeter, meter.MeterSerialNbr);
            Logger.MobileLogger.Log(EventID.Core.SingleDataTypeDefultForm.AddValueInIntent, data, task, meter.MeterSerialNbr);

            if (SaveData != null)
                SaveData(intent);
            Logger.MobileLogger.Log(EventID.Core.ExitFunction);
        }

        /// <summary>
        /// Same move-back request as OnBackButtonPressed: a MoveBack flag sent from the TakePhoto
        /// source to "MainApp", which does the navigation.
        /// </summary>
        private void BCancel_Clicked(object sender, EventArgs e)
        {
            Logger.MobileLogger.Log(EventID.Core.EnterFunction);
            Intent intent = new Intent();

            intent.AddValue(FieldName.MoveBack, true);

            SendMessage(MessageSource.TakePhoto, intent, "MainApp");
            Logger.MobileLogger.Log(EventID.Core.ExitFunction);
        }

        /// <summary>
        /// Reverts any edit that breaks the data type class. Example for Integer: old "12", new
        /// "12a", int.TryParse fails, and the text is set back to "12". That assignment raises
        /// TextChanged again with "12", which parses, so the revert does not repeat.
        /// </summary>
        private void eEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty or blank text is let through so the user can clear the entry.
            if (string.IsNullOrEmpty(e.NewTextValue?.Trim()))
            {
                return;
            }

            // Before PrepareData has loaded the data type, every edit is accepted.
            if(opDataType == null)
            {
                return;
            }

            switch (opDataType.IdDataTypeClass)
            {
                default:
                    {
                        return;
                    }
                case (int)OpDataTypeClass.Enum.Integer:
                    {

                        if (!int.TryParse(e.NewTextValue, out _))
                            eEntry.Text = e.OldTextValue;
                        break;
                    }
                case (int)OpDataTypeClass.Enum.Real:
                    {
                        // double.TryParse uses the current culture, so the accepted decimal
                        // separator follows the device settings.
                        if (!double.TryParse(e.NewTextValue, out _))
                            eEntry.Text = e.OldTextValue;
                        break;
                    }
                // Text accepts any edit.
                case (int)OpDataTypeClass.Enum.Text:
                    {
                        break;
                    }
            }
        }
        #endregion Private Methods

        #region Protected Methods

        /// <summary>
        /// Raises the back button pressed event.
        /// </summary>
        /// <returns>
        /// Always true, the navigation back is handled by the application.
        /// </returns>
        protected override bool OnBackButtonPressed()
        {
            Logger.MobileLogger.Log(EventID.Core.EnterFunction);
            Intent intent = new Intent();

            intent.AddValue(FieldName.MoveBack, true);

            SendMessage(MessageSource.TakePhoto, intent, "MainApp");
            Logger.MobileLogger.Log(EventID.Core.ExitFunction);
            // Returning true stops the platform's default back navigation; the message above lets
            // the application move back instead.
            return true;
        }
        #endregion Protected Methods

        /// <summary>
        /// Queries the format group details for this one data type id, then the data type itself.
        /// If the data type is missing, the throw ends the worker before any UI change, so the
        /// keyboard and default value stay unset and opDataType stays null.
        /// </summary>
        private void PrepareData()
        {
            Logger.MobileLogger.Log(EventID.Core.EnterFunction);
            dataFormatGroupDetails = UserSession.MobileDataProvider.GetDataFormatGroupDetailsFilter(true, true, null, new long[] { idDataType });
            Logger.MobileLogger.Log(EventID.Core.SingleDataTypeDefultForm.FoundDataFormatGroupDetails, dataFormatGroupDetails == null ? "<null>" : string.Join(",", dataFormatGroupDetails.Select(q => q.ToString())));
            opDataType = UserSession.MobileDataProvider.GetDataType(idDataType);
            Logger.MobileLogger.Log(EventID.Core.SingleDataTypeDefultForm.OpDataTypeFromProvider, opDataType);

            if (opDataType == null)
            {
                Logger.MobileLogger.Log(EventID.Core.SingleDataTypeDefultForm.DataTypeNotExist);
                throw new Exception("DataType not exsit");
            }
            // Controls may only be changed on the main thread, and this method runs on a worker.
            Device.BeginInvokeOnMainThread(() =>
            {
            switch (opDataType.IdDataTypeClass)
            {
                case (int)OpDataTypeClass.Enum.Text:
                    eEntry.Keyboard = Keyboard.Text;
                    break;
                // Integer and Real both get the numeric keyboard; other classes keep the keyboard
                // they already have.
                case (int)OpDataTypeClass.Enum.Integer:
                    eEntry.Keyboard = Keyboard.Numeric;
                    break;
                case (int)OpDataTypeClass.Enum.Real:
                    eEntry.Keyboard = Keyboard.Numeric;
                    break;
                default:
                    break;
            }

            if(!string.IsNullOrEmpty(DefaultValue))
            {
                // Setting Text raises TextChanged, so the default value goes through the same
                // class filter; opDataType is already set by then.
                eEntry.Text = DefaultValue;
            }
            });
            // Logged once the UI block is queued, which may be before that block has run.
            Logger.MobileLogger.Log(EventID.Core.ExitFunction);
        }
    }
}
