/*
 * Collects CSS rules and joins their text into one stylesheet string, which Tooltip places inside
 * a style element.
 */
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map
{
    public class CSS
    {
        private List<CSSRule> CSSRules { get; set; }

        public CSS()
        {
            this.CSSRules = new List<CSSRule>();
        }

        /// <summary>
        /// Keeps the given list itself, not a copy. With null, ToString returns empty and AddRule
        /// throws.
        /// </summary>
        public CSS(List<CSSRule> cssRules)
        {
            this.CSSRules = cssRules;
        }

        public void AddRule(CSSRule cssRule)
        {
            this.CSSRules.Add(cssRule);
        }

        public override string ToString()
        {
            string css = string.Empty;
            if (this.CSSRules == null || this.CSSRules.Count == 0)
            {
                return css;
            }

            foreach (CSSRule cssRule in this.CSSRules)
            {
                css += cssRule.ToString();
            }

            return css;
        }
    }
}
