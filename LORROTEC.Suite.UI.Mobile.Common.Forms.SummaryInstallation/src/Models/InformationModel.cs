/*
 * A title and value pair for display, whose title is read back ending in a colon.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.SummaryInstallation.Models
{
    public class InformationModel
    {
        private string title;

        public string Title
        {
            get
            {
                // The colon is added on read and not stored, so "Serial" reads as "Serial:",
                // "Serial:" stays as it is, and null stays null.
                if (title == null || title.EndsWith(":"))
                    return title;
                else
                    return $"{title}:";
            }
            set { title = value; }
        }
        public string Value { get; set; }

        public InformationModel(string title, string value)
        {
            Title = title;
            Value = value;
        }
    }
}
