/*
 * Pairs a task id with a new status id. The parameterless constructor leaves both ids at zero.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models
{
    public class TaskStatusChange
    {
        public int idTask;
        public int idStatus;

        public TaskStatusChange() { }

        public TaskStatusChange(int idTask, int idStatus)
        {
            this.idTask = idTask;
            this.idStatus = idStatus;
        }
    }
}
