/*
 * Wraps a link row between a device order number and an article as a business object. ConvertList
 * wraps each database row, then can fill Article through one GetArticle call over the distinct
 * article ids, matching results by id through a dictionary. Setting either navigation property
 * also overwrites its id column, so the id follows the object. Equality goes by both ids, while
 * ordering goes by the ToString text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Link row between a device order number and an article; equality and operators use
    /// IdDeviceOrderNumber and IdArticle, so two links of the same order number to different
    /// articles are distinct. The hash code uses IdDeviceOrderNumber only.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDeviceOrderNumberInArticle : DB_DEVICE_ORDER_NUMBER_IN_ARTICLE, IComparable, IEquatable<OpDeviceOrderNumberInArticle>, IOpChangeState
    {
        #region Fields
        /// <summary>
        /// Nothing in this class fills this field, so it stays null unless a caller sets
        /// DeviceOrderNumber.
        /// </summary>
        [DataMember]
        private OpDeviceOrderNumber _DeviceOrderNumber;
        [DataMember]
        private OpArticle _Article;
        #endregion Fields

        #region Properties

        #region DataRow Fields

        /// <summary>
        /// This setter writes only the column and leaves _DeviceOrderNumber as it was, so after a
        /// direct assignment the id and the object can disagree.
        /// </summary>
        public Int32 IdDeviceOrderNumber
        {
            get { return this.ID_DEVICE_ORDER_NUMBER; }
            set { this.ID_DEVICE_ORDER_NUMBER = value; }
        }

        public Int64 IdArticle
        {
            get { return this.ID_ARTICLE; }
            set { this.ID_ARTICLE = value; }
        }

        #endregion

        public OpDeviceOrderNumber DeviceOrderNumber
        {
            get { return _DeviceOrderNumber; }
            set
            {
                _DeviceOrderNumber = value;
                // Null stores 0 as the order number id.
                ID_DEVICE_ORDER_NUMBER = value == null ? 0 : value.ID_DEVICE_ORDER_NUMBER;
            }
        }

        public OpArticle Article
        {
            get { return _Article; }
            set
            {
                _Article = value;
                // Null stores 0 as the article id.
                ID_ARTICLE = value == null ? 0 : value.ID_ARTICLE;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion

        #region Constructors

        public OpDeviceOrderNumberInArticle()
        {
        }

        public OpDeviceOrderNumberInArticle(DB_DEVICE_ORDER_NUMBER_IN_ARTICLE clone)
            : base(clone)
        {
        }

        #endregion

        #region ToString

        public override String ToString()
        {
            // Shows the order number id only, so CompareTo also ignores the article.
            return "DeviceOrderNumberInArticle [" + IdDeviceOrderNumber.ToString() + "]";
        }

        #endregion

        #region ConvertList

        #region Convert

        public static List<OpDeviceOrderNumberInArticle> ConvertList(DB_DEVICE_ORDER_NUMBER_IN_ARTICLE[] db_objects, IDataProvider dataProvider)
        {
            // Navigation properties are loaded by default.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpDeviceOrderNumberInArticle> ConvertList(DB_DEVICE_ORDER_NUMBER_IN_ARTICLE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // Throws on a null array, since Length is read before any check; the output keeps the
            // input order.
            var ret = new List<OpDeviceOrderNumberInArticle>(db_objects.Length);
            db_objects.ToList().ForEach(delegate (DB_DEVICE_ORDER_NUMBER_IN_ARTICLE db_object) { ret.Add(new OpDeviceOrderNumberInArticle(db_object)); });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            // LoadCustomData is empty for this type.
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        #endregion

        #region NavigationProperties

        public static void LoadNavigationProperties(ref List<OpDeviceOrderNumberInArticle> list, IDataProvider dataProvider)
        {
            // With a null or empty list, nothing is fetched and the provider is not called.
            if (list != null && list.Count > 0)
            {
                // Only Article is loaded; DeviceOrderNumber stays null and keeps its id.
                // ToDictionary throws on duplicate article ids from the provider.
                var atArticle = dataProvider.GetArticle(list.Select(l => l.ID_ARTICLE).Distinct().ToArray()).ToDictionary(l => l.ID_ARTICLE);

                foreach (var l in list)
                {
                    // An article the provider did not return sets Article null and ID_ARTICLE to
                    // 0.
                    l.Article = atArticle.TryGetValue(l.ID_ARTICLE);
                }
            }
        }

        #endregion

        #region CustomData

        private static void LoadCustomData(ref List<OpDeviceOrderNumberInArticle> list, IDataProvider dataProvider)
        {
        }

        #endregion

        #endregion

        #region ToString

        /// <summary>
        /// Compares the ToString texts, so the ids compare as text: "[12]" sorts before "[9]"
        /// because '1' comes before '9'. Objects of another type compare as 0, and since ToString
        /// here never returns null, the 0 from the null check is not reached.
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            if (obj is OpDeviceOrderNumberInArticle)
            {
                if (ToString() != null)
                {
                    return ToString().CompareTo((obj as OpDeviceOrderNumberInArticle).ToString());
                }
                return 0;
            }
            return 0;
        }

        public Boolean Equals(OpDeviceOrderNumberInArticle other)
        {
            // This uses the overloaded operator ==, which returns on its null check before calling
            // Equals, so there is no recursion.
            if (other == null)
            {
                return false;
            }
            return IdDeviceOrderNumber.Equals(other.IdDeviceOrderNumber) && IdArticle.Equals(other.IdArticle);
        }

        #endregion

        #region Overrides

        public override Boolean Equals(Object obj)
        {
            if (obj is OpDeviceOrderNumberInArticle)
            {
                // Gives the same answer as the typed Equals; any other type falls back to the
                // inherited comparison.
                return this.IdDeviceOrderNumber == (obj as OpDeviceOrderNumberInArticle).IdDeviceOrderNumber && this.IdArticle == (obj as OpDeviceOrderNumberInArticle).IdArticle;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Two nulls are equal, and null against a non-null is false; otherwise the typed Equals
        /// decides.
        /// </summary>
        public static Boolean operator ==(OpDeviceOrderNumberInArticle left, OpDeviceOrderNumberInArticle right)
        {
            if ((object)left == null)
            {
                return ((object)right == null);
            }

            return left.Equals(right);
        }

        public static Boolean operator !=(OpDeviceOrderNumberInArticle left, OpDeviceOrderNumberInArticle right)
        {
            if ((object)left == null)
            {
                return ((object)right != null);
            }
            return !(left.Equals(right));
        }

        /// <summary>
        /// Equal objects share IdDeviceOrderNumber, so this stays consistent with Equals, but links
        /// of one order number to many articles all get the same hash.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return this.IdDeviceOrderNumber.GetHashCode();
        }

        #endregion
    }
}
