/*
 * Drives a two-page location wizard as a mobile plugin. The host fills a shared Intent and calls
 * Start, and Manager then reads the one-shot MoveNext and MoveBack flags from that Intent to move
 * between a location list page and a location details page. Each page is built fresh from a copy
 * of the shared Intent and pushed onto the navigation stack of the app's main page, captured at
 * construction. Moving back before the list, or back from details when the list held only one
 * location, sends a GoMenu message to the main app instead of navigating. Finish clears the Intent
 * and the step, so a later Start begins again at the list.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Interfaces;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.Common.PluginProject.LocationList.Utils.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.PluginProject.LocationList
{
  public class Main : IMobilePlugin
  {
    /// <summary>
    /// Null until Manager first runs and again after Finish; the page getters also overwrite it as
    /// a side effect.
    /// </summary>
    private Step? ActualStep;
    private Page _mainPage;
    private NavigationBarOptions _navigationBarOptions;


    private Intent _intent;
    private Dictionary<Step, List<Tuple<string, byte[]>>> listPhoto;
    /// <summary>
    /// Every read re-adds the navigation bar options to the Intent, so each access writes to it.
    /// </summary>
    private Intent WizardIntent
    {
      get
      {
        if (_intent != null)
        {
          _intent.AddValue(FieldName.NavigationBarOptions, NavigationBarOptions_ThreeColumnGrid);
        }
        return _intent;
      }
      set { _intent = value; }
    }

    /// <summary>
    /// Built once on first read and cached; the setter discards whatever is assigned.
    /// </summary>
    NavigationBarOptions NavigationBarOptions_ThreeColumnGrid
    {
      get
      {
        if (_navigationBarOptions == null)
        {
          _navigationBarOptions = new NavigationBarOptions()
          {
            #region 02 - IMG

            Button01Options = new CachedImageOptions()
            {
              IsEnable = false,
              IsVisible = false,
            },

            #endregion 02 - IMG


            NavigationBarStyle = NavigationBarStyle.CustomView,

            #region 05 - TitleAlignment

            TitleAlignment = Alignment.Start,

            #endregion 05 - TitleAlignment

            SetDefaultMainGridColor = true,


            MainGridOptions = new Grid()
            {
              Padding = new Thickness(left: 0, top: 10, right: 0, bottom: 10),
              Margin = new Thickness(left: 0, top: 0, right: 0, bottom: 0),
              VerticalOptions = LayoutOptions.Start,
              HorizontalOptions = LayoutOptions.FillAndExpand,
              ColumnSpacing = 0,
              RowSpacing = 0
            }
          };
        }
        return _navigationBarOptions;
      }
      set { }
    }
    /// <summary>
    /// Zero when there is no Intent or it holds no count, so only an explicit count of 1 triggers
    /// the single-location shortcuts.
    /// </summary>
    private int LocationListCount => WizardIntent == null ? 0 : WizardIntent.HasValue(FieldName.LocationListCount) ? WizardIntent.GetValue<int>(FieldName.LocationListCount) : 0;

    /// <summary>
    /// The read consumes the flag: it is deleted from the Intent, so one stored true yields a
    /// single true, and later reads return false until the flag is set again.
    /// </summary>
    private bool MoveNext
    {
      get
      {
        if (WizardIntent == null)
          return false;
        if (WizardIntent.HasValue(FieldName.MoveNext))
        {
          var value = WizardIntent.GetValue<bool>(FieldName.MoveNext);
          WizardIntent.DeleteValue(FieldName.MoveNext);
          return value;
        }
        return false;
      }
    }

    private bool MoveBack
    {
      get
      {
        if (WizardIntent == null)
          return false;
        if (WizardIntent.HasValue(FieldName.MoveBack))
        {
          var value = WizardIntent.GetValue<bool>(FieldName.MoveBack);
          WizardIntent.DeleteValue(FieldName.MoveBack);
          return value;
        }
        return false;
      }
    }

    private UserSession _userSession;
    /// <summary>
    /// Read from the Intent on first access and cached; if the lookup yields null, it is retried on
    /// the next access.
    /// </summary>
    private UserSession UserSession => _userSession ?? (_userSession = WizardIntent.TryGetValue<UserSession>(FieldName.UserSession));

    /// <summary>
    /// The main page is captured once here, so all later navigation goes through the page that was
    /// current when the plugin was created.
    /// </summary>
    public Main()
    {
      if (WizardIntent == null) WizardIntent = new Intent();
      _mainPage = Application.Current.MainPage;
    }

    /// <summary>
    /// Start does not wait for this async void method, so navigation may complete after Start
    /// returns.
    /// </summary>
    private async void Manager()
    {
      var nextIntent = new Intent();
      if (!ActualStep.HasValue) ActualStep = Step.LocationList;
      // Both flags are read once here because each read deletes its flag from the Intent.
      var isMoveNext = MoveNext;
      var isMoveBack = MoveBack;
      int nextStep;
      #region Extraction du param de l'étape suivante
      if (isMoveNext && ActualStep.HasValue)
      {
        if (ActualStep.GetValueOrDefault() == Step.LocationList)
        {
          if (WizardIntent.HasValue(FieldName.ParamNextPage))
          {
            var preSelectedLocation = WizardIntent.TryGetValue(FieldName.PreSelectedLocation);
            if (preSelectedLocation != null && preSelectedLocation.GetType() == typeof(OpLocation))
            {
              WizardIntent.DeleteValue(FieldName.PreSelectedLocation);
              WizardIntent.AddValue(FieldName.PreSelectedLocation, preSelectedLocation);
            }
          }
        }
      }
      #endregion

      nextStep = (int)ActualStep.Value;

      // Details is the last page, so moving next from it does nothing.
      if (isMoveNext && nextStep == (int)Step.LocationDetails)
        return;

      if (isMoveBack)
        nextStep--;
      else if (isMoveNext)
        nextStep++;
      // With LocationList = 0, LocationDetails = 1 and ReturnToMenu = 2: back from the list gives
      // -1, and next from details never gets here, so both lead to the menu. Back from details
      // with a count of 1 gives 0, which also goes to the menu, because the list was skipped on
      // the way in.
      if (nextStep < (int)Step.LocationList || (nextStep == (int)Step.ReturnToMenu) || (isMoveBack && nextStep == (int)Step.LocationList && LocationListCount == 1))
      {
        var intent = new Intent();
        intent.AddValue(FieldName.GoMenu, true);
        SendMessage(MessageSource.Wizard, intent);
      }
      else
      {
        ActualStep = (Step)nextStep;
        var precPage = _actualDisplayPage;
        // Reading PageSelector builds a new page and resets ActualStep to that page's step.
        _actualDisplayPage = PageSelector;
        #region Si l'affichage de la liste ne comporte Qu'un seul élément   
        // MoveNext was consumed at the start, so this normally fires when the step has landed on
        // the list. With a single location it skips straight on: step 0 becomes 1 and the details
        // page is built instead.
        if ((MoveNext || nextStep == (int)Step.LocationList) && ActualStep == Step.LocationList && LocationListCount == 1)
        {
          WizardIntent.AddValue(FieldName.LocationListCount, LocationListCount);
          nextStep++;
          ActualStep = (Step)nextStep;
          precPage = _actualDisplayPage;
          _actualDisplayPage = PageSelector;
        }
        #endregion
        // Going back to the list pops the details page rather than showing the list page built
        // above.
        if (isMoveBack && ActualStep == Step.LocationList)
        {
          await _mainPage.Navigation.PopAsync();
          return;
        }

        if (_actualDisplayPage != null && precPage != null)
          await _mainPage.Navigation.PushAsync(_actualDisplayPage, true);
        else if (_actualDisplayPage != null)
          await _mainPage.Navigation.PushAsync(_actualDisplayPage, true);
      }
    }

    #region INTERFACE : IMobilePlugin
    /// <summary>
    /// The plugin's assembly is given to StyleManager before Manager builds any page.
    /// </summary>
    public void Start()
    {
      IsRunning = true;
      StyleManager.CurrentDllAssembly = Assembly.GetAssembly(GetType());
      Manager();
    }
    /// <summary>
    /// After this, the next Start begins again at the location list with an empty Intent.
    /// </summary>
    public void Finish()
    {
      WizardIntent.Clear();
      IsRunning = false;
      ActualStep = null;
      _actualDisplayPage = null;
      
    }

    /// <summary>
    /// Never returns null; a missing Intent is replaced by a new, empty one.
    /// </summary>
    public Intent GetIntent
    {
      get
      {
        if (WizardIntent != null)
        {
          return WizardIntent;
        }
        else
        {
          WizardIntent = new Intent();
          return WizardIntent;
        }
      }
    }

    public Version GetPluginVersion
    {
      get { throw new NotSupportedException(); }
    }


    public Boolean IsRunning { get; set; }

    /// <summary>
    /// A null or empty list is ignored; each pair is forwarded to the private single-field
    /// overload.
    /// </summary>
    public void AddToIntent(List<Tuple<FieldName, object>> elemntsToAdd)
    {
      if (WizardIntent == null)
        WizardIntent = new Intent();

      if (elemntsToAdd != null && elemntsToAdd.Count > 0)
      {
        elemntsToAdd.ForEach(q => AddToIntent(q.Item1, q.Item2));
      }
    }


    public object ExecutCommand(string commandName, object value)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Fields not present in the Intent are skipped silently by the single-field overload.
    /// </summary>
    public void RemoveFromIntent(List<FieldName> elementsToRemove)
    {
      if (WizardIntent == null)
        return;

      if (elementsToRemove != null && elementsToRemove.Count > 0)
      {
        elementsToRemove.ForEach(q => RemoveFromIntent(q));
      }
    }

    /// <summary>
    /// With replace set, the passed object becomes the shared Intent itself; otherwise its values
    /// are merged in with AddIntent.
    /// </summary>
    public void SetIntent(Intent intent, Boolean replace = false)
    {
      if (WizardIntent == null)
        WizardIntent = new Intent();

      if (intent != null)
      {
        if (replace)
        {
          WizardIntent = intent;
        }
        else
        {
          WizardIntent.AddIntent(intent);
        }
      }
    }
    #endregion INTERFACE : IMobilePlugin


    #region Page selector
    private Xamarin.Forms.Page _actualDisplayPage;
    /// <summary>
    /// A null step, or any step other than details (such as ReturnToMenu), falls back to a new list
    /// page.
    /// </summary>
    private Xamarin.Forms.Page PageSelector
    {
      get
      {
        if (ActualStep != null)
        {
          switch (ActualStep.Value)
          {
            case Step.LocationList:
              return PageLocationList;
            case Step.LocationDetails:
              return PageLocationDetails;
            default:
              return PageLocationList;
          }
        }
        return PageLocationList;
      }
    }
    /// <summary>
    /// Chooses by ActualStep in the same way as PageSelector.
    /// </summary>
    private Xamarin.Forms.Page PageSelectorGet(Step step)
    {
      if (ActualStep != null)
      {
        switch (ActualStep.Value)
        {
          case Step.LocationList:
            return PageLocationList;
          case Step.LocationDetails:
            return PageLocationDetails;
          default:
            return PageLocationList;
        }
      }
      return PageLocationList;
    }
    #endregion Page selector
    

    #region Pages    
    /// <summary>
    /// The list page gets a copy of the wizard Intent plus a title image, and building it sets
    /// ActualStep to LocationList.
    /// </summary>
    private Page PageLocationList
    {
      get
      {
        Intent NewIntent = new Intent();
        NewIntent.AddIntent(WizardIntent, false);
        ImageSource image= StyleManager.GetImageSource("evaLogo.png", ResourceType.SharedMobileResources);
        NewIntent.AddValue(FieldName.TitleImageSource, image);
        global::LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views.LocationList stockPage = new global::LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views.LocationList(NewIntent);
        ActualStep = Step.LocationList;
        return stockPage;
      }
    }
    /// <summary>
    /// The pre-selected location is passed as the selected one. The count key is removed from the
    /// copy unless there is exactly one location, so the details page only sees it in the
    /// single-location case.
    /// </summary>
    private Page PageLocationDetails
    {
      get
      {
        Intent NewIntent = new Intent();
        NewIntent.AddIntent(WizardIntent, false);
        var preSelectedLocation = WizardIntent.TryGetValue<OpLocation>(FieldName.PreSelectedLocation);
        NewIntent.AddValue(FieldName.SELECTED_LOCATION, preSelectedLocation);
        if(LocationListCount != 1)
        {
          if (NewIntent.HasValue(FieldName.LocationListCount))
            NewIntent.DeleteValue(FieldName.LocationListCount);
        }
        LocationDetails locationDetails = new LocationDetails(NewIntent);
        ActualStep = Step.LocationDetails;
        return locationDetails;
      }
    }
    #endregion Pages

    #region GESTION DE L'INTENT

    public MobilePlugin CurrentMobilePlugin => throw new NotSupportedException();

    public TimeSpan CurrentMobilePluginMaxDurationTime { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

    private void RemoveFromIntent(FieldName elementsToRemove)
    {
      if (WizardIntent != null && WizardIntent.HasValue(elementsToRemove))
      {
        WizardIntent.DeleteValue(elementsToRemove);
      }
    }
    private void AddToIntent(FieldName field, Object element)
    {
      if (WizardIntent == null)
      {
        WizardIntent = new Intent();
      }
      else
      {
        WizardIntent.AddValue(field, element);
      }
    }

    /// <summary>
    /// Both header values are cleared first, so a null or empty small header leaves none behind.
    /// </summary>
    private void SetHeaderText(String header, String SmallHeader = null)
    {
      if (WizardIntent == null)
      {
        WizardIntent = new Intent();
      }
      else
      {
        WizardIntent.DeleteValue(FieldName.MessageAlertHeader);
        WizardIntent.DeleteValue(FieldName.MessageAlertSmallHeader);
      }
      WizardIntent.AddValue(FieldName.MessageAlertHeader, header);
      if (!String.IsNullOrEmpty(SmallHeader))
      {
        WizardIntent.AddValue(FieldName.MessageAlertSmallHeader, SmallHeader);
      }
    }
    /// <summary>
    /// Replaces any earlier helper image with the new one.
    /// </summary>
    private void SetHelperImage(ImageSource image)
    {
      if (WizardIntent == null)
      {
        WizardIntent = new Intent();
      }
      else
      {
        WizardIntent.DeleteValue(FieldName.HelperImage);
      }
      WizardIntent.AddValue(FieldName.HelperImage, image);
    }
    #endregion Gestion Intent



    #region private methods
    /// <summary>
    /// The message array starts with the source, followed by the arguments, and is sent under the
    /// "MainApp" key; the log joins the arguments, or writes "&lt;NULL&gt;" when there are none.
    /// </summary>
    protected void SendMessage(MessageSource messageSource, params object[] args)
    {
      List<object> messages = new List<object>();
      messages.Add(messageSource);
      messages.AddRange(args);
      MobileLogger.Log(EventID.Core.SendingMessage, MobileLogger.Params(messageSource, ((args != null) && (args.Length != 0)) ? String.Join(", ", args) : "<NULL>"));
      MessagingCenter.Send<IMessagingCenter, object[]>(MessagingCenter.Instance, "MainApp", messages.ToArray());
    }
    #endregion
  }
}
