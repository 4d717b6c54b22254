/*
 * Wraps a DB_ACTION_SMS_MESSAGE row as a business object for one message with a serial number, a
 * time, a direction flag, a transmission status and an optional action. ConvertList builds the
 * objects from rows. Unless told not to, LoadNavigationProperties then fills the
 * TransmissionStatus and Action references, making one batched provider query per reference type.
 * Setting either reference also writes its matching id column. Equality and hashing use
 * ID_ACTION_SMS_MESSAGE only, while ToString and ordering use the message text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpActionSmsMessage : DB_ACTION_SMS_MESSAGE, IComparable, IEquatable<OpActionSmsMessage>, IOpChangeState
    {
        public Int64 IdActionSmsMessage { get { return ID_ACTION_SMS_MESSAGE; } set { ID_ACTION_SMS_MESSAGE = value; } }
        public Int64 SerialNbr { get { return SERIAL_NBR; } set { SERIAL_NBR = value; } }
        public DateTime Time { get { return TIME; } set { TIME = value; } }
        public Boolean IsIncoming { get { return IS_INCOMING; } set { IS_INCOMING = value; } }
        public Int32 IdTransmissionStatus { get { return ID_TRANSMISSION_STATUS; } set { ID_TRANSMISSION_STATUS = value; } }
        public Int64? IdAction { get { return ID_ACTION; } set { ID_ACTION = value; } }
        public String Message { get { return MESSAGE; } set { MESSAGE = value; } }

        /// <summary>
        /// The private backing fields are serialized directly, so loaded references travel with the
        /// object while the public properties below keep the id columns in step.
        /// </summary>
        [DataMember]
        private OpTransmissionStatus _TransmissionStatus;
        [DataMember]
        private OpAction _Action;

        public OpTransmissionStatus TransmissionStatus 
        {
            get { return _TransmissionStatus; }
            // Setting the status also overwrites ID_TRANSMISSION_STATUS. A null status writes 0
            // rather than a null id, because the column is a non-nullable Int32.
            set { _TransmissionStatus = value; ID_TRANSMISSION_STATUS = value == null ? 0 : value.ID_TRANSMISSION_STATUS; } 
        }
        public OpAction Action 
        {
            get { return _Action; }
            // Unlike the status, clearing the action writes null into the nullable ID_ACTION.
            set { _Action = value; ID_ACTION = value == null ? (Int64?)null : value.ID_ACTION; } 
        }

        /// <summary>
        /// Consumer has no matching id column here and LoadNavigationProperties does not fill it,
        /// so it stays null unless a caller sets it.
        /// </summary>
        [DataMember]
        public OpConsumer Consumer { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #region Ctors

        public OpActionSmsMessage() : base() { }
        public OpActionSmsMessage(DB_ACTION_SMS_MESSAGE clone) : base(clone) { }

        #endregion

        public override string ToString()
        {
            // Returns null when MESSAGE is null, a case CompareTo guards against on this side.
            return MESSAGE;
        }

        #region Convert

        public static List<OpActionSmsMessage> ConvertList(DB_ACTION_SMS_MESSAGE[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        public static List<OpActionSmsMessage> ConvertList(DB_ACTION_SMS_MESSAGE[] list, IDataProvider dataProvider, Boolean loadNavigationProperties)
        {
            // A null array throws on Length. An empty array gives an empty list, which the load
            // hooks skip.
            List<OpActionSmsMessage> result = new List<OpActionSmsMessage>(list.Length);
            foreach (DB_ACTION_SMS_MESSAGE item in list)
            {
                OpActionSmsMessage opItem = new OpActionSmsMessage(item);
                result.Add(opItem);
            }

            if (loadNavigationProperties)
            {
                OpActionSmsMessage.LoadNavigationProperties(ref result, dataProvider);
            }

            OpActionSmsMessage.LoadCustomData(ref result, dataProvider);

            return result;
        }


        #endregion

        #region Load Members

        public static void LoadNavigationProperties(ref List<OpActionSmsMessage> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {

                // Distinct ids keep the query to one entry per status: for example, 100 messages
                // that share statuses 1 and 2 send only [1, 2] to the provider.
                Int32[] transmissionStatusOrdinals = list.Select(l => l.ID_TRANSMISSION_STATUS).Distinct().ToArray();
                // ToDictionary throws if the provider returns two statuses with the same id.
                Dictionary<Int32, OpTransmissionStatus> transmissionStatuses = dataProvider.GetTransmissionStatus(transmissionStatusOrdinals).ToDictionary(l => l.ID_TRANSMISSION_STATUS);

                // Rows without an action are left out of the query, so this id array can be empty
                // even when the message list is not.
                Int64[] actionOrdinals = list.Where(l => l.ID_ACTION.HasValue).Select(l => l.ID_ACTION.Value).Distinct().ToArray();
                Dictionary<Int64, OpAction> actions = dataProvider.GetAction(actionOrdinals).ToDictionary(l => l.ID_ACTION);

                foreach (var item in list)
                {
                    // Assigning through the property also rewrites ID_TRANSMISSION_STATUS from the
                    // looked-up object's id.
                    item.TransmissionStatus = transmissionStatuses.TryGetValue(item.ID_TRANSMISSION_STATUS);
                    // Messages with no ID_ACTION keep a null Action; the others are looked up in
                    // the batch built above.
                    if (item.ID_ACTION.HasValue) item.Action = actions.TryGetValue(item.ID_ACTION.Value);
                }
            }
        }

        private static void LoadCustomData(ref List<OpActionSmsMessage> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
            }
        }

        #endregion

        #region Sort Comparision

        public Int32 CompareTo(object obj)
        {
            if (obj is OpActionSmsMessage)
            {
                // Orders by message body text. A null body on this side returns 0, and an argument
                // of any other type also returns 0.
                if (ToString() != null) return ToString().CompareTo((obj as OpActionSmsMessage).ToString());
                else return 0;
            }
            else return 0;
        }

        #endregion

        #region Equals, Operator ==, Operator !=, GetHashCode

        public Boolean Equals(OpActionSmsMessage other)
        {
            if (other == null) return false;

            if (IdActionSmsMessage.Equals(other.IdActionSmsMessage)) return true; else return false;
        }

        public override Boolean Equals(Object obj)
        {
            // Any argument of another type, including null, goes to base.Equals.
            if (obj is OpActionSmsMessage) return IdActionSmsMessage == (obj as OpActionSmsMessage).IdActionSmsMessage; else return base.Equals(obj);
        }

        public static Boolean operator ==(OpActionSmsMessage left, OpActionSmsMessage right)
        {
            // A null left side is handled without dereferencing, so null == null is true and null
            // == x is false.
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static Boolean operator !=(OpActionSmsMessage left, OpActionSmsMessage right)
        {
            if (ReferenceEquals(left, null)) return !ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        public override Int32 GetHashCode()
        {
            // Uses the same id as Equals, so equal messages always hash alike.
            return IdActionSmsMessage.GetHashCode();
        }

        #endregion
    }
}
