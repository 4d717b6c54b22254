/*
 * Wraps one WORK_HISTORY_DATA row, a numbered value attached to a work history, as a business
 * object whose typed properties read and write the base columns. Assigning the WorkHistory
 * reference keeps ID_WORK_HISTORY in step. ConvertList wraps an array of rows and runs the load
 * steps its flags request. Equality and hashing use IdWorkHistoryData, and ordering compares
 * ToString text.
 */
using System;
using System.Dynamic;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary> 
    /// 
    /// TABLE WORK_HISTORY_DATA
    /// 
    /// Additional data stored in relation to Work History
    /// 
    /// </summary> 
    [Serializable, System.Runtime.Serialization.DataContract]
    public class OpWorkHistoryData : Data.DB.DB_WORK_HISTORY_DATA, IComparable, IEquatable<OpWorkHistoryData>, IOpChangeState
    {
        [System.Xml.Serialization.XmlIgnore()]
        new public long IdWorkHistoryData
        {
            get
            {
                return base.ID_WORK_HISTORY_DATA;
            }
            set
            {
                base.ID_WORK_HISTORY_DATA = value;
            }
        }
        /// <summary>
        /// Links the row to its owning history; OpWorkHistory.LoadCustomData uses this value to
        /// choose which DataList receives the row.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        new public long IdWorkHistory
        {
            get
            {
                return base.ID_WORK_HISTORY;
            }
            set
            {
                base.ID_WORK_HISTORY = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        new public int ArgNbr
        {
            get
            {
                return base.ARG_NBR;
            }
            set
            {
                base.ARG_NBR = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        new public object Value
        {
            get
            {
                return base.VALUE;
            }
            set
            {
                base.VALUE = value;
            }
        }
        /// <summary>
        /// As a DataMember, a loaded history reference travels with DataContract serialization; the
        /// property below is XmlIgnore'd.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private OpWorkHistory _WorkHistory = null;

        #region NavigationProperties

        [System.Xml.Serialization.XmlIgnore()]
        public OpWorkHistory WorkHistory
        {
            get { return _WorkHistory; }
            // Assigning a history also sets ID_WORK_HISTORY from it; null sets the column to 0.
            set
            {
                _WorkHistory = value;
                
                base.ID_WORK_HISTORY = ((value == null) ? 0 : value.ID_WORK_HISTORY); 
            }
        }
        #endregion

        #region Extended

        [System.Runtime.Serialization.DataMember()]
        public OpChangeState OpState { get; set; }

        #endregion

        #region Constructors

        public OpWorkHistoryData()
          : base()
        {
        }

        /// <summary>
        /// Copies the column values of an existing row through the base constructor; WorkHistory
        /// starts null.
        /// </summary>
        public OpWorkHistoryData(Data.DB.DB_WORK_HISTORY_DATA clone)
          : base(clone)
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Produces text such as "WorkHistoryData [42]"; CompareTo orders by this string.
        /// </summary>
        public override string ToString()
        {
            return "WorkHistoryData [" + this.IdWorkHistoryData.ToString() + "]";
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Converts DB_WORK_HISTORY_DATA[] to List<OpWorkHistoryData>
        /// This List will contain all Navigation Properties
        /// </summary>
        /// <param name="db_objects"></param>
        /// <returns></returns>
        public static List<OpWorkHistoryData> ConvertList(Data.DB.DB_WORK_HISTORY_DATA[] db_objects, IDataProvider dataProvider)
        {
            return OpWorkHistoryData.ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Converts DB_WORK_HISTORY_DATA[] to List<OpWorkHistoryData>
        /// This List will contain all Navigation Properties
        /// </summary>
        /// <param name="db_objects"></param>
        /// <param name="loadNavigationProperties"></param>
        /// <returns></returns>
        public static List<OpWorkHistoryData> ConvertList(Data.DB.DB_WORK_HISTORY_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null array throws here at Length.
            List<OpWorkHistoryData> ret = new List<OpWorkHistoryData>(db_objects.Length);
            // Each row is wrapped through the copying constructor, keeping input order.
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpWorkHistoryData(db_object)); });

            //Execute steps
            if (loadNavigationProperties)
            {
                OpWorkHistoryData.LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            if (loadCustomData)
            {
                OpWorkHistoryData.LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpWorkHistoryData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
            }
        }

        private static void LoadCustomData(ref List<OpWorkHistoryData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {

            }
        }

        #endregion
        #region ICompareable Methods

        /// <summary>
        /// Ordering is by string, not by number, because ToString embeds the id as text. For
        /// example, "WorkHistoryData [10]" sorts before "WorkHistoryData [9]" because '1' precedes
        /// '9'. An argument of another type compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpWorkHistoryData)
            {
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpWorkHistoryData).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }
        #endregion

        #region IEquatable<WorkHistoryData> Members

        /// <summary>
        /// Identity is IdWorkHistoryData only, so unsaved rows that all hold 0 compare equal.
        /// </summary>
        public bool Equals(OpWorkHistoryData other)
        {
            if ((object)other == null)
                return false;

            return IdWorkHistoryData.Equals(other.IdWorkHistoryData);
        }

        /// <summary>
        /// An argument of another type falls back to the base class's equality.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            if (obj is OpWorkHistoryData)
                return IdWorkHistoryData == ((OpWorkHistoryData)obj).IdWorkHistoryData;

            return base.Equals(obj);
        }

        /// <summary>
        /// The object casts keep the null checks from re-entering this operator; null equals only
        /// null.
        /// </summary>
        public static Boolean operator ==(OpWorkHistoryData left, OpWorkHistoryData right)
        {
            if ((object)left == null)
            {
                return ((object)right == null);
            }

            return left.Equals(right);
        }

        public static Boolean operator !=(OpWorkHistoryData left, OpWorkHistoryData right)
        {
            if ((object)left == null)
            {
                return ((object)right != null);
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return IdWorkHistoryData.GetHashCode();
        }

        #endregion
    }
}
