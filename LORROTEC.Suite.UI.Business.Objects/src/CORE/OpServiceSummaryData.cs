/*
 * Wraps one value row tied to a service list and a service package, typed by a data type and
 * placed by an index, and lets it take part in generic data lists through IOpData. ConvertList
 * builds the wrappers and by default resolves the list, package and data type of every row. It
 * does this with three batched provider calls, one per kind, each followed by a pass that attaches
 * the results. Clone copies the ids, index and value, and when given a provider it runs the copy
 * back through ConvertList so its references are loaded too. AssignReferences is the single-row
 * path and loads only the data type.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [DataContract]
    [Serializable]
    public class OpServiceSummaryData : DB_SERVICE_SUMMARY_DATA, IComparable, IEquatable<OpServiceSummaryData>, IOpData, IOpChangeState, IOpDataProvider
    {
        [DataMember]
        private OpServiceList _ServiceList;
        [DataMember]
        private OpServicePackage _ServicePackage;
        [DataMember]
        private OpDataType _DataType;


        public long IdServiceSummaryData { get => ID_SERVICE_SUMMARY_DATA; set => ID_SERVICE_SUMMARY_DATA = value; }
        public int IdServiceList { get => ID_SERVICE_LIST; set => ID_SERVICE_LIST = value; }
        public long IdServicePackage { get => ID_SERVICE_PACKAGE; set => ID_SERVICE_PACKAGE = value; }
        public double Cost { get => COST; set => COST = value; }
        public long IdDataType { get => ID_DATA_TYPE; set => ID_DATA_TYPE = value; }
        public int IndexNbr { get => INDEX_NBR; set => INDEX_NBR = value; }
        public Object Value { get => VALUE; set => VALUE = value; }

        //
        // IOpChangeState
        //
        [DataMember]
        public OpChangeState OpState { get; set; }
        public OpServiceList ServiceList
        {
            get
            {
                return _ServiceList;
            }
            set
            {
                _ServiceList = value;
                ID_SERVICE_LIST = value == null ? 0 : value.ID_SERVICE_LIST;
            }
        }
        public OpServicePackage ServicePackage
        {
            get
            {
                return _ServicePackage;
            }
            set
            {
                _ServicePackage = value;
                ID_SERVICE_PACKAGE = value == null ? 0 : value.ID_SERVICE_PACKAGE;
            }
        }
        /// <summary>
        /// Like the other reference setters, writing the data type rewrites ID_DATA_TYPE, and a
        /// null sets it to 0; the loaders below assign through these properties so ids and objects
        /// stay in step.
        /// </summary>
        public OpDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
                ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
            }
        }

        /// <summary>
        /// Starts null, and nothing in this class sets it.
        /// </summary>
        public object ReferencedObject { get; set; } = null;

        public OpServiceSummaryData() { }

        public OpServiceSummaryData(DB_SERVICE_SUMMARY_DATA clone) : base(clone) { }

        public override string ToString()
        {
            return "ServiceSummaryData [" + IdServiceSummaryData.ToString() + "]";
        }
        #region Load
        public static List<OpServiceSummaryData> ConvertList(DB_SERVICE_SUMMARY_DATA[] db_objects, IDataProvider dataProvider)
        {

            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// One wrapper per row in array order, navigation loading only when asked, then the
        /// LoadCustomData step, which does nothing. A null array throws at Length.
        /// </summary>
        public static List<OpServiceSummaryData> ConvertList(DB_SERVICE_SUMMARY_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false,
        IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpServiceSummaryData> ret = new List<OpServiceSummaryData>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpServiceSummaryData(db_object)); });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpServiceSummaryData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                #region ServiceList

                // Each of the three lookups sends the distinct ids of all rows, so twenty rows
                // over two lists, three packages and one type make three calls for two, three and
                // one ids. ToDictionary throws if a provider returns a duplicate id.
                var l_serviceList = dataProvider.GetServiceList(list.Select(l => l.ID_SERVICE_LIST).Distinct().ToArray<int>(),
                            false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_LIST);
                foreach (OpServiceSummaryData l in list)
                {
                    // Assigning through the setter replaces the row's id with that of the found
                    // object, so if the lookup yields null the list id is reset to 0.
                    l.ServiceList = l_serviceList.TryGetValue(l.ID_SERVICE_LIST);
                }
                #endregion

                #region ServicePackage

                var l_servicePackage = dataProvider.GetServicePackage(list.Select(l => l.ID_SERVICE_PACKAGE).Distinct().ToArray<long>(),
                            false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_PACKAGE);
                foreach (OpServiceSummaryData l in list)
                {
                    l.ServicePackage = l_servicePackage.TryGetValue(l.ID_SERVICE_PACKAGE);
                }
                #endregion

                #region DataType

                var l_dataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray<long>(),
                            false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
                foreach (OpServiceSummaryData l in list)
                {
                    l.DataType = l_dataType.TryGetValue(l.ID_DATA_TYPE);
                }
                #endregion

            }
        }

        private static void LoadCustomData(ref List<OpServiceSummaryData> list, IDataProvider dataProvider, bool autoTransaction = false,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {

        }
        #endregion


        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj is OpServiceSummaryData)
            {
                if (ToString() != null)
                {
                    var simpleObj = obj as OpServiceSummaryData;
                    return ToString().CompareTo(simpleObj.ToString());
                }
                return 0;
            }
            return 0;
        }
        #endregion

        #region IEquatable Members

        /// <summary>
        /// Identity is IdServiceSummaryData alone; a null other gives false, and list, package and
        /// value play no part.
        /// </summary>
        public bool Equals(OpServiceSummaryData other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                return this.IdServiceSummaryData.Equals(other.IdServiceSummaryData);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is OpServiceSummaryData)
            {
                return IdServiceSummaryData == ((OpServiceSummaryData)obj).IdServiceSummaryData;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(OpServiceSummaryData left, OpServiceSummaryData right)
        {
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpServiceSummaryData left, OpServiceSummaryData right)
        {
            if (ReferenceEquals(left, null))
            {
                return !ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return this.IdServiceSummaryData.GetHashCode();
        }
        #endregion

        #region IOpData Members

        /// <summary>
        /// IdData and IdServiceSummaryData share one field, so writing either one changes Equals
        /// and GetHashCode.
        /// </summary>
        public long IdData
        {
            get
            {
                return IdServiceSummaryData;
            }

            set
            {
                IdServiceSummaryData = value;
            }
        }

        /// <summary>
        /// Reading returns the stored index directly. Writing passes the old index, the requested
        /// index and this object to OpDataUtil.SetNewIndex and stores whatever it returns.
        /// </summary>
        public int Index
        {
            get
            {
                return INDEX_NBR;
            }

            set
            {
                INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this);
            }
        }

        /// <summary>
        /// The copy is written through the properties, so Index goes through OpDataUtil.SetNewIndex
        /// rather than being copied raw.
        /// </summary>
        public object Clone(IDataProvider dataProvider = null)
        {
            OpServiceSummaryData data = new OpServiceSummaryData();
            data.IdData = IdData;
            data.IdServiceList = IdServiceList;
            data.IdServicePackage = IdServicePackage;
            data.IdDataType = IdDataType;
            data.Index = Index;
            data.Value = Value;
            if (dataProvider != null)
            {
                // With a provider, the copy is passed to ConvertList with navigation loading on,
                // which builds a new wrapper from it. OpState is set after this step because the
                // new wrapper is built from the base row alone and would not carry it.
                data = ConvertList(new DB_SERVICE_SUMMARY_DATA[] { data }, dataProvider).First();
            }
            data.OpState = this.OpState;
            return data;
        }
        #endregion

        #region IOpDataProvider Members

        /// <summary>
        /// Loads only the data type, through a single-id provider call, and leaves the list and
        /// package untouched; calling it with a null dataProvider throws.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        #endregion


    }
}
