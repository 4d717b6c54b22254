/*
 * Login screen that authenticates an operator, either from credentials typed by the user, from a
 * fixed demo account, or automatically from a session restored in OnRefresh. Every login path goes
 * through LoginAsync, which checks input and connectivity, runs the data provider's login on a
 * background task, saves and initialises the user session, and reports failures with localized
 * alerts. On success the caller builds an Intent with the operator and sends it to "MainApp". The
 * activity indicator, the back-button lock and the enabled state of the controls are shared by
 * these paths and reset in LoginAsync's finally block when login fails.
 */
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using EventID = LORROTEC.Suite.UI.Mobile.Common.Logger.EventID.Forms;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Core;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Login.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginPage : BasePage, LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces.IBasePage
	{
		/// <summary>
		/// Added to the hand-off intent for user-entered and restored logins, but not for the demo
		/// login.
		/// </summary>
		const string ContactUsLink = "http://www.company.example/en/contact";
		/// <summary>
		/// Set to true once a login attempt passes validation. While true, OnBackButtonPressed
		/// reports the back press as handled. It is reset on failure and offline paths but stays
		/// set after a successful login.
		/// </summary>
		private bool _BackButtonLock;

		/// <summary>
		/// Delegates to the intent constructor with a null intent.
		/// </summary>
		public LoginPage() : this(null)
		{
		}

		public LoginPage(Intent intent) : base(intent)
		{
			InitializeComponent();

			MobileLogger.Log(EventID.Login.IntentContent, MobileLogger.Params(Intent));

			// Pressing "completed" on the username field moves focus to the password field.
			// Pressing it on the password field reuses the login handler, so that key submits the
			// form.
			bPasswordRecovery.Clicked += BPasswordRecovery_Clicked;
			bRegister.Clicked += BRegister_ClickedAsync;
			bLogin.Clicked += BLogin_ClickedAsync;
			bDemo.Clicked += BDemo_ClickedAsync;
			bAbout.Clicked += BAbout_Clicked;
			bDemo.IsVisible = false;
			eUserName.Completed += (sender, e) => ePassword.Focus();
			ePassword.Completed += BLogin_ClickedAsync;
		}

		protected override void CreateBottomButtonMenu(ref BottomButton[] bottomButtonArray, bool isVisible, out bool useCustomButton)
		{
			// Passes false for visibility whatever the caller asked, so the login page never shows
			// the bottom menu.
			base.CreateBottomButtonMenu(ref bottomButtonArray, false, out useCustomButton);
		}

		protected override async void OnRefresh()
		{
			// If UserSession is null, the tuple of empty strings sends control to base.OnRefresh
			// below.
			var (username, password, server) = UserSession?.RestoreSession() ?? (string.Empty, string.Empty, string.Empty);

			// All three stored values must be non-empty to attempt a silent login. Otherwise the
			// page refreshes normally and waits for input.
			if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password) && !string.IsNullOrEmpty(server))
			{
				sAutoLogin.IsToggled = true;

				if (!IsOnline)
				{
					HideActivityIndicator();
					_BackButtonLock = false;

					await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
					MobileLogger.Log(EventID.Login.CannotConnnectoToTheInternet);
					return;
				}
				ServiceQueue.CopyQueueToMemory();
				// On failure LoginAsync has already shown its alert, so the method just returns
				// and the user stays on this page.
				var (isLoginSuccess, loggedOperator, errorMessage) = await LoginAsync(username, password, server, true);
				if (!isLoginSuccess)
				{
					return;
				}

				// On success LoginAsync returns a null error message, so ErrorMessage is null here
				// and FirstAction is true.
				var intent = new Intent();
				intent.AddValue(FieldName.FirstAction, isLoginSuccess);
				intent.AddValue(FieldName.LoggedOperator, loggedOperator);
				intent.AddValue(FieldName.ErrorMessage, errorMessage);
				intent.AddValue(FieldName.LoginContactUsLink, ContactUsLink);
				SendMessage(MessageSource.LoginPage, intent, "MainApp");
				return;
			}

			base.OnRefresh();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
		}

		protected override bool OnBackButtonPressed()
		{
			// Returning true consumes the back press, which blocks leaving the page while a login
			// is running.
			return _BackButtonLock || base.OnBackButtonPressed();
		}

		public BottomButton[] GetBottomButtonList()
		{
			return null;
		}

		public void LoadPageResources()
		{
			PageBackground.Source = StyleManager.GetImageSource("login.png", ResourceType.Images);
			// The as-cast yields null when the intent value is not an ImageSource, leaving the
			// logo empty.
			CompanyLogo.Source = Intent.TryGetValue(FieldName.LogoImage) as ImageSource;
			Resources = StyleManager.StyleDictionary;
		}

		public Action<IMessagingCenter, object[]> OnMessageReceived()
		{
			// Received messages are ignored by this page.
			return (sender, args) => { };
		}

		private async void BLogin_ClickedAsync(object sender, EventArgs e)
		{
			MobileLogger.Log(EventID.Login.EnterFunction);

			// Only the username is trimmed. The password is taken exactly as typed, spaces
			// included. A null entry text stays null and is rejected by LoginAsync's empty check.
			var username = eUserName.Text?.Trim();
			var password = ePassword.Text;
			var autoLogin = sAutoLogin.IsToggled;
			if (!IsOnline)
			{
				HideActivityIndicator();
				_BackButtonLock = false;

				await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
				MobileLogger.Log(EventID.Login.CannotConnnectoToTheInternet);
				return;
			}

			// A null server is passed, and the auto-login toggle decides whether the session is
			// saved.
			var (isLoginSuccess, loggedOperator, errorMessage) = await LoginAsync(username, password, null, autoLogin);
			if (!isLoginSuccess)
			{
				return;
			}

			var intent = new Intent();
			intent.AddValue(FieldName.FirstAction, isLoginSuccess);
			intent.AddValue(FieldName.LoggedOperator, loggedOperator);
			intent.AddValue(FieldName.ErrorMessage, errorMessage);
			intent.AddValue(FieldName.LoginContactUsLink, ContactUsLink);
			SendMessage(MessageSource.LoginPage, intent, "MainApp");
			MobileLogger.Log(EventID.Login.ExitFunction);
		}

		private async void BDemo_ClickedAsync(object sender, EventArgs e)
		{
			MobileLogger.Log(EventID.Login.EnterFunction);

			// Fixed demo credentials. The toggle value is read, but false is passed below, so the
			// demo session is saved with nulls rather than with the demo operator.
			const string username = "EVADemoUser";
			const string password = "<demo-password>";
			const string defaultServer = "demoserver.example";
			var autoLogin = sAutoLogin.IsToggled;

			if (!IsOnline)
			{
				HideActivityIndicator();

				await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
				MobileLogger.Log(EventID.Login.CannotConnnectoToTheInternet);
				return;
			}


			var (isLoginSuccess, loggedOperator, errorMessage) = await LoginAsync(username, password, defaultServer, false);
			if (!isLoginSuccess)
			{
				return;
			}

			var intent = new Intent();
			intent.AddValue(FieldName.FirstAction, isLoginSuccess);
			intent.AddValue(FieldName.LoggedOperator, loggedOperator);
			intent.AddValue(FieldName.ErrorMessage, errorMessage);
			SendMessage(MessageSource.LoginPage, intent, "MainApp");
			MobileLogger.Log(EventID.Login.ExitFunction);
		}

		private async void BRegister_ClickedAsync(object sender, EventArgs e)
		{
			MobileLogger.Log(EventID.Login.EnterFunction);

			// The new intent carries the register reference type together with this page's intent
			// values.
			var replaceIntent = new Intent();
			replaceIntent.AddValue(FieldName.RegisterReferenceType, ReferenceType.Parameters);
			replaceIntent.AddIntent(Intent, false);

			await Navigation.PushAsync(new RegisterPage(replaceIntent), true);

			MobileLogger.Log(EventID.Login.ExitFunction);
		}

		private async void BPasswordRecovery_Clicked(object sender, EventArgs e)
		{
			MobileLogger.Log(EventID.Login.EnterFunction);

			// The recovery page receives this page's intent unchanged.
			await Navigation.PushAsync(new ChangePasswordPage(Intent), true);

			MobileLogger.Log(EventID.Login.ExitFunction);
		}

		private async void BAbout_Clicked(object sender, EventArgs e)
		{
			MobileLogger.Log(EventID.Login.EnterFunction);

			// The localized template is filled with the app version and the current year.
			await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"),
				string.Format(TranslateExtension.ResourceManager.GetString("AboutDescr"), DependencyService.Get<IPlatformInfo>().GetApplicationVersion(), DateTime.Now.Year),
				TranslateExtension.ResourceManager.GetString("OK"));

			MobileLogger.Log(EventID.Login.ExitFunction);
		}

		/// <summary>
		/// Returns (success, operator, error message). The error message is null on success and on
		/// validation or offline failures. It holds the exception message when an exception was
		/// caught.
		/// </summary>
		private async Task<(bool, OpOperator, string)> LoginAsync(string login, string password, string defaultServer, bool autoLogin = false)
		{
			MobileLogger.Log(EventID.Login.EnterFunction);

			var errorMsg = string.Empty;
			OpOperator loggedOperator = null;
			bool result = false;
			var dbCollectorError = false;
			using (var traceTimes = new TraceExecutionTime($"Method name: {nameof(this.LoginAsync)}", 1000, EventID.Dashboard.ExecutionExceeded))
				try
				{
					// Controls are disabled for the whole attempt. The finally block re-enables
					// them on every exit, including the early returns.
					ChangeControlsState(false);

					if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(password))
					{
						// The alert is posted to the main thread without being awaited, so the
						// method returns false at once. The log uses "<NULL>" in place of an empty
						// login.
						Device.BeginInvokeOnMainThread(async () =>
						{
							await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("LoginOrPasswordEmpty"), TranslateExtension.ResourceManager.GetString("OK"));
						});

						MobileLogger.Log(EventID.Login.EmptyLoginOrPassword, MobileLogger.Params(string.IsNullOrEmpty(login) ? "<NULL>" : login));
						return (false, null, null);
					}



					if (!IsOnline)
					{
						await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
						MobileLogger.Log(EventID.Login.CannotConnnectoToTheInternet);
						return (false, null, null);
					}

					// The indicator and the back lock start only after validation passes. On
					// success both remain in place, because the finally block resets them only
					// when result is false.
					DisplayActivityIndicator();
					_BackButtonLock = true;

					// The blocking provider login runs off the UI thread. Its results are written
					// into the captured locals result, loggedOperator and errorMsg, which are read
					// after the await.
					await System.Threading.Tasks.Task.Run(() =>
					{
						var targetDBCollector = UserSession.TargetDBCollector;
						result = UserSession.MobileDataProvider.Login(UserSession.TargetDBCollector, login, password, out loggedOperator, out errorMsg);
						traceTimes.Add("After LOGIN");
						if (!result)
						{
							MobileLogger.Log(EventID.Login.LoginError, MobileLogger.Params(login, string.IsNullOrEmpty(errorMsg) ? "<NULL>" : errorMsg));
							// Alerts raised inside the background task must be marshalled to the
							// main thread. A server error text is shown if there is one, otherwise
							// a generic incorrect-password message. No alert appears when the
							// login failed but an operator came back.
							Device.BeginInvokeOnMainThread(async () =>
							{
								if (IsOnline || loggedOperator != null)
								{
									if (!string.IsNullOrEmpty(errorMsg) && loggedOperator == null)
									{
										await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), errorMsg, TranslateExtension.ResourceManager.GetString("OK"));
									}
									else if (loggedOperator == null)
									{
										await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("LoginPasswordIncorrect"), TranslateExtension.ResourceManager.GetString("OK"));
									}

								}
								else
								{
									await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
									MobileLogger.Log(EventID.Login.CannotConnnectoToTheInternet);
								}
							});
							// This exits only the lambda. LoginAsync then returns false with
							// whatever operator the provider set.
							return;
						}

						MobileLogger.Log(EventID.Login.LoginSuccess, MobileLogger.Params(loggedOperator));
						// The entered password is put on the operator before it is stored in
						// UserSession and passed to SaveSession.
						loggedOperator.Password = password;
						UserSession.LoggedOperator = loggedOperator;
						try
						{
							if (autoLogin)
							{
								UserSession.SaveSession(loggedOperator, targetDBCollector);
							}
							else
							{
								// Without auto-login the session is saved with nulls instead of
								// the operator and collector.
								UserSession.SaveSession(null, null);
							}

							ServiceQueue.CopyQueueToMemory();
							if (!UserSession.InitSession())
							{
								// If InitSession fails, a plain exception is raised so that the
								// catch below wraps it like any other session-setup error.
								throw new Exception();
							}
						}
						catch (Exception ex)
						{
							// The "DataBaseProblem" text is how the outer catch recognises
							// session-setup failures. Await rethrows this exception as-is, so its
							// message survives.
							throw new Exception("DataBaseProblem", ex);
						}
						traceTimes.Add("After InitSession");
					});

					return (result, loggedOperator, null);
				}
				catch (Exception dbEx)
				{
					HideActivityIndicator();
					_BackButtonLock = false;
					// Offline is checked first, so a dropped connection shows the no-internet
					// alert whatever the exception was.
					if (!IsOnline)
					{
						await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("NoInternetConnection"), TranslateExtension.ResourceManager.GetString("OK"));
						MobileLogger.Log(EventID.Login.CannotConnnectoToTheInternet);
						return (false, null, null);
					}

					if (!string.IsNullOrEmpty(dbEx.Message) && dbEx.Message.Contains("DataBaseProblem"))
					{
						await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("UnexpectedErrorOccuredDuringDownloadDataBase"), TranslateExtension.ResourceManager.GetString("OK"));
						// Session-setup failures are also added to the service queue, after the
						// user has been alerted.
						ServiceQueue.Add(dbEx);
						return (false, null, dbEx.Message);
					}

					if (dbCollectorError)
					{
						await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), dbEx.Message, TranslateExtension.ResourceManager.GetString("OK"));
						MobileLogger.Log(EventID.Login.Exception, dbEx);
						return (false, null, dbEx.Message);
					}

					// Fallback for every other exception, such as one thrown by the provider's
					// Login itself.
					await DisplayAlert(TranslateExtension.ResourceManager.GetString("Alert"), TranslateExtension.ResourceManager.GetString("UnexpectedErrorOccurredDuringConnectingToServer"), TranslateExtension.ResourceManager.GetString("OK"));
					MobileLogger.Log(EventID.Login.Exception, dbEx);
					return (false, null, dbEx.Message);
				}
				finally
				{
					ChangeControlsState(true);
					// Only a failed attempt hides the indicator and unlocks back navigation. A
					// successful one leaves both for the hand-off to the main app.
					if (!result)
					{
						HideActivityIndicator();
						_BackButtonLock = false;
					}
					MobileLogger.Log(EventID.Login.ExitFunction);
				}
		}

		private void ChangeControlsState(bool enableControl)
		{
			// The chained assignment gives all seven inputs and buttons the same enabled state.
			eUserName.IsEnabled = bAbout.IsEnabled = bPasswordRecovery.IsEnabled = bDemo.IsEnabled = bRegister.IsEnabled = bLogin.IsEnabled =
				ePassword.IsEnabled = enableControl;
		}

	}
}
