/*
 * Turns content rows into business objects and links each one to its module and language.
 * ConvertList makes one OpContent per row, in input order, and then, if asked, links modules and
 * languages through two batched provider lookups. Linking goes through the Module and Language
 * setters, which write the ids back onto the row. Equality and hashing use IdContent, while
 * CompareTo orders by Name, so a sort does not follow equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Data;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Localized content for a module and language; equality and hash code use IdContent only.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class OpContent : DB_CONTENT, IComparable, IEquatable<OpContent>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// IdContent is the only key for Equals and GetHashCode. Changing it while the object sits
        /// in a HashSet or is a dictionary key puts it in the wrong bucket.
        /// </summary>
        public Int32 IdContent
        {
            get { return ID_CONTENT; }
            set { ID_CONTENT = value; }
        }

        public Int32 IdModule
        {
            get { return ID_MODULE; }
            set { ID_MODULE = value; }
        }

        public String Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        public String Description
        {
            get { return DESCRIPTION; }
            set { DESCRIPTION = value; }
        }

        public String Content
        {
            get { return CONTENT; }
            set { CONTENT = value; }
        }

        public Int32 IdLanguage
        {
            get { return ID_LANGUAGE; }
            set { ID_LANGUAGE = value; }
        }

        /// <summary>
        /// The private field is the data member, so the linked module is serialized with the
        /// object, while the public property is not.
        /// </summary>
        [DataMember]
        private OpModule _Module;
        public OpModule Module
        {
            get { return _Module; }
            // Clearing Module or Language sets the id to 0, so the row loses its link and does not
            // keep the old id.
            set { _Module = value; ID_MODULE = value == null ? 0 : value.ID_MODULE; }
        }

        [DataMember]
        private OpLanguage _Language;
        public OpLanguage Language
        {
            get { return _Language; }
            set { _Language = value; ID_LANGUAGE = value == null ? 0 : value.ID_LANGUAGE; }
        }

        /// <summary>
        /// Neither constructor sets OpState, so it keeps the enum's default value until a caller
        /// assigns one.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion

        #region Constructors

        public OpContent()
        {
        }

        /// <summary>
        /// Only the row fields are copied. Module and Language stay null until
        /// LoadNavigationProperties sets them.
        /// </summary>
        public OpContent(DB_CONTENT clone)
            : base(clone)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns NAME unchanged, so it can be null. CompareTo checks for that case.
        /// </summary>
        public override string ToString() { return this.NAME; }

        public static List<OpContent> ConvertList(DB_CONTENT[] db_objects, IDataProvider dataProvider)
        {
            // This overload always loads navigation properties. For a non-empty array that means
            // two provider calls.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpContent> ConvertList(DB_CONTENT[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // A null array throws here when Length is read. An empty array gives an empty list,
            // and neither loader calls the provider.
            List<OpContent> ret = new List<OpContent>(db_objects.Length);

            db_objects.ToList().ForEach(delegate(DB_CONTENT db_object)
            {
                ret.Add(new OpContent(db_object));
            });

            // LoadCustomData runs whatever the flag says; it does nothing at present.
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpContent> list, IDataProvider dataProvider)
        {
            // A null or empty list returns at once. The ref list is never reassigned, only its
            // items are changed.
            if (list != null && list.Count > 0)
            {
                // One batched fetch each for modules and languages, using the distinct ids in the
                // list.
                var dict_Module = dataProvider.GetModule(list.Select(l => l.ID_MODULE).Distinct().ToArray()).ToDictionary(l => l.ID_MODULE);
                // ToDictionary would throw if the provider returned two languages or modules with
                // the same id.
                var dict_Language = dataProvider.GetLanguage(list.Select(l => l.ID_LANGUAGE).Distinct().ToArray()).ToDictionary(l => l.ID_LANGUAGE);

                foreach (OpContent loop in list)
                {
                    // If no module or language matches, the setter sets the id on the item to 0,
                    // so this overwrites the id read from the row.
                    loop.Module = dict_Module.TryGetValue(loop.ID_MODULE);
                    loop.Language = dict_Language.TryGetValue(loop.ID_LANGUAGE);
                }
            }
        }

        /// <summary>
        /// This is an empty hook, so ConvertList's call to it has no effect.
        /// </summary>
        private static void LoadCustomData(ref List<OpContent> list, IDataProvider dataProvider) { }

        #endregion

        #region Interfaces

        #region IComparable

        /// <summary>
        /// Two names "Alpha" and "Beta" give a negative result. If the other item's name is null
        /// and this one is not, string.CompareTo returns a positive value.
        /// </summary>
        public int CompareTo(object obj)
        {
            // Orders by name; other types and a null name on this side compare as 0.
            if (obj is OpContent)
                return ToString() == null ? 0 : ToString().CompareTo((obj as OpContent).ToString());
            else return 0;
        }

        #endregion

        #region IEquatable

        public bool Equals(OpContent other)
        {
            if (other == null)
                return false;

            return (this.IdContent.Equals(other.IdContent));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpContent)
                return (this.IdContent == (obj as OpContent).IdContent);

            return base.Equals(obj);
        }

        /// <summary>
        /// Equality with a non-null left side goes to Equals, which compares ids only. Two items
        /// with id 5 and different names are equal.
        /// </summary>
        public static bool operator ==(OpContent left, OpContent right)
        {
            if (((object)left) == null)
                return ((object)right) == null;

            return left.Equals(right);
        }

        public static bool operator !=(OpContent left, OpContent right)
        {
            if (((object)left) == null)
                return ((object)right) != null;

            return !(left.Equals(right));
        }

        /// <summary>
        /// The hash comes from IdContent alone, the same field Equals uses, so equal objects always
        /// hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdContent.GetHashCode();
        }

        #endregion

        #endregion
    }
}
