/*
 * Adapts a DB_WORK row into a business object that carries its columns as properties, a list of
 * OpWorkData entries, and resolved references to work type, status, module and operator.
 * ConvertList wraps each row and, by default, LoadNavigationProperties fetches each kind of
 * referenced object with one batched provider call per kind, then assigns it through the matching
 * property, whose setter rewrites the foreign key from the assigned object. The transaction flag,
 * isolation level and command timeout pass unchanged to every provider call. Equals, the operators
 * and GetHashCode rest only on IdWork, and ToString builds its text from that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using System.Data;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{ 
	[Serializable]
	[DataContract]
	public  class OpWork : LORROTEC.Suite.Data.DB.DB_WORK , IComparable, IEquatable<OpWork>, IOpObject<OpWorkData>, IOpChangeState
	{

        #region Collections

		/// <summary>
		/// Collection of OpWorkData
		/// </summary>
		[DataMember]
		public OpDataList<OpWorkData> DataList { get; set; }
        #endregion Collections


	    #region ForeignKeys
        /// <summary>
        /// Backing fields for the resolved objects; the properties below keep each one paired with
        /// its ID column.
        /// </summary>
        [DataMember]
        private OpWorkStatus _WorkStatus;
        [DataMember]
        private OpWorkType _WorkType;
        [DataMember]
        private OpWorkData _WorkData;
        [DataMember]
        private OpModule _Module;
        [DataMember]
        private OpOperator _Operator;
        #endregion ForeignKeys


	    #region PropertyMembers

        public long IdWork { get { return ID_WORK; } set { ID_WORK = value; } }
        /// <summary>
        /// Identifikator vrste radnog naloga
        /// </summary>
        public long IdWorkType { get { return ID_WORK_TYPE; } set { ID_WORK_TYPE = value; } }
        /// <summary>
        /// Identifikator stanja radnog naloga
        /// </summary>
        public int IdWorkStatus { get { return ID_WORK_STATUS; } set { ID_WORK_STATUS = value; } }

        public long? IdWorkData { get { return ID_WORK_DATA; } set { ID_WORK_DATA = value; } }

        /// <summary>
        /// Parent work id; when set it also feeds GUIDParent.
        /// </summary>
        public long? IdWorkParent { get { return ID_WORK_PARENT; } set { ID_WORK_PARENT = value; } }

        /// <summary>
        /// Identifikator modula
        /// </summary>
        public int? IdModule { get { return ID_MODULE; } set { ID_MODULE = value; } }

        public int? IdOperator { get { return ID_OPERATOR; } set { ID_OPERATOR = value; } }
        /// <summary>
        /// Datum unosa naloga u Flow Manager sistem
        /// </summary>
        public DateTime CreationDate { get { return CREATION_DATE; } set { CREATION_DATE = value; } }


        public OpWorkStatus WorkStatus 
        {
            get 
            { 
                return _WorkStatus; 
            }
            set 
            { 
                _WorkStatus = value; 
                // Status and type keys are not nullable, so clearing either reference stores 0 in
                // the key instead of null.
                ID_WORK_STATUS = (value==null)? 0: value.ID_WORK_STATUS;
            }
        }


        public OpWorkType WorkType 
        {
            get 
            { 
                return _WorkType; 
            }
            set 
            { 
                _WorkType = value; 
                ID_WORK_TYPE = (value==null)? 0: value.ID_WORK_TYPE;
            }
        }


        public OpWorkData WorkData 
        {
            get 
            { 
                return _WorkData; 
            }
            set 
            { 
                _WorkData = value; 
                // A null value clears the nullable ID_WORK_DATA to null, so HasValue becomes false.
                ID_WORK_DATA = (value==null)? (long?)null: value.ID_WORK_DATA;
            }
        }


        public OpModule Module 
        {
            get 
            { 
                return _Module; 
            }
            set 
            { 
                _Module = value; 
                // Module and operator keys are nullable, so clearing either reference sets its key
                // to null, which LoadNavigationProperties reads as having no module or operator.
                ID_MODULE = (value==null)? (int?)null: value.ID_MODULE;
            }
        }


        public OpOperator Operator 
        {
            get 
            { 
                return _Operator; 
            }
            set 
            { 
                _Operator = value; 
                ID_OPERATOR = (value==null)? (int?)null: value.ID_OPERATOR;
            }
        }


        [DataMember]
        public OpChangeState OpState { get; set; }


        #region GUID operations
        /// <summary>
        /// Defines unique global identifier as string(for future enhancements)
        /// </summary>
        public string GUID
        {
            get
            {
                // Joins ID_SERVER and ID_WORK with a hyphen, e.g. server 3 and work 42 give
                // "3-42".
                return string.Format("{0}-{1}", ID_SERVER, ID_WORK);
            }
        }
        /// <summary>
        /// Defines unique global identifier of parent object as string (for future enhancements)
        /// </summary>
        public string GUIDParent
        {
            get
            {
                // Uses the same server id with the parent work id, e.g. "3-17"; a work without a
                // parent gives null, not an empty string.
                if (ID_WORK_PARENT.HasValue)
                    return string.Format("{0}-{1}", ID_SERVER, ID_WORK_PARENT.Value);
                else
                    return null;
            }
        }
        #endregion GUID operations
	    #endregion PropertyMembers

	    

        #region Constructors

		/// <summary>
		/// Creates new object and adds collection OpDataList&lt;OpWorkData&gt; DataList for this object
		/// </summary>
        public OpWork()
            : base()
        {
            // DataList starts empty in both constructors, so it is not null right after
            // construction; the clone constructor adds no data entries to it.
            DataList = new OpDataList<OpWorkData>();
        }

		/// <summary>
		/// Creates new object from database object and adds collection OpDataList&lt;OpWorkData&gt; DataList for this object
		/// </summary>
        /// <param name="clone">Database object</param>
        public OpWork(LORROTEC.Suite.Data.DB.DB_WORK clone)
            : base(clone)
        {
            DataList = new OpDataList<OpWorkData>();
        }

        #endregion Constructors

        public override string ToString()
        {
		    // Gives "Work [42]" for id 42; this is the text CompareTo sorts by.
		    return "Work [" + this.IdWork + "]";
        }


        #region Import / Export Conversion
        public static List<OpWork> ConvertList(LORROTEC.Suite.Data.DB.DB_WORK[] db_objects, IDataProvider dataProvider) 
        {
            // Defaults: load references and custom data, no automatic transaction, ReadUncommitted
            // isolation and command timeout 0.
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        public static List<OpWork> ConvertList(LORROTEC.Suite.Data.DB.DB_WORK[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, 
            bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // db_objects must not be null; each row becomes a new OpWork through the clone
            // constructor, in input order.
            List<OpWork> ret = new List<OpWork>(db_objects.Length);
			db_objects.ToList<LORROTEC.Suite.Data.DB.DB_WORK>().ForEach(db_object => ret.Add(new OpWork(db_object)));
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpWork> list, IDataProvider dataProvider, 
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // One query per reference kind over distinct keys, e.g. type ids 4, 4 and 9 give a
                // single GetWorkType request for 4 and 9. Type and status keys exist on every row,
                // while module and operator keys are taken only from rows that have them.
                // ToDictionary throws if a provider returns two objects with the same key.
                Dictionary<long, OpWorkType> workTypes = dataProvider.GetWorkType(list.Select(l => l.ID_WORK_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_WORK_TYPE);
                Dictionary<int, OpWorkStatus> workStatuses = dataProvider.GetWorkStatus(list.Select(l => l.ID_WORK_STATUS).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_WORK_STATUS);
                Dictionary<int, OpModule> modules = dataProvider.GetModule(list.Where(l => l.ID_MODULE.HasValue).Select(l => l.ID_MODULE.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MODULE);
                Dictionary<int, OpOperator> operators = dataProvider.GetOperator(list.Where(l => l.ID_OPERATOR.HasValue).Select(l => l.ID_OPERATOR.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_OPERATOR);
                foreach (var item in list)
                {
                    // Assigning through the properties rewrites ID_WORK_TYPE and ID_WORK_STATUS
                    // from the looked-up objects; if a lookup yields null, the setters store 0.
                    item.WorkType = workTypes.TryGetValue(item.ID_WORK_TYPE);
                    item.WorkStatus = workStatuses.TryGetValue(item.ID_WORK_STATUS);
                    // Rows without a module or operator id are skipped, so those references and
                    // their null keys stay as they were.
                    if (item.ID_MODULE.HasValue)
                        item.Module = modules.TryGetValue(item.ID_MODULE.Value);
                    if (item.ID_OPERATOR.HasValue)
                        item.Operator = operators.TryGetValue(item.ID_OPERATOR.Value);
                }
            }
        }

        private static void LoadCustomData(ref List<OpWork> list, IDataProvider dataProvider, 
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            
        }
        #endregion
        #region IComparabe
        public int CompareTo(object obj)
        {
            if(obj is OpWork)
            {
                // ToString embeds the id as text, so ordering is by string, not number: "Work
                // [10]" sorts before "Work [9]". Objects of another type compare as 0.
                return (this.ToString() != null) ? this.ToString().CompareTo((obj as OpWork).ToString()) : 0;
            }
            return 0;
        }
        #endregion
        #region IEquatable

        public bool Equals(OpWork other)
        {
            if (other == null) return false;
            return (this.IdWork.Equals(other.IdWork));
        }
        #endregion
        #region IOpObject
        /// <summary>
        /// Gets or Sets object Identifier as Long
        /// </summary>
        public object IdObject
        {
            get { return IdWork; }
            // Convert.ToInt64 accepts any convertible value, e.g. the string "42" or the int 42
            // both store 42; null stores 0, and a non-numeric string throws.
            set { IdWork = Convert.ToInt64(value); }
        }
        #endregion IOpObject
        #region IOpObject
        /// <summary>
        /// Gets or Sets custom string format to be used when displaying object as string
        /// </summary>
        public string CustomFormatString { get; set; }
        #endregion IOpObject

        #region Equals,GetHashCode
        /// <summary>
        /// Another OpWork is equal when IdWork matches, whatever its other columns; any other
        /// object is passed to the base class Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpWork)
            {
                return IdWork == ((OpWork)obj).IdWork;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// A null left side equals only a null right side; otherwise the typed Equals decides by
        /// IdWork.
        /// </summary>
        public static bool operator ==(OpWork left, OpWork right)
        {
            if (System.Object.ReferenceEquals(left, null))
            {
                return System.Object.ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpWork left, OpWork right)
        {
            if (System.Object.ReferenceEquals(left, null))
            {
                return !System.Object.ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Generates hash code value ussing  IdWork.GetHashCode()
        /// </summary>
        public override int GetHashCode()
        {
            return IdWork.GetHashCode();
        }
        #endregion  Equals,GetHashCode


    }

}
