/*
 * Wraps an alarm message row from the data warehouse, which is the text of an alarm event in one
 * language, as a serializable business object. ConvertList clones each row and can then call
 * LoadNavigationProperties, which fetches every distinct language in one provider call and assigns
 * it through the Language setter. The Language setter keeps ID_LANGUAGE in step. Equality and
 * hashing use only the event id, and ordering compares the message text.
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
    public class OpAlarmMessage : LORROTEC.Suite.Data.DB.DW.DB_ALARM_MESSAGE, IComparable, IEquatable<OpAlarmMessage>, IOpChangeState
    {
        #region Db Properties

        public long IdAlarmEvent
        {
            get { return ID_ALARM_EVENT; }
            set { ID_ALARM_EVENT = value; }
        }
        public int IdLanguage
        {
            get { return ID_LANGUAGE; }
            set { ID_LANGUAGE = value; }
        }
        public string AlarmMessage
        {
            get { return ALARM_MESSAGE; }
            set { ALARM_MESSAGE = value; }
        }

        #endregion

        #region Navigation Properties

        [DataMember]
        private OpLanguage _Language;

        public OpLanguage Language
        {
            get { return _Language; }
            set
            {
                // Assigning null sets ID_LANGUAGE to 0, and assigning a language copies its
                // ID_LANGUAGE.
                _Language = value;
                this.ID_LANGUAGE = value == null ? 0 : value.ID_LANGUAGE;
            }
        }

        #endregion

        #region Constructors

        public OpAlarmMessage()
            : base()
        {
        }

        public OpAlarmMessage(LORROTEC.Suite.Data.DB.DW.DB_ALARM_MESSAGE clone)
            : base(clone)
        {
        }

        #endregion

        /// <summary>
        /// Returns the raw message, which may be null; CompareTo relies on this.
        /// </summary>
        public override string ToString()
        {
            return this.ALARM_MESSAGE;
        }

        [DataMember]
        public OpChangeState OpState
        {
            get;
            set;
        }

        public static List<OpAlarmMessage> ConvertList(LORROTEC.Suite.Data.DB.DW.DB_ALARM_MESSAGE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// A null array throws at Length. An empty array produces an empty list and no language
        /// lookup.
        /// </summary>
        public static List<OpAlarmMessage> ConvertList(LORROTEC.Suite.Data.DB.DW.DB_ALARM_MESSAGE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            var ret = new List<OpAlarmMessage>(db_objects.Length);
            db_objects.ToList().ForEach(
                db_object => ret.Add(new OpAlarmMessage(db_object))
            );
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpAlarmMessage> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Distinct ids keep the provider request small. ToDictionary throws if two
                // returned languages share an ID_LANGUAGE.
                var languageById = dataProvider.GetLanguage(
                    list.Select(l => l.ID_LANGUAGE).Distinct().ToArray()
                    ).ToDictionary(l => l.ID_LANGUAGE);

                foreach (var item in list)
                {
                    item.Language = languageById.TryGetValue(item.ID_LANGUAGE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpAlarmMessage> list, IDataProvider dataProvider)
        {
        }


        #region IComparable Members

        /// <summary>
        /// Compares the message texts with culture-aware string comparison. If this message is null
        /// the result is 0, while a non-null message compared with a null one sorts after it.
        /// Arguments that are not OpAlarmMessage give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpAlarmMessage)
            {
                if (ToString() == null)
                    return 0;
                return ToString().CompareTo((obj as OpAlarmMessage).ToString());
            }
            return 0;
        }

        #endregion

        #region IEquatable<OpAlarmMessage> Members

        /// <summary>
        /// Only IdAlarmEvent counts, so the messages for event 7 in language 1 and in language 2
        /// are equal and share a hash code. A HashSet of both would keep just one of them.
        /// </summary>
        public bool Equals(OpAlarmMessage other)
        {
            if (other == null)
            {
                return false;
            }
            return this.IdAlarmEvent.Equals(other.IdAlarmEvent);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpAlarmMessage)
            {
                return this.IdAlarmEvent == (obj as OpAlarmMessage).IdAlarmEvent;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// null == null is true; otherwise the comparison falls to Equals on the left operand.
        /// </summary>
        public static bool operator ==(OpAlarmMessage left, OpAlarmMessage right)
        {
            if ((object)left == null)
                return (object)right == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpAlarmMessage left, OpAlarmMessage right)
        {
            if ((object)left == null)
                return (object)right != null;
            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same event id that Equals compares, keeping the two consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdAlarmEvent.GetHashCode();
        }

        #endregion
    }
}
