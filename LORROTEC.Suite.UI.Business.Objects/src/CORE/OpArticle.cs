/*
 * Wraps an ARTICLE row as a business object whose typed properties expose its id, name,
 * description, IsUnique, IsVelvira and visibility. Instances built in code start New, and those
 * built from a DB_ARTICLE start Loaded. ConvertList turns an array of rows into such Loaded
 * objects. The name serves as display text and sort key, while equality and hashing use only
 * IdArticle.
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
    /// An article of the depository (ARTICLE row).
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpArticle : DB_ARTICLE, IComparable, IEquatable<OpArticle>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public long IdArticle { get { return ID_ARTICLE; } set { ID_ARTICLE = value; } }
        [XmlIgnore]
        public string Name { get { return NAME; } set { NAME = value; } }
        [XmlIgnore]
        public string Description { get { return DESCRIPTION; } set { DESCRIPTION = value; } }
        [XmlIgnore]
        public bool IsUnique { get { return IS_UNIQUE; } set { IS_UNIQUE = value; } }
        [XmlIgnore]
        public bool IsVelvira { get { return IS_VELVIRA; } set { IS_VELVIRA = value; } }
        /// <summary>
        /// Visible is nullable, so an article may carry no visibility value at all.
        /// </summary>
        [XmlIgnore]
        public bool? Visible { get { return VISIBLE; } set { VISIBLE = value; } }

        /// <summary>
        /// OpState has no XmlIgnore, so it is written along with the article in XML as well as by
        /// the data contract.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpArticle()
        {
            OpState = OpChangeState.New;
        }

        public OpArticle(DB_ARTICLE clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // The name is returned unchanged and may be null.
            return Name;
        }

        public static List<OpArticle> ConvertList(DB_ARTICLE[] list, IDataProvider dataProvider)
        {
            // This shorthand asks for navigation properties and leaves the transaction settings at
            // their defaults.
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// One object per row, in the order of the rows; the type has no navigation properties to load.
        /// </summary>
        public static List<OpArticle> ConvertList(DB_ARTICLE[] list, IDataProvider dataProvider, bool loadNavigationProperties,
            bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null array throws here when Length is read, and an empty array gives an empty
            // list. Example: three rows yield a list of capacity 3 holding three Loaded objects in
            // row order.
            List<OpArticle> ret = new List<OpArticle>(list.Length);
            foreach (DB_ARTICLE item in list)
                ret.Add(new OpArticle(item));
            return ret;
        }

        /// <summary>
        /// Articles sort by name with string.CompareTo, so "Bolt" precedes "Nut". A null name on
        /// this side returns 0, and other types compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpArticle)
                return ToString() != null ? ToString().CompareTo((obj as OpArticle).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpArticle other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            // Articles with the same id are equal even if their names or flags differ.
            return this.IdArticle.Equals(other.IdArticle);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpArticle)
                return Equals((obj as OpArticle));
            return base.Equals(obj);
        }

        public static bool operator ==(OpArticle left, OpArticle right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpArticle left, OpArticle right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // The hash comes from the id alone, in step with Equals.
            return this.IdArticle.GetHashCode();
        }

        #endregion Methods
    }
}
