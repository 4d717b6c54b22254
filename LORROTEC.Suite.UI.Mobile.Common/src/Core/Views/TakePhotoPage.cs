/*
 * Captures one photo for a task step, shows a preview of it and passes the image bytes back to the
 * main app in a message. The constructor reads labels, an optional existing photo and the task
 * from the incoming Intent. LoadPageResources attaches the camera tap and builds the capture
 * options, so a tap can only start capture after it has run. A tap runs the capture on a
 * background thread, which waits for the camera call on the main thread, shrinks the bytes below 1
 * MiB and shows the preview. GoNext, reached from Continue or automatically after a capture,
 * records the photo latch for the task and sends the bytes on; Back and Cancel send a move-back
 * message instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FFImageLoading.Transformations;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Components.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.Common.Core.PopUp;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TakePhotoPage : BasePage,IBasePage
    {
        /// <summary>
        /// File name used both as the camera's stored file name and as the value that SaveTaskLatch
        /// matches; it falls back to "test.jpg" when the Intent has none.
        /// </summary>
        private string PhotoFileName;
        private string PhotoFileDescription;
        private StoreCameraMediaOptions storeCameraMediaOptions;
        /// <summary>
        /// Set at the end of LoadPageResources so that repeated calls do not attach a second tap
        /// recognizer, which would start one capture per recognizer on a single tap.
        /// </summary>
        private bool LoadPageResourcesCompleted;
        /// <summary>
        /// GoNext needs this flag and a non-null FileByte before it will send anything. A photo
        /// passed in under CorrectnessPhoto also sets it, so Continue works without a new capture.
        /// </summary>
        bool PhotoIsTaken;
        byte[] FileByte;
        /// <summary>
        /// One popup is shared by all previews: every new image is set on it and on iPhotoHelper
        /// together, and it is only shown when it holds an image.
        /// </summary>
        ImagePopUp helperImage;
        /// <summary>
        /// Because this field is named Task, the type System.Threading.Tasks.Task has to be written
        /// out in full in the tap handler.
        /// </summary>
        OpTask Task;
        ProgressPopUp progress;
        bool IsAutomaticChangeActivity;
        public TakePhotoPage() : this(null) { }
		public TakePhotoPage(Intent intent) : base(intent)
		{
			InitializeComponent();
            MobileLogger.Log(EventID.Forms.Login.IntentContent, MobileLogger.Params(Intent));

            CrossMedia.Current.Initialize();

            // When the value under KeyboardLock is true, a successful capture calls GoNext by
            // itself and the user does not need to press Continue.
            IsAutomaticChangeActivity = intent.TryGetValue<bool>(FieldName.KeyboardLock,false);
            bContinue.Clicked += BContinue_Clicked;
            bCancel.Clicked += BCancel_Clicked;

            TapGestureRecognizer HelperTapGestureRecognizer = new TapGestureRecognizer();
            HelperTapGestureRecognizer.Tapped += TapGestureRecognizer_TappedHellp;
            iPhotoHelper.GestureRecognizers.Add(HelperTapGestureRecognizer);
            helperImage = new ImagePopUp();

            // Created once and reused for every capture: it is pushed before TakePhotoAsync and
            // closed in the tap handler's finally block.
            progress = new ProgressPopUp(TranslateExtension.ResourceManager.GetString("PleaseWait"), false, string.Empty, null);
            Task = intent.TryGetValue<OpTask>(FieldName.OpTask, false);

            if (intent.HasValue(FieldName.CorrectnessPhoto))
            {                
                byte[] _fileByte = intent.TryGetValue<byte[]>(FieldName.CorrectnessPhoto, false);
                if (_fileByte != null)
                {
                    FileByte = _fileByte;
                    PhotoIsTaken = true;
                    // The factory creates a new MemoryStream each time the image is loaded,
                    // because a stream can only be read once.
                    ImageSource ImageSource = ImageSource.FromStream(() => new MemoryStream(FileByte));
                    helperImage.SetImage(ImageSource);
                    iPhotoHelper.Source = ImageSource;
                }
            }

            PhotoFileName = Intent.TryGetValue<string>(FieldName.BottomPhotoDescription, false);
            if(string.IsNullOrEmpty(PhotoFileName))
            {
                PhotoFileName = "test.jpg";
            }
            PhotoFileDescription = Intent.TryGetValue<string>(FieldName.CorrectnessDescriptionBottom, false);
            string PhotoLabel = Intent.TryGetValue<string>(FieldName.CorrectnessDescriptionTopPhoto, false);
            if (string.IsNullOrEmpty(PhotoLabel))
            {
                PhotoLabel = TranslateExtension.ResourceManager.GetString("TakePhoto");
            }
            lCameraHeader.Text = PhotoLabel;
            string PhotoDescription = Intent.TryGetValue<string>(FieldName.CorrectnessDescriptionHelperTopPhoto, false);
            if (string.IsNullOrEmpty(PhotoDescription))
            {
                lCameraDescr.IsVisible = false;
                // Ends the constructor early, so the helper label is hidden instead of showing an
                // empty text.
                return;
            }
            lCameraDescr.Text = PhotoDescription;
        }

        public BottomButton[] GetBottomButtonList()
        {
            return null;
        }



        /// <summary>
        /// Runs only once, guarded by LoadPageResourcesCompleted. It must run before the camera
        /// image can start a capture.
        /// </summary>
        public void LoadPageResources()
        {
            if (LoadPageResourcesCompleted) return;
            MobileLogger.Log(EventID.Core.EnterFunction, null);
            ImageSource loadCameraImage = Intent.TryGetValue<ImageSource>(FieldName.BottomPhotoImage, false);
            ImageSource loadCameraIcon = Intent.TryGetValue<ImageSource>(FieldName.TopPhotoImage, false);

            if(loadCameraImage!=null)
            {
                // Uses the background's height at the time of the call, so a supplied camera image
                // fills half of the page's laid-out height.
                double height = PageBackground.Height;
                height *= 0.5;
                iCamera.HeightRequest = height;
                iCamera.Margin = new Thickness(0, 0, 0, 0);
                iCamera.Aspect = Aspect.AspectFill;
                iCamera.Source = loadCameraImage;
            }
            else
            {
                iCamera.Source = loadCameraIcon;
            }
                
            PageBackground.Source = Intent.TryGetValue<ImageSource>(FieldName.LoadBackground, false);
            TapGestureRecognizer TapGestureRecognizer = new TapGestureRecognizer();
            TapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
            iCamera.GestureRecognizers.Add(TapGestureRecognizer);

            bContinue.Text = TranslateExtension.ResourceManager.GetString("Continue");
            if (Intent.HasValue(FieldName.PhotoContent))
            {
                // The factory reads the PhotoContent bytes from the Intent again each time the
                // image loads; it keeps no copy of them.
                ImageSource ImageSource = ImageSource.FromStream(() => new MemoryStream(Intent.TryGetValue<byte[]>(FieldName.PhotoContent, false)));
                helperImage.SetImage(ImageSource);
                iPhotoHelper.Source = ImageSource;

                
            }

            // The plugin scales the photo so its larger side is at most 1920 pixels and stores it
            // in the "Sample" directory under PhotoFileName.
            storeCameraMediaOptions = new StoreCameraMediaOptions
            {
                PhotoSize = Plugin.Media.Abstractions.PhotoSize.MaxWidthHeight,
                MaxWidthHeight = 1920,
                Directory = "Sample",
            };
            storeCameraMediaOptions.Name = PhotoFileName;


            LoadPageResourcesCompleted = true;
        }

        /// <summary>
        /// Returns an empty handler, so this page ignores any messages it receives.
        /// </summary>
        public Action<IMessagingCenter, object[]> OnMessageReceived()
        {
            return (sender, args) => { };
        }

        
        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Runs off the UI thread so that waitEvent.WaitOne can block while the camera works.
            // All changes to controls go through BeginInvokeOnMainThread.
            await System.Threading.Tasks.Task.Run
            (
                async () =>
                {
                    try
                    {
                        Device.BeginInvokeOnMainThread
                        (
                            () =>
                            {
                                // Disabling Continue and the camera image stops a second capture,
                                // or navigation, from starting while this one runs. The outer
                                // finally block enables them again on every exit path.
                                bContinue.IsEnabled = false;
                                iCamera.IsEnabled = false;
                            }
                        );
                        MobileLogger.Log(EventID.Core.EnterFunction, null);

                        MediaFile file = null;
                        // The camera call has to run on the main thread, so this thread waits on
                        // the event until that call has finished. The inner finally block sets the
                        // event even when the call throws, so the wait always ends.
                        AutoResetEvent waitEvent = new AutoResetEvent(false);
                        if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                        {
                            MobileLogger.Log(EventID.Core.TakePhoto.NoCameraAvailable, null);
                            Device.BeginInvokeOnMainThread
                            (
                                () =>
                                {
                                    DisplayAlert(TranslateExtension.ResourceManager.GetString("NoCamera"), TranslateExtension.ResourceManager.GetString("NoCameraAvaialble"), TranslateExtension.ResourceManager.GetString("OK"));
                                }
                            );
                            // The return still runs the outer finally block, which closes the
                            // progress popup and enables the controls again.
                            return;
                        }
                        Device.BeginInvokeOnMainThread
                            (
                                async () =>
                                {
                                    try
                                    {
                                        await Navigation.PushPopupAsync(progress, false);
                                        file = await CrossMedia.Current.TakePhotoAsync(storeCameraMediaOptions);
                                    }
                                    catch (Exception ex)
                                    {
                                        MobileLogger.Log(EventID.Utils.Exception, ex);
                                    }
                                    finally
                                    {
                                        waitEvent.Set();
                                    }
                                }
                            );
                        waitEvent.WaitOne();

                        // A null file means the capture was cancelled or failed. The earlier photo
                        // and PhotoIsTaken are left as they were.
                        if (file == null)
                            return;
                        MobileLogger.Log(EventID.Core.TakePhoto.PhotoFileLocation, new object[] { file.Path });

                        var filename = Path.GetFileName(file.Path);
                        MobileLogger.Log(EventID.Core.TakePhoto.PhotoFileName, new object[] { PhotoFileName });
                        try
                        {
                            var stream = file.GetStream();
                            FileByte = null;
                            using (var reader = new BinaryReader(stream))
                            {
                                // Reads the whole file into memory; the cast to int limits this to
                                // files under 2 GiB.
                                FileByte = reader.ReadBytes((int)stream.Length);
                            }
                            file.Dispose();

                            DependencyServiceInterfaces.IImageResizer imageResizer = DependencyService.Get<DependencyServiceInterfaces.IImageResizer>();
                            int width = 1280;
                            int height = 720;
                            // 1048576 bytes is 1 MiB. For example, a 3 MiB capture is first
                            // resized with a 1280x720 target; if it is still above 1 MiB, it is
                            // resized again with a 640x360 target until it fits.
                            if (FileByte.Length > 1048576)
                            {
                                FileByte = await imageResizer.ResizeImage(FileByte, width, height);
                            }
                            if (FileByte.Length > 1048576)
                            {
                                while (FileByte.Length > 1048576)
                                {
                                    FileByte = await imageResizer.ResizeImage(FileByte, width/2, height/2);

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MobileLogger.Log(EventID.Utils.Exception, ex);
                            return;
                        }
                        // The flag is set only after the bytes were read and reduced without an
                        // exception; a failure returns earlier and keeps the previous state.
                        PhotoIsTaken = true;
                        Device.BeginInvokeOnMainThread
                        (
                            () =>
                            {
                                // The lambda reads the field FileByte each time the image loads,
                                // so a later capture also changes what a reload shows.
                                ImageSource ImageSource = ImageSource.FromStream(() => new MemoryStream(FileByte));
                                helperImage.SetImage(ImageSource);
                                iPhotoHelper.Source = ImageSource;
                                if (IsAutomaticChangeActivity)
                                {
                                    // Queued before the finally block's main-thread callback, so
                                    // GoNext runs before the progress popup closes and the
                                    // controls are enabled again.
                                    GoNext();
                                }
                            }
                        );

                        return;
                    }
                    catch (Exception ex)
                    {
                        MobileLogger.Log(EventID.Utils.Exception, ex);
                    }
                    finally
                    {
                        Device.BeginInvokeOnMainThread
                            (
                                () =>
                                {
                                    progress.ClosePopup(true);
                                    bContinue.IsEnabled = true;
                                    iCamera.IsEnabled = true;
                                }
                            );
                    }
                }
            );

        }

        protected override bool OnBackButtonPressed()
        {
            MobileLogger.Log(EventID.Core.EnterFunction, null);
            Intent intent = new Intent();
            intent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.TakePhoto, intent, "MainApp");

            MobileLogger.Log(EventID.Core.ExitFunction, null);
            // Returning true stops the default back navigation; the main app handles the MoveBack
            // message instead.
            return true;
        }



        /// <summary>
        /// Sends the same MoveBack message as the back button, so neither path saves a photo or a
        /// latch.
        /// </summary>
        private void BCancel_Clicked(object sender, EventArgs e)
        {
            MobileLogger.Log(EventID.Core.EnterFunction, null);
            Intent intent = new Intent();
            intent.AddValue(FieldName.MoveBack, true);
            SendMessage(MessageSource.TakePhoto, intent, "MainApp");
        }


        private void BContinue_Clicked(object sender, EventArgs e)
        {
            GoNext();
        }

        /// <summary>
        /// Opens the enlarged preview only when an image has been set, whether passed in or
        /// captured.
        /// </summary>
        async void TapGestureRecognizer_TappedHellp(object sender, EventArgs e)
        {
            
            if (helperImage.ImageExist)
            {
                await Navigation.PushPopupAsync(helperImage);
            }
        }

        void GoNext()
        {
            MobileLogger.Log(EventID.Core.EnterFunction, null);
            // When there is no photo, an alert is shown and nothing is sent.
            if (PhotoIsTaken && FileByte != null)
            {
                Intent intent = new Intent();
                intent.AddValue(FieldName.SavePhotoLocal, FileByte);
                intent.AddValue(FieldName.MoveNext, true);
                intent.AddValue(FieldName.BottomPhotoDescription, PhotoFileName);
                intent.AddValue(FieldName.CorrectnessDescriptionBottom, PhotoFileDescription);
                // The latch is saved before the message goes to the main app, so the stored task
                // data already matches the photo when the app moves on.
                SaveTaskLatch(PhotoFileName);

                SendMessage(MessageSource.TakePhoto, intent, "MainApp");
                
            }
            else
            {
                DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("FirstTakePhoto"), TranslateExtension.ResourceManager.GetString("OK"));
            }
            MobileLogger.Log(EventID.Core.ExitFunction, null);

        }

        /// <summary>
        /// Replaces any earlier photo data stored under the same name for this task, then records a
        /// new latch with the current time. Task must be set from the Intent, because its IdTask is
        /// used in every query.
        /// </summary>
        public void SaveTaskLatch(string photoName)
        {
            // Looks for active PHOTO_TASK data whose value matches photoName. Single quotes are
            // doubled inside the filter literal, so a name like O'Neil becomes O''Neil; a null
            // name matches an empty value.
            List<OpTaskData> TaskPhotoDataList = UserSession.MobileDataProvider.GetTaskDataFilter(ActiveVersion: true, SetLatch: false, IdSites: null, IdTaskTypes: new int[] { Task.IdTask }, IdTaskDataTypes: new long[] { (long)CORE_TaskDataTypes.PHOTO_TASK }, IdGroup: null, IdIndex: null, Value: string.Format("VALUE LIKE '{0}'", (photoName ?? string.Empty).Replace("'", "''")));
            if (TaskPhotoDataList != null && TaskPhotoDataList.Count > 0 && TaskPhotoDataList.FirstOrDefault() != null)
            {
                // The INDEX_NBR of the first match is used as the group ID. All data in that group
                // is then loaded without the active-version filter, so older versions are deleted
                // as well.
                List<OpTaskData> TaskPhotoGroupDataList = UserSession.MobileDataProvider.GetTaskDataFilter(ActiveVersion: false, SetLatch: false, IdSites: null, IdTaskTypes: new int[] { Task.IdTask }, IdTaskDataTypes: null, IdGroup: new int[] { TaskPhotoDataList.FirstOrDefault().INDEX_NBR }, IdIndex: null, Value: null);
                foreach (OpTaskData OpTaskData in TaskPhotoGroupDataList)
                {
                    UserSession.MobileDataProvider.DeleteTaskData(OpTaskData);
                }
            }

            MobileLogger.Log(EventID.Forms.TaskDataLatch.TaskDataLatchSave, MobileLogger.Params(Task.IdTask, "PHOTO_TASK", photoName));
            // Writes the new photo-done latch for the task through the same data provider that the
            // deletions used.
            TaskComponent.TaskProceedAttachmentPhotoDoneStepLatch(UserSession.MobileDataProvider, Task, photoName, DateTime.Now);
        }
    }
}
