namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Short names of reference types that have no member of their own in the common lists.
    /// </summary>
    public static class REF
    {
        public const ReferenceType PACKAGE_STATUS = ReferenceType.PACKAGE_STATUS;
    }
}
