namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Service action carried by a task operation code. None means no action.
    /// </summary>
    public enum TMQObjectServiceAction
    {
        None
    }
}
