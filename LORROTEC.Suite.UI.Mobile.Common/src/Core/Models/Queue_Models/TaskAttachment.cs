/*
 * Holds one file attached to a task: the task id, the raw bytes, an extension, a description and a
 * file name. The file name is read through a getter that adds the extension, so a name stored
 * without one is returned with it.
 */
using LORROTEC.Suite.Common.Enums;
using System;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models
{
    [Serializable]
    public class TaskAttachment
    {
        public int IdTask;
        private string fileName;
        public byte[] FileByte;
        public FileExtension Extension;
        public string Description;

       public string FileName
        {
            get
            {
                // A null or empty name, or an extension left at its zero value, is returned
                // untouched.
                if (!String.IsNullOrEmpty(this.fileName) && Extension!=0)
                {
                    var extension = Extension.ToString("g");
                    // ToString("g") gives the enum member name. For example, "photo" with a member
                    // named X becomes "photo.X". A name that already ends with X, in any letter
                    // case, is left as it is.
                    if (!fileName.EndsWith(extension, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The getter writes the suffixed name back to the field, so later reads
                        // return the stored name and add nothing more.
                        fileName = fileName + "." + extension;
                    }

                    return fileName;
                }
                else
                {
                    return fileName;
                }
            }
            set
            {
                fileName = value;
            }
        }

        public TaskAttachment() { }

        public TaskAttachment(int idTask, string fileName , byte[] fileByte, FileExtension extension, string description)
        {
            this.IdTask = idTask;
            // The setter only stores the value, so setting the name before Extension is fine. The
            // suffix is added when the name is read.
            this.FileName = fileName;
            this.FileByte = fileByte;
            this.Extension = extension;
            this.Description = description;
        }
    }
}
