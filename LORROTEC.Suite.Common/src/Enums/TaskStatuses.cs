namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Statuses of a task (ID_TASK_STATUS). The code states no ids, so the members keep their declared order.
    /// </summary>
    public enum TaskStatuses
    {
        Inserted,
        Assigned,
        ToRegister,
        Registering,
        NotRegistered,
        WontRegister,
        Manifested,
        Harassed,
        Suspended,
        Terminating,
        ToRegisterTerminated
    }
}
