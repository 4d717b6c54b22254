/*
 * Wraps one WORK_HISTORY row as a business object whose typed properties read and write the base
 * columns. Its navigation properties hold the related work, status, description and module, and
 * keep the matching id columns in step. ConvertList wraps an array of rows and can then do two
 * things: fill the navigation properties with one batched provider query per related table, and
 * attach each history's extra data rows to its DataList. Equality and hashing use only
 * IdWorkHistory, while ordering compares the ASSEMBLY text returned by ToString.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary> 
    /// 
    /// TABLE Work History
    /// 
    /// History of a work that occured
    /// 
    /// </summary> 
    [Serializable, System.Runtime.Serialization.DataContract]
    public class OpWorkHistory : Data.DB.DB_WORK_HISTORY, IComparable, IEquatable<OpWorkHistory>, IOpChangeState
    {
        /// <summary>
        /// Starts empty for every instance, including those built by the copying constructor, so
        /// LoadCustomData can append to it straight away.
        /// </summary>
        private List<OpWorkHistoryData> _dataList = new List<OpWorkHistoryData>();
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
        new public long IdWork
        {
            get
            {
                return base.ID_WORK;
            }
            set
            {
                base.ID_WORK = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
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

        [System.Xml.Serialization.XmlIgnore()]
        new public Nullable<System.DateTime> StartTime
        {
            get
            {
                return base.START_TIME;
            }
            set
            {
                base.START_TIME = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        new public Nullable<System.DateTime> EndTime
        {
            get
            {
                return base.END_TIME;
            }
            set
            {
                base.END_TIME = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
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

        [System.Xml.Serialization.XmlIgnore()]
        new public Nullable<int> IdModule
        {
            get
            {
                return base.ID_MODULE;
            }
            set
            {
                base.ID_MODULE = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        new public string Assembly
        {
            get
            {
                return base.ASSEMBLY;
            }
            set
            {
                base.ASSEMBLY = value;
            }
        }
        /// <summary>
        /// These DataMember fields let DataContract serialization carry the loaded related objects,
        /// while the XmlIgnore'd properties keep them out of XmlSerializer output.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        private OpWork _Work = null;
        [System.Runtime.Serialization.DataMember()]
        private OpWorkStatus _WorkStatus = null;
        [System.Runtime.Serialization.DataMember()]
        private OpDescr _Descr = null;
        [System.Runtime.Serialization.DataMember()]
        private OpModule _Module = null;

        #region NavigationProperties

        [System.Xml.Serialization.XmlIgnore()]
        public OpWork Work
        {
            get { return _Work; }
            // Assigning the object also rewrites ID_WORK from it, so the reference and the id
            // column agree; null sets the non-nullable ID_WORK to 0.
            set
            {
                _Work = value;
                
                base.ID_WORK = ((value == null) ? 0 : value.ID_WORK); 
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public OpWorkStatus WorkStatus
        {
            get { return _WorkStatus; }
            set
            {
                _WorkStatus = value;
                
                base.ID_WORK_STATUS = ((value == null) ? 0 : value.ID_WORK_STATUS); 
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public OpDescr Descr
        {
            get { return _Descr; }
            // The description id is nullable, so clearing Descr sets ID_DESCR to null rather than
            // 0; Module below follows the same pattern.
            set
            {
                _Descr = value;
                
                base.ID_DESCR = ((value == null) ? (Nullable<long>)null : value.ID_DESCR); 
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public OpModule Module
        {
            get { return _Module; }
            set
            {
                _Module = value;
                
                base.ID_MODULE = ((value == null) ? (Nullable<int>)null : value.ID_MODULE); 
            }
        }
        #endregion

        #region Extended

        [System.Runtime.Serialization.DataMember()]
        public OpChangeState OpState { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public List<OpWorkHistoryData> DataList
        {
            get { return this._dataList; }
            set { this._dataList = value; }
        }

        #endregion

        #region Constructors

        public OpWorkHistory()
          : base()
        {
        }

        public OpWorkHistory(Data.DB.DB_WORK_HISTORY clone)
          : base(clone)
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns the ASSEMBLY column, which may be null; CompareTo orders by this text.
        /// </summary>
        public override string ToString()
        {
            return base.ASSEMBLY;
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Converts DB_WORK_HISTORY[] to List<OpWorkHistory>
        /// This List will contain all Navigation Properties
        /// </summary>
        /// <param name="db_objects"></param>
        /// <returns></returns>
        public static List<OpWorkHistory> ConvertList(Data.DB.DB_WORK_HISTORY[] db_objects, IDataProvider dataProvider)
        {
            return OpWorkHistory.ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Converts DB_WORK_HISTORY[] to List<OpWorkHistory>
        /// This List will contain all Navigation Properties
        /// </summary>
        /// <param name="db_objects"></param>
        /// <param name="loadNavigationProperties"></param>
        /// <returns></returns>
        public static List<OpWorkHistory> ConvertList(Data.DB.DB_WORK_HISTORY[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null array throws here at Length, before any provider call.
            List<OpWorkHistory> ret = new List<OpWorkHistory>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpWorkHistory(db_object)); });

            //Execute steps
            if (loadNavigationProperties)
            {
                // Both steps update the objects already in ret in place.
                OpWorkHistory.LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            if (loadCustomData)
            {
                OpWorkHistory.LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        /// <summary>
        /// Resolves the related objects for a whole list with four provider calls in total, not one
        /// per history. For each kind it gathers the distinct ids, fetches those rows once, keys
        /// them by id and assigns each history's references. A null or empty list makes no calls,
        /// and duplicate ids from a provider make ToDictionary throw.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpWorkHistory> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Example: histories with ID_WORK 5, 5 and 7 send [5, 7] to GetWork, and both
                // histories with 5 receive the same OpWork instance.
                var ltWorkDictionary = dataProvider.GetWork(list.Select<OpWorkHistory, Int64>(l => l.ID_WORK).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_WORK);
                var ltWorkStatusDictionary = dataProvider.GetWorkStatus(list.Select<OpWorkHistory, int>(l => l.ID_WORK_STATUS).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_WORK_STATUS);
                // Only histories with a description id contribute; if every ID_DESCR is null,
                // GetDescr is still called, with an empty array.
                var ltDescrDictionary = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);
                var ltModuleDictionary = dataProvider.GetModule(list.Where(l => l.ID_MODULE.HasValue).Select(l => l.ID_MODULE.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MODULE);
                foreach (var wh in list)
                {
                    // The setter rewrites ID_WORK from the looked-up object; if the lookup yields
                    // null, ID_WORK becomes 0.
                    wh.Work = ltWorkDictionary.TryGetValue(wh.ID_WORK);
                    wh.WorkStatus = ltWorkStatusDictionary.TryGetValue(wh.ID_WORK_STATUS);
                    // Nullable references are set only when an id is present, so a history without
                    // a description keeps Descr and ID_DESCR null.
                    if (wh.ID_DESCR.HasValue)
                    {
                        wh.Descr = ltDescrDictionary.TryGetValue(wh.ID_DESCR.Value);
                    }
                    if (wh.ID_MODULE.HasValue)
                    {
                        wh.Module = ltModuleDictionary.TryGetValue(wh.ID_MODULE.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the extra data rows for all histories in one GetWorkHistoryDataFilter call,
        /// passing the list's IdWorkHistory values. Each returned row is appended to the DataList
        /// of the history it names.
        /// </summary>
        private static void LoadCustomData(ref List<OpWorkHistory> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                var ltWorkHistoryData=dataProvider.GetWorkHistoryDataFilter(true, false, null, list.Select(l => l.IdWorkHistory).ToArray(), autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
                // Requires that no two histories in the list share an id, or ToDictionary throws.
                var ltWorkHistory = list.ToDictionary(l => l.IdWorkHistory);
                foreach(var d in ltWorkHistoryData)
                {
                    // Throws KeyNotFoundException if a returned row names a history not in the
                    // list; rows are appended after anything already in DataList.
                    ltWorkHistory[d.IdWorkHistory].DataList.Add(d);
                }
            }
        }

        #endregion
        #region ICompareable Methods

        /// <summary>
        /// Uses String.CompareTo on the ASSEMBLY text. The result is 0 for another type or when
        /// this object's text is null; if only the other's text is null, it is positive. Example:
        /// "Alpha" against "Beta" is negative.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpWorkHistory)
            {
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpWorkHistory).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }
        #endregion

        #region IEquatable<WorkHistory> Members

        /// <summary>
        /// Identity is IdWorkHistory alone, so objects with the same id are equal whatever their
        /// other columns hold, including new objects that both still hold 0.
        /// </summary>
        public bool Equals(OpWorkHistory other)
        {
            if ((object)other == null)
                return false;

            return IdWorkHistory.Equals(other.IdWorkHistory);
        }

        public override Boolean Equals(Object obj)
        {
            if (obj is OpWorkHistory)
                return IdWorkHistory == ((OpWorkHistory)obj).IdWorkHistory;

            return base.Equals(obj);
        }

        /// <summary>
        /// The object casts keep the null checks from re-entering this operator; null equals only
        /// null.
        /// </summary>
        public static Boolean operator ==(OpWorkHistory left, OpWorkHistory right)
        {
            if ((object)left == null)
            {
                return ((object)right == null);
            }

            return left.Equals(right);
        }

        public static Boolean operator !=(OpWorkHistory left, OpWorkHistory right)
        {
            if ((object)left == null)
            {
                return ((object)right != null);
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the id that Equals compares; changing IdWorkHistory while the object sits in a
        /// hashed collection would leave it in the wrong bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return IdWorkHistory.GetHashCode();
        }

        #endregion
    }
}
