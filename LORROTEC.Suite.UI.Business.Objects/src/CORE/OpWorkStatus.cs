/*
 * Wraps one WORK_STATUS row, a named work status type, as a business object whose properties read
 * and write the base columns. Its optional Descr reference supplies display text: ToString prefers
 * the description and falls back to NAME, and CompareTo orders by that text. ConvertList wraps an
 * array of rows and can fill Descr for the whole list with one batched provider query. Equality
 * and hashing use IdWorkStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary> 
    /// 
    /// TABLE Work Status Type
    /// 
    /// Lists different types of Work Status like OPEN, ACTIVE, CLOSED, etc
    /// 
    /// </summary> 
    [Serializable, System.Runtime.Serialization.DataContract]
    public class OpWorkStatus : Data.DB.DB_WORK_STATUS, IComparable, IEquatable<OpWorkStatus>, IOpChangeState
    {
        new public int IdWorkStatus
        {
            get
            {
                return base.ID_WORK_STATUS;
            }
            set
            {
                base.ID_WORK_STATUS = value;
            }
        }

        new public String Name
        {
            get
            {
                return base.NAME;
            }
            set
            {
                base.NAME = value;
            }
        }
        new public Nullable<long> IdDescr
        {
            get
            {
                return base.ID_DESCR;
            }
            set
            {
                base.ID_DESCR = value;
            }
        }
        /// <summary>
        /// As a DataMember, a loaded description travels with DataContract serialization.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private OpDescr _Descr = null;

        #region NavigationProperties

        public OpDescr Descr
        {
            get { return _Descr; }
            // Assigning a description also copies its id into ID_DESCR; null clears the column to
            // null.
            set
            {
                _Descr = value;
                
                base.ID_DESCR = ((value == null) ? (Nullable<long>)null : value.ID_DESCR); 
            }
        }
        #endregion

        #region Extended

        [System.Runtime.Serialization.DataMember()]
        public OpChangeState OpState { get; set; }

        #endregion

        #region Constructors

        public OpWorkStatus()
          : base()
        {
        }

        public OpWorkStatus(Data.DB.DB_WORK_STATUS clone)
          : base(clone)
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// The result depends on whether Descr was loaded. The same row shows its description after
        /// LoadNavigationProperties but its NAME when converted without navigation properties, so
        /// sort order can differ between the two cases.
        /// </summary>
        public override string ToString()
        {
            if (this.Descr != null)
                return this.Descr.Description;
            else
                return base.NAME;
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Converts DB_WORK_STATUS[] to List<OpWorkStatus>
        /// This List will contain all Navigation Properties
        /// </summary>
        /// <param name="db_objects"></param>
        /// <returns></returns>
        public static List<OpWorkStatus> ConvertList(Data.DB.DB_WORK_STATUS[] db_objects, IDataProvider dataProvider)
        {
            return OpWorkStatus.ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Converts DB_WORK_STATUS[] to List<OpWorkStatus>
        /// This List will contain all Navigation Properties
        /// </summary>
        /// <param name="db_objects"></param>
        /// <param name="loadNavigationProperties"></param>
        /// <returns></returns>
        public static List<OpWorkStatus> ConvertList(Data.DB.DB_WORK_STATUS[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null array throws here at Length.
            List<OpWorkStatus> ret = new List<OpWorkStatus>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpWorkStatus(db_object)); });

            //Execute steps
            if (loadNavigationProperties)
            {
                // Descriptions are resolved before the custom data step runs.
                OpWorkStatus.LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            if (loadCustomData)
            {
                OpWorkStatus.LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        /// <summary>
        /// Collects the distinct non-null ID_DESCR values, fetches them with one GetDescr call,
        /// keys them by ID_DESCR and assigns each status its description. Example: statuses with
        /// ID_DESCR 3, null and 3 send [3], and both matching statuses share one OpDescr. A null or
        /// empty list makes no call, and duplicate ids from the provider make ToDictionary throw.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpWorkStatus> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                var ltDescrDictionary = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);
                foreach (var wt in list)
                {
                    // Statuses without a description id are left alone, so their ToString stays on
                    // NAME.
                    if (wt.ID_DESCR.HasValue)
                    {
                        // Goes through the Descr setter, so ID_DESCR is rewritten from the lookup
                        // result; if that result is null, ID_DESCR becomes null.
                        wt.Descr = ltDescrDictionary.TryGetValue(wt.ID_DESCR.Value);
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpWorkStatus> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {

            }
        }

        #endregion
        #region ICompareable Methods

        /// <summary>
        /// Orders by ToString text; returns 0 for another type or when this object's text is null.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpWorkStatus)
            {
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpWorkStatus).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }
        #endregion

        #region IEquatable<WorkStatus> Members

        /// <summary>
        /// Identity is IdWorkStatus alone, regardless of name or description.
        /// </summary>
        public bool Equals(OpWorkStatus other)
        {
            if ((object)other == null)
                return false;

            return IdWorkStatus.Equals(other.IdWorkStatus);
        }

        public override Boolean Equals(Object obj)
        {
            if (obj is OpWorkStatus)
                return IdWorkStatus == ((OpWorkStatus)obj).IdWorkStatus;

            return base.Equals(obj);
        }

        /// <summary>
        /// The object casts keep the null checks from re-entering this operator; null equals only
        /// null.
        /// </summary>
        public static Boolean operator ==(OpWorkStatus left, OpWorkStatus right)
        {
            if ((object)left == null)
            {
                return ((object)right == null);
            }

            return left.Equals(right);
        }

        public static Boolean operator !=(OpWorkStatus left, OpWorkStatus right)
        {
            if ((object)left == null)
            {
                return ((object)right != null);
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the id that Equals compares, so equal statuses hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return IdWorkStatus.GetHashCode();
        }

        #endregion
    }
}
