/*
 * Wraps a DB_MESSAGE database row as a UI business object whose typed properties read and write
 * the inherited column fields. ConvertList turns raw rows into OpMessage objects in a fixed order.
 * First it wraps each row. Then, if asked, it resolves each message's Operator with one batched
 * provider call. Last, it fills each message's DataList with message data rows fetched in one
 * filtered query limited to the provider's IMessageDataTypes. Equality and the hash code rest only
 * on IdMessage, while ordering compares the message content text.
 */
using LORROTEC.Suite.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpMessage : LORROTEC.Suite.Data.DB.DB_MESSAGE, IComparable, IEquatable<OpMessage>, IOpChangeState
    {
        /// <summary>
        /// Each of these properties forwards straight to the inherited column field, so the
        /// property and the column always hold the same value.
        /// </summary>
        public long IdMessage { get { return this.ID_MESSAGE; } set { this.ID_MESSAGE = value; } }
        public Int32 IdMessageType { get { return this.ID_MESSAGE_TYPE; } set { this.ID_MESSAGE_TYPE = value; } }
        public Int64? IdMessageParent { get { return this.ID_MESSAGE_PARENT; } set { this.ID_MESSAGE_PARENT = value; } }
        public Int32 IdOperator { get { return this.ID_OPERATOR; } set { this.ID_OPERATOR = value; } }
        public String MessageContent { get { return this.MESSAGE_CONTENT; } set { this.MESSAGE_CONTENT = value; } }
        public bool HasAttachment { get { return this.HAS_ATTACHMENT; } set { this.HAS_ATTACHMENT = value; } }
        public Int32? Points { get { return this.POINTS; } set { this.POINTS = value; } }
        public String Hierarchy { get { return this.HIERARCHY; } set { this.HIERARCHY = value; } }
        public DateTime InsertDate { get { return this.INSERT_DATE; } set { this.INSERT_DATE = value; } }

        [DataMember]
        private OpOperator _Operator;
        /// <summary>
        /// Hides the base member; setting it also copies the operator's ID_OPERATOR into this row,
        /// or 0 when set to null, so the id column and the object stay in step.
        /// </summary>
        public new OpOperator Operator
        {
            get
            {
                return this._Operator;
            }
            set
            {
                this._Operator = value;
                this.ID_OPERATOR = (value == null) ? 0 : value.ID_OPERATOR;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        [DataMember]
        public OpDataList<OpMessageData> DataList { get; set; }

        /// <summary>
        /// DataList is created in both constructors so LoadCustomData can add rows to any message
        /// without a null check.
        /// </summary>
        public OpMessage()
            : base()
        {
            this.DataList = new OpDataList<OpMessageData>();
        }

        public OpMessage(LORROTEC.Suite.Data.DB.DB_MESSAGE clone)
            : base(clone)
        {
            this.DataList = new OpDataList<OpMessageData>();
        }

        public override string ToString()
        {
            return (this.MESSAGE_CONTENT);
        }

        /// <summary>
        /// Shorthand that always loads navigation properties.
        /// </summary>
        public static List<OpMessage> ConvertList(LORROTEC.Suite.Data.DB.DB_MESSAGE[] db_objects, IDataProvider dataProvider)
        {
            return OpMessage.ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Steps run as wrap, then navigation properties, then custom data; custom data is loaded
        /// whatever loadNavigationProperties says. A null db_objects throws at db_objects.Length.
        /// </summary>
        public static List<OpMessage> ConvertList(LORROTEC.Suite.Data.DB.DB_MESSAGE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpMessage> ret = new List<OpMessage>(db_objects.Length);

            db_objects.ToList().ForEach(db_object => ret.Add(new OpMessage(db_object)));

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        /// <summary>
        /// Does nothing for a null or empty list; otherwise asks the provider once for all distinct
        /// operator ids, e.g. messages with operators 5, 5 and 7 request [5, 7], then assigns each
        /// message its operator through the Operator setter.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpMessage> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                Dictionary<Int32, OpOperator> operatorDict = dataProvider.GetOperator(list.Select(l => l.ID_OPERATOR).Distinct().ToArray()).ToDictionary(l => l.ID_OPERATOR);

                foreach (OpMessage l in list)
                    l.Operator = operatorDict.TryGetValue(l.ID_OPERATOR);
            }
        }

        /// <summary>
        /// Runs only when the provider has a non-empty IMessageDataTypes list; one
        /// GetMessageDataFilter call covers every message id, and each returned row is appended to
        /// the DataList of the message whose IdMessage it carries, found through a dictionary keyed
        /// on IdMessage.
        /// </summary>
        private static void LoadCustomData(ref List<OpMessage> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0 && dataProvider.IMessageDataTypes != null)
            {
                List<Int64> IdMessageList = list.Select(l => l.IdMessage).ToList();

                if (dataProvider.IMessageDataTypes.Count > 0)
                {
                    List<OpMessageData> data = dataProvider.GetMessageDataFilter(true, false, null, IdMessageList.ToArray(), null, dataProvider.IMessageDataTypes.ToArray());
                    if (data != null && data.Count > 0)
                    {
                        Dictionary<Int64, OpMessage> messageDict = list.ToDictionary(l => l.IdMessage);

                        foreach (OpMessageData d in data)
                            messageDict[d.IdMessage].DataList.Add(d);
                    }
                }
            }
        }

        #region IComparable

        /// <summary>
        /// Orders by MESSAGE_CONTENT via ToString; returns 0 when obj is not an OpMessage or this
        /// message's content is null.
        /// </summary>
        public Int32 CompareTo(object obj)
        {
            if (obj is OpMessage)
            {
                if (this.ToString() != null)
                    return (this.ToString().CompareTo((obj as OpMessage).ToString()));
                else
                    return (0);
            }
            else
                return (0);
        }

        #endregion

        #region IEquatable

        /// <summary>
        /// Two instances with the same IdMessage are equal whatever their other fields hold.
        /// </summary>
        public bool Equals(OpMessage other)
        {
            if (other == null)
                return (false);

            return (this.IdMessage.Equals(other.IdMessage));
        }

        /// <summary>
        /// Objects that are not OpMessage fall back to the base class comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpMessage)
                return (this.IdMessage == (obj as OpMessage).IdMessage);
            else
                return (base.Equals(obj));
        }

        /// <summary>
        /// Equals(left, null) is the static object.Equals, which avoids calling this operator
        /// again; two nulls compare equal.
        /// </summary>
        public static bool operator ==(OpMessage left, OpMessage right)
        {
            if (Equals(left, null))
                return (Equals(right, null)) ? true : false;
            else
                return (left.Equals(right));
        }

        public static bool operator !=(OpMessage left, OpMessage right)
        {
            if (Equals(left, null))
                return (Equals(right, null)) ? false : true;
            else
                return (!left.Equals(right));
        }

        /// <summary>
        /// Hashes IdMessage, matching Equals, so equal messages land in the same dictionary bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.IdMessage.GetHashCode());
        }

        #endregion
    }
}
