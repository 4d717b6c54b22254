/*
 * String constants naming image files.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.PluginProject.LocationList.Utils.Constants
{
  public static class LocalImage
  {
    public const string swapMagnet = "swapMagnet.PNG";
    public const string removeMagnet = "removeMagnet.PNG";
    public const string tankHelpl = "tankHelpl.png";
  }
}
