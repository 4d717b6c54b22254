using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    /// <summary>
    /// An operative object used when we want to latch (zakljucati) an array of TaskData objects from a certain task
    /// </summary>
    [Serializable, DataContract]
    public class OpTaskDataLatch
    {
        #region Properties
        /// <summary>
        /// Id of a task for the latch
        /// </summary>
        [DataMember]
        public int IdTask { get; set; }

        /// <summary>
        /// Index number for which is done the latch
        /// </summary>
        [DataMember]
        public int IndexNbr { get; set; }

        /// <summary>
        /// Time the latch was taken. The full constructor fills in the current UTC time when none
        /// is given.
        /// </summary>
        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public List<OpTaskData> DataList { get; set; }
        #endregion

        #region Constructor
        public OpTaskDataLatch()
            : base()
        {
            this.DataList = new List<OpTaskData>();
        }
        /// <summary>
        /// DataList is a copy of the caller's list, so later adds or removes by the caller do not
        /// change the latch. The OpTaskData items themselves are shared, not copied. A null list
        /// becomes empty.
        /// </summary>
        public OpTaskDataLatch(int idTask, int indexNbr, List<OpTaskData> dataList, DateTime? timeStamp)
        {
            this.IdTask = idTask;
            this.IndexNbr = indexNbr;
            this.DataList = dataList == null ? new List<OpTaskData>() : new List<OpTaskData>(dataList);
            this.Timestamp = timeStamp.HasValue ? timeStamp.Value : DateTime.UtcNow;
        }
        #endregion
    }
}
