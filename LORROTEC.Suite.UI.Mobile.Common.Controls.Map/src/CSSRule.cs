/*
 * Builds one CSS rule as text: the selector, then a braced block with one tab-indented Property
 * line each, all lines ending in CRLF.
 */
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map
{
    public class CSSRule
    {
        private string Selector { get; set; }
        private List<Property> PropertyValueList { get; set; }

        public CSSRule(string selectorName)
        {
            this.Selector = selectorName;
            this.PropertyValueList = new List<Property>();
        }

        /// <summary>
        /// Stores the given list itself. With null, ToString returns empty and AddPropertyValue
        /// throws.
        /// </summary>
        public CSSRule(string selectorName, List<Property> propertyList)
        {
            this.Selector = selectorName;
            this.PropertyValueList = propertyList;
        }

        public void AddPropertyValue(Property property)
        {
            this.PropertyValueList.Add(property);
        }

        public override string ToString()
        {
            string rule = string.Empty;
            // A rule with no properties yields an empty string, so CSS.ToString adds nothing for
            // it.
            if (this.PropertyValueList == null || this.PropertyValueList.Count == 0)
            {
                return rule;
            }

            rule = string.Format("{0}\r\n{{\r\n", this.Selector);
            foreach (Property p in this.PropertyValueList)
            {
                // A Property with an empty name or value returns null, which string.Format writes
                // as nothing, leaving a tab-only line. Example: selector .left with color red
                // gives lines .left, {, tab color: red;, and }.
                rule += string.Format("\t{0}\r\n", p.ToString());
            }
            rule += string.Format("}}\r\n");

            return rule;
        }
    }
}
