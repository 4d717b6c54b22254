using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Business wrapper over a priority row; identity, ordering text and reference key all come
    /// from IdPriority and its description.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpPriority : LORROTEC.Suite.Data.DB.DB_PRIORITY, IComparable, IEquatable<OpPriority>, IReferenceType, IOpDescription, IOpChangeState
    {
        [DataMember]
        private OpDescr _Descr;

        /// <summary>
        /// Principal Key for Priority PRIORITY table.
        /// </summary>
        [XmlIgnore]
        public Int32 IdPriority
        {
            get { return this.ID_PRIORITY; }
            set { this.ID_PRIORITY = value; }
        }

        /// <summary>
        /// Foreign Key for description
        /// </summary>
        [XmlIgnore]
        public Int64 IdDescr
        {
            get { return this.ID_DESCR; }
            set { this.ID_DESCR = value; }
        }

        /// <summary>
        /// Value of the priority
        /// </summary>
        [XmlIgnore]
        public Int32 Value
        {
            get { return this.VALUE; }
            set { this.VALUE = value; }
        }

        /// <summary>
        /// Realization Time
        /// </summary>
        [XmlIgnore]
        public Nullable<Int32> RealizationTime
        {
            get { return this.REALIZATION_TIME; }
            set { this.REALIZATION_TIME = value; }
        }

        /// <summary>
        /// Reference to OpDescr object
        /// </summary>
        [XmlIgnore]
        public OpDescr Descr
        {
            get { return this._Descr; }
            set
            {
                this._Descr = value;
                // A null description sets ID_DESCR to 0 because the column is not nullable here.
                this.ID_DESCR = (value == null ? default(Int64) : value.ID_DESCR);
            }
        }

        #region enum
        /// <summary>
        /// Application priorities.
        /// </summary>
        [DataContract]
        [Serializable]
        public enum Enum
        {
            /// <summary>
            /// Holds the value for no value.
            /// </summary>
            None = 0,

            /// <summary>
            /// Priority Very Low.
            /// </summary>
            VeryLow = 1,

            /// <summary>
            /// Priority Low 2.
            /// </summary>
            Low2 = 2,

            /// <summary>
            /// Priority Low 3.
            /// </summary>
            Low3 = 3,

            /// <summary>
            /// Priority Medium 4.
            /// </summary>
            Medium4 = 4,

            /// <summary>
            /// Priority Medium 5.
            /// </summary>
            Medium5 = 5,

            /// <summary>
            /// Priority Medium 6.
            /// </summary>
            Medium6 = 6,

            /// <summary>
            /// Priority High.
            /// </summary>
            High = 7,

            /// <summary>
            /// Priority Very High.
            /// </summary>
            VeryHigh = 8,

            /// <summary>
            /// Critical alarm.
            /// </summary>
            Critical = 9,
        }
        #endregion

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpPriority()
        {
        }

        public OpPriority(LORROTEC.Suite.Data.DB.DB_PRIORITY clone)
            : base(clone)
        {
        }

        public override string ToString()
        {
            // ToString is the display text, so it also drives CompareTo.
            return GetDescription();
        }

        #region Data Converters

        /// <summary>
        /// Converts a DB_PRIORITY list to an OpPriority list.
        /// </summary>
        /// <param name="list">DB_PRIORITY array.</param>
        /// <param name="dataProvider">Data Provider to be used.</param>
        public static System.Collections.Generic.List<OpPriority> ConvertList(LORROTEC.Suite.Data.DB.DB_PRIORITY[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// Converts a DB_PRIORITY list to an OpPriority list.
        /// </summary>
        /// <param name="list">DB_PRIORITY array.</param>
        /// <param name="dataProvider">Data Provider to be used.</param>
        /// <param name="loadNavigationProperties">Determines if the navigation properties should be loaded as well.</param>
        public static System.Collections.Generic.List<OpPriority> ConvertList(LORROTEC.Suite.Data.DB.DB_PRIORITY[] list, IDataProvider dataProvider,
            bool loadNavigationProperties, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            System.Collections.Generic.List<OpPriority> ret = new System.Collections.Generic.List<OpPriority>(list.Length);

            // Descriptions are fetched one row at a time, so each priority triggers its own
            // provider call in the user's language.
            foreach (LORROTEC.Suite.Data.DB.DB_PRIORITY dbObj in list)
            {
                OpPriority op = new OpPriority(dbObj);

                if (loadNavigationProperties)
                    op.Descr = dataProvider.GetDescr(new long[] { dbObj.ID_DESCR }, false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();

                ret.Add(op);
            }

            // Runs whether or not navigation properties were requested.
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        /// <summary>
        /// Loads Custom Data from the data base.
        /// </summary>
        /// <param name="list">Converted object list.</param>
        /// <param name="dataProvider">Data Provider.</param>
        private static void LoadCustomData(ref System.Collections.Generic.List<OpPriority> list, IDataProvider dataProvider,
            bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }
        #endregion

        #region IComparable Members

        public Int32 CompareTo(Object obj)
        {
            if (obj is OpPriority)
            {
                // Ordering is by display text such as "(7) High", so "(10) x" sorts before "(7)
                // y". Non-priority objects always compare as smaller.
                return (this.ToString() == null) ? -1 : this.ToString().CompareTo((obj as OpPriority).ToString());
            }
            return -1;
        }
        #endregion
        #region IEquatable Members

        public Boolean Equals(OpPriority obj)
        {
            // A null argument goes to base.Equals rather than returning false directly.
            return (obj == null) ? base.Equals(obj) : (this.IdPriority == obj.IdPriority);
        }

        #endregion

        #region Object and Operators overloading

        public override bool Equals(object obj)
        {
            if (obj is OpPriority)
                return this.IdPriority == ((OpPriority)obj).IdPriority;
            else
                return base.Equals(obj);
        }

        public static bool operator ==(OpPriority left, OpPriority right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);

            return left.Equals(right);
        }

        public static bool operator !=(OpPriority left, OpPriority right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return this.IdPriority.GetHashCode();
        }

        #endregion

        #region IReferenceType Members

        public object GetReferenceKey()
        {
            return this.IdPriority;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public Suite.Common.Enums.ReferenceType GetReferenceType()
        {
            return Common.Enums.ReferenceType.PRIORITY;
        }

        #endregion

        #region IOpDescription Members

        public string GetDescription(CultureInfo cultureInfo = null)
        {
            if (this.Descr != null)
                return string.Format("({0}) {1}", this.Value, this.Descr.Description);
            else
                return this.Value.ToString();
        }

        #endregion
    }
}
