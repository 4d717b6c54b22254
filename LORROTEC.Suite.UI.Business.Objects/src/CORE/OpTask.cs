/*
 * Wraps a DB_TASK row as an editable business object. Column setters write the base fields and set
 * OpState to Modified only when the value changes. Reference setters also keep the matching id
 * column in step, and extra values live in DataList entries keyed by TaskDataTypes. ConvertList
 * wraps rows, then batch-loads references, data entries and history with one provider query per
 * kind, and stores the provider in a static field that Deadline, Overdue and SuspendedDaysCnt read
 * for the current time. These time figures derive from TaskHistory, which only LoadTaskHistory or
 * Copy fills. Equality and hashing use IdTask alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;


using static LORROTEC.Suite.UI.Business.Objects.Utils;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System.Runtime.Serialization;

using System.ComponentModel;
using System.Xml.Serialization;
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	/// <summary>
	/// OpTask
	/// </summary>
	[Serializable]
	[DataContract]
    public class OpTask : DB_TASK, IComparable, IOpChangeState, IReferenceType, IOpDescription, IOpDynamic, IOpObject<OpTaskData>
    {
        #region Fields

        /// <summary>
        /// Backing fields for the reference properties below. Each setter assigns the field and its
        /// id column together, so writing a field directly leaves the id column unchanged.
        /// </summary>
        [DataMember]
        private OpTaskType _TaskType;
        [DataMember]
        private OpIssue _Issue;
        [DataMember]
        private OpTaskGroup _TaskGroup;
        [DataMember]
        private OpTaskStatus _TaskStatus;
        [DataMember]
        private OpLocation _Location;
        [DataMember]
        private OpActor _Actor;
        [DataMember]
        private OpOperator _OperatorRegistering;
        [DataMember]
        private OpOperator _OperatorPerformer;
        [DataMember]
        private OpRoute _Route;
        [DataMember]
        private OpDistributor _Distributor;
        /// <summary>
        /// Free-form values keyed by string. When the matching reference is not loaded,
        /// GetDescription looks here for TaskFields numbers written as decimal strings. Copy, Clone
        /// and the copy constructor give the task its own dictionary rather than sharing the
        /// source's.
        /// </summary>
        [DataMember]
        private Dictionary<string, object> dynamicValues;

        /// <summary>
        /// Shared by every OpTask and overwritten by each ConvertList call. The time-dependent
        /// getters take DateTimeNow from whichever provider was stored last, so ConvertList has to
        /// have run before they meet an open history entry.
        /// </summary>
        [XmlIgnore]
        private static IDataProvider DataProvider;

        #endregion

		#region Property Members
        
        [XmlIgnore]
        public int IdTask
        {
            get { return ID_TASK; }
            // Every column setter in this region follows one rule: the state becomes Modified only
            // when the new value differs, so re-assigning the loaded value keeps Loaded. A change
            // also turns a New object into Modified, so Clone, Copy and the copy constructor set
            // OpState explicitly after their assignments.
            set 
            {
                if (ID_TASK != value)
                {
                    ID_TASK = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int IdTaskType
        {
            get { return ID_TASK_TYPE; }
            set 
            {
                if (ID_TASK_TYPE != value)
                {
                    ID_TASK_TYPE = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int? IdIssue
        {
            get { return ID_ISSUE; }
            set 
            {
                // Nullable comparison: null to 5 or 5 to null counts as a change, while null to
                // null does not.
                if (ID_ISSUE != value)
                {
                    ID_ISSUE = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int? IdTaskGroup
        {
            get { return ID_TASK_GROUP; }
            set 
            {
                if (ID_TASK_GROUP != value)
                {
                    ID_TASK_GROUP = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public long? IdPlannedRoute
        {
            get { return ID_PLANNED_ROUTE; }
            set 
            {
                if (ID_PLANNED_ROUTE != value)
                {
                    ID_PLANNED_ROUTE = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int IdOperatorRegistering
        {
            get { return ID_OPERATOR_REGISTERING; }
            set 
            {
                if (ID_OPERATOR_REGISTERING != value)
                {
                    ID_OPERATOR_REGISTERING = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int? IdOperatorPerformer
        {
            get { return ID_OPERATOR_PERFORMER; }
            set 
            {
                if (ID_OPERATOR_PERFORMER != value)
                {
                    ID_OPERATOR_PERFORMER = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int IdTaskStatus
        {
            get { return ID_TASK_STATUS; }
            set 
            {
                if (ID_TASK_STATUS != value)
                {
                    ID_TASK_STATUS = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        /// <summary>
        /// Read-only alias of IdTaskStatus. Changing the status goes through IdTaskStatus or
        /// TaskStatus.
        /// </summary>
        [XmlIgnore]
        public int Status { get { return IdTaskStatus; } }

        [XmlIgnore]
        public DateTime CreationDate
        {
            get { return CREATION_DATE; }
            set 
            {
                if (CREATION_DATE != value)
                {
                    CREATION_DATE = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public bool? Accepted
        {
            get { return ACCEPTED; }
            set 
            {
                if (ACCEPTED != value)
                {
                    ACCEPTED = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int? IdOperatorAccepted
        {
            get { return ID_OPERATOR_ACCEPTED; }
            set 
            {
                if (ID_OPERATOR_ACCEPTED != value)
                {
                    ID_OPERATOR_ACCEPTED = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public System.DateTime? AcceptanceDate
        {
            get { return ACCEPTANCE_DATE; }
            set 
            {
                if (ACCEPTANCE_DATE != value)
                {
                    ACCEPTANCE_DATE = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public string Notes
        {
            get { return NOTES; }
            set 
            {
                // Compared with string equality, so an empty string replacing null counts as a
                // change and marks the task Modified.
                if (NOTES != value)
                {
                    NOTES = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        /// <summary>
        /// The getter returns the stored deadline pushed later by the time the task spent in
        /// Suspended phases. The setter stores the raw value.
        /// </summary>
        [XmlIgnore]
        public DateTime? Deadline
        {
            get
            {
                // Without a stored deadline the history is not consulted at all.
                if (!DEADLINE.HasValue)
                {
                    return null;
                }
                else
                {
                    // If TaskHistory is null or has no Suspended entry, the stored value is
                    // returned unchanged, seconds included.
                    if (TaskHistory != null && TaskHistory.Exists(th => th.IdTaskStatus == (int)TaskStatuses.Suspended))
                    {
                        // Once any suspension applies, seconds and smaller parts of the stored
                        // deadline are dropped before the spans are added.
                        DateTime deadline = new DateTime(DEADLINE.Value.Year, DEADLINE.Value.Month, DEADLINE.Value.Day, DEADLINE.Value.Hour, DEADLINE.Value.Minute, 0);
                        foreach (OpTaskHistory th in TaskHistory.Where(th => th.IdTaskStatus == (int)TaskStatuses.Suspended))
                        {
                            DateTime et;
                            // An open suspension is measured up to the stored provider's current
                            // time, so the value read keeps moving while the task stays suspended.
                            if (th.EndDate == null)
                                et = DataProvider.DateTimeNow;
                            else
                                et = th.END_DATE.Value;

                            // Example: a deadline at 14:30:45 on day 10 and one suspension from
                            // 08:00 on day 1 to 12:15 on day 3. The span is 2 days 4 hours 15
                            // minutes, giving 18:45:00 on day 12.
                            TimeSpan ts = et - th.START_DATE;

                            // Only the days, hours and minutes of each span are added, so leftover
                            // seconds of every suspension are not carried over.
                            deadline = deadline.AddDays(ts.Days);
                            deadline = deadline.AddHours(ts.Hours);
                            deadline = deadline.AddMinutes(ts.Minutes);
                        }

                        return deadline;
                    }
                    else
                        return DEADLINE.Value;
                }
            }
            set 
            {
                // Compares with the stored raw value, not the extended one the getter returns.
                // Writing back a value read from the getter therefore stores the extended deadline
                // and marks the task Modified.
                if (DEADLINE != value)
                {
                    DEADLINE = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public long? IdLocation
        {
            get { return ID_LOCATION; }
            set 
            {
                if (ID_LOCATION != value)
                {
                    ID_LOCATION = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int? IdActor
        {
            get { return ID_ACTOR; }
            set 
            {
                if (ID_ACTOR != value)
                {
                    ID_ACTOR = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public string TopicNumber
        {
            get { return TOPIC_NUMBER; }
            set 
            {
                if (TOPIC_NUMBER != value)
                {
                    TOPIC_NUMBER = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int Priority
        {
            get { return PRIORITY; }
            set 
            {
                if (PRIORITY != value)
                {
                    PRIORITY = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public long? OperationCode
        {
            get { return OPERATION_CODE; }
            set 
            {
                if (OPERATION_CODE != value)
                {
                    OPERATION_CODE = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public object RowVersion
        {
            get { return ROW_VERSION; }
            set 
            {
                // For object, != compares references, so assigning an equal but separate value,
                // such as another array with the same bytes, still marks the task Modified.
                if (ROW_VERSION != value)
                {
                    ROW_VERSION = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public int IdDistributor
        {
            get { return ID_DISTRIBUTOR; }
            set 
            {
                if (ID_DISTRIBUTOR != value)
                {
                    ID_DISTRIBUTOR = value;
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        /// <summary>
        /// New after the parameterless constructor and Loaded after wrapping a row. The setters
        /// above move it to Modified, and Clone, Copy and the copy constructor assign it directly.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        [XmlIgnore]
        public OpTaskType TaskType
        {
            get { return this._TaskType; }
            set
            {
                this._TaskType = value;
                // A null type writes 0 because IdTaskType is not nullable. TaskStatus,
                // OperatorRegistering and Distributor do the same, while the nullable references
                // write null instead.
                this.IdTaskType = value == null ? 0 : value.ID_TASK_TYPE;
            }
        }

        [XmlIgnore]
        [CopyableProperty(false)]
        public OpIssue Issue
        {
            get { return this._Issue; }
            set
            {
                this._Issue = value;
                this.IdIssue = value == null ? null : (int?)value.ID_ISSUE;
            }
        }
        
        [XmlIgnore]
        [CopyableProperty(false)]
        public OpTaskGroup TaskGroup
        {
            get { return this._TaskGroup; }
            set
            {
                this._TaskGroup = value;
                this.IdTaskGroup = value == null ? null : (int?)value.ID_TASK_GROUP;
            }
        }
        
        [CopyableProperty(false)]
        [XmlIgnore]
        public OpTaskStatus TaskStatus
        {
            get { return this._TaskStatus; }
            set
            {
                this._TaskStatus = value;
                this.IdTaskStatus = value == null ? 0 : value.ID_TASK_STATUS;
            }
        }

        [CopyableProperty(false)]
        [XmlIgnore]
        public OpLocation Location
        {
            get { return this._Location; }
            set
            {
                this._Location = value;
                this.IdLocation = value == null ? null : (long?)value.ID_LOCATION;
            }
        }

        [CopyableProperty(false)]
        [XmlIgnore]
        public OpActor Actor
        {
            get { return this._Actor; }
            set
            {
                this._Actor = value;
                this.IdActor = value == null ? null : (int?)value.ID_ACTOR;
            }
        }

        [CopyableProperty(false)]
        [XmlIgnore]
        public OpOperator OperatorRegistering
        {
            get { return this._OperatorRegistering; }
            set
            {
                this._OperatorRegistering = value;
                this.IdOperatorRegistering = value == null ? 0 : value.ID_OPERATOR;
            }
        }
        
        [XmlIgnore]
        [CopyableProperty(false)]
        public OpOperator OperatorPerformer
        {
            get { return this._OperatorPerformer; }
            set
            {
                this._OperatorPerformer = value;
                this.IdOperatorPerformer = value == null ? null : (int?)value.ID_OPERATOR;
            }
        }

        /// <summary>
        /// Linked to IdPlannedRoute. A null route clears that id.
        /// </summary>
        [XmlIgnore]
        [CopyableProperty(false)]
        public OpRoute Route
        {
            get { return this._Route; }
            set
            {
                this._Route = value;
                this.IdPlannedRoute = value == null ? null : (long?)((int)value.ID_ROUTE);
            }
        }

        [XmlIgnore]
        public OpDistributor Distributor
        {
            get { return this._Distributor; }
            set
            {
                this._Distributor = value;
                this.IdDistributor = value == null ? 0 : value.ID_DISTRIBUTOR;
            }
        }

        #region Designer

        /// <summary>
        /// The properties in this region keep nothing on the object itself: each reads and writes a
        /// DataList entry identified by its TaskDataTypes value. Values from the database appear
        /// only after LoadCustomData has filled the list.
        /// </summary>
        [XmlIgnore]
        public DateTime? FitterVisitDate
        {
            get { return this.DataList.TryGetNullableValue<DateTime>((int)TaskDataTypes.FitterVisitDate); ; }
            set { this.DataList.SetValue((int)TaskDataTypes.FitterVisitDate, value); }
        }

        [XmlIgnore]
        public DateTime? ProtocolSubmitDate
        {
            get { return this.DataList.TryGetNullableValue<DateTime>((int)TaskDataTypes.ProtocolSubmitDate); }
            set { this.DataList.SetValue((int)TaskDataTypes.ProtocolSubmitDate, value); }
        }

        [XmlIgnore]
        public DateTime? ArrangedFitterVisitDate
        {
            get { return this.DataList.TryGetNullableValue<DateTime>((int)TaskDataTypes.ArrangedFitterVisitDate, 0); }
            set 
            {
                this.DataList.SetValue((int)TaskDataTypes.ArrangedFitterVisitDate, 0, value);
                // Clearing the date flags the stored entry with OpChangeState.Delete instead of
                // only emptying its value.
                if (value == null)
                    this.DataList.Find(d => d.IdDataType == (int)TaskDataTypes.ArrangedFitterVisitDate).OpState = OpChangeState.Delete;
            }
        }

        [XmlIgnore]
        public string ArrangedFitterVisitNote
        {
            get { return this.DataList.TryGetValue<string>((int)TaskDataTypes.ArrangedFitterVisitNote, 0); }
            set
            {
                this.DataList.SetValue((int)TaskDataTypes.ArrangedFitterVisitNote, 0, value);
            }
        }

        /// <summary>
        /// Shows OperationCode as an enum: a null code reads as None. Setting stores the enum's
        /// numeric value through OperationCode, so a change marks the task Modified, and setting
        /// None stores that numeric value rather than null.
        /// </summary>
        [XmlIgnore]
        public LORROTEC.Suite.Common.Enums.TMQObjectServiceAction OperationCodeTMQ
        {
            get { return this.OperationCode == null ? TMQObjectServiceAction.None : (TMQObjectServiceAction) this.OperationCode.Value; }
            set { this.OperationCode = (long) value; }
        }

        [XmlIgnore]
        public bool FitterPaymentDone
        {
            get { return this.DataList.TryGetValue<bool>((int)TaskDataTypes.FitterPaymentDone); }
            set { this.DataList.SetValue((int)TaskDataTypes.FitterPaymentDone, value); }
        }

        [XmlIgnore]
        public DateTime? FitterPaymentDate
        {
            get { return this.DataList.TryGetNullableValue<DateTime>((int)TaskDataTypes.FitterPaymentDate); }
            set { this.DataList.SetValue((int)TaskDataTypes.FitterPaymentDate, value); }
        }

        [XmlIgnore]
        public double PaymentAmount
        {
            get { return this.DataList.TryGetValue<double>((int)TaskDataTypes.PaymentAmount); }
            set { this.DataList.SetValue((int)TaskDataTypes.PaymentAmount, value); }
        }

        [XmlIgnore]
        public string PaymentNote
        {
            get { return this.DataList.TryGetValue<string>((int)TaskDataTypes.PaymentNote); }
            set { this.DataList.SetValue((int)TaskDataTypes.PaymentNote, value); }
        }

        [XmlIgnore]
        public bool FitterOrderedToPay
        {
            get { return this.DataList.TryGetValue<bool>((int)TaskDataTypes.FitterOrderedToPay); }
            set { this.DataList.SetValue((int)TaskDataTypes.FitterOrderedToPay, value); }
        }

        [XmlIgnore]
        public bool ClientPaymentDone
        {
            get { return this.DataList.TryGetValue<bool>((int)TaskDataTypes.ClientPaymentDone); }
            set { this.DataList.SetValue((int)TaskDataTypes.ClientPaymentDone, value); }
        }

        [XmlIgnore]
        public double ClientPaymentAmount
        {
            get { return this.DataList.TryGetValue<double>((int)TaskDataTypes.ClientPaymentAmount); }
            set { this.DataList.SetValue((int)TaskDataTypes.ClientPaymentAmount, value); }
        }

        [XmlIgnore]
        public DateTime? ClientPaymentDate
        {
            get
            {
                var val = this.DataList.TryGetValue<DateTime>((int)TaskDataTypes.ClientPaymentDate);
                // Reads the entry as a plain DateTime and reports DateTime.MinValue as null, so a
                // stored MinValue and no date look the same to callers.
                return val == DateTime.MinValue ? null : (DateTime?)val;
            }
            set { this.DataList.SetValue((int)TaskDataTypes.ClientPaymentDate, value); }
        }

        [XmlIgnore]
        public bool ClientOrderedToPay
        {
            get { return this.DataList.TryGetValue<bool>((int)TaskDataTypes.ClientOrderedToPay); }
            set { this.DataList.SetValue((int)TaskDataTypes.ClientOrderedToPay, value); }
        }

        [XmlIgnore]
        public bool LORROTECMySCVisible
        {
            get { return this.DataList.TryGetValue<bool>((int)TaskDataTypes.LORROTECMySCVisible); }
            set { this.DataList.SetValue((int)TaskDataTypes.LORROTECMySCVisible, value); }
        }

        [XmlIgnore]
        public bool WarrantyService
        {
            get { return this.DataList.TryGetValue<bool>((int)TaskDataTypes.WarrantyService); }
            set { this.DataList.SetValue((int)TaskDataTypes.WarrantyService, value); }
        }

        [XmlIgnore]
        public bool AdditionalPayment
        {
            get { return this.DataList.TryGetValue<bool>((int)TaskDataTypes.AdditionalPayment); }
            set { this.DataList.SetValue((int)TaskDataTypes.AdditionalPayment, value); }
        }
        
        /// <summary>
        /// The fitter visit date plus the location's ValidationPeriod in hours. It is null when
        /// there is no loaded Location, no period on it, or no visit date. Example: a visit at
        /// 09:00 with a period of 48 gives 09:00 two days later.
        /// </summary>
        [XmlIgnore]
        public DateTime? ValidationDate
        {
            get
            {
                if (this.Location != null)
                {
                    int? locationValidationPeriod = this.Location.DataList.TryGetNullableValue<int>((int)LocationDataTypes.ValidationPeriod);
                    if (locationValidationPeriod != null)
                    {
                        if (this.FitterVisitDate != null)
                            return this.FitterVisitDate.Value.AddHours(locationValidationPeriod.Value);
                    }
                }

                return null;
            }
        }
        #endregion

        #region Custom
        [XmlIgnore]
        public string MaintenanceNotes
        {
            get { return this.DataList.TryGetValue<string>((int)TaskDataTypes.MaintenanceNotes); }
            set { this.DataList.SetValue((int)TaskDataTypes.MaintenanceNotes, value); }
        }

        /// <summary>
        /// Null until LoadTaskHistory or Copy assigns it. Overdue, DeadlineDaysLeft,
        /// SuspendedDaysCnt and the Deadline extension read it.
        /// </summary>
        public List<OpTaskHistory> TaskHistory { get; set; }

        /// <summary>
        /// Returns the date difference (in days) between the Task Deadline and Task Creation Date or Fitter Visit Date if 
        /// a value exists
        /// </summary>
        [XmlIgnore]
        public int? Overdue
        {
            // Positive results count days past the allowed window and negative ones count days
            // still left. Null means the inputs were not enough to decide.
            get
            {
                int? toRet = null;

                // Null or empty history yields null, so Overdue needs ConvertList with
                // loadTaskHistory true, LoadTaskHistory or Copy to have supplied entries.
                if (this.TaskHistory != null && this.TaskHistory.Count > 0)
                {                    
                    // Only this null check uses the Deadline getter. The arithmetic below works
                    // from the raw DEADLINE column.
                    if (this.Deadline != null)
                    {                        
                        // The first entry with no EndDate is taken as the current phase. With no
                        // open entry, the result stays null.
                        OpTaskHistory last = this.TaskHistory.Find(h => h.EndDate == null);
                        // First() is the earliest phase only because LoadTaskHistory sorts by
                        // StartDate. A list filled another way keeps its own order.
                        OpTaskHistory first = this.TaskHistory.First();

                        if (last != null)
                        {
                            // This is the allowed window: stored DEADLINE minus the first entry's
                            // start, without the suspension extension the Deadline getter adds. It
                            // is subtracted later together with the qualifying closed phases.
                            TimeSpan suspendedTs = this.DEADLINE.Value - first.StartDate;
                            if (FitterVisitDate == null)
                            {
                                //Da iscrivere
                                //In iscrizione
                                //In riempimento
                                //Inserita
                                //Sospesa(1)
                                //Molestata
                                //In fase di completamento
                                //Sospesa(2)
                                if (last.IdTaskStatus == (int)TaskStatuses.ToRegister || last.IdTaskStatus == (int)TaskStatuses.Registering ||
                                    last.IdTaskStatus == (int)TaskStatuses.Manifested || last.IdTaskStatus == (int)TaskStatuses.Inserted ||
                                    last.IdTaskStatus == (int)TaskStatuses.Suspended || last.IdTaskStatus == (int)TaskStatuses.Harassed ||
                                    last.IdTaskStatus == (int)TaskStatuses.Terminating || last.IdTaskStatus == (int)TaskStatuses.Assigned)
                                {
                                    // Whole days from the first entry's start to the open entry's
                                    // start, when the open entry has one of the listed statuses.
                                    // Otherwise the result stays null at this point.
                                    toRet = (last.StartDate - first.StartDate).Days;
                                }

                                //Non iscrivere
                                //Non iscritta(sospesa)
                                if (this.IdTaskStatus == (int)TaskStatuses.WontRegister || this.IdTaskStatus == (int)TaskStatuses.NotRegistered || this.IdTaskStatus == (int)TaskStatuses.ToRegisterTerminated)
                                {
                                    // When the task's own IdTaskStatus is one of these three, the
                                    // count runs to the provider's current time instead, replacing
                                    // any value set just above.
                                    toRet = (DataProvider.DateTimeNow - first.StartDate).Days;
                                }
                            }
                            else
                            {
                                // With a visit date, the count runs from the first entry to the
                                // visit whatever the statuses are.
                                toRet = (FitterVisitDate.Value - first.StartDate).Days;
                            }

                            // Nothing is subtracted when neither branch produced a count.
                            if (toRet != null)
                            {
                                // Closed entries with a listed status count, limited to those
                                // starting before the visit date when one is set. The open entry
                                // is excluded because its EndDate is null.
                                var suspendedHist = this.TaskHistory.Where(h => h.EndDate != null && (FitterVisitDate == null ? true : h.StartDate < FitterVisitDate.Value)
                                    &&
                                    (
                                    //Da iscrivere
                                    //In iscrizione
                                    //In riempimento
                                    //Inserita
                                    //Sospesa(1)
                                    //Molestata
                                    //In fase di completamento
                                    //Sospesa(2)
                                    (h.IdTaskStatus == (int)TaskStatuses.ToRegister || h.IdTaskStatus == (int)TaskStatuses.Registering ||
                                    h.IdTaskStatus == (int)TaskStatuses.Manifested || h.IdTaskStatus == (int)TaskStatuses.Inserted ||
                                    h.IdTaskStatus == (int)TaskStatuses.Suspended || h.IdTaskStatus == (int)TaskStatuses.Harassed ||
                                    h.IdTaskStatus == (int)TaskStatuses.Terminating || h.IdTaskStatus == (int)TaskStatuses.Assigned)
                                    )).ToList();

                                // Days and leftover hours are summed separately and folded
                                // together only at the end.
                                int hSpan = 0;
                                int hHours = 0;
                                foreach (OpTaskHistory h in suspendedHist)
                                {
                                    TimeSpan ts;
                                    // A closed phase that ends after the visit date is cut off at
                                    // the visit.
                                    if (FitterVisitDate != null && h.EndDate.Value > FitterVisitDate.Value)
                                        ts = FitterVisitDate.Value - h.StartDate;
                                    else
                                        ts = h.EndDate.Value - h.StartDate;

                                    hSpan += ts.Days;
                                    hHours += ts.Hours;
                                }

                                hSpan += suspendedTs.Days;
                                hHours += suspendedTs.Hours;

                                if (hSpan != 0)
                                {
                                    // When the day totals add up to zero, the leftover hours are
                                    // not subtracted either. Otherwise the hours turn into whole
                                    // days with any remainder rounded up. Example: first entry at
                                    // day 0, DEADLINE at day 10, and an open Inserted entry from
                                    // day 12 give 12. If the only closed listed entry is a
                                    // Suspended one of 2 days 6 hours, then 12 - (12 + 0 + 1) =
                                    // -1.
                                    toRet -= (hSpan + (hHours / 24) + ((hHours % 24) > 0 ? 1 : 0));
                                }
                            }

                        }

                    }
                }

                return toRet;
            }
        }

        /// <summary>
        /// Returns difference (in days) (absolute value) between Task Creation Date and Task Deadline
        /// </summary>
        public int? DeadlineDaysLeft
        {
            get
            {
                // Negative Overdue means days remain: -3 gives 3, while 0 or any positive value
                // gives 0, and null passes through.
                int? daysCnt = this.Overdue;
                if (daysCnt != null)
                {
                    if (daysCnt < 0)
                        daysCnt = Math.Abs(daysCnt.Value);
                    else
                        daysCnt = 0;
                }

                return daysCnt;
            }
        }

        /// <summary>
        /// Counts the number of days the task is in the "Sospesa" ("Suspended") status. Is task is "Sospesa" the date difference is calculated
        /// against today. If task has multiple suspended periods, than their date differences are summed.
        /// </summary>
        public int? SuspendedDaysCnt
        {
            get
            {
                int? toRet = null;
                if (this.TaskHistory != null && this.TaskHistory.Count > 0)
                {
                    // With history present but no Suspended entries the result is 0, not null.
                    toRet = 0;
                    int hours = 0;
                    foreach (var h in this.TaskHistory)
                    {
                        if (h.IdTaskStatus == (int)TaskStatuses.Suspended)
                        {
                            var start = h.StartDate;
                            // An open suspension runs to the stored provider's current time.
                            var end = h.EndDate == null ? DataProvider.DateTimeNow : h.EndDate.Value;

                            // Whole days are truncated per entry, while the hour part of each span
                            // is pooled for the rounding below.
                            var tmp = (int)(end - start).TotalDays;
                            toRet = toRet + tmp;
                            hours += (end - start).Hours;
                        }
                    }

                    if (hours > 0)
                    {
                        // Example: suspensions of 1 day 5 hours and 20 hours give days 1 + 0 = 1
                        // and hours 25. Ceiling(25 / 24) = 2, for a total of 3.
                        toRet += (int)Math.Ceiling((double)hours / 24);
                    }
                }

                return toRet;
            }
        }

        [XmlIgnore]
        public string SalesOrder
        {
            get { return this.DataList.TryGetValue<string>((int)TaskDataTypes.SalesOrder); }
            set { this.DataList.SetValue((int)TaskDataTypes.SalesOrder, value); }
        }

        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Creates an unsaved task: OpState New, an empty data list, dynamic values, and device and
        /// equipment lists. TaskHistory stays null.
        /// </summary>
        public OpTask()
        {
            this.DataList = new OpDataList<OpTaskData>();
            this.OpState = OpChangeState.New;
            this.dynamicValues = new Dictionary<string, object>();

            this.InstalledDevices = new List<OpDevice>();
            this.UninstalledDevices = new List<OpDevice>();
            this.UsedEquipment = new List<OpDepositoryElement>();
        }

        /// <summary>
        /// Wraps a database row as Loaded. References, data entries and history are left for
        /// ConvertList and its loaders to fill.
        /// </summary>
        public OpTask(DB_TASK clone)
            : base(clone)
        {
            this.DataList = new OpDataList<OpTaskData>();
            this.OpState = OpChangeState.Loaded;
            this.dynamicValues = new Dictionary<string, object>();

            this.InstalledDevices = new List<OpDevice>();
            this.UninstalledDevices = new List<OpDevice>();
            this.UsedEquipment = new List<OpDepositoryElement>();
        }

        /// <summary>
        /// Deep-copies each data entry but shares the source's reference objects rather than
        /// copying them. TaskGroup, Actor, Route, Distributor, TaskHistory and dynamic values are
        /// not carried over as objects, and the device and equipment lists start empty.
        /// </summary>
        public OpTask(OpTask clone)
            : base(clone)
        {
            this.DataList = new OpDataList<OpTaskData>();
            this.InstalledDevices = new List<OpDevice>();
            this.UninstalledDevices = new List<OpDevice>();
            this.UsedEquipment = new List<OpDepositoryElement>();

            if (clone.DataList != null)
            {
                foreach (var d in clone.DataList)
                {
                    this.DataList.Add(new OpTaskData(d));
                }
            }

            // Assigned through the setters, which also rewrite the id columns and may set
            // Modified. The state is replaced with the source's at the end.
            if (clone.TaskStatus != null) 
                this.TaskStatus = clone.TaskStatus;
            if (clone.TaskType != null)
                this.TaskType = clone.TaskType;
            if (clone.OperatorPerformer != null)
                this.OperatorPerformer = clone.OperatorPerformer;
            if (clone.OperatorRegistering != null)
                this.OperatorRegistering = clone.OperatorRegistering;
            if (clone.Location != null)
                this.Location = clone.Location;
            if (clone.Issue != null)
                this.Issue = clone.Issue;

            this.OpState = clone.OpState;
            this.dynamicValues = new Dictionary<string, object>();
        }

        /// <summary>
        /// Produces an unsaved duplicate: id 0, creation time now, no deadline, group or issue,
        /// status ToRegister, and visit and payment values cleared. The remaining data entries
        /// carry over as New rows.
        /// </summary>
        public OpTask Clone(IDataProvider dataProvider)
        {
            OpTask c = new OpTask(this);
            c.IdTask = 0;
            c.CreationDate = dataProvider.DateTimeNow;
            c.Deadline = null;
            // The copy's data list is an independent clone of the source list, so the resets
            // below do not touch the source task's data. It is kept across ConvertList.
            var dataList = this.DataList.Clone(dataProvider);
            c.DataList = dataList;
            c.FitterVisitDate = null;
            c.FitterPaymentDone = false;
            c.ClientPaymentDone = false;
            // Fetched from the provider so that the reference object and IdTaskStatus agree.
            c.TaskStatus = dataProvider.GetTaskStatus((int)TaskStatuses.ToRegister);
            c.TaskGroup = null;
            c.Issue = null;
            c.PaymentAmount = 0;
            c.PaymentNote = null;
            c.FitterPaymentDate = null;

            // Passes the copy through ConvertList, which builds a fresh Loaded object from its
            // columns and fetches every reference again from the provider. Its data list and state
            // are then replaced below. This call also replaces the static provider.
            c = ConvertList(new DB_TASK[] { c }, dataProvider)[0];

            c.OpState = OpChangeState.New;
            c.DataList = dataList;
            // Setting IdData to 0 and the state to New makes each entry an unsaved row, no longer
            // tied to the source task's rows.
            foreach (var data in c.DataList)
            {
                data.OpState = OpChangeState.New;
                data.IdData = 0;
            }

            c.dynamicValues = new Dictionary<string, object>();

            return c;
        }

        

        #endregion
        /// <summary>
        /// Same text as GetDescription with no culture. CompareTo sorts on it.
        /// </summary>
        public override string ToString()
        {
            return GetDescription(null);
        }

        #region Static Conversion Methods
        /// <summary>
        /// Converts the specified database data object to business object.
        /// </summary>
        /// <param name="db_object">Database data object.</param>
        public static List<OpTask> ConvertList(DB_TASK[] db_objects, IDataProvider dataProvider)
        {
            // Defaults load references and all custom data types but not history. On the result,
            // Overdue and SuspendedDaysCnt therefore return null until LoadTaskHistory runs.
            return ConvertList(db_objects, dataProvider, true, false, true, null);
        }
        /// <summary>
        /// Wraps each row as a Loaded OpTask in input order, then runs the requested loaders. Each
        /// loader issues one provider query per kind of data for the whole batch, not one per task.
        /// </summary>
        public static List<OpTask> ConvertList(DB_TASK[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool loadTaskHistory, bool loadCustomData = true, List<long> customDataTypes = null, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Stored first, so the getters of every OpTask, including ones built earlier, use this
            // provider's clock.
            OpTask.DataProvider = dataProvider;

            List<OpTask> ret = new List<OpTask>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpTask(db_object)));

            // The loaders run in this order. None of them reads what another fills.
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, customDataTypes, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadTaskHistory)
            {
                LoadTaskHistory(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        /// <summary>
        /// Fills the reference properties of a whole list with one query per reference type over
        /// the distinct ids present. A null or empty list does nothing.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpTask> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            //Prefetching and caching database references in order to avoid extra DB quieries during build of the list.
            if (list != null && list.Count > 0)
            {
                // Each result set becomes a dictionary keyed by the object's id, so the loop below
                // matches tasks to references without further queries.
                Dictionary<long, OpLocation> dbLocations = dataProvider.GetLocation(list.Where(l => l.ID_LOCATION != null).Select(l => l.ID_LOCATION.Value).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout, true, false).ToDictionary(l => l.ID_LOCATION);
                Dictionary<int, OpTaskType> dbTypes = dataProvider.GetTaskType(list.Select(l => l.ID_TASK_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_TASK_TYPE);
                Dictionary<int, OpTaskGroup> dbGroups = dataProvider.GetTaskGroup(list.Where(l => l.ID_TASK_GROUP != null).Select(l => (int)l.ID_TASK_GROUP).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_TASK_GROUP);
                Dictionary<int, OpTaskStatus> dbStatuses = dataProvider.GetTaskStatus(list.Select(l => l.ID_TASK_STATUS).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_TASK_STATUS);
                Dictionary<int, OpActor> dbActors = dataProvider.GetActor(list.Where(l => l.ID_ACTOR != null).Select(l => (int)l.ID_ACTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_ACTOR);
                Dictionary<int, OpOperator> dbOperatorsPerformer = dataProvider.GetOperator(list.Where(l => l.ID_OPERATOR_PERFORMER != null).Select(l => (int)l.ID_OPERATOR_PERFORMER).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_OPERATOR);
                Dictionary<int, OpOperator> dbOperatorsRegistering = dataProvider.GetOperator(list.Select(l => l.ID_OPERATOR_REGISTERING).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_OPERATOR);
                Dictionary<long, OpRoute> dbRoutes = dataProvider.GetRoute(list.Where(l => l.ID_PLANNED_ROUTE != null).Select(l => (long)l.ID_PLANNED_ROUTE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_ROUTE);
                Dictionary<int, OpDistributor> dbDistributors = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR);
                Dictionary<int, OpIssue> dbIssues = dataProvider.GetIssue(list.Where(l => l.ID_ISSUE != null).Select(l => (int)l.ID_ISSUE).Distinct().ToArray(), false, false, false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_ISSUE);

                //Assigning the cached(prefetched) properties
                foreach (OpTask obj in list)
                {
                    // When a lookup finds the object, its id equals the column already held, so
                    // the setter leaves a Loaded task Loaded. Nullable references are looked up
                    // only when their id is set, while type, status, registering operator and
                    // distributor are always assigned.
                    obj.TaskType = dbTypes.TryGetValue(obj.ID_TASK_TYPE);
                    if (obj.ID_TASK_GROUP != null) obj.TaskGroup = dbGroups.TryGetValue((int)obj.ID_TASK_GROUP);
                    obj.TaskStatus = dbStatuses.TryGetValue(obj.ID_TASK_STATUS);
                    if (obj.ID_LOCATION != null) obj.Location = dbLocations.TryGetValue((long)obj.ID_LOCATION);
                    if (obj.ID_ACTOR != null) obj.Actor = dbActors.TryGetValue((int)obj.ID_ACTOR);
                    if (obj.ID_OPERATOR_PERFORMER != null) obj.OperatorPerformer = dbOperatorsPerformer.TryGetValue((int)obj.ID_OPERATOR_PERFORMER);
                    obj.OperatorRegistering = dbOperatorsRegistering.TryGetValue(obj.ID_OPERATOR_REGISTERING);
                    if (obj.ID_PLANNED_ROUTE != null) obj.Route = dbRoutes.TryGetValue((long)obj.ID_PLANNED_ROUTE);
                    obj.Distributor = dbDistributors.TryGetValue(obj.ID_DISTRIBUTOR);
                    if (obj.ID_ISSUE != null) obj.Issue = dbIssues.TryGetValue((int)obj.ID_ISSUE);                    
                }
            }
        }

        /// <summary>
        /// Adds data entries to each task's DataList with a single provider query across all task
        /// ids. Nothing happens unless the provider exposes ITaskDataTypes.
        /// </summary>
        public static void LoadCustomData(ref List<OpTask> list, IDataProvider dataProvider, List<long> customDataTypes = null, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            //Prefetching and caching database DynamicPropertyValues in order to avoid extra DB quieries during build of the list.
            if (list != null && list.Count > 0 && dataProvider.ITaskDataTypes != null)
            {
                var taskIds = list.Select(l => l.IdTask).ToList();
                List<OpTaskData> obj = new List<OpTaskData>();

                // A non-empty customDataTypes list narrows the query. Otherwise every type in
                // ITaskDataTypes is requested, and if both are empty nothing is fetched.
                if (customDataTypes != null && customDataTypes.Count > 0)
                {
                    obj = dataProvider.GetTaskDataFilter(true, false, null, taskIds.ToArray(), customDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
                }
                else if (dataProvider.ITaskDataTypes != null && dataProvider.ITaskDataTypes.Count > 0)
                {
                    obj = dataProvider.GetTaskDataFilter(true, false, null, taskIds.ToArray(), dataProvider.ITaskDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
                }
                

                if (obj != null && obj.Count > 0)
                {
                    // The list must not hold two tasks with the same IdTask, since ToDictionary
                    // throws on a duplicate key.
                    var listDict = list.ToDictionary(l => l.IdTask);
                    foreach (OpTaskData taskData in obj)
                    {
                        // Entries are appended to whatever the DataList already holds.
                        listDict[taskData.IdTask].DataList.Add(taskData);
                    }
                }
            }
        }

        /// <summary>
        /// Loads history for a batch with one query and attaches each row to its task by IdTask.
        /// </summary>
        public static void LoadTaskHistory(ref List<OpTask> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                var taskIds = list.Select(l => l.IdTask).ToList();
                List<OpTaskHistory> taskHist = dataProvider.GetTaskHistoryFilter(taskId: taskIds.ToArray(), transactionLevel: transactionLevel, commandTimeout: commandTimeout);

                // If the query returns nothing for the whole batch, TaskHistory is left as it was,
                // which is null for freshly wrapped rows. Otherwise every task gets a list, empty
                // when it has no rows.
                if (taskHist != null && taskHist.Count > 0)
                {
                    // As in LoadCustomData, duplicate IdTask values in the list make ToDictionary
                    // throw.
                    var listDict = list.ToDictionary(l => l.IdTask);
                    list.ForEach(l => l.TaskHistory = new List<OpTaskHistory>());

                    foreach (var t in taskHist)
                    {

                        listDict[t.IdTask].TaskHistory.Add(t);
                    }

                    foreach (var lst in list)
                    {
                        if (lst.TaskHistory != null)
                        {
                            // Sorting by StartDate is what lets Overdue treat First() as the
                            // earliest phase.
                            lst.TaskHistory = lst.TaskHistory.OrderBy(t => t.StartDate).ToList();
                        }
                    }
                }
            }
        }

        #endregion

        #region Copy Methods

        /// <summary>
        /// Overwrites this task with another's values. includeNavigationProperties only reaches the
        /// nested Copy calls: this method assigns no reference objects itself, so loaded references
        /// such as TaskType or Location stay as they were while their id columns change.
        /// </summary>
        public void Copy(OpTask toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            // A null source leaves this task untouched.
            if (toCopy == null)
                return;

            if (this.DataList == null)
                this.DataList = new OpDataList<OpTaskData>();

            // These values are written into this task's DataList through their setters. History,
            // devices and equipment are deep-copied under the same flag.
            if (includeCustomProperties)
            {
                this.FitterVisitDate = toCopy.FitterVisitDate;
                this.ProtocolSubmitDate = toCopy.ProtocolSubmitDate;
                this.ArrangedFitterVisitDate = toCopy.ArrangedFitterVisitDate;
                this.ArrangedFitterVisitNote = toCopy.ArrangedFitterVisitNote;
                this.OperationCodeTMQ = toCopy.OperationCodeTMQ;
                this.FitterPaymentDone = toCopy.FitterPaymentDone;
                this.FitterPaymentDate = toCopy.FitterPaymentDate;
                this.PaymentAmount = toCopy.PaymentAmount;
                this.PaymentNote = toCopy.PaymentNote;
                this.FitterOrderedToPay = toCopy.FitterOrderedToPay;
                this.ClientPaymentDone = toCopy.ClientPaymentDone;
                this.ClientPaymentAmount = toCopy.ClientPaymentAmount;
                this.ClientPaymentDate = toCopy.ClientPaymentDate;
                this.ClientOrderedToPay = toCopy.ClientOrderedToPay;
                this.LORROTECMySCVisible = toCopy.LORROTECMySCVisible;
                this.WarrantyService = toCopy.WarrantyService;
                this.AdditionalPayment = toCopy.AdditionalPayment;
                this.MaintenanceNotes = toCopy.MaintenanceNotes;
                this.SalesOrder = toCopy.SalesOrder;

                if (toCopy.TaskHistory != null)
                    this.TaskHistory = toCopy.TaskHistory.Select(x =>
                    {
                        OpTaskHistory clone = new OpTaskHistory(); clone.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues); return clone;
                    }).ToList();

                if (toCopy.InstalledDevices != null)
                    this.InstalledDevices = toCopy.InstalledDevices.Select(x =>
                    {
                        OpDevice clone = new OpDevice(); clone.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues); return clone;
                    }).ToList();

                if (toCopy.UninstalledDevices != null)
                    this.UninstalledDevices = toCopy.UninstalledDevices.Select(x =>
                    {
                        OpDevice clone = new OpDevice(); clone.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues); return clone;
                    }).ToList();

                if (toCopy.UsedEquipment != null)
                    this.UsedEquipment = toCopy.UsedEquipment.Select(x =>
                    {
                        OpDepositoryElement clone = new OpDepositoryElement(); clone.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues); return clone;
                    }).ToList();
            }

            // Clearing and rebuilding the list runs after the custom values above. With both flags
            // set, the final DataList is a copy of the source's entries, and the values just
            // written go with the cleared list.
            if (includeDataList && toCopy.DataList != null)
            {
                this.DataList.Clear();
                foreach (var x in toCopy.DataList)
                {
                    OpTaskData clone = new OpTaskData(); clone.Copy(x, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues); this.DataList.Add(clone);
                }
            }

            // A new dictionary with the same keys; the value objects themselves are shared.
            if (includeDynamicValues && toCopy.DynamicValues != null)
                this.DynamicValues = new Dictionary<string, object>(toCopy.DynamicValues);

            // Columns go through the setters, which may set Modified. OpState is copied from the
            // source as the last step, so the result carries the source's state.
            this.IdTask = toCopy.IdTask;
            this.IdTaskType = toCopy.IdTaskType;
            this.IdIssue = toCopy.IdIssue;
            this.IdTaskGroup = toCopy.IdTaskGroup;
            this.IdPlannedRoute = toCopy.IdPlannedRoute;
            this.IdOperatorRegistering = toCopy.IdOperatorRegistering;
            this.IdOperatorPerformer = toCopy.IdOperatorPerformer;
            this.IdTaskStatus = toCopy.IdTaskStatus;
            this.CreationDate = toCopy.CreationDate;
            this.Accepted = toCopy.Accepted;
            this.IdOperatorAccepted = toCopy.IdOperatorAccepted;
            this.AcceptanceDate = toCopy.AcceptanceDate;
            this.Notes = toCopy.Notes;
            // Read through the getter, so when the source has suspended history, the extended
            // deadline rather than the stored one is written here.
            this.Deadline = toCopy.Deadline;
            this.IdLocation = toCopy.IdLocation;
            this.IdActor = toCopy.IdActor;
            this.TopicNumber = toCopy.TopicNumber;
            this.Priority = toCopy.Priority;
            this.OperationCode = toCopy.OperationCode;
            this.RowVersion = toCopy.RowVersion;
            this.IdDistributor = toCopy.IdDistributor;
            this.OpState = toCopy.OpState;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Implements default sort method.
        /// </summary>
        /// <param name="obj">Object to compare with.</param>
        public int CompareTo(object obj)
        {
            // Dictionary items should be sorted by their description value
            if (obj is OpTask)
            {
                // Compares description strings with culture-sensitive string ordering.
                if (this.ToString() != null)
                    return this.ToString().CompareTo(((OpTask)obj).ToString());
                else
                    return -1;
            }
            // Any argument that is not an OpTask, null included, makes this task sort first.
            return -1;
        }

        #endregion

        #region IReferenceType Members

        /// <summary>
        /// Returns the dictionary object key.
        /// </summary>
        public object GetReferenceKey()
        {
            return this.IdTask;
        }

        /// <summary>
        /// Returns the dictionary object value.
        /// </summary>
        public  object GetReferenceValue()
        {
            return this;
        }

        /// <summary>
        /// Type of the reference (Dictionaries or Cache Data).
        /// </summary>
        public  ReferenceType GetReferenceType()
        {
            return ReferenceType.Dictionaries;
        }

        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            // A custom format string configured for OpTask takes precedence over the built-in
            // format.
            if (CustomString.HasCustomFormatString<OpTask, OpTaskData>(this))
                return CustomString.GetObjectCustomString<OpTask, OpTaskData>(this); 

            string sType = string.Empty, sLocation = string.Empty;
            // Each part falls back from the loaded reference's description, to a dynamic value
            // keyed by the TaskFields number as a string, to the raw id.
            if (this.TaskType != null)
                sType = this.TaskType.GetDescription(cultureInfo);
            else if (this.DynamicValues != null && this.DynamicValues.ContainsKey(((int)TaskFields.TaskType).ToString()) && this.DynamicValues[((int)TaskFields.TaskType).ToString()] != null)
                sType = this.DynamicValues[((int)TaskFields.TaskType).ToString()].ToString();
            else
                sType = this.IdTaskType.ToString();

            // The location part ends as an empty string when IdLocation is also null.
            if (this.Location != null)
                sLocation = this.Location.GetDescription(cultureInfo);
            else if (this.DynamicValues != null && this.DynamicValues.ContainsKey(((int)TaskFields.Location).ToString()) && this.DynamicValues[((int)TaskFields.Location).ToString()] != null)
                sLocation = this.DynamicValues[((int)TaskFields.Location).ToString()].ToString();
            else if (this.IdLocation != null)
                sLocation = this.IdLocation.Value.ToString();

            // Example: with no TaskType loaded, no dynamic entry, IdTaskType 7 and IdLocation
            // null, the result is "7; ".
            return String.Format("{0}; {1}", sType, sLocation);
        }

        #endregion

        #region IOpObject<OpTask> Members

        /// <summary>
        /// IdTask boxed; Key, IdObject and GetReferenceKey all return the same value.
        /// </summary>
        [XmlIgnore]
        public object Key
	    {
            get { return this.IdTask; }
	    }

        [XmlIgnore]
        public Dictionary<string, object> DynamicValues
        {
            get
            {
                return this.dynamicValues;
            }
            set
            {
                this.dynamicValues = value;
            }
        }

        /// <summary>
        /// Gets the current object.
        /// </summary>
        [XmlIgnore]
        public object Owner
        {
            get { return this; }
        }

        [XmlIgnore]
        public object IdObject
        {
            get { return this.IdTask; }
            // Convert.ToInt32 accepts a long, a numeric string and similar values, and throws when
            // the value is out of range or not numeric. The write goes through IdTask, so a change
            // marks the task Modified.
            set { this.IdTask = Convert.ToInt32(value); }
        }

        /// <summary>
        /// Holds the entries behind every DataList-backed property. Constructors start it empty,
        /// and LoadCustomData appends loaded rows.
        /// </summary>
        [DataMember]
        public OpDataList<OpTaskData> DataList { get; set; }

        #endregion

        #region IOpIdentifiable<OpTaskData> Members
        
        public string CustomFormatString { get; set; }

        #endregion

        #region Utilities

        /// <summary>
        /// Two tasks are equal when their IdTask values match, so unsaved tasks that all still have
        /// IdTask 0 compare equal to each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpTask)
            {
                return this.IdTask == ((OpTask)obj).IdTask;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Compares an object with this object.
        /// </summary>
        /// <param name="left">Object to compare.</param>
        /// <param name="right">Object to compare.</param>
        public static bool operator ==(OpTask left, OpTask right)
        {
            // Two nulls are equal and one null is not; otherwise Equals decides.
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        /// <summary>
        /// Compares an object with this object.
        /// </summary>
        /// <param name="left">Object to compare.</param>
        /// <param name="right">Object to compare.</param>
        public static bool operator !=(OpTask left, OpTask right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        /// <summary>
        /// Implements default hash exposure method.
        /// </summary>
        public override int GetHashCode()
        {
            // Follows IdTask to match Equals. Changing IdTask while the task is held in a hash set
            // or as a dictionary key leaves it filed under the old hash.
            return this.IdTask.GetHashCode();
        }

        #endregion
		
		#region Non Persistent Extended Properties

        #region Installed and Uninstalled Devices

        /// <summary>
        /// These lists are not columns of the task row. Constructors start them empty, and Copy
        /// deep-copies them when custom properties are included.
        /// </summary>
        [DataMember]
        public List<OpDevice> InstalledDevices { get; set; }

        [DataMember]
        public List<OpDevice> UninstalledDevices { get; set; }

        #endregion

        #region Used Equipment
        [DataMember]
        public List<OpDepositoryElement> UsedEquipment { get; set; }

        #endregion

        #endregion

        #region Utility Methods
        /// <summary>
        /// Returns null for any data type.
        /// </summary>
        private OpTaskData GetColumnOpData(OpDataType dataType)
        {
                return null;
        }

        #endregion
    }
}
