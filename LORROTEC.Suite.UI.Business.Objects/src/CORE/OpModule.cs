/*
 * Represents a system module row together with an optional description object and a list of
 * per-module data values. ConvertList copy-constructs one object per row. It can then load each
 * module's Descr with one provider call per module and fill each DataList from one filtered module
 * data query, which receives the caller's transaction flag, isolation level and timeout.
 * GetDescription prefers the description text and falls back to NAME; ToString, ComboBoxString and
 * CompareTo all build on it. Clone copies ids and data and can rebuild the copy through
 * ConvertList. The object also holds dynamic values keyed by its id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
#region USING DIRECTIVES

using System.Xml.Serialization;
using LORROTEC.Suite.Data.DB;
using System.Data;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;

#endregion

/// <summary>
/// Business Objects namespace
/// </summary>
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    #region CLASS OpModule

    /// <summary>
    /// User Defined Class
    /// </summary>
    /// 
    [Serializable]
    [DataContract]
    public class OpModule : DB_MODULE, IComparable, IOpDynamic, IReferenceType, IOpDescription, IOpChangeState
    {
        #region Enums
        /// <summary>
        /// Each member has an explicit value, so adding a member does not shift the others. Unknown
        /// is 0, the default value of an unassigned field of this enum.
        /// </summary>
        public enum Enum
        {
            Unknown = 0,
            CORE_Controller = 1,
            CORE_Scheduler = 2,
            CORE_Actions = 3,
            CORE_Alarms = 4,
            DAQ_Controller = 5,
            DAQ_Router = 6,
            DAQ_Transmission = 7,
            DW_Controller = 8,
            DW_Scheduler = 9,
            DW_Estimator = 10,
            DW_ETL = 11,
            Operator = 12,
            Basic = 13,
            WebLORROTEC = 14,
            DataService = 15,
            RDPConnection = 16,
            SDServicePostVerifier = 17,
            TMQ_ShippingTest = 18,
            SRTPostVerifier = 19,
            SIMA = 20,
            SITA = 21,
            DB_StoredProcedure = 22,
            LORROTECServiceCentre = 23,
            LORROTECMyServiceCentre = 24,
            LORROTECServiceTerminal = 25,
        }
        #endregion

        #region Identificators

        /// <summary>
        /// These wrappers are left out of XML serialization; they only read and write the inherited
        /// columns.
        /// </summary>
        [XmlIgnore]
        public int IdModule
        {
            get { return ID_MODULE; }
            set { ID_MODULE = value; }
        }
        [XmlIgnore]
        public String Name
        {
            get { return NAME; }
            set { NAME = value; }
        }
        [XmlIgnore]
        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }
        [DataMember]
        private OpDescr _Descr;
        public OpDescr Descr
        {
            get { return _Descr; }
            set
            {
                // Keeps ID_DESCR in step with the object, and assigning null clears it to null. If
                // GetDescr returns null during LoadNavigationProperties, the module's ID_DESCR is
                // cleared as well.
                _Descr = value;
                this.ID_DESCR = (value != null) ? value.ID_DESCR : (long?)null;
            }
        }
        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion // Identificators

        #region References
        [XmlIgnore]
        public string ComboBoxString
        {
            get
            {
                return ToString();
            }
        }
        #endregion // References

        #region Navigation properties

        /// <summary>
        /// Filled by LoadCustomData and replaced as a whole by Clone. Both constructors create it
        /// empty, so Add can be called without a null check.
        /// </summary>
        [DataMember]
        public OpDataList<OpModuleData> DataList { get; set; }

        #endregion // NavigationProperties

        #region Constructors

        public OpModule()
            : base()
        {
            DataList = new OpDataList<OpModuleData>();
            // Both construction paths create the dictionary, so DynamicValues is not null right
            // after construction.
            dynamicValues = new Dictionary<string, object>();
        }

        public OpModule(DB_MODULE clone)
            : base(clone)
        {
            DataList = new OpDataList<OpModuleData>();
            dynamicValues = new Dictionary<string, object>();
        }

        #endregion // Constructors

        #region ToString

        public override string ToString()
        {
            return GetDescription();
        }

        #endregion

        #region Convert DB Objects

        public static List<OpModule> ConvertList(DB_MODULE[] db_objects, IDataProvider dataProvider)
        {
            // Passes the same values as the optional defaults of the full overload. A two-argument
            // call binds to this overload, because C# prefers an overload that needs no default
            // arguments.
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }

        public static List<OpModule> ConvertList(DB_MODULE[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties = true, Boolean loadCustomData = true, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null array throws here, and an empty one gives an empty list.
            List<OpModule> ret = new List<OpModule>(db_objects.Length);

            db_objects.ToList().ForEach(delegate(DB_MODULE db_object)
            {
                ret.Add(new OpModule(db_object));
            });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        #endregion

        #region Load Navigation Properties

        public static void LoadNavigationProperties(ref List<OpModule> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Each module with an ID_DESCR costs one GetDescr call, so n described modules
                // make n provider calls. Modules without a description id keep Descr null.
                foreach (OpModule op_module in list)
                {
                    if (op_module.ID_DESCR != null)
                    {
                        op_module.Descr = dataProvider.GetDescr(op_module.ID_DESCR.Value);
                    }
                }
            }
        }

        #endregion

        #region Load Custom Data

        private static void LoadCustomData(ref List<OpModule> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // These ids form the module filter of the query below.
                List<int> list_ModuleIds = list.Select(l => l.IdModule).ToList();
                List<OpModuleData> list_ModuleData = new List<OpModuleData>();

                // Only data types listed in the provider's IModuleDataTypes are fetched. When that
                // list is null or empty no query runs, and every DataList stays empty.
                if (dataProvider.IModuleDataTypes != null && dataProvider.IModuleDataTypes.Count > 0)
                {
                    list_ModuleData = dataProvider.GetModuleDataFilter(selectModule: true, selectModuleNavigation: false, selectModuleData: null, selectModuleIds: list_ModuleIds.ToArray(), selectDataTypeIds: dataProvider.IModuleDataTypes.ToArray(), selectValidFrom_dt: null, selectValidTo_dt: null, selectState_dt: null, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
                    if (list_ModuleData != null && list_ModuleData.Count > 0)
                    {
                        // Indexes modules by id so that each data item can be attached. The input
                        // list must not hold two modules with the same IdModule, since
                        // ToDictionary throws on a duplicate key. Each returned item must also
                        // belong to a listed module, or the indexer below throws.
                        Dictionary<int, OpModule> lo_ModuleMap = list.ToDictionary(l => l.IdModule);
                        foreach (OpModuleData item in list_ModuleData)
                        {
                            lo_ModuleMap[item.IdModule].DataList.Add(item);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Copies the ids and a clone of DataList. With a provider, the copy is then rebuilt
        /// through ConvertList, which replaces it with a fresh object holding reloaded Descr; the
        /// cloned DataList is put back on it afterwards.
        /// </summary>
        public OpModule Clone(IDataProvider dataProvider)
        {
            OpModule ret = new OpModule();
            ret.IdModule = IdModule;
            ret.Name = Name;
            ret.IdDescr = IdDescr;
            ret.DataList = DataList.Clone(dataProvider);

            if (dataProvider != null)
            {
                var clonedDataList = ret.DataList;
                // OpModule is a DB_MODULE, so the copy itself serves as the source row. The
                // two-argument ConvertList also runs LoadCustomData, and the freshly queried items
                // it puts in the new DataList are dropped by the next line.
                ret = ConvertList(new DB_MODULE[] { ret }, dataProvider)[0];
                ret.DataList = clonedDataList;
            }

            return ret;
        }


        #region Comparable

        /// <summary>
        /// Sorts by description text, meaning the Descr text or else NAME, with the current
        /// culture. A module with no usable description and a null NAME gives 0, and objects of
        /// other types also give 0.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj is OpModule)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpModule).ToString());
                }
                else return 0;
            }
            return 0;
        }

        #endregion

        #region IOpDynamic

        [XmlIgnore]
        public object Key
        {
            // Dynamic values are keyed by the module id, boxed as an object.
            get { return IdModule; }
        }

        [XmlIgnore]
        [DataMember]
        private Dictionary<string, object> dynamicValues;
        /// <summary>
        /// The dictionary holding the dynamic properties.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, object> DynamicValues
        {
            get { return dynamicValues; }
            set { dynamicValues = value; }
        }

        [XmlIgnore]
        public object Owner
        {
            get { return this; }
        }
        #endregion

        #region IReferenceType

        public object GetReferenceKey()
        {
            return IdModule;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType()
        {
            return LORROTEC.Suite.Common.Enums.ReferenceType.OpModule;
        }

        #endregion

        #region IOpDescription

        /// <summary>
        /// For Descr text "Scheduler" and NAME "SCH", this returns "Scheduler". If Descr is null or
        /// its text is blank, it returns "SCH".
        /// </summary>
        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            if (Descr != null && !string.IsNullOrWhiteSpace(Descr.Description))
            {
                return Descr.Description;
            }
            else return NAME;
        }

        #endregion
    }

    #endregion // CLASS OpModule
}
