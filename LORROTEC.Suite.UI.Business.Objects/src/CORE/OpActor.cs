/*
 * Wraps a DB_ACTOR database row as an editable business object that tracks its own change state.
 * Each mapped property setter reads and writes the inherited column field and sets OpState to
 * Modified when the value differs, so a freshly loaded actor stays Loaded until a caller really
 * changes something. ConvertList turns rows into actors and then, when asked, batch-loads the
 * Language reference for the whole list in a single provider call. Copy, the description helpers
 * and the IOpDynamic members let the object be duplicated, displayed, sorted and keyed by IdActor
 * in generic UI code.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Identity for equality is IdActor alone, while sorting goes through the "Surname Name" text
    /// of GetDescription. The two can disagree: actors with different ids may compare as 0, and
    /// actors with the same id may sort apart.
    /// </summary>
    [Serializable()]
    [DataContract()]
    public class OpActor:DB_ACTOR, IComparable, IEquatable<OpActor>, IReferenceType, IOpDescription, IOpChangeState, IOpDynamic, IOpObject<OpActorData>
    {
        /// <summary>
        /// Holds the resolved language object. ID_LANGUAGE is the column kept in step with it
        /// through the Language setter.
        /// </summary>
        [DataMember]
        private OpLanguage _Language;

        #region DB_ACTOR Properties
        [XmlIgnore()]
        new public int IdActor
        {
            get { return base.ID_ACTOR; }
            set
            {
                // OpState is set before the write so the comparison still sees the old column
                // value. Assigning the same id again leaves the state untouched, e.g. a Loaded
                // actor with id 7 set to 7 stays Loaded.
                if (value.Equals(base.ID_ACTOR) == false) this.OpState = OpChangeState.Modified;
                base.ID_ACTOR = value;
            }
        }

        [XmlIgnore()]
        new public string Name
        {
            get { return base.NAME; }
            set
            {
                // Strings compare by value, so null and "" count as different, and switching
                // between them marks the actor Modified.
                if (value != base.NAME) this.OpState = OpChangeState.Modified;
                base.NAME = value;
            }
        }

        [XmlIgnore()]
        new public string Surname
        {
            get { return base.SURNAME; }
            set
            {
                if (value != base.SURNAME) this.OpState = OpChangeState.Modified;
                base.SURNAME = value;
            }
        }

        [XmlIgnore()]
        new public string City
        {
            get { return base.CITY; }
            set
            {
                if (value != base.CITY) this.OpState = OpChangeState.Modified;
                base.CITY = value;
            }
        }

        [XmlIgnore()]
        new public string Address
        {
            get { return base.ADDRESS; }
            set
            {
                if (value != base.ADDRESS) this.OpState = OpChangeState.Modified;
                base.ADDRESS = value;
            }
        }

        [XmlIgnore()]
        new public string Postcode
        {
            get { return base.POSTCODE; }
            set
            {
                if (value != base.POSTCODE) this.OpState = OpChangeState.Modified;
                base.POSTCODE = value;
            }
        }

        [XmlIgnore()]
        new public string Email
        {
            get { return base.EMAIL; }
            set
            {
                if (value != base.EMAIL) this.OpState = OpChangeState.Modified;
                base.EMAIL = value;
            }
        }

        [XmlIgnore()]
        new public string Mobile
        {
            get { return base.MOBILE; }
            set
            {
                if (value != base.MOBILE) this.OpState = OpChangeState.Modified;
                base.MOBILE = value;
            }
        }

        [XmlIgnore()]
        new public string Phone
        {
            get { return base.PHONE; }
            set
            {
                if (value != base.PHONE) this.OpState = OpChangeState.Modified;
                base.PHONE = value;
            }
        }

        [XmlIgnore()]
        new public int IdLanguage
        {
            get { return base.ID_LANGUAGE; }
            set
            {
                if (value.Equals(base.ID_LANGUAGE) == false) this.OpState = OpChangeState.Modified;
                base.ID_LANGUAGE = value;
            }
        }

        [XmlIgnore()]
        new public string Description
        {
            get { return base.DESCRIPTION; }
            set
            {
                if (value != base.DESCRIPTION) this.OpState = OpChangeState.Modified;
                base.DESCRIPTION = value;
            }
        }

        [XmlIgnore()]
        new public byte[] Avatar
        {
            get { return base.AVATAR; }
            set
            {
                // Byte arrays compare by reference here, so assigning a new array with identical
                // bytes still marks the actor Modified.
                if (value != base.AVATAR) this.OpState = OpChangeState.Modified;
                base.AVATAR = value;
            }
        }
        #endregion

        /// <summary>
        /// Unlike IdLanguage, this setter writes ID_LANGUAGE directly and never touches OpState, so
        /// LoadNavigationProperties can attach languages to loaded actors without making them look
        /// edited.
        /// </summary>
        public OpLanguage Language
        {
            get { return this._Language; }
            set
            {
                this._Language = value;
                // A null language resets the id to 0 instead of keeping the previous id.
                base.ID_LANGUAGE = value == null ? 0 : value.ID_LANGUAGE;
            }
        }

        [DataMember()]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Lookup controls show the same "Surname Name" text that ToString returns.
        /// </summary>
        [XmlIgnore()]
        public string GridLookUpEditString
        {
            get { return ToString(); }
        }

        [XmlIgnore()]
        public string FullInfo
        {
            // Builds up to four lines: name, address, contacts, then description. Each is emitted
            // only when at least one of its parts is non-empty. Missing parts inside an emitted
            // line still leave their spaces, e.g. Name "N" with an empty Surname gives "N " plus a
            // newline, and City "C" alone gives "  C" plus a newline. The description line has no
            // trailing newline.
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                if (!string.IsNullOrEmpty(this.Name) || !string.IsNullOrEmpty(this.Surname))
                    sb.AppendFormat("{0} {1}{2}", this.Name, this.Surname, Environment.NewLine);
                if (!string.IsNullOrEmpty(this.City) || !string.IsNullOrEmpty(this.Address) || !string.IsNullOrEmpty(this.Postcode))
                    sb.AppendFormat("{0} {1} {2}{3}", this.Address, this.Postcode, this.City, Environment.NewLine);
                if (!string.IsNullOrEmpty(this.Email) || !string.IsNullOrEmpty(this.Mobile) || !string.IsNullOrEmpty(this.Phone))
                    sb.AppendFormat("{0} {1} {2}{3}", this.Email, this.Mobile, this.Phone, Environment.NewLine);
                if (!string.IsNullOrEmpty(this.Description))
                    sb.AppendFormat("{0}", this.Description);
                return sb.ToString();
            }
        }

        [XmlIgnore()]
        public string FullName
        {
            // Name comes first here, whereas GetDescription and ToString put Surname first.
            get { return string.Format("{0} {1}", this.Name, this.Surname); }
        }

        [DataMember()]
        public OpDataList<OpActorData> DataList { get; set; }

        /// <summary>
        /// Neither constructor nor ConvertList puts items here; Copy appends to this list and
        /// CurrentLocations when includeCustomProperties is set.
        /// </summary>
        [XmlIgnore(), DataMember()] public System.Collections.Generic.List<OpActorGroup> CurrentGroups;

        [XmlIgnore(), DataMember()] public System.Collections.Generic.List<OpLocation> CurrentLocations;

        public string CustomFormatString { get; set; }

        /// <summary>
        /// New objects start in state New with empty collections, so code that enumerates DataList,
        /// CurrentGroups, CurrentLocations or DynamicValues needs no null check right after
        /// construction.
        /// </summary>
        public OpActor():base()
        {
            this.OpState = OpChangeState.New;
            this.DataList = new OpDataList<OpActorData>();
            this.CurrentGroups = new List<OpActorGroup>();
            this.CurrentLocations = new List<OpLocation>();
            this.DynamicValues = new Dictionary<string, object>();
        }

        /// <summary>
        /// Rows wrapped by this constructor start as Loaded, so results that ConvertList builds
        /// from provider rows are not treated as new.
        /// </summary>
        public OpActor(DB_ACTOR clone)
            : base(clone)
        {
            this.OpState = OpChangeState.Loaded;
            this.DataList = new OpDataList<OpActorData>();
            this.CurrentGroups = new List<OpActorGroup>();
            this.CurrentLocations = new List<OpLocation>();
            this.DynamicValues = new Dictionary<string, object>();
        }

        public override string ToString()
        {
            return GetDescription();
        }

        public static System.Collections.Generic.List<OpActor> ConvertList(DB_ACTOR[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true, false);
        }

        /// <summary>
        /// Wraps each row in order, so ret[i] corresponds to db_objects[i]; a null array throws on
        /// its Length. The transaction flag, isolation level and timeout are only passed through to
        /// the provider calls.
        /// </summary>
        public static System.Collections.Generic.List<OpActor> ConvertList(DB_ACTOR[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, 
			System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            System.Collections.Generic.List<OpActor> ret = new System.Collections.Generic.List<OpActor>(db_objects.Length);
            db_objects.ToList().ForEach(delegate(DB_ACTOR db_object)
                {
                    ret.Add(new OpActor(db_object));
                });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            if(loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            return ret;
        }

        public static void LoadNavigationProperties(ref System.Collections.Generic.List<OpActor> list, IDataProvider dataProvider, bool autoTransaction = false, 
			System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list makes no provider call at all.
            if (list != null && list.Count > 0)
            {
                // Distinct ids keep the query to one request for the whole list: 100 actors
                // sharing 2 languages ask for just 2 ids. ToDictionary keys by ID_LANGUAGE and
                // throws if the provider returns the same language twice.
                System.Collections.Generic.Dictionary<int, OpLanguage> refLanguage = dataProvider.GetLanguage(list.Select(l => l.ID_LANGUAGE).Distinct().ToArray(), false, autoTransaction,transactionLevel,commandTimeout).ToDictionary(l => l.ID_LANGUAGE);

                foreach(OpActor obj in list)
                {
                    // Assigning through Language keeps OpState unchanged. When the lookup yields
                    // null, the setter sets ID_LANGUAGE to 0.
                    obj.Language = refLanguage.TryGetValue(obj.ID_LANGUAGE);
                }
            }
        }

        private static void LoadCustomData(ref System.Collections.Generic.List<OpActor> list, IDataProvider dataProvider, bool autoTransaction = false, 
			System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {

        }

        #region IComparable
        /// <summary>
        /// Compares the "Surname Name" texts with the culture-sensitive string.CompareTo. For any
        /// argument that is not an OpActor, null included, this actor is reported as preceding it
        /// (-1).
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpActor)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpActor).ToString());
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }
        #endregion

        #region IEquatable
        /// <summary>
        /// Only IdActor decides equality, so two unsaved actors that both still have id 0 are
        /// equal.
        /// </summary>
        public bool Equals(OpActor other)
        {
            if (other == null) return false;
            return (this.IdActor.Equals(other.IdActor));
        }
        #endregion

        #region IReferenceType
        /// <summary>
        /// Copies toCopy into this instance. Nested groups, locations and data items become new
        /// objects built with their own Copy, and they are appended rather than replacing existing
        /// entries, so copying twice duplicates them. DynamicValues becomes a new dictionary
        /// holding the same values. The scalar assignments go through the tracking setters and
        /// would mark the object Modified, which is why OpState is taken from toCopy last.
        /// </summary>
        public void Copy(OpActor toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null) return;

            // DataList is created even when includeDataList is false, so the object always ends
            // with a usable list.
            if (this.DataList == null) this.DataList = new OpDataList<OpActorData>();

            if(includeCustomProperties)
            {
                if (toCopy.CurrentGroups != null)
                {
                    if (this.CurrentGroups == null) this.CurrentGroups = new List<OpActorGroup>();
                    foreach (OpActorGroup item in toCopy.CurrentGroups)
                    {
                        OpActorGroup obj = new OpActorGroup();
                        obj.Copy(item, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                        this.CurrentGroups.Add(obj);
                    }
                }

                if (toCopy.CurrentLocations != null)
                {
                    if (this.CurrentLocations == null) this.CurrentLocations = new List<OpLocation>();
                    foreach (OpLocation item in toCopy.CurrentLocations)
                    {
                        OpLocation obj = new OpLocation();
                        obj.Copy(item, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                        this.CurrentLocations.Add(obj);
                    }
                }
            }

            if (includeDataList && toCopy.DataList != null)
            {
                foreach (OpActorData item in toCopy.DataList)
                {
                    OpActorData obj = new OpActorData();
                    obj.Copy(item, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    this.DataList.Add(obj);
                }
            }

            if (includeDynamicValues && toCopy.DynamicValues != null)
            {
                this.DynamicValues = new System.Collections.Generic.Dictionary<string, object>(toCopy.DynamicValues);
            }

            this.IdActor = toCopy.IdActor;
            this.Name = toCopy.Name;
            this.Surname = toCopy.Surname;
            this.City = toCopy.City;
            this.Address = toCopy.Address;
            this.Postcode = toCopy.Postcode;
            this.Email = toCopy.Email;
            this.Mobile = toCopy.Mobile;
            this.Phone = toCopy.Phone;
            this.IdLanguage = toCopy.IdLanguage;
            this.Description = toCopy.Description;
            // The avatar gets its own array, so changing one object's bytes does not show in the
            // other. A null source avatar leaves this object's avatar as it was.
            if (toCopy.Avatar != null) this.Avatar = toCopy.Avatar.ToArray();
            this.OpState = toCopy.OpState;
        }

        public object GetReferenceKey()
        {
            return this.IdActor;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType()
        {
            return LORROTEC.Suite.Common.Enums.ReferenceType.Actor;
        }

        /// <summary>
        /// cultureInfo is not used; the text is always "Surname Name", and with both parts null it
        /// is a single space.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            return string.Format("{0} {1}", this.Surname, this.Name);
        }
        #endregion

        #region IOpDynamic
        [XmlIgnore()]
        public object Key
        {
            get { return this.IdActor; }
        }

        /// <summary>
        /// Included in DataContract payloads but left out of XML serialization.
        /// </summary>
        [XmlIgnore(), DataMember()]
        private System.Collections.Generic.Dictionary<string, object> dynamicValues;

        [XmlIgnore()]
        public System.Collections.Generic.Dictionary<string, object> DynamicValues
        {
            get { return this.dynamicValues; }
            set { this.dynamicValues = value; }
        }

        [XmlIgnore()]
        public object Owner
        {
            get { return this; }
        }

        [XmlIgnore()]
        public object IdObject
        {
            get { return this.IdActor; }
            // Convert.ToInt32 accepts boxed numbers and numeric strings, e.g. "42" becomes 42.
            // Null becomes 0, and a non-numeric string throws FormatException.
            set { this.IdActor = Convert.ToInt32(value); }
        }


        #endregion

    }
}
