using System.Collections.Generic;
using System.Text;
using LORROTEC.Suite.UI.Mobile.Common.Controls.Map.Interfaces;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map
{
    /// <summary>
    /// Builds a Leaflet page with OpenStreetMap tiles for a MapWebView. The page declares the
    /// globals the callers' scripts work with: map, markers (the layer Marker scripts add to),
    /// markerArray (the bounds list), group and q. Markers are added later through
    /// MapWebView.InvokeJavaScript with the script Marker.ToString gives.
    /// </summary>
    public class OpenStreetMapsProvider : IMapProvider
    {
        private const string TileUrl = "https://{s}.tile.openstreetmap.org/{z}/{x}/{y}.png";
        private const string TileAttribution = "&copy; <a href=\"https://www.openstreetmap.org/copyright\">OpenStreetMap</a> contributors";
        private const int StartZoom = 2;
        private const int MaxZoom = 19;

        public string[] JavaScriptLinks { get; set; }
        public string JavaScriptCode { get; set; }

        public CSS Stylesheet { get; set; }
        public string[] StylesheetLinks { get; set; }

        /// <summary>
        /// Sets the Leaflet links, the map script and the page stylesheet. Called once before
        /// GenerateMap.
        /// </summary>
        public void Initialize()
        {
            this.StylesheetLinks = new string[] { "https://unpkg.com/leaflet@1.9.4/dist/leaflet.css" };
            this.JavaScriptLinks = new string[] { "https://unpkg.com/leaflet@1.9.4/dist/leaflet.js" };

            // The map starts on the whole world; the callers fit it to their markers.
            OpenStreetMapsPosition startPosition = new OpenStreetMapsPosition(0d, 0d);
            StringBuilder code = new StringBuilder();
            code.Append("var map = L.map('map');\r\n");
            code.AppendFormat("L.tileLayer('{0}', {{ maxZoom: {1}, attribution: '{2}' }}).addTo(map);\r\n", TileUrl, MaxZoom, TileAttribution);
            code.AppendFormat("map.setView({0}, {1});\r\n", startPosition.ToString(), StartZoom);
            code.Append("var markers = L.featureGroup();\r\n");
            code.Append("var markerArray = [];\r\n");
            code.Append("var group;\r\n");
            code.Append("var q;\r\n");
            code.Append("map.addLayer(markers);\r\n");
            this.JavaScriptCode = code.ToString();

            // The map fills the web view. Popups lay out the Tooltip markup: text on the left,
            // icon with its caption on the right.
            CSS css = new CSS();
            css.AddRule(new CSSRule("html, body", new List<Property>
            {
                new Property("height", "100%"),
                new Property("width", "100%"),
                new Property("margin", "0"),
                new Property("padding", "0")
            }));
            css.AddRule(new CSSRule("#map", new List<Property>
            {
                new Property("height", "100%"),
                new Property("width", "100%")
            }));
            css.AddRule(new CSSRule(".left", new List<Property>
            {
                new Property("flex", "1"),
                new Property("padding-right", "5px")
            }));
            css.AddRule(new CSSRule(".right", new List<Property>
            {
                new Property("text-align", "center")
            }));
            css.AddRule(new CSSRule(".right img", new List<Property>
            {
                new Property("max-width", "48px"),
                new Property("max-height", "48px")
            }));
            this.Stylesheet = css;
        }

        /// <summary>
        /// Returns the HTML page: the stylesheet links and the stylesheet, the script links, a map
        /// element and the map script followed by each non-empty event script of onMapEvents, in
        /// order.
        /// </summary>
        public string GenerateMap(params string[] onMapEvents)
        {
            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n");
            html.Append("<meta charset=\"utf-8\" />\r\n");
            html.Append("<meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0, maximum-scale=1.0, user-scalable=no\" />\r\n");

            if (this.StylesheetLinks != null)
            {
                foreach (string link in this.StylesheetLinks)
                {
                    if (!string.IsNullOrEmpty(link))
                    {
                        html.AppendFormat("<link rel=\"stylesheet\" href=\"{0}\" />\r\n", link);
                    }
                }
            }

            if (this.JavaScriptLinks != null)
            {
                foreach (string link in this.JavaScriptLinks)
                {
                    if (!string.IsNullOrEmpty(link))
                    {
                        html.AppendFormat("<script src=\"{0}\"></script>\r\n", link);
                    }
                }
            }

            html.AppendFormat("<style>\r\n{0}</style>\r\n", this.Stylesheet != null ? this.Stylesheet.ToString() : string.Empty);
            html.Append("</head>\r\n<body>\r\n<div id=\"map\"></div>\r\n<script>\r\n");
            html.Append(this.JavaScriptCode ?? string.Empty);

            if (onMapEvents != null)
            {
                foreach (string onMapEvent in onMapEvents)
                {
                    if (!string.IsNullOrEmpty(onMapEvent))
                    {
                        html.Append(onMapEvent);
                        html.Append("\r\n");
                    }
                }
            }

            html.Append("</script>\r\n</body>\r\n</html>");
            return html.ToString();
        }
    }
}
