/*
 * A registration page lets a user enter a contact string and one or more device serial numbers or
 * location identifiers, then sends them to a registration service. LoadPageResources reads the
 * logo, the delete icon and a reference type from the Intent. That reference type sets the
 * add-button caption, each row's placeholder and keyboard, and the parameter name attached to each
 * entered value. OnRefresh adds a first entry row without a remove icon, while BAddElement_Clicked
 * adds rows that can be removed. The register handler validates the input, checks connectivity,
 * builds the parameter list and runs the service call on a worker thread, posting UI updates back
 * to the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Login.Resources;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using static LORROTEC.Suite.Services.Common.Components.IMREVAComponent.DBCollectorWrapper;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.Common.Enums;
using System.Threading.Tasks;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Login.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPage : BasePage, IBasePage
    {
        /// <summary>
        /// Set in LoadPageResources. If it is neither Device nor Location, rows get no placeholder
        /// and the request carries only the module parameter.
        /// </summary>
        private ReferenceType RegisterReferenceType;
        /// <summary>
        /// Image shown on each removable row's delete icon.
        /// </summary>
        private ImageSource RemoveElementIcon;

        #region Page life cycle

        /// <summary>
        /// Chains to the main constructor with a null intent.
        /// </summary>
        public RegisterPage() : this(null)
        {
        }

        public RegisterPage(Intent intent) : base(intent)
        {
            InitializeComponent();
            bRegister.Clicked += BRegister_ClickedAsync;
            bCancel.Clicked += BCancel_Clicked;
            // The contact string is an email address, so the email keyboard is used.
            eContactString.Keyboard = Keyboard.Email;
        }

        /// <summary>
        /// Controls whether BAddElement_Clicked attaches a remove icon to the row it creates.
        /// </summary>
        private bool IsAddEnabled = true;
        protected override void OnRefresh()
        {
            // The flag is cleared only around this call, so the row added on refresh has no remove
            // icon and cannot be deleted by the user.
            IsAddEnabled = false;
            // Sender and args are null here. That is harmless because the args are only captured
            // by the remove-icon handler, which is not attached while the flag is false.
            BAddElement_Clicked(null, null);
            IsAddEnabled = true;
            base.OnRefresh();
        }

        protected override void CreateBottomButtonMenu(ref BottomButton[] bottomButtonArray, bool isVisible, out bool useCustomButton)
        {
            // Passes false whatever isVisible holds, so this page never shows the bottom menu.
            base.CreateBottomButtonMenu(ref bottomButtonArray, false, out useCustomButton);
        }

        public BottomButton[] GetBottomButtonList() => null;

        public void LoadPageResources()
        {
            PageBackground.Source = StyleManager.GetImageSource("login.png", ResourceType.Image, true);
            CompanyLogo.Source = Intent.TryGetValue<ImageSource>(FieldName.LogoImage);
            RemoveElementIcon = Intent.TryGetValue<ImageSource>(FieldName.DeleteImage);
            RegisterReferenceType = Intent.TryGetValue<ReferenceType>(FieldName.RegisterReferenceType);
            // The caption is changed only for Device and Location. Any other type keeps the
            // button's existing text.
            if (RegisterReferenceType == ReferenceType.Device)
            {
                bAddElement.Text = TranslateExtension.ResourceManager.GetString("AddDevice");
            }
            else if (RegisterReferenceType == ReferenceType.Location)
            {
                bAddElement.Text = TranslateExtension.ResourceManager.GetString("AddLocation");
            }
        }

        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            // The page ignores every message it receives.
            return (sender, args) => { };
        }
        #endregion Page life cycle

        #region Events
        private async void BCancel_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Forms.Login.EnterFunction);
            await Navigation.PopAsync();
        }

        private async void BRegister_ClickedAsync(object sender, EventArgs e)
        {
            try
            {
                MobileLogger.Log(EventID.Forms.Login.EnterFunction);

                // Null text stays null and whitespace-only text becomes empty, so both fail the
                // check below.
                string contactString = eContactString.Text?.Trim();

                if (string.IsNullOrEmpty(contactString))
                {
                    // The alert is posted to the main thread and not awaited, so the handler
                    // returns at once.
                    Device.BeginInvokeOnMainThread(() => { DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), LORROTEC.Suite.UI.Mobile.Common.Forms.Login.Resources.Resources.EmptyContactString, TranslateExtension.ResourceManager.GetString("OK")); });
                    MobileLogger.Log(EventID.Forms.Login.EmptyContactString);
                    return;
                }

                // Takes, from each row in fieldList, the first child with ClassId NEW_ENTRY and
                // keeps its non-empty text. For example, rows holding "123", "" and "456" give
                // ["123", "456"]. These values are not trimmed.
                List<string> enteredValues = ((fieldList.Children.Select(p => p as StackLayout)
                    .Select(q => q.Children).Select(q => q.FirstOrDefault(w => w.ClassId == "NEW_ENTRY"))).Select(q => (Entry)q).Where(q => !string.IsNullOrEmpty(q.Text)).Select(q => q.Text)).ToList();

                if (enteredValues == null || enteredValues.Count == 0)
                {
                    Device.BeginInvokeOnMainThread(() => { DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), LORROTEC.Suite.UI.Mobile.Common.Forms.Login.Resources.Resources.EmptySerialNbr, TranslateExtension.ResourceManager.GetString("OK")); });
                    MobileLogger.Log(EventID.Forms.Login.RegisterParams, MobileLogger.Params(contactString, "<NULL>"));
                    return;
                }

                // Logs the values joined with "; ", for example "123; 456".
                MobileLogger.Log(EventID.Forms.Login.RegisterParams, MobileLogger.Params(contactString, string.Join("; ", enteredValues)));

                // Connectivity is checked after validation but before any request is built.
                if (!IsOnline)
                {
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
                    MobileLogger.Log(EventID.Forms.Login.CannotConnnectoToTheInternet);
                    return;
                }

                List<OpRegisterOperatorParam> args = new List<OpRegisterOperatorParam>();
                // This parameter is always added first, ahead of the per-value entries.
                args.Add(new OpRegisterOperatorParam("HELPER_ID_MODULE", 61));
                // Adds one parameter per value. For Device with ["123", "456"], args ends up with
                // three entries: the module and two HELPER_SERIAL_NBR.
                foreach (string value in enteredValues)
                {
                    if (RegisterReferenceType == ReferenceType.Device)
                    {
                        args.Add(new OpRegisterOperatorParam("HELPER_SERIAL_NBR", value));
                    }
                    else if (RegisterReferenceType == ReferenceType.Location)
                    {
                        args.Add(new OpRegisterOperatorParam("LOCATION_CID", value));
                    }
                }
                // Shown before the worker starts. It is hidden on the main thread, either inside
                // the task or in the catch block.
                DisplayActivityIndicator();
                await System.Threading.Tasks.Task.Run(() =>
                {
                    // Uses the hub server's web service address when a hub server is set, and
                    // otherwise falls back to TargetDBCollector.
                    string registrationServiceAddress = UserSession.HubLORROTECServer != null ? UserSession.HubLORROTECServer.LORROTECEliseWebServiceAddress : UserSession.TargetDBCollector;
                    // The request runs on the worker thread, so the UI stays responsive while it
                    // waits.
                    OpOperator response = UserSession.MobileDataProvider.RegisterOperator(registrationServiceAddress, contactString, null, args);
                    Device.BeginInvokeOnMainThread(() => { HideActivityIndicator(); });
                    // A non-null operator means success. A null response is reported as a failed
                    // creation.
                    if (response != null)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            MobileLogger.Log(EventID.Forms.Login.OperatorCreated);
                            await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), LORROTEC.Suite.UI.Mobile.Common.Forms.Login.Resources.Resources.OperatorCreatedSuccessfully, TranslateExtension.ResourceManager.GetString("OK"));
                            // Leaves the page only after the user dismisses the success alert.
                            await Navigation.PopAsync();
                        });
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            MobileLogger.Log(EventID.Forms.Login.OperatorCreatingFailed);
                            await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), LORROTEC.Suite.UI.Mobile.Common.Forms.Login.Resources.Resources.OperatorCreatingFailed, TranslateExtension.ResourceManager.GetString("OK"));
                        });
                    }
                });
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the Task.Run body surface at the await and land here.
                // Connectivity is checked again to choose between the offline message and the
                // exception text.
                if (!IsOnline)
                {
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
                    MobileLogger.Log(EventID.Forms.Login.CannotConnnectoToTheInternet);
                }
                else
                {
                    await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), ex.Message, TranslateExtension.ResourceManager.GetString("OK"));
                    MobileLogger.Log(EventID.Forms.Login.Exception, ex);
                }

                // Hides the indicator in case the failure happened after it was shown.
                Device.BeginInvokeOnMainThread(() => { HideActivityIndicator(); });
            }
            finally
            {
                // Runs on every exit path, including the early validation returns.
                MobileLogger.Log(EventID.Forms.Login.ExitFunction);
            }
        }

        /// <summary>
        /// Builds a horizontal row holding an entry and, when IsAddEnabled is true, a 24x24 remove
        /// icon, then appends the row to fieldList.
        /// </summary>
        private void BAddElement_Clicked(object sender, EventArgs e)
        {
            StackLayout row = new StackLayout();
            row.Orientation = StackOrientation.Horizontal;
            Entry valueEntry = new Entry();
            // The register handler finds the entry in each row by this ClassId.
            valueEntry.ClassId = "NEW_ENTRY";
            if (RegisterReferenceType == ReferenceType.Device)
            {
                valueEntry.Placeholder = TranslateExtension.ResourceManager.GetString("DeviceSerialNbr");
                valueEntry.Keyboard = Keyboard.Numeric;
            }
            else if (RegisterReferenceType == ReferenceType.Location)
            {
                valueEntry.Placeholder = TranslateExtension.ResourceManager.GetString("LocationCID");
                valueEntry.Keyboard = Keyboard.Text;
            }
            // Fill-and-expand lets the entry take the width left over beside the icon.
            valueEntry.HorizontalOptions = new LayoutOptions(LayoutAlignment.Fill, true);
            row.Children.Add(valueEntry);

            if (IsAddEnabled)
            {
                var removeIcon = new Image();
                removeIcon.HeightRequest = 24;
                removeIcon.WidthRequest = 24;
                removeIcon.Source = RemoveElementIcon;
                // The icon itself is passed as sender so that bRemoveElement_Clicked can reach its
                // row through Parent.
                removeIcon.GestureRecognizers.Add(new TapGestureRecognizer((s, ev) => { bRemoveElement_Clicked(removeIcon, e); }));
                row.Children.Add(removeIcon);
            }
            fieldList.Children.Add(row);
        }

        private void bRemoveElement_Clicked(object sender, EventArgs e)
        {
            // Walks from the icon to its row and then to fieldList, relying on the layout built in
            // BAddElement_Clicked.
            var row = (sender as Image).Parent as StackLayout;
            (row.Parent as StackLayout).Children?.Remove(row);
        }
        #endregion Events
    }
}
