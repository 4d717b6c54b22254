using System;
using System.Collections.Generic;
using LORROTEC.Suite.Data.DB;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// This class represents DB_DIAGNOSTIC_ACTION - extended with OP specific functions and fields.
    /// </summary>
    [DataContract]
    [Serializable]
    public class OpDiagnosticAction : DB_DIAGNOSTIC_ACTION, IComparable, IEquatable<OpDiagnosticAction>, IOpChangeState
    {
        #region Back fields
        [DataMember]
        private OpDeviceOrderNumber _DeviceOrderNumber;
        [DataMember]
        private OpDistributor _Distributor;
        [DataMember]
        private OpDescr _Descr;
        #endregion
        
        #region Properties       
        /// <summary>
        /// 
        /// </summary>
        public int IdDiagnosticAction
        {
            get { return ID_DIAGNOSTIC_ACTION; }
            set { ID_DIAGNOSTIC_ACTION = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public int? IdDeviceOrderNumber
        {
            get { return ID_DEVICE_ORDER_NUMBER; }
            set { ID_DEVICE_ORDER_NUMBER = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public int? IdDistributor
        {
            get { return ID_DISTRIBUTOR; }
            set { ID_DISTRIBUTOR = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public DateTime StartDate
        {
            get { return START_DATE; }
            set { START_DATE = value; }
        }

        /// <summary>
		/// 
		/// </summary>
        public DateTime? EndDate
        {
            get { return END_DATE; }
            set { END_DATE = value; }
        }

        /// <summary>
        /// Gets or sets navigation property 'DeviceOrderNumber'.
        /// </summary>
        public OpDeviceOrderNumber DeviceOrderNumber
        {
            get { return this._DeviceOrderNumber; }
            set
            {
                this._DeviceOrderNumber = value;
                // Clearing the reference also clears its id, so the two stay in step.
                this.ID_DEVICE_ORDER_NUMBER = (value == null) ? (int?)null : value.ID_DEVICE_ORDER_NUMBER;
            }
        }

        /// <summary>
        /// Gets or sets navigation property 'Distributor'.
        /// </summary>
        public OpDistributor Distributor
        {
            get { return this._Distributor; }
            set 
            {
                this._Distributor = value;
                this.ID_DISTRIBUTOR = (value == null) ? (int?)null : value.ID_DISTRIBUTOR;
            }
        }

        /// <summary>
        /// Gets or sets navigation property 'Descr'.
        /// </summary>
        public OpDescr Descr
        {
            get { return this._Descr; }
            set 
            {
                this._Descr = value;
                this.ID_DESCR = (value == null) ? (long?)null : value.ID_DESCR;
            }
        }

        /// <summary>
        /// Gets or sets property '(op)DataList'.
        /// </summary>
        [DataMember]
        public OpDataList<OpDiagnosticActionData> DataList { get; set; }

        /// <summary>
        /// Gets or sets the all languages description.
        /// </summary>
        /// <value>The all languages description.</value>
        [DataMember]
        public List<OpDescr> AllLanguagesDescription { get; set; }

        public bool InvisibleInServiceReport
        {
            // 26504 is the data type id this flag is stored under in DataList; it reads as false
            // when the entry is missing.
            get { return this.DataList.TryGetValue<bool>(26504L); }
            // The flag is written into DataList, so it is saved with the diagnostic action's data
            // rows and not in a column of its own.
            set { this.DataList.SetValue(26504L, value); }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool ResultEditableAfterService
        {
            get { return this.DataList.TryGetValue<bool>(26505L); }
            set { this.DataList.SetValue(26505L, value); }
        }
        #endregion

        #region IOpChangeState  implementation
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        #region Constructors
        public OpDiagnosticAction()
        {
            // DataList is created in both constructors so that the flag properties never see a
            // null list.
            this.DataList = new OpDataList<OpDiagnosticActionData>();
        }

        /// <summary>
        /// Constructor creates new instance of this class and clones its field by passed DB object.
        /// </summary>
        /// <param name="clone"></param>
        public OpDiagnosticAction(DB_DIAGNOSTIC_ACTION clone) : base(clone)
        {
            this.DataList = new OpDataList<OpDiagnosticActionData>();
        }
        #endregion

        #region Public override methods
        /// <summary>
        /// Returns UI string for given type and instance fo database object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The description in the user's language is shown when loaded; otherwise the stored
            // NAME, which may be null.
            return this.Descr == null ? NAME : this.Descr.ToString();
        }
        #endregion

        #region IComparable methods
        public int CompareTo(object obj)
        {
            if (obj is OpDiagnosticAction)
            {                
                // Ordering uses the display text, so actions sort by description or name, not by
                // id.
                return ToString() == null ? 0 : ToString().CompareTo((obj as OpDiagnosticAction).ToString());
            }
            else
                return 0;
        }
        #endregion

        #region IEquatable<OpDiagnosticAction> Members
        public bool Equals(OpDiagnosticAction other)
        {
            if (other == null)
                return false;
            else
                return this.IdDiagnosticAction.Equals(other.IdDiagnosticAction);
        }
        #endregion

        #region IEquitable methods
        /// <summary>
        /// Both Equals overloads compare only the id, so they agree with GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpDiagnosticAction)
                return this.IdDiagnosticAction == ((OpDiagnosticAction)obj).IdDiagnosticAction;
            else return base.Equals(obj);            
        }

        public static bool operator == (OpDiagnosticAction left, OpDiagnosticAction right)
        {
            if (((object)left) == null) return ((object)right) == null;
            return left.Equals(right);
        }

        public static bool operator != (OpDiagnosticAction left, OpDiagnosticAction right)
        {
            if (((object)left) == null) return ((object)right) != null;
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return this.IdDiagnosticAction.GetHashCode();
        }
        #endregion

        #region Public static methods
        /// <summary>
        /// Converts list of DB objects to list of BO objects with extended Op specific functions and fileds.
        /// This method fills the navigating properties.
        /// </summary>
        /// <param name="db_objects">DB objects.</param>
        /// <param name="dataProvider">IDataProvider implementation.</param>
        /// <returns>List of BO objects.</returns>
        public static List<OpDiagnosticAction> ConvertList(DB_DIAGNOSTIC_ACTION[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Converts list of DB objects to list of BO objects with extended Op specific functions and fileds.
        /// This method allows to fill of navigating properties by passing <b>true</b> to following arguments: <b>fillCollections</b> and <b>fillNavigationPropertiess</b>.
        /// By passing <b>true</b> to argument <b>autoTransaction</b> this method creates new database transaction, finish, and dispose it automatically.
        /// By passing different constant to argument <b>transactionLevel</b> this method creates new database transaction with different isolation level.
        /// Default isolation level is <b>ReadUncommitted</b>. If argument <b>commandTimeout</b> is not set to 0, then it will create new instance of SqlCommand
        /// with given timeout.
        /// </summary>
        /// <param name="db_objects">DB objects.</param>
        /// <param name="dataProvider">IDataProvider implementation.</param>
        /// <param name="loadNavigationProperties">If true then navigating properties should be filled.</param>
        /// <param name="autoTransaction">If true then methods creates and destroys transaction.</param>
        /// <param name="transactionLevel">Transaction isolation level.</param>
        /// <param name="commandTimeout"></param>
        /// <returns>List of BO objects.</returns>
        public static List<OpDiagnosticAction> ConvertList(DB_DIAGNOSTIC_ACTION [] db_objects, IDataProvider dataProvider, 
                                                           bool loadNavigationProperties, bool autoTransaction = false, 
                                                           IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpDiagnosticAction> ret = new List<OpDiagnosticAction>(db_objects.Length);

            // Convert DB objects to Op objects  
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpDiagnosticAction(db_object)); });

            // Load navigation properties
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            // Laod custom data
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dataProvider"></param>
        /// <param name="autoTransaction"></param>
        /// <param name="transactionLevel"></param>
        /// <param name="commandTimeout"></param>
        public static void LoadNavigationProperties(ref List<OpDiagnosticAction > list, IDataProvider dataProvider,
                                                            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)

        {
            if (list != null && list.Count > 0)
            {
                // Collect all distinct IDs
                int[] idDeviceOrderNumber = list.Where(l => l.ID_DEVICE_ORDER_NUMBER.HasValue).Select(l => l.ID_DEVICE_ORDER_NUMBER.Value).Distinct().ToArray();
                int[] idDistributor = list.Where(l => l.ID_DISTRIBUTOR.HasValue).Select(l => l.ID_DISTRIBUTOR.Value).Distinct().ToArray();
                long[] idDescr = list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray();
                
                // Get all distinct navigation properties
                Dictionary<int, OpDeviceOrderNumber> dictDeviceOrderNumber = dataProvider.GetDeviceOrderNumber(idDeviceOrderNumber, false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DEVICE_ORDER_NUMBER);
                Dictionary<int, OpDistributor> dictDistributor = dataProvider.GetDistributor(idDistributor, false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR);
                // Descriptions are loaded only in the provider's current user language.
                Dictionary<long, OpDescr> dictDescr = dataProvider.GetDescr(idDescr, false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);

                // Set navigation properties                
                foreach (OpDiagnosticAction entity in list)
                {
                    // Each reference is assigned only when its id is present, so a null id keeps
                    // the navigation property null instead of overwriting it.
                    if (entity.ID_DEVICE_ORDER_NUMBER.HasValue) entity.DeviceOrderNumber = dictDeviceOrderNumber.TryGetValue(entity.ID_DEVICE_ORDER_NUMBER.Value);
                    if (entity.ID_DISTRIBUTOR.HasValue) entity.Distributor = dictDistributor.TryGetValue(entity.ID_DISTRIBUTOR.Value);
                    if (entity.ID_DESCR.HasValue) entity.Descr = dictDescr.TryGetValue(entity.ID_DESCR.Value);
                }
            }
        }
        #endregion
        
        #region Private static methods
        /// <summary>
        /// 
        /// </summary>
	    /// <param name="list"></param>
	    /// <param name="dataProvider"></param>
	    private static void LoadCustomData(ref List<OpDiagnosticAction> list, IDataProvider dataProvider, 
                                                                            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
	    {
            // Extra data is loaded only when the provider lists the diagnostic action data types
            // to fetch; with an empty list of types, nothing is loaded.
            if (list != null && list.Count > 0 && dataProvider.IDiagnosticActionDataTypes != null)
            {
                List<int> IdDepotDetailList = list.Select(data => data.IdDiagnosticAction).ToList();

                if (dataProvider.IDiagnosticActionDataTypes.Count > 0)
                {
                    // Get type metas for IDs
                    dataProvider.GetDiagnosticActionDataFilter(true, false, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);

                    // Force ODAC to fill internal data table with metadata informations
                    dataProvider.GetDiagnosticActionData(new long[] { 1 }, false, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();

                    // Get list of data
                    List<OpDiagnosticActionData> data = dataProvider.GetDiagnosticActionDataFilter(true, false, null, IdDepotDetailList.ToArray(), dataProvider.IDiagnosticActionDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
                    if (data != null && data.Count > 0)
                    {
                        // Assign data values to diagnostic actions
                        Dictionary<int, OpDiagnosticAction> dict = list.ToDictionary(l => l.IdDiagnosticAction);
                        foreach (OpDiagnosticActionData item in data)
                            dict[item.IdDiagnosticAction].DataList.Add(item);
                    }
                }
            }
	    }
        #endregion

        #region OpDiagnosticAction Copy
        /// <summary>
        /// Copies values from OpDiagnosticAction object to new object
        /// </summary>
        /// <returns>OpDiagnosticAction objedct</returns>
        public OpDiagnosticAction Copy()
        {
            // Navigation objects are shared with the source, not cloned. DataList starts empty and
            // OpState and AllLanguagesDescription are not copied. Ids are set after the navigation
            // properties, so null references do not clear them.
            return new OpDiagnosticAction
            {
                IdDiagnosticAction = this.IdDiagnosticAction,
                Name = this.Name,
                DeviceOrderNumber = this.DeviceOrderNumber,
                IdDeviceOrderNumber = this.IdDeviceOrderNumber,
                StartDate = this.StartDate,
                EndDate = this.EndDate,
                Distributor = this.Distributor,
                Descr = this.Descr,
                IdDistributor = this.IdDistributor,
                IdDescr = this.IdDescr
            };
        }
        #endregion
    }
}
