/*
 * Shows a page where the user scans a barcode with the camera or types a serial number, then
 * reports the result to the "MainApp" message target. The constructor reads the reference type,
 * optional filters, header and description from the intent, and it wires up the image tap and the
 * two buttons. Tap_Image only fills the entry. BContinue_Clicked validates the entry text and, for
 * device serial numbers, looks the device up through DeviceExist and checks it against the
 * device-type filter before sending. Cancel and the Android back button both send the same
 * MoveBack message instead of navigating themselves.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Components.CORE;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Plugin.Media;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Views
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BarcodeScannerPage : BasePage, IBasePage
    {
        #region Private and protected members
        /// <summary>
        /// Scanned or entered serial number
        /// </summary>
        private string ScannedElement;

        /// <summary>
        /// Referance type for barcode scanner
        /// </summary>
        private LORROTEC.Suite.Common.Enums.ReferenceType MainReferenceType;

        /// <summary>
        /// Referance types for additional filtering
        /// </summary>
        private Dictionary<LORROTEC.Suite.Common.Enums.ReferenceType, long[]> AdditionalReferenceType;
        #endregion

        #region Initialization
        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeScannerPage" /> class.
        /// </summary>
        public BarcodeScannerPage() : this(null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeScannerPage" /> class.
        /// </summary>
        /// <param name="intet">The intent.</param>
        public BarcodeScannerPage(Utils.Intent intet) : base(intet)
        {
            // InitializeComponent has to run first because it creates the named controls
            // (lBarcodeHeader, iBarcode, bContinue, bCancel) used below.
            InitializeComponent();

            MobileLogger.Log(EventID.Forms.Login.IntentContent, MobileLogger.Params(Intent));

            // Read once here and kept for BContinue_Clicked; only DEVICE_SERIAL_NUMBER changes
            // what Continue does, and any other type sends the entry text as it is.
            MainReferenceType = Intent.TryGetValue<LORROTEC.Suite.Common.Enums.ReferenceType>(Utils.Enums.FieldName.BarcodeScannerPage_ReferenceType);
            // Maps a reference type to a set of ids; the intent may not carry it, so later code
            // checks it for null and for being empty.
            AdditionalReferenceType = Intent.TryGetValue<Dictionary<LORROTEC.Suite.Common.Enums.ReferenceType, long[]>>(Utils.Enums.FieldName.BarcodeScannerPage_AdditionalReferenceType);

            //Sync labels
            lBarcodeHeader.Text = Intent.TryGetValue<string>(Utils.Enums.FieldName.BarcodeScannerPage_Header);
            lBarcodeDescr.Text = Intent.TryGetValue<string>(Utils.Enums.FieldName.BarcodeScannerPage_Descr);

            //Events
            TapGestureRecognizer TapScanBarcode = new TapGestureRecognizer();
            // The barcode image acts as the scan button through this tap recognizer.
            TapScanBarcode.Tapped += Tap_Image;
            iBarcode.GestureRecognizers.Add(TapScanBarcode);

            bContinue.Clicked += BContinue_Clicked;
            bCancel.Clicked += BCancel_Clicked;
        }

        #endregion

        #region IBasePage members
        public BottomButton[] GetBottomButtonList()
        {
            // No bottom button list is supplied for this page.
            return null;
        }

        public void LoadPageResources()
        {
            // Both images come from the intent rather than from the XAML.
            PageBackground.Source = Intent.TryGetValue<ImageSource>(Utils.Enums.FieldName.LoadBackground);
            iBarcode.Source = Intent.TryGetValue<ImageSource>(Utils.Enums.FieldName.BarcodeIco);
        }

        public System.Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            // The handler body is empty, so this page takes no action on incoming messages.
            return (sender, args) =>
            {

            };
        }

        #endregion

        //events

        private async void Tap_Image(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Core.EnterFunction);

            try
            {
                // Both checks must pass; otherwise the user gets a translated alert and the entry
                // keeps its current text.
                if (CrossMedia.Current.IsCameraAvailable && CrossMedia.Current.IsTakePhotoSupported)
                {
                    // Cleared before scanning so that a cancelled or failed scan cannot leave an
                    // earlier code in the entry.
                    eDeviceSn.Text = string.Empty;

                    // StartScan returns the code and an exception as a tuple instead of throwing;
                    // the exception is rethrown so the catch block handles it like any other
                    // failure.
                    var(scannedCode, ex) = await DependencyService.Get<IBarcodeScanner>().StartScan();

                    if (ex != null)
                    {
                        throw ex;
                    }
                    else if (!string.IsNullOrEmpty(scannedCode))
                    {
                        MobileLogger.Log(EventID.Core.BarcodeScaner.ScanBarcodeSucces, new object[] { scannedCode });
                        // Only the entry is filled here; ScannedElement is set from the entry text
                        // when Continue is pressed, so the user can still edit a scanned code.
                        eDeviceSn.Text = scannedCode;
                    }
                    else
                    {
                        MobileLogger.Log(EventID.Core.BarcodeScaner.ScanBarcodeFaild);
                        ScannedElement = string.Empty;
                        eDeviceSn.Text = string.Empty;
                    }

                }
                else
                {
                    MobileLogger.Log(EventID.Core.TakePhoto.NoCameraAvailable);
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("NoCamera"), TranslateExtension.ResourceManager.GetString("NoCameraAvailable"), TranslateExtension.ResourceManager.GetString("OK"));
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, and the entry and ScannedElement are reset
                // so that Continue sees an empty value.
                MobileLogger.Log(EventID.Core.Exception,
                    MobileLogger.Params(ex?.ToString() ?? "N/A"));
                ScannedElement = string.Empty;
                eDeviceSn.Text = string.Empty;
            }
            finally
            {
                MobileLogger.Log(EventID.Core.ExitFunction);
            }
        }

        /// <summary>
        /// Handles the Clicked event of the bContinue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BContinue_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Core.EnterFunction);

            // An empty entry stops here with an alert and nothing is sent.
            if (string.IsNullOrEmpty(eDeviceSn.Text))
            {
                DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("EnterCorrectSerialNumber"), TranslateExtension.ResourceManager.GetString("OK"));

                return;
            }
            else
            {
                ScannedElement = eDeviceSn.Text;
                MobileLogger.Log(EventID.Core.BarcodeScaner.ScanBarcodeEnd, new object[] { ScannedElement });
            }

            Utils.Intent intent = new Utils.Intent();

            // Only this reference type triggers the device lookup and filtering; for other types
            // the text is sent without an OpDevice value.
            if (MainReferenceType == LORROTEC.Suite.Common.Enums.ReferenceType.DEVICE_SERIAL_NUMBER)
            {
                OpDevice device = null;

                // ScannedElement already holds the entry text for every reference type; it is
                // read from the entry again here before the lookup.
                ScannedElement = eDeviceSn.Text;
                // A value that does not parse as a number and a device that is not found both end
                // here with the same alert.
                if (!DeviceExist(ScannedElement, out device))
                {
                    DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("DeviceNotExists"), TranslateExtension.ResourceManager.GetString("OK"));
                    return;
                }

                if (AdditionalReferenceType != null && AdditionalReferenceType.Count > 0)
                {
                    bool selecetedCorrectDevice = true;

                    // Only the DEVICE_TYPE key is evaluated; other keys and null or empty arrays
                    // are skipped, so they never reject the device. The first failing filter ends
                    // the loop.
                    foreach (LORROTEC.Suite.Common.Enums.ReferenceType referenceType in AdditionalReferenceType.Keys)
                    {
                        if (AdditionalReferenceType[referenceType] != null && AdditionalReferenceType[referenceType].Length > 0)
                        {
                            if (referenceType == LORROTEC.Suite.Common.Enums.ReferenceType.DEVICE_TYPE)
                            {
                                // The configured ids are stored as long and are converted to int
                                // to match IdDeviceType before In is called.
                                if (!device.IdDeviceType.In(AdditionalReferenceType[referenceType].Select(q => (int)q).ToArray()))
                                {
                                    selecetedCorrectDevice = false;
                                    break;
                                }
                            }
                        }
                    }

                    if (!selecetedCorrectDevice)
                    {
                        DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("SelectedWrongDevice"), TranslateExtension.ResourceManager.GetString("OK"));
                        return;
                    }
                }

                // The device is attached only after it has passed every filter.
                intent.AddValue(Utils.Enums.FieldName.OpDevice, device);
            }

            // SerialNumber and MoveNext are sent for every reference type.
            intent.AddValue(Utils.Enums.FieldName.SerialNumber, ScannedElement);
            intent.AddValue(Utils.Enums.FieldName.MoveNext, true);

            // The receiver registered as "MainApp" decides what happens next; this page does not
            // navigate on its own.
            SendMessage(Utils.Enums.MessageSource.ScanBarcode, intent, "MainApp");

            MobileLogger.Log(EventID.Core.ExitFunction);
        }

        /// <summary>
        /// Called when a back button on Android is relesed
        /// </summary>
        /// <returns>If true application will close barcode scanner, if false keep scanning</returns>
        protected override bool OnBackButtonPressed()
        {
            MobileLogger.Log(EventID.Core.EnterFunction);

            Utils.Intent intent = new Utils.Intent();
            intent.AddValue(Utils.Enums.FieldName.MoveBack, true);
            SendMessage(Utils.Enums.MessageSource.ScanBarcode, intent, "MainApp");

            MobileLogger.Log(EventID.Core.ExitFunction);

            // In Xamarin.Forms, returning true marks the back press as handled, so the default
            // back navigation does not run; moving back is left to whoever receives the MoveBack
            // message.
            return true;
        }

        private void BCancel_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Core.EnterFunction);

            Utils.Intent intent = new Utils.Intent();
            // This is the same message the back button sends, so both ways of leaving the page are
            // handled alike.
            intent.AddValue(Utils.Enums.FieldName.MoveBack, true);
            SendMessage(Utils.Enums.MessageSource.ScanBarcode, intent, "MainApp");

            MobileLogger.Log(EventID.Core.ExitFunction);
        }

        /// <summary>
        /// Returns true with the first matching device; on false, device stays null. For example,
        /// "00123" parses to 123 and is searched, while "SN-12" fails to parse and returns false
        /// without running any query.
        /// </summary>
        public bool DeviceExist(string serialNbr, out OpDevice device)
        {
            device = null;

            if (long.TryParse(serialNbr, out long serial))
            {
                // When the operator has a fitter depository, the search is limited to equipment at
                // that location. If nothing is found there, the method returns false without
                // falling back to the general device search.
                OpLocation fitterDepository = DepositoryComponent.GetFitterDepository(UserSession.MobileDataProvider, UserSession.LoggedOperator);
                if (fitterDepository != null)
                {
                    // This sets the list on the shared provider object, so it stays set for later
                    // calls made through UserSession.MobileDataProvider.
                    UserSession.MobileDataProvider.IDeviceDataTypes = new List<long>() { 1091 };
                    var depositoryEquipment = UserSession.MobileDataProvider.GetLocationEquipmentFilter(
                        true,
                        false,
                        false,
                        null,
                        new long[] { fitterDepository.IdLocation },
                        null,
                        new long[] { serial },
                        null,
                        new TypeDateTimeCode() { Mode = TypeDateTimeCode.ModeType.Interval }
                        );

                    if (depositoryEquipment == null || depositoryEquipment.Count == 0)
                    {
                        return false;
                    }

                    // If several entries match, only the first one is used.
                    device = depositoryEquipment.First().Device;
                    return true;
                }

                // Without a depository, all devices are searched by serial, with the same data
                // type id list passed directly as an argument.
                var devices = UserSession.MobileDataProvider.GetDeviceFilter(
                    true,
                    true,
                    false,
                    new long[] { serial },
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    new List<long>() { 1091 }
                    );

                if (devices == null || devices.Count == 0)
                {
                    return false;
                }

                device = devices.First();

                return true;
            }

            return false;
        }
    }
}
