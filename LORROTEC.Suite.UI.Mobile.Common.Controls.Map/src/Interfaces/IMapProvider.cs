/*
 * Map source contract: script and stylesheet links, inline script and CSS, a setup call, and map
 * generation from event names returning a string.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces
{
    public interface IMapProvider
    {
        string[] JavaScriptLinks { get; set; }
        string JavaScriptCode { get; set; }

        CSS Stylesheet { get; set; }
        string[] StylesheetLinks { get; set; }

        void Initialize();
        string GenerateMap(params string[] onMapEvents);
    }
}
