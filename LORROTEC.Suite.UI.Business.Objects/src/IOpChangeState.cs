using System;

namespace LORROTEC.Suite.UI.Business.Objects
{
    /// <summary>
    /// Changestate enumerator
    /// </summary>
    [Serializable]
    public enum OpChangeState
    {
        /// <summary>
        /// Zero is Undefined, so a default or uninitialised state is never mistaken for New or
        /// Loaded.
        /// </summary>
        Undefined = 0,
        New,
        Modified,
        Loaded,
        Delete,
        Incorrect,
        Unknown,
        Changed,
        Unchanged,
        Removed,
        Deleted,
        DataNotAvailable,
        Transpassive
    }

    /// <summary>
    /// Basic Suite interface so that each item knows and can handle its changestate
    /// </summary>
    public interface IOpChangeState
    {
        /// <summary>
        /// Settable, so callers can move an item between states, for example from Loaded to
        /// Modified after an edit.
        /// </summary>
        OpChangeState OpState
        {
            get;
            set;
        }
    }
}
