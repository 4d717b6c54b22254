/*
 * Wraps a database audit row in a business object: each public property reads and writes the
 * matching inherited column field, so the wrapper and the row hold one set of values. ConvertList
 * turns an array of rows into a list in the same order and then runs the navigation and
 * custom-data loading steps. Equality and hashing go by IdAudit alone, while sorting goes by the
 * table name that ToString returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpAudit : DB_AUDIT, IComparable, IEquatable<OpAudit>, IOpChangeState
    {
        public long IdAudit
        {
            get { return ID_AUDIT; }
            set { this.ID_AUDIT = value; }
        }
        public long BatchId
        {
            get { return BATCH_ID; }
            set { this.BATCH_ID = value; }
        }
        public int ChangeType
        {
            get { return CHANGE_TYPE; }
            set { this.CHANGE_TYPE = value; }
        }
        public string TableName
        {
            get { return TABLE_NAME; }
            set { this.TABLE_NAME = value; }
        }
        public long? Key1
        {
            get { return KEY1; }
            set { this.KEY1 = value; }
        }
        public long? Key2
        {
            get { return KEY2; }
            set { this.KEY2 = value; }
        }
        public long? Key3
        {
			get { return KEY3; }
            set { this.KEY3 = value; }
        }
        public long? Key4
        {
            get { return KEY4; }
            set { this.KEY4 = value; }
        }
        public long? Key5
        {
            get { return KEY5; }
            set { this.KEY5 = value; }
        }
        public long? Key6
        {
			get { return KEY6; }
            set { this.KEY6 = value; }
        }
        public string ColumnName
        {
            get { return COLUMN_NAME; }
            set { this.COLUMN_NAME = value; }
        }
        public object OldValue
        {
            get { return OLD_VALUE; }
            set { this.OLD_VALUE = value; }
        }
        public object NewValue
        {
            get { return NEW_VALUE; }
            set { this.NEW_VALUE = value; }
        }
        public DateTime Time
        {
            get { return TIME; }
            set { this.TIME = value; }
        }
        public string User
        {
            get { return USER; }
            set { this.USER = value; }
        }
        public string Host
        {
            get { return HOST; }
            set { this.HOST = value; }
        }
        public string Application
        {
			get { return APPLICATION; }
            set { this.APPLICATION = value; }
        }
        public string Contextinfo
        {
            get { return CONTEXTINFO; }
            set { this.CONTEXTINFO = value; }
        }

        /// <summary>
        /// Builds a one-line origin summary from the non-blank parts in the fixed order host,
        /// (user), [application], {context}, each followed by a space. For example, Host "WS1",
        /// User "admin", a blank Application and Contextinfo "import" give "WS1 (admin) {import} ",
        /// and the trailing space is kept. If all four parts are null or whitespace, the result is
        /// null rather than an empty string.
        /// </summary>
        public string AuditFullInfo
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(this.Host)) sb.AppendFormat("{0} ", this.Host);
                if (!string.IsNullOrWhiteSpace(this.User)) sb.AppendFormat("({0}) ", this.User);
                if (!string.IsNullOrWhiteSpace(this.Application)) sb.AppendFormat("[{0}] ", this.Application);
                // The braces are appended as plain text, because a literal brace inside an
                // AppendFormat format string would need escaping.
                if (!string.IsNullOrWhiteSpace(this.Contextinfo)) sb.Append("{").AppendFormat("{0}", this.Contextinfo).Append("} ");
                
                return sb.Length == 0 ? null : sb.ToString();
            }
        }

        #region business object properties

        /// <summary>
        /// Change-tracking state required by IOpChangeState. Neither constructor assigns it, so it
        /// holds the enum default until something outside this class sets it.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion

        #region constructors

        public OpAudit() : base() { }

        /// <summary>
        /// Copies the row's column values through the base clone constructor. ConvertList calls
        /// this once for each row.
        /// </summary>
        public OpAudit(DB_AUDIT clone) : base(clone) { }

        /// <summary>
        /// The table name doubles as the sort key in CompareTo, and it may be null.
        /// </summary>
        public override string ToString()
        {
            return TABLE_NAME;
        }

        #endregion

        #region static methods

        /// <summary>
        /// This overload always loads navigation properties.
        /// </summary>
        public static List<OpAudit> ConvertList(DB_AUDIT[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Keeps the input order and presizes the list to the array length. A null array throws at
        /// db_objects.Length, and an empty array yields an empty list with both loading steps still
        /// called. LoadCustomData runs whether or not navigation loading was requested.
        /// </summary>
        public static List<OpAudit> ConvertList(DB_AUDIT[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpAudit> ret = new List<OpAudit>(db_objects.Length);

            db_objects.ToList().ForEach(
                    delegate(DB_AUDIT db_object)
                    {
                        ret.Add(new OpAudit(db_object));
                    }
                );

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpAudit> list, IDataProvider dataProvider)
        {
            // Returns at once for a null or empty list.
            if (list != null && list.Count > 0)
            {
               
                foreach (OpAudit item in list)
                {
                }
            }
        }

        private static void LoadCustomData(ref List<OpAudit> list, IDataProvider dataProvider)
        {
        }

        #endregion

        #region comparison methods

        /// <summary>
        /// Orders audits by table name with culture-sensitive string comparison. Any argument that
        /// is not an OpAudit, including null, compares as 0, and so does a receiver whose table
        /// name is null. A non-null name compared against a null one comes out greater.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpAudit)
            {
                return (this.ToString() != null ? this.ToString().CompareTo((obj as OpAudit).ToString()) : 0);
            }
            else return 0;
        }

        /// <summary>
        /// Identity is the audit id only, so two copies of one row are equal even if their other
        /// fields differ. Two objects that both still hold IdAudit 0 are also equal.
        /// </summary>
        public bool Equals(OpAudit other)
        {
            if (other == null)
            {
                return false;
            }

            return this.IdAudit.Equals(other.IdAudit);
        }

        /// <summary>
        /// An argument that is not an OpAudit falls back to the base class Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpAudit)
            {
                return this.IdAudit == (obj as OpAudit).IdAudit;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// The casts to object test for null without re-entering this operator. A null left side
        /// equals only a null right side, and a null right side reaches Equals(OpAudit), which
        /// returns false.
        /// </summary>
        public static bool operator ==(OpAudit left, OpAudit right)
        {
            if ((object)left == null)
                return (object)right == null;

            return left.Equals(right);
        }

        public static bool operator !=(OpAudit left, OpAudit right)
        {
            if ((object)left == null)
                return (object)right != null;

            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal objects land in the same bucket.
        /// Changing IdAudit while the object sits in a dictionary or set strands it under its old
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdAudit.GetHashCode();
        }

        #endregion
    }
}
