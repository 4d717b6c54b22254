/*
 * Wraps a service summary row that links a service list to a service package with an amount and a
 * unit cost. ConvertList builds the wrappers and optionally attaches packages in one batched
 * provider call. It then always runs LoadCustomData, which reads the service list of the first row
 * and writes a per-list cost total as text into each row. The summary text is set only by that
 * step, so rows built by hand keep it null. Equality, hashing and ordering all go by the service
 * list id, so rows of one list with different packages count as equal.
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
    public class OpServiceSummary : DB_SERVICE_SUMMARY, IComparable, IEquatable<OpServiceSummary>, IOpChangeState
    {
        [DataMember]
        private OpServiceList _ServiceList;
        [DataMember]
        private OpServicePackage _ServicePackage;


        public int IdServiceList { get => ID_SERVICE_LIST; set => ID_SERVICE_LIST = value; }
        public long IdServicePackage { get => ID_SERVICE_PACKAGE; set => ID_SERVICE_PACKAGE = value; }
        public int Amount { get => AMOUNT; set => AMOUNT = value; }
        public double Cost { get => COST; set => COST = value; }
        /// <summary>
        /// Writing the list also rewrites ID_SERVICE_LIST, and a null list sets it to 0. The
        /// package setter below works the same way.
        /// </summary>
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

        //
        // IOpChangeState
        //
        [DataMember]
        public OpChangeState OpState { get; set; }
        /// <summary>
        /// Only LoadCustomData sets this text, since the setter is private.
        /// </summary>
        public string ServiceListSummary { get; private set; }

        [DataMember]
        public OpDataList<OpServiceSummaryData> DataList { get; set; }

        /// <summary>
        /// DataList starts empty in both constructors so callers can add entries without a null
        /// check; none of the loaders here fill it.
        /// </summary>
        public OpServiceSummary()
        {
            DataList = new OpDataList<OpServiceSummaryData>();
        }

        public OpServiceSummary(DB_SERVICE_SUMMARY clone) : base(clone)
        {
            DataList = new OpDataList<OpServiceSummaryData>();
        }

        public override string ToString()
        {
            return "ServiceSummary [" + IdServiceList.ToString() + "]";
        }
        #region Load
        public static List<OpServiceSummary> ConvertList(DB_SERVICE_SUMMARY[] db_objects, IDataProvider dataProvider)
        {

            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Keeps the array order, one wrapper per row; a null array throws at Length.
        /// LoadCustomData runs even when navigation loading is off, so the summary text is always
        /// built.
        /// </summary>
        public static List<OpServiceSummary> ConvertList(DB_SERVICE_SUMMARY[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false,
        IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpServiceSummary> ret = new List<OpServiceSummary>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpServiceSummary(db_object)); });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpServiceSummary> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                #region ServicePackage

                // Every row is queried because the package id is not nullable, so rows with id 0
                // are sent too. Distinct makes one request per package id, and ToDictionary throws
                // if the provider returns two packages with the same id.
                var l_servicePackage = dataProvider.GetServicePackage(list.Select(l => l.ID_SERVICE_PACKAGE).Distinct().ToArray<long>(),
                            false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_PACKAGE);
                foreach (OpServiceSummary l in list)
                {
                    // The setter rewrites ID_SERVICE_PACKAGE from the fetched package, so a row
                    // whose package lookup gives null ends with id 0.
                    l.ServicePackage = l_servicePackage.TryGetValue(l.ID_SERVICE_PACKAGE);
                }
                #endregion
            }
        }

        /// <summary>
        /// Reads only the first row's service list and assigns it, with its name, to the rows of
        /// that list; each row's total is that of its own list. A null list throws in the foreach,
        /// since only the fetch step checks for null.
        /// </summary>
        private static void LoadCustomData(ref List<OpServiceSummary> list, IDataProvider dataProvider, bool autoTransaction = false,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // serviceListId starts at 0, so a first row whose IdServiceList is also 0 skips the
            // summing and uses a sum of 0.
            int serviceListId = 0;
            double sum = 0;
            OpServiceList serviceList = null;
            if (list != null && list.Count > 0)
            {
                serviceList = dataProvider.GetServiceList(new int[] { list[0].IdServiceList }, false, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();
            }

            foreach (OpServiceSummary serviceSumary in list)
            {
                // Recomputes the total only when the list id changes from the previous row. The
                // inner loop adds up the rows with this id. Example: rows (Cost 10, Amount 2) and
                // (Cost 5, Amount 3) of one list give 35, and the text reads "name - 35 PLN".
                if (serviceListId != serviceSumary.IdServiceList)
                {
                    // Rows need not be sorted: the inner query scans the whole list, so
                    // interleaved ids A, B, A compute A's total twice and get the same value both
                    // times.
                    serviceListId = serviceSumary.IdServiceList;
                    sum = 0;
                    foreach (OpServiceSummary ss in list.Where(s => s.IdServiceList == serviceListId)) { sum += ss.Cost * ss.Amount; }
                }
                // Without the row's service list the name prefix is dropped and the text becomes
                // just "35 PLN". The total is formatted with the current culture.
                serviceSumary.ServiceListSummary = (serviceList == null || serviceList.ID_SERVICE_LIST != serviceSumary.IdServiceList ? "" : serviceList.ServiceName + " - ") + sum + " PLN";
                // This runs after the summary text is built, and it sets the list only on rows whose
                // IdServiceList matches the fetched list, so IdServiceList keeps its value.
                if (serviceList != null && serviceList.ID_SERVICE_LIST == serviceSumary.IdServiceList)
                    serviceSumary.ServiceList = serviceList;
            }

        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares the text "ServiceSummary [id]", so the order is by string, not by number: id 10
        /// gives "ServiceSummary [10]", which sorts before "ServiceSummary [9]" because '1'
        /// precedes '9'. Objects of other types give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpServiceSummary)
            {
                if (ToString() != null)
                {
                    var simpleObj = obj as OpServiceSummary;
                    return ToString().CompareTo(simpleObj.ToString());
                }
                return 0;
            }
            return 0;
        }
        #endregion

        #region IEquatable Members

        /// <summary>
        /// Two summaries with the same list id are equal even when package, amount or cost differ;
        /// GetHashCode uses the same id.
        /// </summary>
        public bool Equals(OpServiceSummary other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                return this.IdServiceList.Equals(other.IdServiceList);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is OpServiceSummary)
            {
                return IdServiceList == ((OpServiceSummary)obj).IdServiceList;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Checks the left side for null before calling Equals, so null == null is true and null ==
        /// object is false.
        /// </summary>
        public static bool operator ==(OpServiceSummary left, OpServiceSummary right)
        {
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpServiceSummary left, OpServiceSummary right)
        {
            if (ReferenceEquals(left, null))
            {
                return !ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return this.IdServiceList.GetHashCode();
        }
        #endregion
    }
}
