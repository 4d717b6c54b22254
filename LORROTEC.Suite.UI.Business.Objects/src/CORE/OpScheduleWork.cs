/*
 * Wraps a DB_SCHEDULE_WORK row as a business object that links a work entry to a schedule, a work
 * type and an optional operator, and tracks its change state. Scalar properties read the base
 * fields and write them through OpDataUtil.SetNewValue, while the navigation properties hold the
 * loaded objects and copy their ids back into the same fields. ConvertList wraps each row, then
 * fills the navigation properties with one batched provider query per related type. Equality and
 * hashing rest on IdScheduleWork, and ordering on the ToString text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LORROTEC.Suite.Common;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpScheduleWork : DB_SCHEDULE_WORK, IComparable, IEquatable<OpScheduleWork>, IOpObject<OpWorkData>, IOpChangeState
    {
        #region Properties
        public Int64 IdScheduleWork
        {
            get { return ID_SCHEDULE_WORK; }
            // Each scalar setter passes the old value, the new value and this object to
            // OpDataUtil.SetNewValue and stores what it returns; the navigation setters below
            // write the fields directly instead.
            set { ID_SCHEDULE_WORK =  OpDataUtil.SetNewValue(ID_SCHEDULE_WORK, value, this); }
        }

        public Int32 IdSchedule
        {
            get { return ID_SCHEDULE; }
            set { ID_SCHEDULE = OpDataUtil.SetNewValue(ID_SCHEDULE, value, this); }
        }

        public Int64 IdWorkType
        {
            get { return ID_WORK_TYPE; }
            set { ID_WORK_TYPE = OpDataUtil.SetNewValue(ID_WORK_TYPE, value, this); }
        }

        public Int64 IdWorkData
        {
            get { return ID_WORK_DATA; }
            set { ID_WORK_DATA = OpDataUtil.SetNewValue(ID_WORK_DATA, value, this); }
        }

        public Boolean IsEnabled
        {
            get { return IS_ENABLED; }
            set { IS_ENABLED = OpDataUtil.SetNewValue(IS_ENABLED, value, this); }
        }

        public Int32? IdOperator
        {
            get { return ID_OPERATOR; }
            set { ID_OPERATOR = OpDataUtil.SetNewValue(ID_OPERATOR, value, this); }
        }

        /// <summary>
        /// The setter keeps ID_SCHEDULE in step with the loaded schedule, so assigning null resets
        /// the id to 0, not to null.
        /// </summary>
        [DataMember] private OpSchedule _Schedule;        
        public OpSchedule Schedule
        {
            get { return _Schedule; }
            set
            {
                _Schedule = value;
                ID_SCHEDULE = value == null ? 0 : value.ID_SCHEDULE;
            }
        }

        [DataMember] private OpWorkType _WorkType;        
        public OpWorkType WorkType 
        {
            get { return _WorkType; }
            set
            {
                _WorkType = value;
                ID_WORK_TYPE = value == null ? 0 : value.ID_WORK_TYPE;
            }
        }

        [DataMember] private OpOperator _Operator;        
        public OpOperator Operator
        {
            get { return _Operator; }
            set
            {
                _Operator = value;
                // Unlike Schedule and WorkType, a null operator clears ID_OPERATOR to null because
                // that id is nullable.
                ID_OPERATOR = value == null ? default(Int32?) : value.ID_OPERATOR;
            }
        }

        [DataMember]
        public OpDataList<OpWorkData> DataList { get; set; }
        #endregion Properties

        //Constructor
        public OpScheduleWork()
        {           
            this.DataList = new OpDataList<OpWorkData>();
            // A new object starts as New, while the cloning constructor marks it Loaded because
            // its values come from an existing row.
            this.OpState = OpChangeState.New;
        }

        public OpScheduleWork(DB_SCHEDULE_WORK clone) : base(clone)
        {
            this.DataList = new OpDataList<OpWorkData>();
            this.OpState = OpChangeState.Loaded;
        }

        #region Implement IOpChangeState
        ///<summary>The state of the object.</summary>
        public OpChangeState OpState { get; set; }
        #endregion Implement IOpChangeState

        #region ToString
        public override string ToString()
        {
            return "ScheduleWork [" + IdScheduleWork.ToString() + "]";
        }
        #endregion ToString

        #region ConvertList
        public static List<OpScheduleWork> ConvertList(DB_SCHEDULE_WORK[] db_objects, IDataProvider dataProvider)
        {
            // Loads navigation properties and custom data, with no automatic transaction,
            // ReadUncommitted isolation, a command timeout of 0 and no collector.
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0, false);
        }

        public static List<OpScheduleWork> ConvertList(DB_SCHEDULE_WORK[] db_objects, 
            IDataProvider dataProvider, 
            Boolean loadNavigationProperties = true, 
            Boolean loadCustomData = true,
            Boolean autoTransaction = false, 
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, 
            Int32 commandTimeout = 0, 
            Boolean useDBCollector = false)
        {

            // db_objects must not be null; its Length sizes the list, and each row becomes one
            // wrapper in input order.
            var ret = new List<OpScheduleWork>(db_objects.Length);

            db_objects.ToList().ForEach(db_object => { ret.Add(new OpScheduleWork(db_object)); });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout, useDBCollector);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpScheduleWork> list, 
            IDataProvider dataProvider, 
            Boolean autoTransaction = false, 
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, 
            Int32 commandTimeout = 0, 
            Boolean useDBCollector = false)
        {
            if (list != null && list.Count > 0)
            {
                // Distinct ids keep each batched query small: rows with schedule ids 4, 4 and 7
                // ask only for 4 and 7. This lookup passes only the ids, not the transaction
                // settings the other two lookups use.
                var schedule_l = dataProvider.GetSchedule(list.Select(l => l.ID_SCHEDULE).Distinct().ToArray()).ToDictionary(l => l.ID_SCHEDULE);
                var work_type_l = dataProvider.GetWorkType(list.Select(l => l.ID_WORK_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_WORK_TYPE);
                // Rows without an operator are left out of this query.
                var operator_l = dataProvider.GetOperator(list.Where(l => l.ID_OPERATOR.HasValue).Select(l => l.ID_OPERATOR.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_OPERATOR);

                foreach (var item in list)
                {
                    // Assigning through the properties also rewrites the ids, so if a lookup
                    // yields null, Schedule and WorkType set their id to 0.
                    item.Schedule = schedule_l.TryGetValue(item.ID_SCHEDULE);
                    item.WorkType = work_type_l.TryGetValue(item.ID_WORK_TYPE);
                    // Operator is assigned only when an id is present, so rows without one keep
                    // Operator unset.
                    if (item.ID_OPERATOR.HasValue)
                    {
                        item.Operator = operator_l.TryGetValue(item.ID_OPERATOR.Value);
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpScheduleWork> list, 
            IDataProvider dataProvider, 
            Boolean autoTransaction = false, 
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, 
            Int32 commandTimeout = 0)
        {
            return;
        }
        #endregion ConvertList

        #region Implement IEquatable
        public int CompareTo(object obj)
        {
            if (obj is OpScheduleWork)
            {
                // Orders by the ToString text, not by number: ScheduleWork [12] sorts before
                // ScheduleWork [9] because the character 1 precedes 9. Objects of any other type
                // compare as equal.
                return this.ToString() == null ? 0 : ToString().CompareTo((obj as OpScheduleWork).ToString());
            }

            return 0;
        }

        public bool Equals(OpScheduleWork other)
        {
            if (other == null) { return false; }
            return (this.IdScheduleWork.Equals(other.IdScheduleWork));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpScheduleWork)
            {
                // Any OpScheduleWork matches on IdScheduleWork alone; other objects defer to the
                // base class's Equals.
                return this.IdScheduleWork == (obj as OpScheduleWork).IdScheduleWork;
            }

            return base.Equals(obj);
        }

        public static Boolean operator ==(OpScheduleWork left, OpScheduleWork right)
        {
            // Casting to object keeps these checks from calling this operator again; two nulls are
            // equal, while null and non-null are not.
            if (((object)left) == null)
                return ((object)right) == null;
            
            return left.Equals(right);
        }

        public static Boolean operator !=(OpScheduleWork left, OpScheduleWork right)
        {
            if (((object)left) == null)
                return ((object)right) != null;

            return !left.Equals(right);
        }
        public override int GetHashCode()
        {
            // Hashes only the id, which keeps it consistent with Equals.
            return IdScheduleWork.GetHashCode();
        }
        #endregion Implement IEquatable

        #region Implement IOpObject
        /// <summary>
        /// Convert.ToInt64 accepts any convertible id, so an Int32 5 or the string "5" both set 5,
        /// and null converts to 0.
        /// </summary>
        public object IdObject { get { return IdScheduleWork; } set { IdScheduleWork = Convert.ToInt64(value); } }

        public String CustomFormatString { get; set; }
        #endregion Implement IOpObject
    }
}
