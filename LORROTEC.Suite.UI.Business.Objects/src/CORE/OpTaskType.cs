/*
 * Wraps a TASK_TYPE record with property names over its columns and a change state: New for
 * objects created in code, Loaded for those made from a record. Its display text comes from
 * GetDescription, which returns Name, and both ToString and ordering use that name. Equality and
 * hashing use IdTaskType only, so renaming a type never changes whether two objects are equal,
 * while types sharing a name sort side by side.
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
    /// Business object of task type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTaskType : DB_TASK_TYPE, IComparable, IEquatable<OpTaskType>, IOpChangeState, IOpDescription
    {
        #region Properties

        [XmlIgnore]
        public int IdTaskType { get { return ID_TASK_TYPE; } set { ID_TASK_TYPE = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }
        [XmlIgnore]
        public string Descr { get { return DESCR; } set { DESCR = value; } }
        [XmlIgnore]
        public int IdTaskTypeGroup { get { return ID_TASK_TYPE_GROUP; } set { ID_TASK_TYPE_GROUP = value; } }
        /// <summary>
        /// Null when the record gives no estimate.
        /// </summary>
        [XmlIgnore]
        public int? DurationEstimate { get { return DURATION_ESTIMATE; } set { DURATION_ESTIMATE = value; } }
        [XmlIgnore]
        public bool Authorized { get { return AUTHORIZED; } set { AUTHORIZED = value; } }
        [XmlIgnore]
        public bool Remote { get { return REMOTE; } set { REMOTE = value; } }
        [XmlIgnore]
        public DateTime CreationDate { get { return CREATION_DATE; } set { CREATION_DATE = value; } }
        [XmlIgnore]
        public int IdOperatorCreator { get { return ID_OPERATOR_CREATOR; } set { ID_OPERATOR_CREATOR = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpTaskType()
        {
            OpState = OpChangeState.New;
        }

        public OpTaskType(DB_TASK_TYPE clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Goes through GetDescription with no culture, so it returns Name and is null when Name
        /// is.
        /// </summary>
        public override string ToString()
        {
            return GetDescription();
        }

        public static List<OpTaskType> ConvertList(DB_TASK_TYPE[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// One object per row, in the order of the rows; the type has no navigation properties to load.
        /// </summary>
        public static List<OpTaskType> ConvertList(DB_TASK_TYPE[] list, IDataProvider dataProvider, bool loadNavigationProperties,
            bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadCustomData = true)
        {
            // A null array throws on Length; an empty one yields an empty list.
            List<OpTaskType> ret = new List<OpTaskType>(list.Length);
            foreach (DB_TASK_TYPE item in list)
                ret.Add(new OpTaskType(item));
            return ret;
        }

        /// <summary>
        /// The name of the type; the culture is not used because names are stored untranslated.
        /// </summary>
        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            return Name;
        }

        /// <summary>
        /// Orders by Name through ToString, for example "Inspection" before "Repair". A null Name
        /// on this side gives 0, and objects of other types give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpTaskType)
                return ToString() != null ? ToString().CompareTo((obj as OpTaskType).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpTaskType other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Identity is the id alone: a copy with an edited Name, Descr or flags still equals
            // the original and lands in the same hash bucket.
            return this.IdTaskType.Equals(other.IdTaskType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpTaskType)
                return Equals((obj as OpTaskType));
            return base.Equals(obj);
        }

        public static bool operator ==(OpTaskType left, OpTaskType right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpTaskType left, OpTaskType right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return this.IdTaskType.GetHashCode();
        }

        #endregion Methods
    }
}
