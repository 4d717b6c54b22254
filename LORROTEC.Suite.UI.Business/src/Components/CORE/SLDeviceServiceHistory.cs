namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    /// <summary>
    /// Service history of a device; RowType tells what one history row records.
    /// </summary>
    public class SLDeviceServiceHistory
    {
        public enum RowType
        {
            DeviceReturned,
            ServiceManPutMessage,
            ServiceManDoService,
            Installed_on_object,
            Dismounted_from_object,
            ISU_In_parcel,
            InService,
            Joined_with_Task,
            OutOfService,
            SimCard_assigned,
            SimCard_removed
        }
    }
}
