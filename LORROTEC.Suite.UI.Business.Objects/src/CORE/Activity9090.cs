namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Activities that guard task handling, checked with OpOperator.HasPermission and used to find
    /// the task statuses an operator may see or edit.
    /// </summary>
    public static class TaskActivity
    {
        /// <summary>
        /// The code states no ids, so the members keep their declared order.
        /// </summary>
        public enum Enum : int
        {
            ManageTask,
            CreateEditTask,
            ViewTask
        }
    }
}
