namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Package status ids (ID_PACKAGE_STATUS) that OpPackage checks by value.
    /// </summary>
    public enum ConstPackageStatus
    {
        Completed,
        WaitingForCompletion
    }
}
