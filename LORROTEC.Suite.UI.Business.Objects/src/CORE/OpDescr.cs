/*
 * Wraps a DB_DESCR row holding a description text in one language, with XML attributes for
 * XmlSerializer and data contract markers. Its value setters flag the object as Modified only when
 * the new value differs, while the constructors set New or Loaded after the base row is filled.
 * ConvertList copies rows and, by default, resolves each row's language through one batched
 * provider call that passes the transaction options along. Identity is the pair of description id
 * and language id; ordering uses the description text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using System.Runtime.Serialization;
using System.Data;
using System.Xml.Serialization;
using LORROTEC.Suite.Data.DB;
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	/// <summary>
	/// DESCR
	/// </summary>
    [global::System.Serializable]
    [global::System.Xml.Serialization.XmlRoot("Descr")]
    [global::System.Runtime.Serialization.DataContract]
    public class OpDescr : DB_DESCR, IComparable, IOpChangeState, IReferenceType, IOpDescription
	{

		#region Public Properties
        /// <summary>
        /// Initialised to an empty list by its field, so it is never null unless a caller assigns
        /// null.
        /// </summary>
        public List<OpDescr> AllLanguagesDescription
        {
            get { return this._AllLanguagesDescription; }
            set { this._AllLanguagesDescription = value; }
        }

        [global::System.Xml.Serialization.XmlAttribute("IdDescr")]
        public Int64 IdDescr
        { get { return this.ID_DESCR; } set { if (this.ID_DESCR != value) { this.ID_DESCR = value; this.OpState = OpChangeState.Modified;} } }

        [global::System.Xml.Serialization.XmlAttribute("IdLanguage")]
        public Int32 IdLanguage
        { get { return this.ID_LANGUAGE; } set { if (this.ID_LANGUAGE != value) { this.ID_LANGUAGE = value; this.OpState = OpChangeState.Modified; } } }

        [global::System.Xml.Serialization.XmlAttribute("Description")]
        public String Description
        { get { return this.DESCRIPTION; } set { if (this.DESCRIPTION != value) { this.DESCRIPTION = value; this.OpState = OpChangeState.Modified; } } }

        [global::System.Xml.Serialization.XmlAttribute("ExtendedDescription")]
        public String ExtendedDescription
        { get { return this.EXTENDED_DESCRIPTION; } set { if (this.EXTENDED_DESCRIPTION != value) { this.EXTENDED_DESCRIPTION = value; this.OpState = OpChangeState.Modified; } } }

		#endregion

		#region Public Navigation Properties

        [global::System.Runtime.Serialization.DataMember]
        private OpLanguage _Language;
        [global::System.Xml.Serialization.XmlIgnore]
        public OpLanguage Language
        {
            get
            {
                return _Language;
            }
            set
            {
                _Language = value;
                // This goes through the IdLanguage setter, so a language with a different id, or
                // null (id 0), also marks the object Modified.
                this.IdLanguage = (value == null) ? 0 : value.ID_LANGUAGE;
            }
        }

		#endregion

		#region Base

        /// <summary>
        /// XmlIgnore keeps the change state out of XML output, while data contract serialization
        /// still carries it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.Runtime.Serialization.DataMember]
        public OpChangeState OpState { get; set; }

        [global::System.Runtime.Serialization.DataMember]
        private List<OpDescr> _AllLanguagesDescription = new List<OpDescr>();
		#endregion

		#region Constructors and Cloning Operations

		/// <summary>
		/// Initializes a new instance of the OpDescr class.
		/// </summary>
		public OpDescr() : base()
		{
			this.OpState = OpChangeState.New;
		}

		/// <summary>
		/// Copy-Constructor for cloning purpose
		/// </summary>
		/// <param name="clone">OpDescr to Copy</param>
		public OpDescr(DB_DESCR clone) : base(clone)
		{
			// The state is set after base(clone) has filled the row, so a freshly loaded
			// description ends up Loaded whatever the base copy did.
			this.OpState = OpChangeState.Loaded; 
		}
		#endregion

		#region Overridden Functions

		public override string ToString()
		{
            return this.GetDescription();
		}
		#endregion

		#region Static Functions

		public static List<OpDescr> ConvertList(DB_DESCR[] list, IDataProvider dataProvider)
		{
			// The short overload loads languages, starts no transaction and reads at
			// ReadUncommitted with the default timeout.
			return OpDescr.ConvertList(list, dataProvider, true, false, IsolationLevel.ReadUncommitted);
		}

		public static List<OpDescr> ConvertList(DB_DESCR[] db_objects,
                                 IDataProvider dataProvider,
                                 bool loadNavigationProperties,
                                 bool autoTransaction = false,
                                 IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
                                 int commandTimeout = 0)
		{
			List<OpDescr> ret = new List<OpDescr>(db_objects.Length);

			// Each row goes through the DB_DESCR copy constructor, so every element starts as
			// Loaded.
			db_objects.ToList().ForEach(delegate(DB_DESCR db_object) { ret.Add(new OpDescr(db_object)); });

			if (loadNavigationProperties)
			{
                // The transaction flag, isolation level and timeout are passed unchanged to the
                // provider call.
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
			}

			LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

			return ret;
		}

		public static void LoadNavigationProperties(ref List<OpDescr> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			if (list != null && list.Count > 0)
			{
				// Distinct language ids are fetched in one call, so three rows in languages 1, 1
				// and 2 request [1, 2]. ToDictionary throws if two returned languages share an
				// ID_LANGUAGE.
				Dictionary<int, OpLanguage> languageList = dataProvider.GetLanguage(list.Select(l => l.ID_LANGUAGE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_LANGUAGE);
				foreach (OpDescr obj in list)
				{
					// Setting Language runs the IdLanguage setter; if the lookup yields null the
					// id becomes 0 and the row is marked Modified.
					obj.Language = languageList.TryGetValue(obj.ID_LANGUAGE);
				}
			}
		}

		private static void LoadCustomData(ref List<OpDescr> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
		}
		#endregion

		#region IComparable Members

        /// <summary>
        /// Sorts by Description text; a null Description on this object gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDescr)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpDescr).ToString());
                }
                else
                {
                    return 0;
                }
            }
            return 0;
        }

        #endregion

        #region IEquatable<OpDescr> Members

        public bool Equals(OpDescr other)
        {
            if (other == null)
            {
                return false;
            }

            // The same IdDescr in two languages counts as two different objects: (5, 1) and (5, 2)
            // are not equal.
            return this.IdDescr.Equals(other.IdDescr) &&
                    this.IdLanguage.Equals(other.IdLanguage);
        }


        public override bool Equals(object obj)
        {
            if (obj is OpDescr)
            {
                return (this.IdDescr == (obj as OpDescr).IdDescr) &&
                        (this.IdLanguage == (obj as OpDescr).IdLanguage);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpDescr left, OpDescr right)
        {
            if (((object)left) == null)
                return (((object)right) == null);
            else
                return left.Equals(right);
        }

        public static bool operator !=(OpDescr left, OpDescr right)
        {
            if (((object)left) == null)
                return (((object)right) != null);
            else
                return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Both fields of the identity feed the hash, so equal pairs always hash alike. Swapped
            // pairs can collide: (1, 2) and (2, 1) both give 1 ^ 2 = 3.
            return (this.IdDescr.GetHashCode() ^ this.IdLanguage.GetHashCode());
        }

        #endregion

        #region IReferenceType Members

        /// <summary>
        /// The key is IdDescr alone, so every language version of one description shares the same
        /// reference key.
        /// </summary>
        public object GetReferenceKey()
        {
            return this.IdDescr;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType()
        {
            return Common.Enums.ReferenceType.OpDescription;
        }

        #endregion

        #region INameable Members

        /// <summary>
        /// cultureInfo is ignored; the text is this row's Description in its own language.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo=null)
        {
            return this.Description;
        }

        #endregion
    }
}
