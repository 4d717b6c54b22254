/*
 * Wraps a view-data row, an indexed typed value attached to a view, as a client business object
 * that also acts as an IOpData item. ID_VIEW and ID_DATA_TYPE are the keys, and View and DataType
 * hold the resolved objects. Setting either object overwrites its key, with 0 for null.
 * ConvertList wraps rows as Loaded objects and batch-resolves both navigations. Clone builds a New
 * item and, when given a provider, runs it back through ConvertList so its references get loaded.
 * Identity is IdViewData, and the change state starts as New or Loaded depending on the
 * constructor.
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
    public class OpViewData : DB_VIEW_DATA, IComparable, IEquatable<OpViewData>, IOpData, IOpChangeState, IOpDataProvider
    {
        #region Properties

        /// <summary>
        /// ID_VIEW_DATA
        /// </summary>
        public long IdViewData
        {
            get { return ID_VIEW_DATA; }
            set { ID_VIEW_DATA = value; }
        }

        /// <summary>
        /// ID_VIEW
        /// </summary>
        public int IdView
        {
            get { return ID_VIEW; }
            set { ID_VIEW = value; }
        }

        /// <summary>
        /// ID_DATA_TYPE
        /// </summary>
        public long IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
 
        }

        /// <summary>
        /// INDEX_NBR
        /// </summary>
        public int IndexNbr
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = value; }
        }

        /// <summary>
        /// VALUE
        /// </summary>
        public object Value
        {
            get { return VALUE; }
            set { VALUE = value; }
        }

        [DataMember]
        private OpView _View;

        /// <summary>
        /// OpView
        /// </summary>
        public OpView View
        {
            get { return _View; }
            set
            {
                _View = value;
                // A null view resets ID_VIEW to 0 rather than leaving the old key, so the key
                // always reflects the last assigned object.
                ID_VIEW = value == null ? 0 : value.ID_VIEW;
            }
        }

        [DataMember]
        private OpDataType _DataType;

        /// <summary>
        /// OpDataType
        /// </summary>
        public OpDataType DataType
        {
            get { return _DataType; }
            set
            {
                _DataType = value;
                ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
            }
        }

        #endregion

        public OpViewData()
            : base()
        {
            // A parameterless construction is treated as a record not yet stored.
            OpState = OpChangeState.New;
        }

        public OpViewData(DB_VIEW_DATA clone)
            : base(clone)
        {
            // Objects built from a database row start as Loaded. ConvertList relies on this, so
            // every converted item begins Loaded.
            OpState = OpChangeState.Loaded;
        }

        #region Methods
        public override string ToString()
        {
            // The ID is embedded in plain text, and CompareTo sorts on this string, not on the
            // number.
            return "ViewData [" + IdViewData + "]";
        }


        #region Converters and Loaders

        
        /// <summary>
        /// Converts an array of db objects to list of client business objects
        /// </summary>
        /// <param name="db_objects">DbObject array to be converted</param>
        /// <param name="dataProvider">dataProvider object</param>
        /// <returns></returns>
        public static List<OpViewData> ConvertList(DB_VIEW_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Converts an array of db objects to list of client business objects
        /// </summary>
        /// <param name="db_objects">DbObject array to be converted</param>
        /// <param name="dataProvider">dataProvider object</param>
        /// <returns></returns>
        public static List<OpViewData> ConvertList(DB_VIEW_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {


            List<OpViewData> ret = new List<OpViewData>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpViewData(db_object)); });

            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            if (loadCustomData) LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);


            return ret;
        }

        /// <summary>
        /// Loads the navigations for a list of objects
        /// </summary>
        /// <param name="list">List of objects for which to load the navigations</param>
        /// <param name="dataProvider">dataProvider object</param>

        public static void LoadNavigationProperties(ref List<OpViewData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {

                // One GetView call for all distinct view IDs. ID_VIEW is not nullable, so a row
                // with 0 also asks for view 0.
                Dictionary<int, OpView> dicView = dataProvider.GetView(list.Select(l => l.ID_VIEW).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_VIEW);
                // Data types are fetched in one batch keyed by ID_DATA_TYPE, with a duplicate key
                // in the provider's result making ToDictionary throw.
                Dictionary<long, OpDataType> dicDataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
                

                foreach (OpViewData l in list)
                {
                    // Both assignments go through the setters, which rewrite ID_VIEW and
                    // ID_DATA_TYPE from the found objects, or to 0 if a lookup gives null.
                    l.View = dicView.TryGetValue(l.ID_VIEW);
                    l.DataType = dicDataType.TryGetValue(l.ID_DATA_TYPE);
                }


            }
        }

        /// <summary>
        /// Loads the custom fields for a list of objects
        /// </summary>
        /// <param name="list">List of objects for which to load the custom data</param>
        /// <param name="dataProvider">dataProvider object</param>
        private static void LoadCustomData(ref List<OpViewData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }


        #endregion
        /// <summary>
        /// Copies an OpViewData object into the current one
        /// </summary>
        /// <param name="toCopy">Object to be copied</param>
        public void Copy(OpViewData toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null) return;

            if (includeNavigationProperties && toCopy.DataType != null)
            {
                // The DataType setter runs before the new object is filled, so ID_DATA_TYPE
                // briefly takes the empty object's key. The IdDataType assignment below restores
                // it from toCopy, so this order must be kept.
                DataType = new OpDataType();
                DataType.Copy(toCopy.DataType, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
            }

            IdViewData = toCopy.IdViewData;
            IdView = toCopy.IdView;
            IdDataType = toCopy.IdDataType;
            IndexNbr = toCopy.IndexNbr;
            Value = toCopy.Value;
            OpState = toCopy.OpState;

        }

        #region ICompareable, IEquatable

        public int CompareTo(object obj)
        {
            if (obj is OpViewData)
            {
                // String ordering of "ViewData [n]" puts "ViewData [10]" before "ViewData [9]",
                // because the character '1' sorts before '9'.
                if (this.ToString() != null) return this.ToString().CompareTo((obj as OpViewData).ToString());
                return 0;
            }
            return 0;
        }

        public bool Equals(OpViewData other)
        {
            if (other == null) return false;
            return (this.IdViewData.Equals(other.IdViewData));
        }
        public override bool Equals(System.Object obj)
        {

            if (obj is OpViewData)
            {
                return IdViewData == ((OpViewData)obj).IdViewData;
            }

            return base.Equals(obj);
        }

        public static bool operator ==(OpViewData left, OpViewData right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return (Object.ReferenceEquals(right, null));
            }
            return left.Equals(right);
        }

        public static bool operator !=(OpViewData left, OpViewData right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return !(Object.ReferenceEquals(right, null));
            }
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return this.IdViewData.GetHashCode();
        }

        #endregion

        #endregion

        #region IOpData

        public OpChangeState OpState { get; set; }

        public long IdData
        {
            get
            {
                // IdData is the IOpData name for the same field as IdViewData, so writing either
                // changes both.
                return IdViewData;
            }

            set
            {
                IdViewData = value;
            }
        }

        public int Index
        {
            get
            {
                return INDEX_NBR;
            }

            set
            {
                // Unlike IndexNbr, which writes INDEX_NBR directly, this setter passes the current
                // index, the requested one and this instance to OpDataUtil.SetNewIndex and stores
                // whatever it returns.
                INDEX_NBR = OpDataUtil.SetNewIndex<OpViewData>(INDEX_NBR, value, this);
            }
        }

        public object ReferencedObject { get; set; }

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Resolves only DataType, through a single-ID provider lookup, and its setter rewrites
            // ID_DATA_TYPE from the result. View is left as it was.
            DataType = dataProvider.GetDataType(ID_DATA_TYPE);
        }
        public object Clone(IDataProvider dataProvider)
        {
            var item = new OpViewData();

            item.IdData = this.IdData;
            item.IdDataType = this.IdDataType;
            // Goes through the Index setter, so OpDataUtil.SetNewIndex also runs for the new item.
            item.Index = this.Index;
            item.Value = this.Value;
            item.IdView = this.IdView;
            
            if (dataProvider != null)
            {
                // The item is an OpViewData and so a DB_VIEW_DATA, which lets ConvertList wrap it
                // in a fresh object with View and DataType loaded. That fresh object replaces the
                // local item and starts as Loaded.
                item = OpViewData.ConvertList(new DB_VIEW_DATA[] { item }, dataProvider)[0];
            }

            // Set last so the clone reports the source's change state, overriding both New from
            // the parameterless constructor and Loaded from ConvertList.
            item.OpState = this.OpState;

            return item;
        }
        #endregion
    }
}
