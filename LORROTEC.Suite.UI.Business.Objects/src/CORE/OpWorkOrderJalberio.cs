/*
 * Wraps one work order row as a business object. Most properties pass straight through to the base
 * columns, while DownTime and Lumpsum turn a stored flag into display text. ConvertList wraps an
 * array of rows and then runs the custom data step on the finished list. GetHTMLEmailString
 * renders the listed columns as labelled HTML lines for an e-mail body and returns null if
 * anything throws. Equality uses the integer id, and ordering compares the WONUM text returned by
 * ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable, System.Runtime.Serialization.DataContract]
    public class OpWorkOrderJalberio : Data.DB.DB_WORK_ORDER_JALBERIO, IComparable, IEquatable<OpWorkOrderJalberio>, IOpChangeState
    {
        #region Properties

        public int IdWorkOrderJalberio
        {
            get { return this.ID_WORK_ORDER_JALBERIO; }
            set { this.ID_WORK_ORDER_JALBERIO = value; }
        }

        public String Wonum
        {
            get { return this.WONUM; }
            set { this.WONUM = value; }
        }

        public DateTime Sentdatetime
        {
            get { return this.SENTDATETIME; }
            set { this.SENTDATETIME = value; }
        }

        public String Wodesc
        {
            get { return this.WODESC; }
            set { this.WODESC = value; }
        }

        public String Ivrcode
        {
            get { return this.IVRCODE; }
            set { this.IVRCODE = value; }
        }

        public String Subcasdesc
        {
            get { return this.SUBCASDESC; }
            set { this.SUBCASDESC = value; }
        }

        public String Problemdesc
        {
            get { return this.PROBLEMDESC; }
            set { this.PROBLEMDESC = value; }
        }

        public int Priority
        {
            get { return PRIORITY; }
            set { this.PRIORITY = value; }
        }

        public String Typedesc
        {
            get { return TYPEDESC; }
            set { this.TYPEDESC = value; }
        }

        public String Statusdesc
        {
            get { return this.STATUSDESC; }
            set { this.STATUSDESC = value; }
        }

        public DateTime Reportdatetime
        {
            get { return REPORTDATETIME; }
            set { REPORTDATETIME = value; }
        }

        public DateTime Rfdatetime
        {
            get { return this.RFDATETIME; }
            set { this.RFDATETIME = value; }
        }

        public String Ponumber
        {
            get { return this.PONUMBER; }
            set { this.PONUMBER = value; }
        }

        public String Supplierid
        {
            get { return this.SUPPLIERID; }
            set { this.SUPPLIERID = value; }
        }

        public String Suppliername
        {
            get { return this.SUPPLIERNAME; }
            set { this.SUPPLIERNAME = value; }
        }

        public String Siteid
        {
            get { return this.SITEID; }
            set { this.SITEID = value; }
        }

        public String Sitename
        {
            get { return this.SITENAME; }
            set { this.SITENAME = value; }
        }

        public String Sitephone
        {
            get { return this.SITEPHONE; }
            set { this.SITEPHONE = value; }
        }

        public String Equipid
        {
            get { return this.EQUIPID; }
            set { this.EQUIPID = value; }
        }

        public String Equipdesc
        {
            get { return this.EQUIPDESC; }
            set { this.EQUIPDESC = value; }
        }

        /// <summary>
        /// Reads the stored flag through ToUpper. Null gives an empty string, "Y" or "y" give
        /// "Yes", and any other value, including "N" or "", gives "No". The setter stores its
        /// argument unchanged, so writing "Yes" and reading it back gives "No", because "YES" is
        /// not "Y".
        /// </summary>
        public String DownTime
        {
            get
            {
                if (this.DOWNTIME == null) return string.Empty;
                else return ("Y".Equals(this.DOWNTIME.ToUpper())) ? "Yes" : "No";
            }
            set { this.DOWNTIME = value; }
        }

        /// <summary>
        /// Same mapping as DownTime for the LUMPSUM flag: null becomes empty, "y" or "Y" becomes
        /// "Yes", and anything else becomes "No".
        /// </summary>
        public String Lumpsum
        {
            get
            {
                if (this.LUMPSUM == null) return string.Empty;
                else return ("Y".Equals(this.LUMPSUM.ToUpper())) ? "Yes" : "No";
            }
            set { this.LUMPSUM = value; }
        }

        public String DisclaimerText
        {
            get { return this.DISCLAIMER_TEXT; }
            set { this.DISCLAIMER_TEXT = value; }
        }

        #endregion

        #region Ext Properties
        /// <summary>
        /// Change-tracking state for IOpChangeState; it is the only member here marked DataMember.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public OpChangeState OpState { get; set; }

        #endregion

        #region Constructors

        public OpWorkOrderJalberio()
          : base()
        {
        }

        /// <summary>
        /// Copies the column values of an existing row through the base constructor.
        /// </summary>
        public OpWorkOrderJalberio(Data.DB.DB_WORK_ORDER_JALBERIO clone)
            : base(clone)
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns WONUM, which may be null; CompareTo orders by this text.
        /// </summary>
        public override string ToString()
        {
            return this.WONUM;
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Shortcut overload that uses the default transaction settings.
        /// </summary>
        public static List<OpWorkOrderJalberio> ConvertList(Data.DB.DB_WORK_ORDER_JALBERIO[] list, IDataProvider dataProvider)
        {
            return OpWorkOrderJalberio.ConvertList(list, dataProvider, true);
        }
        public static List<OpWorkOrderJalberio> ConvertList(Data.DB.DB_WORK_ORDER_JALBERIO[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null array throws here at Length, before any provider call.
            List<OpWorkOrderJalberio> ret = new List<OpWorkOrderJalberio>(list.Length);

            foreach (Data.DB.DB_WORK_ORDER_JALBERIO l in list)
            {
                OpWorkOrderJalberio bo = new OpWorkOrderJalberio(l);
                ret.Add(bo);
            }

            // Runs only after every row has been wrapped, so it sees the complete list in input
            // order.
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        private static void LoadCustomData(ref List<OpWorkOrderJalberio> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {

            }
        }

        #endregion
        #region ICompareable Methods

        /// <summary>
        /// Orders by WONUM text. It returns -1, placing this object first, when the argument is
        /// another type or this WONUM is null; if only the other's WONUM is null, the result is
        /// positive. Example: "WO100" against "WO20" is negative, because text comparison sees '1'
        /// before '2'.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpWorkOrderJalberio)
            {
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpWorkOrderJalberio).ToString());
                else
                    return -1;
            }
            else
                return -1;
        }
        #endregion

        #region IEquatable<WorkOrderJalberio> Members

        /// <summary>
        /// Identity is the integer id only; two orders with the same id are equal whatever their
        /// other fields hold.
        /// </summary>
        public bool Equals(OpWorkOrderJalberio other)
        {
            if ((object)other == null) return false;
            return this.IdWorkOrderJalberio.Equals(other.IdWorkOrderJalberio);
        }

        #endregion

        #region Converters

        /// <summary>
        /// Text values are HTML encoded before they are inserted, so markup characters in the
        /// fields appear as literal text in the mail body.
        /// </summary>
        public string GetHTMLEmailString()
        {
            // Any exception while building the text makes the method return null instead of a
            // partial fragment, so callers must handle a null result.
            try
            {
                StringBuilder html = new StringBuilder();
                // Each line has the form <b>COLUMN</b>: value<br>. A null string column encodes to
                // null, and AppendFormat writes nothing for it, leaving the label with an empty
                // value.
                html.AppendFormat(@"<b>WONUM</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.WONUM));
                // Dates and PRIORITY are not encoded; AppendFormat formats them with the current
                // culture's default format.
                html.AppendFormat(@"<b>SENTDATETIME</b>: {0}<br>", this.SENTDATETIME);
                html.AppendFormat(@"<b>WODESC</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.WODESC));
                html.AppendFormat(@"<b>IVRCODE</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.IVRCODE));
                html.AppendFormat(@"<b>SUBCASDESC</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.SUBCASDESC));
                html.AppendFormat(@"<b>PROBLEMDESC</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.PROBLEMDESC));
                html.AppendFormat(@"<b>PRIORITY</b>: {0}<br>", this.PRIORITY);
                html.AppendFormat(@"<b>TYPEDESC</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.TYPEDESC));
                // Uses the raw LUMPSUM column, not the Yes/No text of the Lumpsum property; the
                // DOWNTIME line does the same.
                html.AppendFormat(@"<b>LUMPSUM</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.LUMPSUM));
                html.AppendFormat(@"<b>REPORTDATETIME</b>: {0}<br>", this.REPORTDATETIME);
                html.AppendFormat(@"<b>RFDATETIME</b>: {0}<br>", this.RFDATETIME);
                html.AppendFormat(@"<b>SITEID</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.SITEID));
                html.AppendFormat(@"<b>SITENAME</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.SITENAME));
                html.AppendFormat(@"<b>SITEPHONE</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.SITEPHONE));
                html.AppendFormat(@"<b>EQUIPID</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.EQUIPID));
                html.AppendFormat(@"<b>EQUIPDESC</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.EQUIPDESC));
                html.AppendFormat(@"<b>DOWNTIME</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.DOWNTIME));
                html.AppendFormat(@"<b>DISCLAIMER_TEXT</b>: {0}<br>", System.Net.WebUtility.HtmlEncode(this.DISCLAIMER_TEXT));
                return html.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}
