using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    /// <summary>
    /// Per-operator task counters layered over DB_TASK_STATISTICS. Every property reads and writes
    /// the underlying base field directly, so there is no separate state to keep in sync.
    /// </summary>
    [Serializable]
    public class OpTaskStatistics : DB_TASK_STATISTICS
    {
        /// <summary>
        /// Id of the operator for whicj we want statistics
        /// </summary>
        public Int32 IdOperator { get { return ID_OPERATOR; } set { this.ID_OPERATOR = value; } }

        /// <summary>
        /// Total number of tasks for this oparotr
        /// </summary>
        public Int32 TotalNo { get { return TOTAL_NO; } set { this.TOTAL_NO = value; } }

        /// <summary>
        /// Number of finished tasks in future sunday
        /// </summary>
        public Int32 FinishedNo { get { return FINISHED_NO; } set { this.FINISHED_NO = value; } }

        /// <summary>
        /// Planned number of tasks in the future sunday
        /// </summary>
        public Int32 PlannedNo { get { return PLANNED_NO; } set { this.PLANNED_NO = value; } }

        /// <summary>
        /// Nuber of in progress statistic
        /// </summary>
        public Int32 InProgressNo { get { return IN_PROGRESS_NO; } set { this.IN_PROGRESS_NO = value; } }

        /// <summary>
        /// Number of the waiting no for acceptance
        /// </summary>
        public Int32 WaitingForAcceptanceNo { get { return WAITING_FOR_ACCEPTANCE_NO; } set { this.WAITING_FOR_ACCEPTANCE_NO = value; } }

        /// <summary>
        /// Number of not paid tasks
        /// </summary>
        public Int32 NotPaidNo { get { return NOT_PAID_NO; } set { this.NOT_PAID_NO = value; } }

        public OpTaskStatistics() : base() { }
        public OpTaskStatistics(DB_TASK_STATISTICS clone)
            :
            base(clone)
        { }

        /// <summary>
        /// The short overload always passes true for loading navigation properties.
        /// </summary>
        public static List<OpTaskStatistics> ConvertList(DB_TASK_STATISTICS[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Neither dataProvider nor loadNavigationProperties is read here. Each row is only wrapped
        /// through the copy constructor. A null array throws on Length.
        /// </summary>
        public static List<OpTaskStatistics> ConvertList(DB_TASK_STATISTICS[] db_objects, IDataProvider dataProvider,
            bool loadNavigationProperties)
        {
            // Capacity is preset to the input length because there is exactly one output per input
            // row, kept in input order.
            var ret = new List<OpTaskStatistics>(db_objects.Length);

            db_objects.ToList().ForEach
                (
                    db_object => { ret.Add(new OpTaskStatistics(db_object)); }
                );
            return ret;
        }
    }
}
