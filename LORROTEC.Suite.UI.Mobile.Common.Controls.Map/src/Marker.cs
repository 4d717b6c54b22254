/*
 * A map pin made of a position and a popup Tooltip, which renders itself as script lines adding it
 * to a markers layer and to markerArray.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map
{
    public class Marker
    {
        public string ElementID { get; set; }
        public Position MarkerPosition { get; set; }

        public Tooltip MarkerTooltip { get; set; }

        public Marker(Position position, Tooltip tooltip)
        {
            this.MarkerPosition = position;
            this.MarkerTooltip = tooltip;
        }

        public Marker(Position position, Tooltip tooltip, string elementId)
        {
            this.MarkerPosition = position;
            this.MarkerTooltip = tooltip;
            this.ElementID = elementId;
        }

        public override string ToString()
        {
            string result = string.Empty;
            string elementId = string.Empty;

            // The element id goes unquoted into an options object, so id 7 gives ", { customId: 7
            // }".
            if (!string.IsNullOrEmpty(this.ElementID))
            {
                elementId = $", {{ customId: {this.ElementID} }}";
            }

            // The tooltip HTML sits inside a single-quoted script string, which is why Tooltip
            // escapes its quotes and backslashes; popup height is capped at 150.
            result += $"markers.addLayer(new L.marker({this.MarkerPosition.ToString()}{elementId}).bindPopup('{this.MarkerTooltip.ToString()}', {{maxHeight: 150}}));\r\n";
            result += $"markerArray.push(new L.marker({this.MarkerPosition.ToString()}));\r\n\r\n";

            return result;
        }
    }
}
