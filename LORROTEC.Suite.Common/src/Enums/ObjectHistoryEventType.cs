namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Kind of event in the history of an object (stored as its number).
    /// </summary>
    public enum ObjectHistoryEventType
    {

    }
}
