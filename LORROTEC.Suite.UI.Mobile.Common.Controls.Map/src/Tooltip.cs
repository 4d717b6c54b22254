/*
 * Builds the HTML for a marker popup: an optional style block, then a link wrapping a two-column
 * div with title, description, icon and icon caption. Marker places this output inside a
 * single-quoted script string, so attribute quotes are written as backslash-quote and the text
 * fields pass through EncodeText. A click calls CSharp.OpenLocation with the element id; on iOS
 * the link also carries an app_link href.
 */
using System.Net;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map
{
    public class Tooltip
    {
        public string ElementID { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string IconPath { get; set; }

        public string IconDescription { get; set; }

        public CSS Stylesheet { get; set; }

        public Tooltip(string elementID, string title, string description, string iconPath, string iconDesription, CSS stylesheet)
            : this(elementID, title, description, iconPath, iconDesription)
        {           
            this.Stylesheet = stylesheet;
        }

        /// <summary>
        /// Null title and description become empty. Null icon fields stay null, and string.Format
        /// renders them as nothing.
        /// </summary>
        public Tooltip(string elementID, string title, string description, string iconPath, string iconDesription)
        {
            this.ElementID = elementID;
            this.Title = title ?? string.Empty;
            this.Description = description ?? string.Empty;
            this.IconPath = iconPath;
            this.IconDescription = iconDesription;
        }

        public string GenerateHTML(bool escapeCharacters = false)
        {
            string divCode = string.Empty;

            divCode += string.Format("<style>{0}</style>", this.Stylesheet != null ? this.Stylesheet.ToString() : string.Empty);

            switch(Device.RuntimePlatform)
            {   
                case ("Android"):
                    // On Android, slot {5} is empty, so the anchor carries only the OnClick
                    // handler.
                    divCode += string.Format("<a {5} OnClick=\\'CSharp.OpenLocation({0})\\'><div id=\\'{0}\\' style=\\'display: flex;\\' >" +
                                        "<div class=\\'left\\'><h3>{1}</h3><p>{2}</p></div>" +
                                        "<div class=\\'right\\'><img src=\\'{3}\\' /><h3>{4}</h3></div></div></a>",
                                ElementID, EncodeText(Title), EncodeText(Description), EncodeText(IconPath), EncodeText(IconDescription), string.Empty);
                    break;

                default:
                    // Device.OnPlatform takes the iOS, Android and Windows Phone values in that
                    // order, so only iOS gets the href. For example, id 42 yields
                    // app_link:open_location_42. ElementID itself is not encoded.
                    divCode += string.Format("<a {5} OnClick=\\'CSharp.OpenLocation({0})\\'><div id=\\'{0}\\' style=\\'display: flex;\\' >" +
                                        "<div class=\\'left\\'><h3>{1}</h3><p>{2}</p></div>" +
                                        "<div class=\\'right\\'><img src=\\'{3}\\' /><h3>{4}</h3></div></div></a>",
                                ElementID, EncodeText(Title), EncodeText(Description), EncodeText(IconPath), EncodeText(IconDescription),
                                Device.OnPlatform<string>(string.Format("href=\\'app_link:open_location_{0}\\'", ElementID), string.Empty, string.Empty));
                    break;
            }

            return divCode;
        }

        public override string ToString()
        {
            return this.GenerateHTML();
        }

        private static string EncodeText(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // HTML-encodes first, then doubles backslashes, and only then escapes quotes, so the
            // backslashes added for quotes are not doubled again. A lone backslash becomes two.
            return WebUtility.HtmlEncode(value).Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
