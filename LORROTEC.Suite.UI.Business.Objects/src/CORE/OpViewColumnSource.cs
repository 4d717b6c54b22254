/*
 * Wraps a view-column-source database row as a client business object. Its properties read and
 * write the inherited row fields, and Descr holds the resolved description object next to the raw
 * ID_DESCR key. ConvertList builds objects through the copy constructor and then, by default,
 * fills Descr for the whole list with one batched provider call. Equality and hashing use
 * IdViewColumnSource alone, while ordering compares the Name text that ToString returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;

using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContractAttribute()]
    public class OpViewColumnSource : DB_VIEW_COLUMN_SOURCE, IComparable, IEquatable<OpViewColumnSource>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// ID_VIEW_COLUMN_SOURCE
        /// </summary>
        public int IdViewColumnSource
        {
            get { return ID_VIEW_COLUMN_SOURCE; }
            set { ID_VIEW_COLUMN_SOURCE = value; }
        }

        /// <summary>
        /// NAME
        /// </summary>
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        /// <summary>
        /// ID_DESCR
        /// </summary>
        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
 
        }

        [DataMember]
        private OpDescr _Descr;

        /// <summary>
        /// OpDescr
        /// </summary>
        public OpDescr Descr
        {
            get { return _Descr; }
            // Setting the object also rewrites the key: a description whose ID_DESCR is 12 sets
            // ID_DESCR to 12, and null clears the key, so the object and the key stay in step.
            set
            {
                _Descr = value;
                ID_DESCR = value == null ? default(long?) : value.ID_DESCR;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        public OpViewColumnSource()
            : base()
        {
        }

        public OpViewColumnSource(DB_VIEW_COLUMN_SOURCE clone)
            : base(clone)
        {
        }

        #region Methods
        public override string ToString()
        {
            return NAME;
        }


        #region Converters and Loaders

        
        /// <summary>
        /// Converts an array of db objects to list of client business objects
        /// </summary>
        /// <param name="db_objects">DbObject array to be converted</param>
        /// <param name="dataProvider">dataProvider object</param>
        /// <returns></returns>
        public static List<OpViewColumnSource> ConvertList(DB_VIEW_COLUMN_SOURCE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Converts an array of db objects to list of client business objects
        /// </summary>
        /// <param name="db_objects">DbObject array to be converted</param>
        /// <param name="dataProvider">dataProvider object</param>
        /// <returns></returns>
        public static List<OpViewColumnSource> ConvertList(DB_VIEW_COLUMN_SOURCE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {


            // A null array throws here on Length. An empty array yields an empty list, and the
            // loaders below then do nothing because they require a non-empty list.
            List<OpViewColumnSource> ret = new List<OpViewColumnSource>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpViewColumnSource(db_object)); });

            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            if (loadCustomData) LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);


            return ret;
        }

        /// <summary>
        /// Loads the navigations for a list of objects
        /// </summary>
        /// <param name="list">List of objects for which to load the navigations</param>
        /// <param name="dataProvider">dataProvider object</param>

        public static void LoadNavigationProperties(ref List<OpViewColumnSource> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {

                // Collects the distinct non-null description IDs, so rows sharing ID 5 cause one
                // request for 5, and fetches them all in a single GetDescr call in the user's
                // language. ToDictionary throws ArgumentException if the provider returns two
                // descriptions with the same ID.
                Dictionary<long, OpDescr> dicDescr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR != null).Select(l => (long)l.ID_DESCR).Distinct().ToArray(), false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);
                

                foreach (OpViewColumnSource l in list)
                {
                    // Rows with a null key keep whatever Descr they had. For the others, the
                    // lookup result goes through the Descr setter, which also rewrites ID_DESCR
                    // from it.
                    if (l.ID_DESCR != null) l.Descr = dicDescr.TryGetValue((long)l.ID_DESCR);
                }


            }
        }

        /// <summary>
        /// Loads the custom fields for a list of objects
        /// </summary>
        /// <param name="list">List of objects for which to load the custom data</param>
        /// <param name="dataProvider">dataProvider object</param>
        private static void LoadCustomData(ref List<OpViewColumnSource> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }


        #endregion
        /// <summary>
        /// Copies an OpViewColumnSource object into the current one
        /// </summary>
        /// <param name="toCopy">Object to be copied</param>
        public void Copy(OpViewColumnSource toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null) return;

            IdViewColumnSource = toCopy.IdViewColumnSource;
            Name = toCopy.Name;
            IdDescr = toCopy.IdDescr;
            // IdDescr was set directly above, so a loaded description with a different ID is
            // dropped rather than left pointing at the wrong text. For example, a description with
            // ID 5 is dropped when the copied key is 7 or null.
            if (_Descr != null && _Descr.ID_DESCR != IdDescr)
                _Descr = null;
            OpState = toCopy.OpState;

        }

        #region ICompareable, IEquatable

        public int CompareTo(object obj)
        {
            if (obj is OpViewColumnSource)
            {
                // Orders by Name with the culture-aware string comparison. A null Name on this
                // side gives 0 against everything, while a null Name on the other side gives 1,
                // because any string sorts after null.
                if (this.ToString() != null) return this.ToString().CompareTo((obj as OpViewColumnSource).ToString());
                return 0;
            }
            return 0;
        }

        public bool Equals(OpViewColumnSource other)
        {
            // other == null goes through the overloaded operator. For a non-null other, that
            // operator calls back into this method once with null and gets false, so only a real
            // null returns false here.
            if (other == null) return false;
            return (this.IdViewColumnSource.Equals(other.IdViewColumnSource));
        }
        public override bool Equals(System.Object obj)
        {

            if (obj is OpViewColumnSource)
            {
                return IdViewColumnSource == ((OpViewColumnSource)obj).IdViewColumnSource;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(OpViewColumnSource left, OpViewColumnSource right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return (Object.ReferenceEquals(right, null));
            }
            return left.Equals(right);
        }

        public static bool operator !=(OpViewColumnSource left, OpViewColumnSource right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return !(Object.ReferenceEquals(right, null));
            }
            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same ID that Equals compares. Changing IdViewColumnSource while the object is
        /// a hash set entry or a dictionary key leaves it filed under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdViewColumnSource.GetHashCode();
        }

        #endregion

        #endregion
    }
}
