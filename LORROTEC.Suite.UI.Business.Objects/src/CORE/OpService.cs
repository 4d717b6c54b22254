/*
 * Wraps a DB_SERVICE row as a business object that carries its device order number, its
 * description, the diagnostic actions linked to it and its service data values. ConvertList wraps
 * the rows and can fill navigation properties, using batched lookups plus one diagnostic-action
 * query per service. It then always loads service data for the data types the provider lists.
 * Navigation setters copy the assigned object's id back into the base field, while scalar
 * properties write the fields directly. Equality and hashing use IdService, and ordering uses
 * Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using System.Data;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpService : DB_SERVICE, IComparable, IEquatable<OpService>, IOpChangeState
    {
        #region Properties
        /// <summary>
        /// These pass straight through to the base fields. Setting IdDeviceOrderNumber or IdDescr
        /// leaves the matching navigation object as it is, so the id and the object can differ
        /// until the object is reassigned.
        /// </summary>
        public int IdService { get { return ID_SERVICE; } set { ID_SERVICE = value; } }
        public string Name { get { return NAME; } set { NAME = value; } }
        public Int32? IdDeviceOrderNumber { get { return ID_DEVICE_ORDER_NUMBER; } set { ID_DEVICE_ORDER_NUMBER = value; } }
        public DateTime? DeleteDate { get { return DELETE_DATE; } set { DELETE_DATE = value; } }
        public Int64? IdDescr { get { return ID_DESCR; } set { ID_DESCR = value; } }

        /// <summary>
        /// The setter keeps ID_DEVICE_ORDER_NUMBER in step with the loaded object, and assigning
        /// null clears the id to null.
        /// </summary>
        [DataMember] private OpDeviceOrderNumber _DeviceOrderNumber;
        public OpDeviceOrderNumber DeviceOrderNumber
        {
            get { return _DeviceOrderNumber; }
            set
            {
                _DeviceOrderNumber = value;
                ID_DEVICE_ORDER_NUMBER = value == null ? default(Int32?) : value.ID_DEVICE_ORDER_NUMBER;
            }
        }

        /// <summary>
        /// Follows the same pattern for the description: the setter keeps ID_DESCR in step, and
        /// null clears it.
        /// </summary>
        [DataMember] private OpDescr _Descr;
        public OpDescr Descr
        {
            get { return _Descr; }
            set
            {
                _Descr = value;
                ID_DESCR = value == null ? default(Int64?) : value.ID_DESCR;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Only LoadNavigationProperties fills this list, and it stays null on a new object because
        /// no constructor creates it.
        /// </summary>
        [DataMember]
        public List<OpDiagnosticAction> DiagnosticActions { get; private set; }

        [DataMember]
        public List<OpDescr> AllLanguagesDescription { get; set; }

        [DataMember]
        public OpDataList<OpServiceData> DataList { get; set; }
        #endregion Properties

        //Constructor
        public OpService() 
        {
            // Both constructors create an empty DataList so that LoadCustomData can add entries
            // without a null check.
            DataList = new OpDataList<OpServiceData>();
        }

        public OpService(DB_SERVICE clone) : base(clone) 
        {
            DataList = new OpDataList<OpServiceData>();
        }

        #region ToString
        public override string ToString()
        {
            return NAME;
        }
        #endregion ToString

        #region ConvertList
        public static List<OpService> ConvertList(DB_SERVICE[] db_objects, IDataProvider dataProvider)
        {
            // Loads navigation properties with no automatic transaction, ReadUncommitted isolation
            // and a command timeout of 0.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpService> ConvertList(DB_SERVICE[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            var ret = new List<OpService>(db_objects.Length);

            db_objects.ToList().ForEach(db_object => { ret.Add(new OpService(db_object)); });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            // Service data is loaded even when loadNavigationProperties is false.
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpService> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Only services that have an order number id or a description id take part, and
                // each distinct id is fetched once. Descriptions are requested in the provider's
                // UserLanguage.
                var delevice_order_number_l = dataProvider.GetDeviceOrderNumber(list.Where(t => t.IdDeviceOrderNumber.HasValue).Select(l => l.ID_DEVICE_ORDER_NUMBER.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DEVICE_ORDER_NUMBER);
                var descr_l = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray(), false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);

                foreach (var item in list)
                {
                    if (item.ID_DEVICE_ORDER_NUMBER.HasValue)
                    {
                        item.DeviceOrderNumber = delevice_order_number_l.TryGetValue(item.ID_DEVICE_ORDER_NUMBER.Value);
                    }

                    // Unlike the two batched lookups, this runs one provider query per service
                    // with fixed Serializable isolation and a timeout of 0. It keeps only the
                    // DiagnosticAction of each returned link.
                    item.DiagnosticActions = dataProvider.GetDiagnosticActionInServiceFilter(true, false, new int[] { item.IdService }, null, null, null, null, true, IsolationLevel.Serializable, 0).Select(t => t.DiagnosticAction).ToList();

                    if (item.ID_DESCR.HasValue)
                    {
                        item.Descr = descr_l.TryGetValue(item.ID_DESCR.Value);
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpService> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            // Nothing is loaded when the list is empty or the provider has no data-type list; an
            // empty type list is checked separately below.
            if (list != null && list.Count > 0 &&
                dataProvider.IServiceDataTypes != null)
            {
                var listIds = list.Select(l => l.IdService).ToList();

                if (dataProvider.IServiceDataTypes.Count > 0)
                {
                    // One filtered query fetches data for all listed services and all configured
                    // data types at once.
                    var dataList = dataProvider.GetServiceDataFilter(true, false, null, listIds.ToArray(), dataProvider.IServiceDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
                    if (dataList != null && dataList.Count > 0)
                    {
                        // Service ids must be unique, because ToDictionary throws on a repeated
                        // key. Every returned entry must also belong to a listed service, or the
                        // indexer below throws KeyNotFoundException.
                        Dictionary<int, OpService> listDictionary = list.ToDictionary(l => l.IdService);
                        foreach (var item in dataList)
                        {
                            // Entries keep their returned order within each service: rows for
                            // services 1, 2 and 1 add the first and third rows to service 1 and
                            // the second to service 2.
                            listDictionary[item.IdService].DataList.Add(item);
                        }
                    }
                }
            }
        }
        #endregion ConvertList

        #region Implement IEquatable
        public int CompareTo(object obj)
        {
            if (obj is OpService)
            {
                // Sorts by Name using String.CompareTo. A null Name on this object gives 0, and
                // against a null Name on the other object a non-null name compares greater.
                // Objects of other types compare as equal.
                return this.ToString() == null ? 0 : ToString().CompareTo((obj as OpService).ToString());
            }

            return 0;
        }

        public bool Equals(OpService other)
        {
            if (other == null) { return false; }
            return (this.IdService.Equals(other.IdService));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpService)
            {
                // Any OpService matches on IdService alone, so two objects with the same id but
                // different names are equal; other objects defer to the base Equals.
                return this.IdService == (obj as OpService).IdService;
            }

            return base.Equals(obj);
        }

        public static Boolean operator ==(OpService left, OpService right)
        {
            // Casting to object avoids re-entering this operator, and two nulls count as equal.
            if (((object)left) == null)
                return ((object)right) == null;

            return left.Equals(right);
        }

        public static Boolean operator !=(OpService left, OpService right)
        {
            if (((object)left) == null)
                return ((object)right) != null;

            return !left.Equals(right);
        }
        public override int GetHashCode()
        {
            // Hashes only the id, which keeps it consistent with Equals.
            return IdService.GetHashCode();
        }
        #endregion Implement IEquatable

        #region Copy
        /// <summary>
        /// This is a shallow copy with a subset of the fields. IdDescr, Descr, DiagnosticActions,
        /// AllLanguagesDescription, OpState and the data entries are not carried over, and
        /// DeviceOrderNumber is shared with the original. IdDeviceOrderNumber is assigned after
        /// DeviceOrderNumber, so a null object does not clear the copied id.
        /// </summary>
        public OpService Copy()
        {
            return new OpService()
            {
                IdService = this.IdService,
                Name = this.Name,
                DeviceOrderNumber = this.DeviceOrderNumber,
                IdDeviceOrderNumber = this.IdDeviceOrderNumber,
                DeleteDate = this.DeleteDate
            };
        }
        #endregion Copy
    }
}
