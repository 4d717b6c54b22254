using System;
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Business.Objects
{
    /// <summary>
    /// Interface for dynamic object
    /// </summary>
    [Obsolete("Interface will be removed, don't use it!", false)]
    public interface IOpDynamic
    {
        /// <summary>
        /// Internal key for the dynamic items in the form
        /// </summary>
        object Key
        {
            // Read-only here; implementers decide how the key is produced.
            get;
        }

        /// <summary>
        /// Dynamic properties for the object
        /// </summary>
        Dictionary<string, object> DynamicValues
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the actual owner object of this item (e.g. for Locations it will return the MBT in which it is located)
        /// </summary>
        object Owner
        {
            // Read-only; the owner can only be set by the implementing class.
            get;
        }
    }
}
