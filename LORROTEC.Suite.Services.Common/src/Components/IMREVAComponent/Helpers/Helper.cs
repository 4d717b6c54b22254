namespace LORROTEC.Suite.Services.Common.Components.IMREVAComponent.Helpers
{
    /// <summary>
    /// Data type ids the signal detection reads back from the task data.
    /// </summary>
    public static class Helper
    {
        public static class DataType
        {
            public enum TaskData : long
            {
                /// <summary>The task data row whose value is the protocol name of a communication
                /// step (written by TaskComponent.TaskProceedVeryficationCommunicationStepLatch).</summary>
                BreakSeal_Remain = 22822
            }
        }
    }
}
