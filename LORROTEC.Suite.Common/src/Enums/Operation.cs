namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Operations an operator can be permitted, by activity id.
    /// </summary>
    public enum Operation
    {
        /// <summary>
        /// Average page of a location with an installation tank; LocationDetails checks the same
        /// permission as HasPermission(3301).
        /// </summary>
        WEBSITA_OPERATION_AVG = 3301
    }
}
