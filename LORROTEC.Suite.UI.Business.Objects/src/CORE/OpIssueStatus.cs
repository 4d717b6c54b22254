/*
 * Wraps issue status database rows as objects whose display text is a loaded description when one
 * exists, else the stored DESCRIPTION. ConvertList builds one object per row and, when asked,
 * attaches the description that the data provider returns in its user language, then runs an empty
 * custom-data hook. ToString, ComboBoxString and GetDescription all yield that same text, and
 * CompareTo sorts by it. Equality, both operators and hashing go by IdIssueStatus alone, and the
 * reference methods expose that id as key and the object itself as value.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// A ticket status row with an optional localized description; identity is IdIssueStatus.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContract()]
    public class OpIssueStatus : DB_ISSUE_STATUS, global::System.IComparable, IReferenceType, IOpDescription, IEquatable<OpIssueStatus>, IOpChangeState
    {
        #region Variables
        [global::System.Runtime.Serialization.DataMember()] private OpDescr _Descr;
        #endregion Variables

        #region Properties
        public int IdIssueStatus
        {
            get { return ID_ISSUE_STATUS; }
            set { ID_ISSUE_STATUS = value; }
        }
        /// <summary>
        /// Writing IdDescr changes only ID_DESCR and leaves any loaded Descr in place;
        /// GetDescription reads Descr, not this id.
        /// </summary>
        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }
        /// <summary>
        /// DESCRIPTION is shown only while Descr is null, so editing it has no visible effect once
        /// a description is loaded.
        /// </summary>
        public String Description
        {
            get { return DESCRIPTION; }
            set { DESCRIPTION = value; }
        }
        public OpDescr Descr
        {
            get { return _Descr; }
            // Setting the description also rewrites ID_DESCR; null clears it to null.
            set { _Descr = value; ID_DESCR = value == null ? (long?)null : value.ID_DESCR; }
        }
        [global::System.Runtime.Serialization.DataMember()]
        public OpChangeState OpState { get; set; }
        /// <summary>
        /// The combo box shows the same text as ToString, which is null when neither Descr nor
        /// DESCRIPTION is set.
        /// </summary>
        public string ComboBoxString
        {
            get { return ToString(); }
        }
        #endregion Properties
        #region Constructors
        /// <summary>
        /// Neither constructor sets OpState, so it stays at the default value of OpChangeState.
        /// </summary>
        public OpIssueStatus()
            : base()
        {

        }
        public OpIssueStatus(DB_ISSUE_STATUS clone) :
            base(clone)
        {

        }

        #endregion Constructors

        #region Methods
        public override string ToString()
        {
            return GetDescription();
        }

        public static global::System.Collections.Generic.List<OpIssueStatus> ConvertList(DB_ISSUE_STATUS[] list, IDataProvider dataProvider)
        {
            // This overload always loads descriptions and uses the default transaction settings:
            // no auto transaction, ReadUncommitted, and command timeout 0.
            return ConvertList(list, dataProvider, true);
        }
        public static global::System.Collections.Generic.List<OpIssueStatus> ConvertList(DB_ISSUE_STATUS[] list, IDataProvider dataProvider, bool loadNavigationProperties,bool autoTransaction = false, global::System.Data.IsolationLevel transactionLevel = global::System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // The capacity comes from list.Length, so a null array throws here before any row is
            // read.
            global::System.Collections.Generic.List<OpIssueStatus> LstOpIssueStatus = new global::System.Collections.Generic.List<OpIssueStatus>(list.Length);
            foreach (DB_ISSUE_STATUS DBIssueStatus in list)
            {
                OpIssueStatus OpIssueStatus = new OpIssueStatus(DBIssueStatus);

                // Descriptions are fetched one query per row in the user's language; rows with no
                // ID_DESCR skip the query and show DESCRIPTION.
                if (loadNavigationProperties && DBIssueStatus.ID_DESCR.HasValue)
                    OpIssueStatus.Descr = dataProvider.GetDescr(new long[] { DBIssueStatus.ID_DESCR.Value }, false, dataProvider.UserLanguage, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout).FirstOrDefault();
                
                LstOpIssueStatus.Add(OpIssueStatus);
            }

            // The hook has an empty body, so the list comes back exactly as the loop built it.
            LoadCustomData(ref LstOpIssueStatus, dataProvider, autoTransaction:autoTransaction, transactionLevel: transactionLevel, commandTimeout:commandTimeout);
            return LstOpIssueStatus;
        }
       
        private static void LoadCustomData(ref global::System.Collections.Generic.List<OpIssueStatus> list, IDataProvider dataProvider, bool autoTransaction = false, global::System.Data.IsolationLevel transactionLevel = global::System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
           
        }

        public int CompareTo(object obj)
        {
            if (obj is OpIssueStatus)
            {
                // Unlike the other ticket classes, a null text or a foreign type compares as 0,
                // meaning equal.
                if (ToString() != null)
                    return ToString().CompareTo((obj as OpIssueStatus).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }
        /// <summary>
        /// The key is the int id boxed as an object, so a lookup keyed by the int 4 finds the
        /// status with IdIssueStatus 4.
        /// </summary>
        public object GetReferenceKey()
        {
            return IdIssueStatus;
        }
        public object GetReferenceValue()
        {
            return this;
        }
        public ReferenceType GetReferenceType()
        {
            return ReferenceType.IssueStatus;
        }
       
        /// <summary>
        /// cultureInfo is not used; the loaded description already carries the provider's user
        /// language, else the raw DESCRIPTION is returned.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            if (this.Descr != null)
                return this.Descr.Description;
            else
                return base.DESCRIPTION;                
        }
        public bool Equals(OpIssueStatus obj)
        {
            // A null argument goes to base.Equals(null), which returns false.
            if (obj != null)
                return (this.IdIssueStatus == obj.IdIssueStatus);
            else
                return base.Equals(obj);
        }
        /// <summary>
        /// Two null operands are equal and a single null operand is not; otherwise two statuses
        /// with id 4 are equal even if their descriptions differ.
        /// </summary>
        public static bool operator ==(OpIssueStatus left, OpIssueStatus right)
        {
            if (left is null)
                return right is null;
            return left.Equals(right);
        }
        public static bool operator !=(OpIssueStatus left, OpIssueStatus right)
        {
            if (left is null)
                return !(right is null);
            return !left.Equals(right);
        }

        /// <summary>
        /// The hash uses the same id as both Equals overloads, so equal objects hash alike;
        /// changing IdIssueStatus after adding the object to a hashed collection loses the entry.
        /// </summary>
        public override int GetHashCode() { return this.IdIssueStatus.GetHashCode(); }
        /// <summary>
        /// Arguments of any other type, including a raw DB_ISSUE_STATUS with the same id, fall back
        /// to base equality instead of an id match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpIssueStatus)
                return (this.IdIssueStatus == (obj as OpIssueStatus).IdIssueStatus);
            else
                return base.Equals(obj);
        }
        #endregion Methods

        /// <summary>
        /// Values match IdIssueStatus in the status list, so renumbering breaks the link to stored
        /// rows.
        /// </summary>
        [global::System.Serializable()]
        [global::System.Runtime.Serialization.DataContract()]
        public enum Enum : int
        {
            NEW = 1,
            ACCEPTED = 2,
            QUEUED = 3,
            IN_PROGRESS = 4,
            WAITING_FOR_RESPONSE = 5,
            FINISHED = 6,
            SUSPENDED = 7,
            REOPENED = 8,
            CANCELLED = 9,
        }

        /// <summary>
        /// Further issue status ids (IdIssueStatus) the issue logic tests, numbered after Enum.
        /// </summary>
        public enum TYPE : int
        {
            /// <summary>
            /// These values continue straight after CANCELLED = 9, so the two enums cover ids 1 to
            /// 14 without overlap; for example (int)TYPE.CLOSED is 12.
            /// </summary>
            WAITING = 10,
            PROCRASTINATED = 11,
            CLOSED = 12,
            COMPLETED = 13,
            REJECTED = 14,
        }
    }
}
