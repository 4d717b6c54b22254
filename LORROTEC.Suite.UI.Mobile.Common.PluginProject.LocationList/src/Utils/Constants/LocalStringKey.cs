/*
 * String keys kept as constants, each value spelled exactly like its member name.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.PluginProject.LocationList.Utils.Constants
{
  public static class LocalStringKey
  {
    public const string SwipeMagnet = "SwipeMagnet";
    public const string RemoveMagnet = "RemoveMagnet";
    public const string WithOutIdentificationPlate = "WithOutIdentificationPlate";
    public const string IdentificationPlate = "IdentificationPlate";
    public const string WithTankSurroundings = "WithTankSurroundings";
    public const string TriggerTransmission = "TriggerTransmission";
    public const string TakeTankPhoto = "TakeTankPhoto";
    public const string TakeAlevelPhoto = "TakeAlevelPhoto";
  }


}
