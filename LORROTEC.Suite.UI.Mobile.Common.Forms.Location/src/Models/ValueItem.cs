/*
 * Holds a description and value pair as settable strings.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Models
{
    public class ValueItem
    {
        public ValueItem(string descr, string value)
        {
            Descr = descr;
            Value = value;
        }

        public string Descr { get; set; }
        public string Value { get; set; }
    }
}
