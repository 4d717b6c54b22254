/*
 * Wraps a DB_ISSUE_HISTORY row as one history entry of an issue, exposing its columns and linking
 * issue, status, priority and operator objects. ConvertList wraps each row and, unless told not
 * to, resolves status, priority and operator with one batched provider call each for the whole
 * list. The navigation setters rewrite the id column from the assigned object, but
 * LoadNavigationProperties writes the status field directly, so ID_ISSUE_STATUS keeps its loaded
 * value. Entries sort by their Notes text.
 */
using System;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [global::System.Runtime.Serialization.DataContract()]
    public class OpIssueHistory : DB_ISSUE_HISTORY, global::System.IComparable, IOpChangeState
    {
        #region Variables

        /// <summary>
        /// Not filled by LoadNavigationProperties; within this class only the Issue setter or
        /// deserialization sets it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()] private OpIssue _Issue;
        [global::System.Runtime.Serialization.DataMember()] private OpIssueStatus _IssueStatus;
        [global::System.Runtime.Serialization.DataMember()] private OpOperator _Operator;
        [global::System.Runtime.Serialization.DataMember()] private OpPriority _Priority;
        #endregion Variables

        #region Properties
        public int IdIssueHistory
        {
            get { return ID_ISSUE_HISTORY; }
            set { ID_ISSUE_HISTORY = value; }
        }
        public int IdIssue
        {
            get { return ID_ISSUE; }
            set { ID_ISSUE = value; }
        }
        public int IdIssueStatus
        {
            get { return ID_ISSUE_STATUS; }
            set { ID_ISSUE_STATUS = value; }
        }
        public int IdOperator
        {
            get { return ID_OPERATOR; }
            set { ID_OPERATOR = value; }
        }
        public global::System.DateTime StartDate
        {
            get { return START_DATE; }
            set { START_DATE = value; }
        }
        public global::System.DateTime? EndDate
        {
            get { return END_DATE; }
            set { END_DATE = value; }
        }
        public string Notes
        {
            get { return NOTES; }
            set { NOTES = value; }
        }
        public string ShortDescr
        {
            get { return SHORT_DESCR; }
            set { SHORT_DESCR = value; }
        }
        public global::System.DateTime? Deadline
        {
            get { return DEADLINE; }
            set { DEADLINE = value; }
        }
        public int? IdPriority
        {
            get { return ID_PRIORITY; }
            set { ID_PRIORITY = value; }
        }
        public object RowVersion
        {
            get { return ROW_VERSION; }
            set { ROW_VERSION = value; }
        }
        public OpIssue Issue
        {
            get { return _Issue; }
            set { _Issue = value; ID_ISSUE = value == null ? 0 : value.ID_ISSUE; }
        }
        public OpIssueStatus IssueStatus
        {
            get { return _IssueStatus; }
            // Assigning null sets ID_ISSUE_STATUS to 0 rather than keeping the previous id.
            set { _IssueStatus = value; ID_ISSUE_STATUS = value == null ? 0 : value.ID_ISSUE_STATUS; }
        }
        public OpOperator Operator
        {
            get { return _Operator; }
            set { _Operator = value; ID_OPERATOR = value == null ? 0 : value.ID_OPERATOR; }
        }
        public OpPriority Priority
        {
            get { return _Priority; }
            // Priority is optional: assigning null clears ID_PRIORITY to null, whereas the other
            // navigation setters store 0.
            set { _Priority = value; ID_PRIORITY = value == null ? (int?)null : value.ID_PRIORITY; }
        }
        /// <summary>
        /// Neither constructor sets OpState, so converted entries keep the enum's default value
        /// until a caller assigns one.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        public OpChangeState OpState { get; set; }
        #endregion Properties

        #region Constructors

        public OpIssueHistory()
            : base()
        {

        }

        public OpIssueHistory(DB_ISSUE_HISTORY clone) :
            base(clone)
        {

        }

        #endregion Constructors

        #region Methods
        public override string ToString()
        {
            // Notes may be null, and CompareTo then returns -1 for this entry.
            return NOTES;
        }
        public static global::System.Collections.Generic.List<OpIssueHistory> ConvertList(DB_ISSUE_HISTORY[] list,IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }
        public static global::System.Collections.Generic.List<OpIssueHistory> ConvertList(DB_ISSUE_HISTORY[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // Capacity is preset to the row count; list must not be null, since Length and foreach
            // both read it.
            global::System.Collections.Generic.List<OpIssueHistory> LstOpIssueHistory = new global::System.Collections.Generic.List<OpIssueHistory>(list.Length);
            foreach (DB_ISSUE_HISTORY DBIssueHistory in list)
            {
                OpIssueHistory OpIssueHistory = new OpIssueHistory(DBIssueHistory);
                LstOpIssueHistory.Add(OpIssueHistory);
            }

            if(loadNavigationProperties)
                LoadNavigationProperties(ref LstOpIssueHistory, dataProvider);

            LoadCustomData(ref LstOpIssueHistory, dataProvider);
            return LstOpIssueHistory;
        }
        public static void LoadNavigationProperties(ref global::System.Collections.Generic.List<OpIssueHistory> list, IDataProvider dataProvider, bool autoTransaction = false, global::System.Data.IsolationLevel transactionLevel = global::System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list makes no provider calls.
            if (list != null && list.Count > 0)
            {
                // One call fetches the statuses for all distinct status ids.
                global::System.Collections.Generic.Dictionary<int, OpIssueStatus> DictIssueStatus = dataProvider.GetIssueStatus(list.Select(l => l.ID_ISSUE_STATUS).Distinct().ToArray(), false, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout).
                                                                                                    ToDictionary(l => l.ID_ISSUE_STATUS);

                // Rows with no priority are filtered out before the cast to int, which would throw
                // InvalidOperationException on a null value; if no row has a priority, the
                // provider still receives an empty array.
                global::System.Collections.Generic.Dictionary<int, OpPriority> DictPriority = dataProvider.GetPriority(list.Where(l => l.ID_PRIORITY != null).Select(l => (int)l.ID_PRIORITY).Distinct().ToArray(), false, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout).
                                                                                              ToDictionary(l => l.ID_PRIORITY);

                // Operators are requested with loadPersons and loadSomeConcessions both true,
                // unlike the status and priority calls.
                global::System.Collections.Generic.Dictionary<int, OpOperator> DictOperator = dataProvider.GetOperator(list.Select(l => l.ID_OPERATOR).Distinct().ToArray(), false, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout, loadPersons: true, loadSomeConcessions: true).
                                                                                              ToDictionary(l => l.ID_OPERATOR);

                foreach (OpIssueHistory l in list)
                {
                    // Assigned to the field, not through the IssueStatus setter, so
                    // ID_ISSUE_STATUS keeps its loaded value even if the lookup yields null.
                    l._IssueStatus = DictIssueStatus.TryGetValue(l.ID_ISSUE_STATUS);
                    // Entries without a priority are skipped, so their Priority keeps whatever it
                    // held before.
                    if(l.ID_PRIORITY != null)
                        l.Priority = DictPriority.TryGetValue((int) l.ID_PRIORITY);
                    // Goes through the setter, so ID_OPERATOR is rewritten from the found
                    // operator, or set to 0 if the lookup yields null.
                    l.Operator = DictOperator.TryGetValue(l.ID_OPERATOR);
                }    
            }
        }
        private static void LoadCustomData(ref global::System.Collections.Generic.List<OpIssueHistory> list, IDataProvider dataProvider)
        {
        }
        public int CompareTo(object obj)
        {
            // If this entry's Notes is null, the result is -1. If only the other entry's Notes is
            // null, string.CompareTo(null) gives 1. Two null Notes still give -1, and so does any
            // object that is not an OpIssueHistory.
            if (obj is OpIssueHistory)
            {
                if (ToString() != null)
                    return ToString().CompareTo((obj as OpIssueHistory).ToString());
                else
                    return -1;
            }
            else
                return -1;
        }

        #endregion Methods
    }
}
