/*
 * Wraps an alarm history row from the data warehouse in a serializable business object and links
 * it to its alarm and its status. ConvertList copies each row through the cloning constructor.
 * Unless told not to, it then calls LoadNavigationProperties, which fetches the distinct
 * referenced alarms and statuses with one provider call each. It assigns them through the
 * navigation setters, and those setters also rewrite the matching id columns. Equality, hashing
 * and the == and != operators use only the history id, while CompareTo orders by the ToString
 * text.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    [Serializable]
    [DataContract]
    public class OpAlarmHistory : LORROTEC.Suite.Data.DB.DW.DB_ALARM_HISTORY, IComparable, IEquatable<OpAlarmHistory>, IOpChangeState
    {
        #region Db Properties

        /// <summary>
        /// Each Db property reads and writes the inherited column directly, so setting IdAlarm and
        /// setting ID_ALARM are the same change.
        /// </summary>
        public long IdAlarmHistory
        {
            get { return ID_ALARM_HISTORY; }
            set { ID_ALARM_HISTORY = value; }
        }
        public long IdAlarm
        {
            get { return ID_ALARM; }
            set { ID_ALARM = value; }
        }
        public int IdAlarmStatus
        {
            get { return ID_ALARM_STATUS; }
            set { ID_ALARM_STATUS = value; }
        }
        public DateTime StartTime
        {
            get { return START_TIME; }
            set { START_TIME = value; }
        }
        public DateTime? EndTime
        {
            get { return END_TIME; }
            set { END_TIME = value; }
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// The resolved alarm is a data-contract member, so it is serialized together with the
        /// object.
        /// </summary>
        [DataMember]
        private OpAlarm _Alarm;

        public OpAlarm Alarm
        {
            get { return _Alarm; }
            // Keeps the foreign key in step with the object: assigning null sets ID_ALARM to 0,
            // and assigning an alarm copies its ID_ALARM.
            set 
            {
                _Alarm = value;
                this.ID_ALARM = value == null ? 0 : value.ID_ALARM;
            }
        }

        [DataMember]
        private OpAlarmStatus _AlarmStatus;

        public OpAlarmStatus AlarmStatus
        {
            get { return _AlarmStatus; }
            // Works like the Alarm setter: null sets ID_ALARM_STATUS to 0, and a status copies its
            // id.
            set 
            { 
                _AlarmStatus = value;
                this.ID_ALARM_STATUS = value == null ? 0 : value.ID_ALARM_STATUS;
            }
        }

        #endregion

        #region Constructors

        public OpAlarmHistory()
            : base()
        {
        }

        public OpAlarmHistory(LORROTEC.Suite.Data.DB.DW.DB_ALARM_HISTORY clone)
            : base(clone)
        {
        }

        #endregion

        public override string ToString()
        {
            return "AlarmHistory [" + IdAlarmHistory.ToString() + "]";
        }

        [DataMember]
        public OpChangeState OpState
        {
            get;
            set;
        }

        /// <summary>
        /// Loads navigation properties by default.
        /// </summary>
        public static List<OpAlarmHistory> ConvertList(LORROTEC.Suite.Data.DB.DW.DB_ALARM_HISTORY[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// A null array throws at db_objects.Length. An empty array gives an empty list, and
        /// LoadNavigationProperties then returns without calling the provider.
        /// </summary>
        public static List<OpAlarmHistory> ConvertList(LORROTEC.Suite.Data.DB.DW.DB_ALARM_HISTORY[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            var ret = new List<OpAlarmHistory>(db_objects.Length);
            db_objects.ToList().ForEach(
                db_object => ret.Add(new OpAlarmHistory(db_object))
            );
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpAlarmHistory> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Ids are de-duplicated before the call, so three rows pointing at alarms 3, 3 and
                // 5 request only 3 and 5. ToDictionary throws if the provider returns two alarms
                // with the same id.
                var alarmById = dataProvider.GetAlarmDW(
                    list.Select(l => l.ID_ALARM).Distinct().ToArray()
                    ).ToDictionary(l => l.ID_ALARM);

                var alarmstatusById = dataProvider.GetAlarmStatus(
                    list.Select(l => l.ID_ALARM_STATUS).Distinct().ToArray()
                    ).ToDictionary(l => l.ID_ALARM_STATUS);

                foreach (var item in list)
                {
                    // Assigning through the properties rather than the fields also rewrites
                    // ID_ALARM and ID_ALARM_STATUS from the fetched objects.
                    item.Alarm = alarmById.TryGetValue(item.ID_ALARM);
                    item.AlarmStatus = alarmstatusById.TryGetValue(item.ID_ALARM_STATUS);
                }
            }
        }

        private static void LoadCustomData(ref List<OpAlarmHistory> list, IDataProvider dataProvider)
        {
        }


        #region IComparable Members

        /// <summary>
        /// Orders by the ToString text using culture-aware string comparison, not by the numeric
        /// id. For ids 10 and 9, "AlarmHistory [10]" sorts before "AlarmHistory [9]" because '1'
        /// precedes '9'. Any argument that is not an OpAlarmHistory, null included, gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpAlarmHistory)
            {
                if (ToString() == null)
                    return 0;
                return ToString().CompareTo((obj as OpAlarmHistory).ToString());
            }
            return 0;
        }

        #endregion

        #region IEquatable<OpAlarmHistory> Members

        /// <summary>
        /// other == null goes through the overloaded operator, which tests the reference as object
        /// first, so the check does not recurse.
        /// </summary>
        public bool Equals(OpAlarmHistory other)
        {
            if (other == null)
            {
                return false;
            }
            return this.IdAlarmHistory.Equals(other.IdAlarmHistory);
        }

        /// <summary>
        /// Arguments of any other type fall through to the base class comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpAlarmHistory)
            {
                return this.IdAlarmHistory == (obj as OpAlarmHistory).IdAlarmHistory;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Two null references are equal, and a null on only one side is unequal. Otherwise the
        /// history ids decide.
        /// </summary>
        public static bool operator ==(OpAlarmHistory left, OpAlarmHistory right)
        {
            if ((object)left == null)
                return (object)right == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpAlarmHistory left, OpAlarmHistory right)
        {
            if ((object)left == null)
                return (object)right != null;
            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal objects share a hash code. Changing
        /// IdAlarmHistory while the object is a key in a hash set or dictionary makes it unfindable
        /// there.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdAlarmHistory.GetHashCode();
        }

        #endregion
    }
}
