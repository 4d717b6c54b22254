/*
 * Wraps a view-column-type row as a client business object, exposing the inherited row fields as
 * properties and keeping a resolved description object next to its nullable ID_DESCR key.
 * ConvertList wraps each row, then by default resolves every description with one provider call;
 * the custom-data step it also invokes has an empty body. Copy takes the keys and change state
 * from another instance. Identity, for equality, hashing and the == and != operators, is
 * IdViewColumnType alone, and sorting goes by Name.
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
    public class OpViewColumnType : DB_VIEW_COLUMN_TYPE, IComparable, IEquatable<OpViewColumnType>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// ID_VIEW_COLUMN_TYPE
        /// </summary>
        public int IdViewColumnType
        {
            get { return ID_VIEW_COLUMN_TYPE; }
            set { ID_VIEW_COLUMN_TYPE = value; }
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

        /// <summary>
        /// Cached description object, serialized as a data member. Its key lives in the inherited
        /// ID_DESCR, and the Descr setter and Copy keep the two consistent.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;

        /// <summary>
        /// OpDescr
        /// </summary>
        public OpDescr Descr
        {
            get { return _Descr; }
            set
            {
                _Descr = value;
                ID_DESCR = value == null ? default(long?) : value.ID_DESCR;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        public OpViewColumnType()
            : base()
        {
        }

        public OpViewColumnType(DB_VIEW_COLUMN_TYPE clone)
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
        public static List<OpViewColumnType> ConvertList(DB_VIEW_COLUMN_TYPE[] db_objects, IDataProvider dataProvider)
        {
            // The two true flags bind to the full overload, so navigation loading runs with no
            // automatic transaction, ReadUncommitted isolation and a zero command timeout.
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Converts an array of db objects to list of client business objects
        /// </summary>
        /// <param name="db_objects">DbObject array to be converted</param>
        /// <param name="dataProvider">dataProvider object</param>
        /// <returns></returns>
        public static List<OpViewColumnType> ConvertList(DB_VIEW_COLUMN_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {


            List<OpViewColumnType> ret = new List<OpViewColumnType>(db_objects.Length);
            // Each row becomes a new OpViewColumnType through the copy constructor, keeping the
            // array's order in the returned list.
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpViewColumnType(db_object)); });

            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            if (loadCustomData) LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);


            return ret;
        }

        /// <summary>
        /// Loads the navigations for a list of objects
        /// </summary>
        /// <param name="list">List of objects for which to load the navigations</param>
        /// <param name="dataProvider">dataProvider object</param>

        public static void LoadNavigationProperties(ref List<OpViewColumnType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {

                // Only non-null IDs are requested, each once: rows with IDs 3, 3, null and 8 ask
                // the provider for 3 and 8. The result is keyed by ID_DESCR, and a duplicate ID in
                // that result makes ToDictionary throw.
                Dictionary<long, OpDescr> dicDescr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR != null).Select(l => (long)l.ID_DESCR).Distinct().ToArray(), false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);
                

                foreach (OpViewColumnType l in list)
                {
                    // The assignment goes through the Descr setter, so ID_DESCR is rewritten from
                    // whatever object the lookup returns, or cleared if that is null.
                    if (l.ID_DESCR != null) l.Descr = dicDescr.TryGetValue((long)l.ID_DESCR);
                }


            }
        }

        /// <summary>
        /// Loads the custom fields for a list of objects
        /// </summary>
        /// <param name="list">List of objects for which to load the custom data</param>
        /// <param name="dataProvider">dataProvider object</param>
        private static void LoadCustomData(ref List<OpViewColumnType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }


        #endregion
        /// <summary>
        /// Copies an OpViewColumnType object into the current one
        /// </summary>
        /// <param name="toCopy">Object to be copied</param>
        public void Copy(OpViewColumnType toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null) return;

            IdViewColumnType = toCopy.IdViewColumnType;
            Name = toCopy.Name;
            IdDescr = toCopy.IdDescr;
            // Keeps the cached description only while its ID still equals the key just copied, so
            // Descr never describes a different ID than IdDescr.
            if (_Descr != null && _Descr.ID_DESCR != IdDescr)
                _Descr = null;
            OpState = toCopy.OpState;

        }

        #region ICompareable, IEquatable

        public int CompareTo(object obj)
        {
            if (obj is OpViewColumnType)
            {
                // Culture-aware comparison of the Name values, so "Alpha" sorts before "beta". Any
                // non-OpViewColumnType argument, and a null Name on this side, both yield 0.
                if (this.ToString() != null) return this.ToString().CompareTo((obj as OpViewColumnType).ToString());
                return 0;
            }
            return 0;
        }

        public bool Equals(OpViewColumnType other)
        {
            if (other == null) return false;
            return (this.IdViewColumnType.Equals(other.IdViewColumnType));
        }
        public override bool Equals(System.Object obj)
        {

            if (obj is OpViewColumnType)
            {
                return IdViewColumnType == ((OpViewColumnType)obj).IdViewColumnType;
            }

            // Objects of another type are handed to the base row class's Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpViewColumnType left, OpViewColumnType right)
        {
            // Two null references compare equal. A null left with a non-null right is unequal, and
            // a non-null left defers to the ID-based Equals.
            if (Object.ReferenceEquals(left, null))
            {
                return (Object.ReferenceEquals(right, null));
            }
            return left.Equals(right);
        }

        public static bool operator !=(OpViewColumnType left, OpViewColumnType right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return !(Object.ReferenceEquals(right, null));
            }
            return !left.Equals(right);
        }

        /// <summary>
        /// Consistent with Equals: both look only at IdViewColumnType, so two instances with ID 4
        /// and different names hash and compare the same.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdViewColumnType.GetHashCode();
        }

        #endregion

        #endregion
    }
}
