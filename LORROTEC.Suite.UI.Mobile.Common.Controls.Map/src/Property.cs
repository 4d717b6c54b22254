/*
 * One CSS declaration, rendered as name: value; with an optional !important flag.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map
{
    public class Property
    {
        private string Name;
        private string Value;
        private bool IsImportant;

        public Property(string name, string value, bool isImportant = false)
        {
            this.Name = name;
            this.Value = value;
            this.IsImportant = isImportant;
        }

        public override string ToString()
        {
            // Returns null unless both name and value are non-empty. For example, color, red, true
            // gives "color: red !important;".
            return (!string.IsNullOrEmpty(this.Name)) && (!string.IsNullOrEmpty(this.Value))
                ? string.Format("{0}: {1}{2};", this.Name, this.Value, this.IsImportant ? " !important" : string.Empty)
                : null;
        }      
    }
}
