/*
 * Records a period during which a task held one status: the task id, the status id, the start date
 * and a nullable end date. Identity rests on ID_TASK_HISTORY alone, which drives Equals, the ==
 * operators and GetHashCode. Two records with the same id but different dates or statuses are
 * therefore equal. Copy overwrites every field and the change state from another instance, and
 * ordering compares the ToString texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// One period of a task in one status; EndDate is null while the status lasts.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTaskHistory : IComparable, IEquatable<OpTaskHistory>, IOpChangeState
    {
        #region Fields

        [DataMember]
        public int ID_TASK_HISTORY;
        [DataMember]
        public int ID_TASK;
        [DataMember]
        public int ID_TASK_STATUS;
        [DataMember]
        public DateTime START_DATE;
        [DataMember]
        public DateTime? END_DATE;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public int IdTaskHistory { get { return ID_TASK_HISTORY; } set { ID_TASK_HISTORY = value; } }
        [XmlIgnore]
        public int IdTask { get { return ID_TASK; } set { ID_TASK = value; } }
        [XmlIgnore]
        public int IdTaskStatus { get { return ID_TASK_STATUS; } set { ID_TASK_STATUS = value; } }
        [XmlIgnore]
        public DateTime StartDate { get { return START_DATE; } set { START_DATE = value; } }
        [XmlIgnore]
        public DateTime? EndDate { get { return END_DATE; } set { END_DATE = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpTaskHistory()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Task history [" + IdTaskHistory + "]";
        }

        /// <summary>
        /// Overwrites all five fields and the change state with those of toCopy, so the target
        /// takes on its id too and afterwards equals it; a null toCopy leaves this object
        /// untouched.
        /// </summary>
        public void Copy(OpTaskHistory toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
                return;
            this.IdTaskHistory = toCopy.IdTaskHistory;
            this.IdTask = toCopy.IdTask;
            this.IdTaskStatus = toCopy.IdTaskStatus;
            this.StartDate = toCopy.StartDate;
            this.EndDate = toCopy.EndDate;
            this.OpState = toCopy.OpState;
        }

        /// <summary>
        /// Ordering is by text, not by date: "Task history [10]" sorts before "Task history [9]",
        /// and objects of other types give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpTaskHistory)
                return ToString() != null ? ToString().CompareTo((obj as OpTaskHistory).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpTaskHistory other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Only the id is compared; StartDate, EndDate and the status are ignored, so objects
            // whose id is still 0 are all equal.
            return this.IdTaskHistory.Equals(other.IdTaskHistory);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpTaskHistory)
                return Equals((obj as OpTaskHistory));
            return base.Equals(obj);
        }

        public static bool operator ==(OpTaskHistory left, OpTaskHistory right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpTaskHistory left, OpTaskHistory right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.IdTaskHistory.GetHashCode();
        }

        #endregion Methods
    }
}
