/*
 * Wraps a DB_ACTION row as a business object. Typed properties read and write the inherited
 * columns, ActionStatus keeps the status object and its id in step, and DataList holds the
 * action's values. A new instance starts as New and one built from a row starts as Loaded, so
 * OpState tells whether the object came from storage. Equality and hashing rest on IdAction alone,
 * so two instances with the same id count as equal even when their other fields differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// An action ordered on a device, meter or location (ACTION row) with its values.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpAction : DB_ACTION, IComparable, IEquatable<OpAction>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// XmlIgnore keeps these alias properties out of XML output. They only forward to the
        /// inherited columns.
        /// </summary>
        [XmlIgnore]
        public long IdAction { get { return ID_ACTION; } set { ID_ACTION = value; } }
        [XmlIgnore]
        public int IdActionStatus { get { return ID_ACTION_STATUS; } set { ID_ACTION_STATUS = value; } }
        [XmlIgnore]
        public int IdActionType { get { return ID_ACTION_TYPE; } set { ID_ACTION_TYPE = value; } }
        [XmlIgnore]
        public long IdActionData { get { return ID_ACTION_DATA; } set { ID_ACTION_DATA = value; } }

        /// <summary>
        /// The field is private but marked DataMember, so the status object travels with the action
        /// in data contract serialization, while the ActionStatus property stays out of XML.
        /// </summary>
        [DataMember]
        private OpActionStatus _ActionStatus;
        /// <summary>
        /// Assigning a status also sets ID_ACTION_STATUS (0 for null).
        /// </summary>
        [XmlIgnore]
        public OpActionStatus ActionStatus { get { return _ActionStatus; } set { _ActionStatus = value; ID_ACTION_STATUS = (value == null) ? 0 : value.ID_ACTION_STATUS; } }

        /// <summary>
        /// Values of the action (ACTION_DATA rows sharing ID_ACTION_DATA); never null.
        /// </summary>
        [DataMember]
        public OpDataList<OpActionData> DataList { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpAction()
        {
            DataList = new OpDataList<OpActionData>();
            OpState = OpChangeState.New;
        }

        /// <summary>
        /// Copies the row through the base copy constructor. DataList starts empty and has to be
        /// filled separately, and the state is Loaded rather than New.
        /// </summary>
        public OpAction(DB_ACTION clone)
            : base(clone)
        {
            DataList = new OpDataList<OpActionData>();
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "Action [" + IdAction + "]";
        }

        public int CompareTo(object obj)
        {
            // Orders by the text "Action [id]", so ids sort as strings: "Action [10]" comes before
            // "Action [9]" because '1' precedes '9'. Any argument that is not an OpAction compares
            // as 0.
            if (obj is OpAction)
                return ToString() != null ? ToString().CompareTo((obj as OpAction).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpAction other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdAction.Equals(other.IdAction);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpAction)
                return Equals((obj as OpAction));
            // Arguments that are not an OpAction fall back to the inherited Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpAction left, OpAction right)
        {
            // The reference check comes first, so null == null is true and a null left side never
            // calls Equals.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpAction left, OpAction right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // The hash matches Equals, which uses only IdAction. Changing IdAction while the
            // object is in a hash set or serves as a dictionary key breaks lookups.
            return this.IdAction.GetHashCode();
        }

        #endregion Methods
    }
}
