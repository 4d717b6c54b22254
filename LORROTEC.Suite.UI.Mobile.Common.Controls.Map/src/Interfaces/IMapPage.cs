/*
 * Page callbacks for marker and tooltip clicks, identified by location id, and for the end of page
 * loading.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces
{
    public interface IMapPage
    {
        void OnMarkerClick(long idLocation);
        void OnTooltipClick(long idLocation);
        void OnPageFinished();
    }
}
