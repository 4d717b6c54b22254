/*
 * Wraps a DB_ISSUE_TYPE row as an issue type that exposes itself as an IssueType reference keyed
 * by its id and can show a description loaded in the user's language. ConvertList wraps each row
 * and, when asked, fetches a description with a separate provider call for every row that has an
 * ID_DESCR. GetDescription, and through it ToString and CompareTo, prefers that loaded description
 * and falls back to the DESCRIPTION column. Equality and hashing use IdIssueType alone.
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
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContract()]
    public class OpIssueType : DB_ISSUE_TYPE, global::System.IComparable, IReferenceType, IOpDescription, IEquatable<OpIssueType>, IOpChangeState
    {
        #region Variables
        /// <summary>
        /// Backing field for Descr; when set, its Description replaces the DESCRIPTION column in
        /// GetDescription.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()] private OpDescr _Descr;
        #endregion Variables

        #region Properties
        public int IdIssueType
        {
            get { return ID_ISSUE_TYPE; }
            set { ID_ISSUE_TYPE = value; }
        }
        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }
        public String Description
        {
            get { return DESCRIPTION; }
            set { DESCRIPTION = value; }
        }
        public OpDescr Descr
        {
            get { return _Descr; }
            // Assigning null clears ID_DESCR to null; otherwise ID_DESCR follows the assigned
            // description.
            set { _Descr = value; ID_DESCR = value == null ? (long?)null : value.ID_DESCR; }
        }
        [global::System.Runtime.Serialization.DataMember()]
        public OpChangeState OpState { get; set; }
        #endregion Properties
        #region Constructors
        public OpIssueType()
            : base()
        {

        }
        public OpIssueType(DB_ISSUE_TYPE clone) :
            base(clone)
        {

        }

        #endregion Constructors

        #region Methods
        public override string ToString()
        {
            return GetDescription();
        }

        public static global::System.Collections.Generic.List<OpIssueType> ConvertList(DB_ISSUE_TYPE[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }
        public static global::System.Collections.Generic.List<OpIssueType> ConvertList(DB_ISSUE_TYPE[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, global::System.Data.IsolationLevel transactionLevel = global::System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Capacity is preset to the row count; list must not be null.
            global::System.Collections.Generic.List<OpIssueType> LstOpIssueType = new global::System.Collections.Generic.List<OpIssueType>(list.Length);
            foreach (DB_ISSUE_TYPE DBIssueType in list)
            {
                OpIssueType OpIssueType = new OpIssueType(DBIssueType);

                // Rows without ID_DESCR skip the lookup and keep Descr null. Each other row costs
                // its own GetDescr call, so 20 rows with descriptions mean 20 calls. If
                // FirstOrDefault yields null, the setter clears ID_DESCR on the wrapped object.
                if (loadNavigationProperties && DBIssueType.ID_DESCR.HasValue)
                    OpIssueType.Descr = dataProvider.GetDescr(new long[] { DBIssueType.ID_DESCR.Value }, false, dataProvider.UserLanguage, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout).FirstOrDefault();

                LstOpIssueType.Add(OpIssueType);
            }

            LoadCustomData(ref LstOpIssueType, dataProvider, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
            return LstOpIssueType;
        }

        private static void LoadCustomData(ref global::System.Collections.Generic.List<OpIssueType> list, IDataProvider dataProvider, bool autoTransaction = false, global::System.Data.IsolationLevel transactionLevel = global::System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
           

        }

        public int CompareTo(object obj)
        {
            // Sorts by GetDescription text; a type with no Descr and a null DESCRIPTION compares
            // as -1.
            if (obj is OpIssueType)
            {
                if (ToString() != null)
                    return ToString().CompareTo((obj as OpIssueType).ToString());
                else
                    return -1;
            }
            else
                return -1;
        }
        /// <summary>
        /// The key is IdIssueType boxed as an int, and GetReferenceValue returns the object itself,
        /// so a reference lookup yields the full type.
        /// </summary>
        public object GetReferenceKey()
        {
            return IdIssueType;
        }
        public object GetReferenceValue()
        {
            return this;
        }
        public ReferenceType GetReferenceType()
        {
            return ReferenceType.IssueType;
        }
        
        /// <summary>
        /// Descr.Description wins whenever Descr is set, even if that text is null or empty;
        /// DESCRIPTION is read only when Descr is null.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            if (this.Descr != null)
                return this.Descr.Description;
            else
                return base.DESCRIPTION;               
        }

        public bool Equals(OpIssueType obj)
        {
            // A null argument falls through to base.Equals(null) rather than returning false here.
            if (obj != null)
                return (this.IdIssueType == obj.IdIssueType);
            else
                return base.Equals(obj);
        }
        public static bool operator ==(OpIssueType left, OpIssueType right)
        {
            if (left is null)
                return right is null;
            return left.Equals(right);
        }
        public static bool operator !=(OpIssueType left, OpIssueType right)
        {
            if (left is null)
                return !(right is null);
            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that both Equals overloads compare, so equal types hash alike.
        /// </summary>
        public override int GetHashCode() { return this.IdIssueType.GetHashCode(); }
        public override bool Equals(object obj)
        {
            if (obj is OpIssueType)
                return (this.IdIssueType == (obj as OpIssueType).IdIssueType);
            else
                return base.Equals(obj);
        }
        #endregion Methods

        [global::System.Serializable()]
        [global::System.Runtime.Serialization.DataContract()]
        public enum Enum : int
        {
            /// <summary>
            /// Every member has an explicit number, so reordering members keeps their values.
            /// </summary>
            EXPRESS = 1,
            HARMO = 2,
            OTHER = 3,
            VALVE_UNLOCK = 4,
            MONTAGE = 5,
            REFUEL_AUDIT = 6,
            DELIVERY = 7,
            INFRASTRUCTURE = 8,
            SERVER = 9,
            REPORT = 10,
            CLIENT_PORTAL = 11,
            HARDWARE = 12,
            MAINTENANCE = 13,
            SITA_DIAGNOSTIC = 14,
            TRANSMISSION_DRIVER = 15,
        }
    }
}
