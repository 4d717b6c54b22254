/*
 * Reports whether mock location settings are enabled on the device.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    public interface ILocationManager
    {
        bool IsMockSettigsEnabled { get; }
    }
}
