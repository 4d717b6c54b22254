using System;

namespace LORROTEC.Suite.UI.Business.Objects
{
    /// <summary>
    /// Arguments of DataChangedEventHandler.
    /// </summary>
    public class DataChangedEventArgs : EventArgs
    {
    }
}
