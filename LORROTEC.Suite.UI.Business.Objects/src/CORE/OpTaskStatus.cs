/*
 * Wraps a TASK_STATUS record, adding property names over its fields, a change state and the nested
 * Enum of status ids. Objects made with the parameterless constructor start New, those built from
 * a record start Loaded, and ConvertList builds the Loaded kind. Equality and hashing use
 * IdTaskStatus, while ToString and ordering use Description. Two statuses with the same text but
 * different ids therefore sort together yet stay unequal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Status of a task (TASK_STATUS row). Enum gives the status ids the application tests by value.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTaskStatus : DB_TASK_STATUS, IComparable, IEquatable<OpTaskStatus>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public int IdTaskStatus { get { return ID_TASK_STATUS; } set { ID_TASK_STATUS = value; } }
        [XmlIgnore]
        public string Description { get { return DESCRIPTION; } set { DESCRIPTION = value; } }
        [XmlIgnore]
        public long IdDescr { get { return ID_DESCR; } set { ID_DESCR = value; } }
        /// <summary>
        /// Read from the record rather than derived from the Enum value, so each status row itself
        /// decides whether it counts as finished.
        /// </summary>
        [XmlIgnore]
        public bool IsFinished { get { return IS_FINISHED; } set { IS_FINISHED = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpTaskStatus()
        {
            OpState = OpChangeState.New;
        }

        public OpTaskStatus(DB_TASK_STATUS clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns null when the record has no description, and CompareTo then returns 0 for this
        /// object.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }

        public static List<OpTaskStatus> ConvertList(DB_TASK_STATUS[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// One object per row, in the order of the rows; the type has no navigation properties to load.
        /// </summary>
        public static List<OpTaskStatus> ConvertList(DB_TASK_STATUS[] list, IDataProvider dataProvider, bool loadNavigationProperties,
            bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Presized to the row count; a null array throws here before any row is read.
            List<OpTaskStatus> ret = new List<OpTaskStatus>(list.Length);
            foreach (DB_TASK_STATUS item in list)
                ret.Add(new OpTaskStatus(item));
            return ret;
        }

        /// <summary>
        /// Task status ids (ID_TASK_STATUS). The first eleven follow the order of the status flags
        /// of SmsNotificationOptions.TaskOptions, as the issue statuses do.
        /// </summary>
        [Serializable]
        [DataContract]
        public enum Enum : int
        {
            /// <summary>
            /// Cast to int to compare with IdTaskStatus, for example (int)Enum.Finished_with_error
            /// gives 5 and matches a status whose ID_TASK_STATUS is 5.
            /// </summary>
            Not_Started = 1,
            In_progress = 2,
            WaitingForAcceptance = 3,
            Finished_succesfully = 4,
            Finished_with_error = 5,
            Planned = 6,
            Canceled = 7,
            Suspended = 8,
            Verified = 9,
            RealizationNotPossible = 10,
            Rejected = 11,
            TaskStatus_Closed = 12,
            TaskStatus_Completed = 13,
            TaskStatus_NotCompletedDoneByOffice = 14,
            TaskStatus_NotCompletedEntryRefused = 15,
            TaskStatus_NotCompletedNoEntry = 16,
            AV = 17,
        }

        /// <summary>
        /// Sorts by description with the culture-sensitive string comparison. A null description on
        /// this side gives 0, and when only the other side's description is null the result is
        /// positive.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpTaskStatus)
                return ToString() != null ? ToString().CompareTo((obj as OpTaskStatus).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpTaskStatus other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdTaskStatus.Equals(other.IdTaskStatus);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpTaskStatus)
                return Equals((obj as OpTaskStatus));
            return base.Equals(obj);
        }

        public static bool operator ==(OpTaskStatus left, OpTaskStatus right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpTaskStatus left, OpTaskStatus right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.IdTaskStatus.GetHashCode();
        }

        #endregion Methods
    }
}
