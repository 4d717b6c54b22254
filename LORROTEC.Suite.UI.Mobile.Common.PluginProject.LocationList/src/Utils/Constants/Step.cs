/*
 * Main does arithmetic on these values, so the order of the Step members matters.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.PluginProject.LocationList.Utils.Constants
{
  public enum Step
  {
    LocationList,
    LocationDetails,
    ReturnToMenu
  }

  public enum AdditionalStep
  {
    AddTank = 1,
    EditTank = 2
  }
}
