/*
 * Wraps a stored issue row (the DB_ISSUE base) in an editable object whose property setters write
 * the row fields and set OpState to Modified only when a value really changes. The static
 * ConvertList turns rows into OpIssue instances and then, in a fixed order, loads related objects,
 * then custom data items into DataList, then status history. Each loader makes one batch call per
 * related kind for the whole list rather than one per issue. The provider given to ConvertList is
 * kept in a static property shared by every instance. LoadCustomData and the Deadline, Overdue and
 * SuspendedDaysCnt getters read that property, so a conversion must have run first. Equality,
 * hashing and reference keys all use IdIssue alone.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Identity is the IdIssue value alone: two issues with the same id are equal and hash alike
    /// whatever their other fields hold, so issues whose IdIssue is still 0, as Clone leaves it,
    /// all compare equal to one another.
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class OpIssue : DB_ISSUE, IComparable, IEquatable<OpIssue>, IOpChangeState, IReferenceType, IOpDescription, IOpDynamic, IOpObject<OpIssueData>
    {
        /// <summary>
        /// Marks the instance New, where the row constructor marks it Loaded. DataList, TaskList
        /// and IssueHistory start as empty lists, so LoadCustomData can append to DataList without
        /// a null check.
        /// </summary>
        public OpIssue()
            : base()
        {
            this.DataList = new OpDataList<OpIssueData>();
            this.OpState = OpChangeState.New;

            this.TaskList = new List<OpTask>();
            this.IssueHistory = new List<OpIssueHistory>();
        }

        /// <summary>
        /// Used by ConvertList for every fetched row. OpState is set after the base copy, so each
        /// converted issue ends as Loaded with an empty DataList and history, which the loaders
        /// fill afterwards.
        /// </summary>
        public OpIssue(DB_ISSUE clone)
            : base(clone)
        {
            this.DataList = new OpDataList<OpIssueData>();
            this.OpState = OpChangeState.Loaded;

            this.TaskList = new List<OpTask>();
            this.IssueHistory = new List<OpIssueHistory>();
        }

        /// <summary>
        /// Copies the row fields and the change state of the other issue, but not its DataList,
        /// TaskList or IssueHistory, which start empty here; Clone copies the data items
        /// separately.
        /// </summary>
        public OpIssue(OpIssue clone)
            : base(clone)
        {
            this.DataList = new OpDataList<OpIssueData>();
            this.OpState = clone.OpState;

            this.TaskList = new List<OpTask>();
            this.IssueHistory = new List<OpIssueHistory>();
        }

        /// <summary>
        /// Creates a new copy of this issue
        /// </summary>
        public OpIssue Clone(IDataProvider dataProvider)
        {
            // The copy constructor brings over the row fields only; the steps below reset
            // identity, dates, status and deadline so the copy reads as a fresh, unsaved issue.
            OpIssue ret = new OpIssue(this);
            // Setting the id through the property marks the copy Modified; that state is replaced
            // with New after the conversion below.
            ret.IdIssue = 0;
            ret.CreationDate = dataProvider.DateTimeNow;
            ret.RealizationDate = null;
            ret.DataList = this.DataList;
            // The copy restarts in the WAITING status, and because this goes through the
            // IdIssueStatus setter, the source's status is recorded as the previous one.
            ret.IdIssueStatus = (int)CORE.OpIssueStatus.TYPE.WAITING;
            // With the raw deadline cleared, the copy's Deadline getter returns null whatever its
            // history holds.
            ret.Deadline = null;

            // The default ConvertList flags load related objects and custom data but not history.
            // The result is a new instance built by the row constructor, so its state and DataList
            // are reset again, which is why both are assigned after this call.
            ret = OpIssue.ConvertList(new DB_ISSUE[] { ret }, dataProvider)[0];
            ret.OpState = OpChangeState.New;

            // The source's data items are cloned, and each one gets IdData 0 and the New state, so
            // the items carry no stored identity, matching the copied issue.
            ret.DataList = this.DataList.Clone(dataProvider);
            foreach (OpIssueData idata in ret.DataList)
            {
                idata.OpState = OpChangeState.New;
                idata.IdData = 0;
            }

            return ret;
        }

        public override string ToString()
        {
            return this.GetDescription();
        }

        /// <summary>
        /// Any two OpIssue objects with the same IdIssue are equal; for other argument types the
        /// base comparison decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpIssue)
            {
                return this.IdIssue == ((OpIssue)obj).IdIssue ? true : false;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Null is handled on either side before Equals is called, so two null references compare
        /// equal and null against an issue compares unequal without a NullReferenceException.
        /// </summary>
        public static bool operator ==(OpIssue left, OpIssue right)
        {
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpIssue left, OpIssue right)
        {
            if (ReferenceEquals(left, null))
            {
                return !ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes only IdIssue to stay consistent with Equals; changing IdIssue after the issue is
        /// placed in a hash-based collection leaves it filed under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdIssue.GetHashCode();
        }

        #region Properties

        /// <summary>
        /// Each id setter below follows one rule: an equal value leaves OpState untouched, while a
        /// different value writes the row field and sets OpState to Modified, even when the state
        /// was New.
        /// </summary>
        [XmlIgnore]
        public int IdIssue
        {
            get { return this.ID_ISSUE; }
            set
            {
                if (this.ID_ISSUE != value)
                {
                    this.ID_ISSUE = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int IdActor
        {
            get { return this.ID_ACTOR; }
            set
            {
                if (this.ID_ACTOR != value)
                {
                    this.ID_ACTOR = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int IdOperatorRegistering
        {
            get { return this.ID_OPERATOR_REGISTERING; }
            set
            {
                if (this.ID_OPERATOR_REGISTERING != value)
                {
                    this.ID_OPERATOR_REGISTERING = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int? IdOperatorPerformer
        {
            get { return this.ID_OPERATOR_PERFORMER; }
            set
            {
                if (this.ID_OPERATOR_PERFORMER != value)
                {
                    this.ID_OPERATOR_PERFORMER = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int IdIssueType
        {
            get { return this.ID_ISSUE_TYPE; }
            set
            {
                if (this.ID_ISSUE_TYPE != value)
                {
                    this.ID_ISSUE_TYPE = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int IdIssueStatus
        {
            get { return this.ID_ISSUE_STATUS; }
            set
            {
                // The old status is saved before it is overwritten, so IdPrevoiusIssueStatus holds
                // the status from just before the last real change; assigning the same status
                // again keeps it.
                if (this.ID_ISSUE_STATUS != value)
                {
                    IdPrevoiusIssueStatus = this.ID_ISSUE_STATUS;
                    this.ID_ISSUE_STATUS = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        /// <summary>
        /// Not part of the row. No constructor sets it, so it stays 0 until the status first
        /// changes through the IdIssueStatus setter.
        /// </summary>
        public int IdPrevoiusIssueStatus { get; set; }

        [XmlIgnore]
        public DateTime? RealizationDate
        {
            get { return this.REALIZATION_DATE; }
            set
            {
                if (this.REALIZATION_DATE != value)
                {
                    this.REALIZATION_DATE = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public DateTime CreationDate
        {
            get { return this.CREATION_DATE; }
            set
            {
                if (this.CREATION_DATE != value)
                {
                    this.CREATION_DATE = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public string ShortDescr
        {
            get { return this.SHORT_DESCR; }
            set
            {
                if (this.SHORT_DESCR != value)
                {
                    this.SHORT_DESCR = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public string LongDescr
        {
            get { return this.LONG_DESCR; }
            set
            {
                if (this.LONG_DESCR != value)
                {
                    this.LONG_DESCR = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public long? IdLocation
        {
            get { return this.ID_LOCATION; }
            set
            {
                if (this.ID_LOCATION != value)
                {
                    this.ID_LOCATION = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        /// <summary>
        /// The getter returns the stored deadline pushed later by the time the issue spent
        /// postponed, but the setter stores the raw value, so writing back a value read here stores
        /// the shifted deadline.
        /// </summary>
        [XmlIgnore]
        public DateTime? Deadline
        {
            get
            {
                if (DEADLINE == null)
                {
                    return null;
                }

                // A null history list, or one with no PROCRASTINATED entry, returns the stored
                // deadline unchanged, seconds included.
                if (IssueHistory != null)
                {
                    /// Procastino
                    if (IssueHistory.Exists(th => th.IdIssueStatus == (int)OpIssueStatus.TYPE.PROCRASTINATED))
                    {
                        /// Sistemo il deadline
                        DateTime adjustedDeadline = new DateTime(DEADLINE.Value.Year, DEADLINE.Value.Month, DEADLINE.Value.Day, DEADLINE.Value.Hour, DEADLINE.Value.Minute, 0);
                        // Seconds are dropped from the stored deadline, and only the whole days,
                        // hours and minutes of each postponed period are added. Example: a stored
                        // deadline at 10:30:45 and one period lasting 2 days 3 h 15 min 50 s give
                        // a deadline two days later at 13:45:00.
                        foreach (var item in this.IssueHistory.Where(th => th.IdIssueStatus == (int)OpIssueStatus.TYPE.PROCRASTINATED))
                        {
                            TimeSpan span;
                            if (item.EndDate != null)
                            {
                                span = item.END_DATE.Value - item.START_DATE;
                            }
                            else
                            {
                                // A postponement that is still open is measured up to the
                                // provider's current time, so the deadline keeps moving while the
                                // issue stays postponed; this reads the static provider set by
                                // ConvertList.
                                span = DataProvider.DateTimeNow - item.START_DATE;
                            }
                            adjustedDeadline = adjustedDeadline.AddDays(span.Days);
                            adjustedDeadline = adjustedDeadline.AddHours(span.Hours);

                            adjustedDeadline = adjustedDeadline.AddMinutes(span.Minutes);
                        }
                        return adjustedDeadline;
                    }
                    else
                    {
                        return DEADLINE;
                    }
                }
                else
                {
                    return DEADLINE;
                }
            }


            set
            {
                if (this.DEADLINE != value)
                {
                    this.DEADLINE = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int IdPriority
        {
            get { return this.ID_PRIORITY; }
            set
            {
                if (this.ID_PRIORITY != value)
                {
                    this.ID_PRIORITY = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        /// <summary>
        /// The != here compares object references, so assigning an equal version held in a
        /// different object still counts as a change and marks the issue Modified.
        /// </summary>
        [XmlIgnore]
        public object RowVersion
        {
            get { return this.ROW_VERSION; }
            set
            {
                if (this.ROW_VERSION != value)
                {
                    this.ROW_VERSION = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int IdDistributor
        {
            get { return this.ID_DISTRIBUTOR; }
            set
            {
                if (this.ID_DISTRIBUTOR != value)
                {
                    this.ID_DISTRIBUTOR = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        /// <summary>
        /// Records whether the issue is New, Loaded or Modified: the row constructor sets Loaded,
        /// every setter that changes a value sets Modified, and Clone sets New.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Setting a related object also sets its id through the id property, so a different object
        /// marks the issue Modified and null stores 0; the nullable ids for location and performer
        /// store null instead.
        /// </summary>
        [XmlIgnore]
        [CopyableProperty]
        public OpActor Actor
        {
            get { return _Actor; }
            set
            {
                _Actor = value;
                IdActor = (value == null) ? 0 : value.ID_ACTOR;
            }
        }

        [XmlIgnore]
        [DataMember]
        public OpIssueType IssueType
        {
            get { return _IssueType; }
            set
            {
                _IssueType = value;
                IdIssueType = (value == null) ? 0 : value.ID_ISSUE_TYPE;
            }
        }

        /// <summary>
        /// Besides the id, the setter raises IssueStatusChanged when a non-null status that differs
        /// from the current one, by the type's != comparison, is assigned; no code in this class
        /// resets the flag. LoadNavigationProperties writes the backing field directly, so loading
        /// neither raises the flag nor touches IdIssueStatus or IdPrevoiusIssueStatus.
        /// </summary>
        [XmlIgnore]
        public OpIssueStatus IssueStatus
        {
            get
            {
                return _IssueStatus;
            }
            set
            {
                if (value != null && _IssueStatus != value)
                {
                    IssueStatusChanged = true;
                }
                _IssueStatus = value;
                IdIssueStatus = (value == null) ? 0 : value.ID_ISSUE_STATUS;
            }
        }

        [XmlIgnore]
        public OpDistributor Distributor
        {
            get { return _Distributor; }
            set
            {
                _Distributor = value;
                IdDistributor = (value == null) ? 0 : value.ID_DISTRIBUTOR;
            }
        }

        [XmlIgnore]
        [CopyableProperty]
        public OpLocation Location
        {
            get { return _Location; }
            set
            {
                _Location = value;
                IdLocation = (value == null) ? (long?)null : value.ID_LOCATION;
            }
        }

        [XmlIgnore]
        public OpPriority Priority
        {
            get { return _Priority; }
            set
            {
                _Priority = value;
                IdPriority = (value == null) ? 0 : value.ID_PRIORITY;
            }
        }

        [XmlIgnore]
        [CopyableProperty]
        public OpOperator OperatorRegistering
        {
            get { return _OperatorRegistering; }
            set
            {
                _OperatorRegistering = value;
                IdOperatorRegistering = (value == null) ? 0 : value.ID_OPERATOR;
            }
        }

        [XmlIgnore]
        [CopyableProperty]
        public OpOperator OperatorPerformer
        {
            get { return _OperatorPerformer; }
            set
            {
                _OperatorPerformer = value;
                IdOperatorPerformer = (value == null) ? (int?)null : value.ID_OPERATOR;
            }
        }

        [DataMember]
        public bool IssueStatusChanged { get; set; }

        /// <summary>
        /// Builds text such as "[12] &lt;type&gt;, &lt;location&gt; " from the id, the issue type
        /// and the location when one is loaded; each part keeps its trailing separator, and a null
        /// issue type formats as empty text, giving "[12] , ".
        /// </summary>
        [XmlIgnore]
        public string GridLookUpEditString
        {
            get
            {
                StringBuilder ret = new StringBuilder();

                ret.AppendFormat("[{0}] ", this.IdIssue);
                ret.AppendFormat("{0}, ", this.IssueType);
                if (this.Location != null)
                {
                    ret.AppendFormat("{0} ", this.Location);
                }

                return ret.ToString();
            }
        }

        /// <summary>
        /// Kept as a custom data item in DataList under the ID_WORK_ORDER_JALBERIO type rather than
        /// in the row, so a value is available only once LoadCustomData has filled DataList or
        /// after it has been set here.
        /// </summary>
        [XmlIgnore]
        public int? IdWorkOrderJALBERIO
        {
            get { return DataList.TryGetNullableValue<int>((int)OpIssueData.TYPE.ID_WORK_ORDER_JALBERIO); }
            set
            {
                DataList.SetValue((int)OpIssueData.TYPE.ID_WORK_ORDER_JALBERIO, value);
            }
        }

        [XmlIgnore]
        public bool LORROTECMySCVisible
        {
            get { return DataList.TryGetValue<bool>((int)OpIssueData.TYPE.LORROTEC_MYSC_VISIBLE); }
            set { DataList.SetValue((int)OpIssueData.TYPE.LORROTEC_MYSC_VISIBLE, value); }
        }

        /// <summary>
        /// Setting the object writes its id into DataList, or null when it is cleared, so the data
        /// item and the object stay in step.
        /// </summary>
        [XmlIgnore]
        public OpWorkOrderJalberio WorkOrderJALBERIO
        {
            get { return _WorkOrderJALBERIO; }
            set
            {
                _WorkOrderJALBERIO = value;
                if (value != null)
                {
                    IdWorkOrderJALBERIO = value.IdWorkOrderJalberio;
                }
                else
                {
                    IdWorkOrderJALBERIO = null;
                }
            }
        }

        /// <summary>
        /// Returns the fixed label only when a nonzero work-order id is stored; an id of 0 or no id
        /// gives null.
        /// </summary>
        [XmlIgnore]
        public string JALBERIO
        {
            get
            {
                return (IdWorkOrderJALBERIO.HasValue && IdWorkOrderJALBERIO != 0) ? "JALBERIO" : null;
            }
        }

        /// <summary>
        /// Descriptions longer than 50 characters are cut to the first 50 plus "...", so a
        /// 60-character text becomes 53 characters; null and shorter texts pass through unchanged.
        /// </summary>
        [XmlIgnore]
        public string ShortDescrCollapsed
        {
            get
            {
                if (ShortDescr != null && ShortDescr.Length > 50)
                {
                    return string.Format("{0}...", ShortDescr.Substring(0, 50));
                }
                else
                {
                    return ShortDescr;
                }
            }
        }

        /// <summary>
        /// LoadIssueHistory fills this list sorted by StartDate; Overdue relies on that order when
        /// it takes the first entry as the start of the issue.
        /// </summary>
        [DataMember]
        public List<OpIssueHistory> IssueHistory { get; set; }

        /// <summary>
        /// Counts the days past the raw stored deadline, with finished suspension time subtracted
        /// separately. The result stays null when there is no history, no deadline, or no open
        /// history entry (one with a null EndDate).
        /// </summary>
        [XmlIgnore]
        public int? Overdue
        {
            get
            {
                int? ovedue = null;
                if (IssueHistory != null && IssueHistory.Count > 0)
                {
                    if (Deadline.HasValue)
                    {
                        // Find returns the first open entry in list order, and First returns the
                        // earliest entry when the list is sorted by StartDate.
                        OpIssueHistory openedHistory = IssueHistory.Find(h => h.EndDate == null);
                        OpIssueHistory firstHistory = IssueHistory.First();

                        if (openedHistory != null)
                        {
                            // Time allowed from the first history entry to the raw stored
                            // deadline; it is subtracted from the elapsed time below.
                            TimeSpan oldestState = DEADLINE.Value - firstHistory.StartDate;

                            // When the open entry is closed, completed, rejected or postponed, the
                            // clock stops at that entry's start; otherwise it runs to the
                            // provider's current time.
                            if (openedHistory.IdIssueStatus == (int)OpIssueStatus.TYPE.CLOSED || openedHistory.IdIssueStatus == (int)OpIssueStatus.TYPE.COMPLETED || openedHistory.IdIssueStatus == (int)OpIssueStatus.TYPE.REJECTED ||
                              openedHistory.IdIssueStatus == (int)OpIssueStatus.TYPE.PROCRASTINATED)
                            {
                                ovedue = (openedHistory.StartDate - firstHistory.StartDate).Days;
                            }
                            else
                            {
                                ovedue = (DataProvider.DateTimeNow - firstHistory.StartDate).Days;
                            }

                            if (ovedue != null)
                            {
                                // Only finished entries in those four states count as suspended
                                // time; the open entry is excluded by its null EndDate and is
                                // already covered by where the clock stopped.
                                List<OpIssueHistory> lstHistory = this.IssueHistory.Where(h => h.EndDate != null && (h.IdIssueStatus == (int)OpIssueStatus.TYPE.CLOSED || h.IdIssueStatus == (int)OpIssueStatus.TYPE.REJECTED
                                          || h.IdIssueStatus == (int)OpIssueStatus.TYPE.COMPLETED || h.IdIssueStatus == (int)OpIssueStatus.TYPE.PROCRASTINATED)).ToList();

                                int totalDaysSuspended = 0;
                                int totalHoursSuspended = 0;
                                foreach (OpIssueHistory hist in lstHistory)
                                {
                                    TimeSpan suspended = hist.EndDate.Value - hist.StartDate;
                                    totalDaysSuspended += suspended.Days;
                                    totalHoursSuspended += suspended.Hours;
                                }
                                totalDaysSuspended += oldestState.Days;
                                totalHoursSuspended += oldestState.Hours;
                                // Example: 10 whole days elapsed, 5 days 6 h allowed, and one
                                // finished postponement of 2 days 20 h. The day total is 7 and the
                                // hour total 26, so 7 + 1 + 1 (for the 2 leftover hours) = 9 is
                                // subtracted, giving 1. When the day total is 0, nothing is
                                // subtracted even if hours add up.
                                if (totalDaysSuspended != 0)
                                {
                                    ovedue -= totalDaysSuspended + totalHoursSuspended / 24 + ((totalHoursSuspended % 24 > 0) ? 1 : 0);
                                }
                            }
                        }
                    }
                }
                return ovedue;
            }
        }

        /// <summary>
        /// Adds up the time spent in PROCRASTINATED entries, with an open period running to the
        /// provider's current time. The result is null without history and 0 when no entry is
        /// postponed.
        /// </summary>
        [XmlIgnore]
        public int? SuspendedDaysCnt
        {
            get
            {
                int? suspendedDays = null;
                if (IssueHistory != null && IssueHistory.Count > 0)
                {
                    suspendedDays = 0;

                    int hoursCnt = 0;

                    foreach (OpIssueHistory historyEntry in this.IssueHistory)
                    {
                        if (historyEntry.IdIssueStatus == (int)OpIssueStatus.TYPE.PROCRASTINATED)
                        {
                            DateTime from = historyEntry.StartDate;
                            DateTime periodEnd = historyEntry.EndDate == null ? DataProvider.DateTimeNow : historyEntry.EndDate.Value;

                            // Whole days are added per period, while the hour parts of all periods
                            // are summed and rounded up to whole days at the end, and minutes are
                            // ignored. Example: periods of 1 day 5 h and 20 h give 1 + 0 days and
                            // 25 hours, which round up to 2 days, so 3 in all.
                            suspendedDays = suspendedDays + (int)(periodEnd - from).TotalDays;

                            hoursCnt = hoursCnt + (periodEnd - from).Hours;
                        }
                    }

                    if (hoursCnt > 0)
                    {
                        suspendedDays = suspendedDays + (int)Math.Ceiling((double)hoursCnt / 24);
                    }
                }
                return suspendedDays;
            }
        }

        /// <summary>
        /// IdReport, IdTransmissionDriver and IdLorrotecServer, like the work-order id, live in
        /// DataList under their own data types, so reading them depends on DataList having been
        /// filled.
        /// </summary>
        [XmlIgnore]
        public int? IdReport
        {
            get { return DataList.TryGetNullableValue<int>((int)OpIssueData.TYPE.ID_REPORT); }
            set
            {
                DataList.SetValue((int)OpIssueData.TYPE.ID_REPORT, value);
            }
        }

        [XmlIgnore]
        public int? IdTransmissionDriver
        {
            get { return DataList.TryGetNullableValue<int>((int)OpIssueData.TYPE.ID_TRANSMISSION_DRIVER); }
            set
            {
                DataList.SetValue((int)OpIssueData.TYPE.ID_TRANSMISSION_DRIVER, value);
            }
        }

        [XmlIgnore]
        public int? IdLorrotecServer
        {
            get { return DataList.TryGetNullableValue<int>((int)OpIssueData.TYPE.ID_LORROTEC_SERVER); }
            set
            {
                DataList.SetValue((int)OpIssueData.TYPE.ID_LORROTEC_SERVER, value);
            }
        }
        #endregion

        [DataMember]
        private OpActor _Actor;

        [DataMember]
        private OpIssueType _IssueType;

        /// <summary>
        /// Unlike the other backing fields, this one has no DataMember attribute, so data contract
        /// serialization leaves the status object out.
        /// </summary>
        private OpIssueStatus _IssueStatus;

        [DataMember]
        private OpDistributor _Distributor;

        [DataMember]
        private OpLocation _Location;

        [DataMember]
        private OpPriority _Priority;

        [DataMember]
        private OpOperator _OperatorRegistering;

        [DataMember]
        private OpOperator _OperatorPerformer;

        [DataMember]
        private OpWorkOrderJalberio _WorkOrderJALBERIO;

        /// <summary>
        /// Each constructor gives this public field a new empty list; no code in this class adds to
        /// it.
        /// </summary>
        [DataMember]
        public List<OpTask> TaskList;

        /// <summary>
        /// Static, and therefore shared by all issues. Every ConvertList call replaces it, so the
        /// time-based getters and LoadCustomData's guard use whichever provider converted last.
        /// </summary>
        private static IDataProvider DataProvider { get; set; }

        #region end struct

        /// <summary>
        /// Default conversion: related objects and custom data are loaded and history is not, with
        /// no automatic transaction, read-uncommitted isolation and a command timeout of 0.
        /// </summary>
        public static List<OpIssue> ConvertList(DB_ISSUE[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true, false, true, false, IsolationLevel.ReadUncommitted, 0);
        }

        public static List<OpIssue> ConvertList(DB_ISSUE[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool loadIssueHistory, bool loadCustomData, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Stored before anything else, so LoadCustomData and the getters that read the static
            // property see this provider.
            DataProvider = dataProvider;

            List<OpIssue> ret = new List<OpIssue>(list.Length);
            list.ToList().ForEach(
                delegate (DB_ISSUE db_issue)
                {
                    ret.Add(new OpIssue(db_issue));
                }
            );

            // Each step works on the same list in place, and each loader issues batch calls keyed
            // by the distinct ids found across the list.
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, null, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadIssueHistory)
            {
                LoadIssueHistory(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        /// <summary>
        /// Collects the distinct ids for each related kind, fetches each kind in one call and
        /// indexes the results by id, so each issue is linked through a dictionary lookup. Null
        /// location and performer ids are left out of the queries, and ToDictionary throws if a
        /// call returns two objects with the same id.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpIssue> list, IDataProvider dataProvider,
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                Dictionary<int, OpActor> dicActor = (from l in dataProvider.GetActor(list.Select(l => l.ID_ACTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true) select l).ToDictionary(l => l.ID_ACTOR);
                Dictionary<int, OpIssueType> dicIssueType = (from l in dataProvider.GetIssueType(list.Select(l => l.ID_ISSUE_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout) select l).ToDictionary(l => l.ID_ISSUE_TYPE);
                Dictionary<int, OpIssueStatus> dicIssueStatus = (from l in dataProvider.GetIssueStatus(list.Select(l => l.ID_ISSUE_STATUS).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout) select l).ToDictionary(l => l.ID_ISSUE_STATUS);
                Dictionary<int, OpDistributor> dicDistributor = (from l in dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout) select l).ToDictionary(l => l.ID_DISTRIBUTOR);
                Dictionary<long, OpLocation> dicLocation = (from l in dataProvider.GetLocation(list.Where(l => l.ID_LOCATION != null).Select(l => l.ID_LOCATION.Value).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout, true) select l).ToDictionary(l => l.ID_LOCATION);
                Dictionary<int, OpPriority> dicPriority = (from l in dataProvider.GetPriority(list.Select(l => l.ID_PRIORITY).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout) select l).ToDictionary(l => l.ID_PRIORITY);
                Dictionary<int, OpOperator> dicOperatorPerformer = (from l in dataProvider.GetOperator(list.Where(l => l.ID_OPERATOR_PERFORMER != null).Select(l => l.ID_OPERATOR_PERFORMER.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout) select l).ToDictionary(l => l.ID_OPERATOR);
                Dictionary<int, OpOperator> dicOperatorRegistering = (from l in dataProvider.GetOperator(list.Select(l => l.ID_OPERATOR_REGISTERING).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout) select l).ToDictionary(l => l.ID_OPERATOR);

                foreach (OpIssue issue in list)
                {
                    issue.Actor = dicActor.TryGetValue(issue.ID_ACTOR);
                    issue.IssueType = dicIssueType.TryGetValue(issue.ID_ISSUE_TYPE);
                    // The status goes into the backing field, so loading neither raises
                    // IssueStatusChanged nor records a previous status. The other links go through
                    // the public setters, which rewrite the same id and so leave OpState as Loaded
                    // when the lookup finds the object.
                    issue._IssueStatus = dicIssueStatus.TryGetValue(issue.ID_ISSUE_STATUS);
                    issue.Distributor = dicDistributor.TryGetValue(issue.ID_DISTRIBUTOR);
                    if (issue.ID_LOCATION != null)
                    {
                        issue.Location = dicLocation.TryGetValue((long)issue.ID_LOCATION);
                    }
                    issue.Priority = dicPriority.TryGetValue(issue.ID_PRIORITY);
                    if (issue.ID_OPERATOR_PERFORMER != null)
                    {
                        issue.OperatorPerformer = dicOperatorPerformer.TryGetValue((int)issue.ID_OPERATOR_PERFORMER);
                    }
                    issue.OperatorRegistering = dicOperatorRegistering.TryGetValue(issue.ID_OPERATOR_REGISTERING);
                }
            }
        }

        /// <summary>
        /// Fetches custom data items for all issues at once, limited to the given data types or,
        /// when none are given, to the provider's configured types. It groups the items by issue
        /// and adds them to each DataList, then looks up the work orders whose ids those items
        /// hold.
        /// </summary>
        public static void LoadCustomData(ref List<OpIssue> list, IDataProvider dataProvider, List<long> customDataTypes = null,
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // The guard reads the static DataProvider rather than the parameter, so that property
            // must already be set; when it has no configured types, nothing at all is loaded, even
            // if customDataTypes is given.
            if (list != null && list.Count > 0 && DataProvider.IIssueDataTypes != null)
            {
                List<int> iIssues = list.Select(l => l.IdIssue).ToList();

                Dictionary<int, List<OpIssueData>> dicCustomData = new Dictionary<int, List<OpIssueData>>();
                if (customDataTypes != null && customDataTypes.Count > 0)
                {
                    dicCustomData = (from l in dataProvider.GetIssueDataFilter(true, false, null, iIssues.ToArray(), customDataTypes.ToArray(),
                        null, null, null, autoTransaction, transactionLevel, commandTimeout) group l by l.ID_ISSUE
                                     into cg
                                     select cg).ToDictionary(x => x.Key, x => x.ToList());
                }
                else if (dataProvider.IIssueDataTypes != null && dataProvider.IIssueDataTypes.Count > 0)
                {
                    // When neither explicit nor configured types are present, the dictionary stays
                    // empty and no data is added.
                    dicCustomData = (from l in dataProvider.GetIssueDataFilter(true, false, null, iIssues.ToArray(),
                        DataProvider.IIssueDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout) group l by l.ID_ISSUE
                                     into cg
                                     select cg).ToDictionary(x => x.Key, x => x.ToList());
                }

                if (dicCustomData != null && dicCustomData.Count > 0)
                {
                    foreach (OpIssue issue in list)
                    {
                        if (dicCustomData.ContainsKey(issue.ID_ISSUE))
                        {
                            issue.DataList.AddRange(dicCustomData[issue.ID_ISSUE]);
                        }
                    }
                }

                //aggiungo le JALBERIO
                Dictionary<int, OpWorkOrderJalberio> dicIdJalberio = (from l in dataProvider.GetWorkOrderJalberio(list.Where(l => l.IdWorkOrderJALBERIO != null).Select(l => l.IdWorkOrderJALBERIO.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout) select l).ToDictionary(l => l.ID_WORK_ORDER_JALBERIO);
                // Work-order ids come from the DataList just filled, so this lookup has to follow
                // the custom-data step; issues with no such id are skipped.
                foreach (OpIssue issue in list)
                {
                    if (issue.IdWorkOrderJALBERIO != null)
                    {
                        // The backing field is set, so the id stored in DataList stays as loaded
                        // even when no work order is returned.
                        issue._WorkOrderJALBERIO = dicIdJalberio.TryGetValue(issue.IdWorkOrderJALBERIO.Value);
                    }
                }

            }
        }

        /// <summary>
        /// Fetches history entries for all issues in one call, distributes them by IdIssue and
        /// sorts each issue's entries by StartDate.
        /// </summary>
        public static void LoadIssueHistory(ref List<OpIssue> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                List<int> iIssues = list.Select(l => l.IdIssue).ToList();

                List<OpIssueHistory> lstissueHistory = dataProvider.GetIssueHistoryFilter(false, false, null, iIssues.ToArray(), null, null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                // When the call returns nothing, existing IssueHistory lists are kept as they are;
                // otherwise every issue's list is replaced, so issues with no entries end up with
                // an empty list.
                if (lstissueHistory != null && lstissueHistory.Count > 0)
                {
                    list.ForEach(delegate (OpIssue l) { l.IssueHistory = new List<OpIssueHistory>(); });


                    // ToDictionary throws if two issues in the list share an IdIssue, and the
                    // indexer below throws if an entry belongs to an issue that is not in the
                    // list.
                    Dictionary<int, OpIssue> dic = list.ToDictionary(l => l.IdIssue);
                    foreach (OpIssueHistory ih in lstissueHistory)
                    {
                        dic[ih.IdIssue].IssueHistory.Add(ih);
                    }

                    foreach (OpIssue issue in list)
                    {
                        if (issue.IssueHistory != null)
                        {
                            // Sorting by StartDate makes the first entry the earliest one, which
                            // Overdue uses as the start of the issue.
                            issue.IssueHistory = issue.IssueHistory.OrderBy(t => t.StartDate).ToList();
                        }
                    }
                }
            }
        }
        #endregion end struct

        #region IComparable Members

        /// <summary>
        /// Orders issues by their description text "[id] short description", compared as
        /// culture-sensitive strings, so "[10] ..." sorts before "[9] ..."; any argument that is
        /// not an OpIssue, null included, yields -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpIssue)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpIssue).ToString());
                }

                return -1;
            }

            return -1;
        }

        #endregion

        #region IEquatable<OpIssue> Members

        /// <summary>
        /// Compares ids only; a null argument gives false.
        /// </summary>
        public bool Equals(OpIssue other)
        {
            if (other != null)
            {
                return this.IdIssue.Equals(other.IdIssue);
            }

            return false;
        }

        #endregion

        #region IReferenceType Members

        /// <summary>
        /// The reference key is IdIssue and the reference value is the issue itself, under the
        /// CORE_ISSUE reference type.
        /// </summary>
        public object GetReferenceKey()
        {
            return this.IdIssue;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.CORE_ISSUE;
        }

        #endregion

        #region IOpChangeDescription Members

        /// <summary>
        /// The culture argument is not used. The text is the id in brackets followed by the short
        /// description, and a null short description leaves "[42] ".
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            return string.Format("[{0}] {1}", this.IdIssue, this.ShortDescr);
        }

        #endregion

        #region IOpDynamic Members

        [XmlIgnore]
        public object Key
        {
            get { return this.IdIssue; }
        }

        /// <summary>
        /// Starts null, and no code in this class creates it, so DynamicValues has to be assigned
        /// before entries are added.
        /// </summary>
        [DataMember]
        Dictionary<string, object> dynamicValues;

        [XmlIgnore]
        public Dictionary<string, object> DynamicValues
        {
            get
            {
                return dynamicValues;
            }
            set
            {
                dynamicValues = value;
            }
        }



        #endregion

        #region IOpObject<OpIssueData> Members

        [XmlIgnore]
        public object Owner
        {
            get { return this; }
        }

        /// <summary>
        /// Setting converts with Convert.ToInt32 and goes through IdIssue, so a new value marks the
        /// issue Modified; null converts to 0, and a value that cannot be converted throws.
        /// </summary>
        [XmlIgnore]
        public object IdObject
        {
            get { return this.IdIssue; }
            set { this.IdIssue = Convert.ToInt32(value); }
        }

        /// <summary>
        /// Holds the custom data items behind IdWorkOrderJALBERIO, LORROTECMySCVisible and the
        /// other data-typed properties; Clone copies it item by item, while the copy constructor
        /// leaves it empty.
        /// </summary>
        [DataMember]
        public OpDataList<OpIssueData> DataList { get; set; }

        public string CustomFormatString { get; set; }

        #endregion

    }
}
