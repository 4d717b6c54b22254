/*
 * Turns service-list device rows into business objects and fills in their related records. Each
 * property reads or writes a column of the base row. Setting a navigation property also writes its
 * id column, so the object and its key stay in step. ConvertList and ConvertListCustom wrap each
 * row, optionally run a loader that batches one query per related type and matches results by key,
 * then attach extra data values. Equality and hashing use the service list id together with the
 * serial number, while sorting uses the failure description.
 */
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
  using LORROTEC.Suite.Common;
  using System;
  using System.Collections.Generic;
  using System.Runtime.Serialization;
  using System.Linq;
  using LORROTEC.Suite.Data.DB;
  using System.Data;

  [Serializable]
  [DataContract]
  public class OpServiceListDevice : DB_SERVICE_LIST_DEVICE, IComparable, IEquatable<OpServiceListDevice>, IOpChangeState
  {
    /// <summary>
    /// The loaded related objects are kept in these fields, and they carry DataMember, so they are
    /// serialized with the object alongside its id columns.
    /// </summary>
    [DataMember]
    private OpServiceList _ServiceList;
    [DataMember]
    private OpDevice _Device;
    [DataMember]
    private OpOperator _OperatorServicer;
    [DataMember]
    private OpServiceDiagnosticResult _ServiceStatus;
    [DataMember]
    private OpServiceDiagnosticResult _DiagnosticStatus;
    [DataMember]
    private OpDeviceDetails _DeviceDetails;

    /// <summary>
    /// These wrappers read and write the base columns only. Setting IdServiceList or SerialNbr
    /// directly leaves ServiceList or Device pointing at the previously assigned object.
    /// </summary>
    public int IdServiceList
    {
      get { return ID_SERVICE_LIST; }
      set { ID_SERVICE_LIST = value; }
    }

    public long SerialNbr
    {
      get { return SERIAL_NBR; }
      set { SERIAL_NBR = value; }
    }

    public string FailureDescription
    {
      get { return FAILURE_DESCRIPTION; }
      set { FAILURE_DESCRIPTION = value; }
    }

    public string FailureSuggestion
    {
      get { return FAILURE_SUGGESTION; }
      set { FAILURE_SUGGESTION = value; }
    }

    public string Notes
    {
      get { return NOTES; }
      set { NOTES = value; }
    }

    public long? Photo
    {
      get { return PHOTO; }
      set { PHOTO = value; }
    }

    public int? IdOperatorServicer
    {
      get { return ID_OPERATOR_SERVICER; }
      set { ID_OPERATOR_SERVICER = value; }
    }

    public string ServiceShortDescr
    {
      get { return SERVICE_SHORT_DESCR; }
      set { SERVICE_SHORT_DESCR = value; }
    }

    public string ServiceLongDescr
    {
      get { return SERVICE_LONG_DESCR; }
      set { SERVICE_LONG_DESCR = value; }
    }

    public long? PhotoServiced
    {
      get { return PHOTO_SERVICED; }
      set { PHOTO_SERVICED = value; }
    }

    public bool? AtexOk
    {
      get { return ATEX_OK; }
      set { ATEX_OK = value; }
    }

    public bool? PayForService
    {
      get { return PAY_FOR_SERVICE; }
      set { PAY_FOR_SERVICE = value; }
    }

    /// <summary>
    /// Both status ids are plain ints, so a cleared status is stored as 0 rather than null.
    /// </summary>
    public int IdServiceStatus
    {
      get { return ID_SERVICE_STATUS; }
      set { ID_SERVICE_STATUS = value; }
    }

    public int IdDiagnosticStatus
    {
      get { return ID_DIAGNOSTIC_STATUS; }
      set { ID_DIAGNOSTIC_STATUS = value; }
    }

    public DateTime StartDate
    {
      get { return START_DATE; }
      set { START_DATE = value; }
    }

    public DateTime? EndDate
    {
      get { return END_DATE; }
      set { END_DATE = value; }
    }

    /// <summary>
    /// Assigning null writes 0 to ID_SERVICE_LIST, so a later lookup by id finds nothing unless 0
    /// is a real key.
    /// </summary>
    public OpServiceList ServiceList
    {
      get { return _ServiceList; }
      set
      {
        _ServiceList = value;
        this.ID_SERVICE_LIST = value == null ? 0 : value.ID_SERVICE_LIST;
      }
    }

    /// <summary>
    /// Device and DeviceDetails both write the same SERIAL_NBR column, so whichever is assigned
    /// last decides the serial number.
    /// </summary>
    public OpDevice Device
    {
      get { return _Device; }
      set
      {
        _Device = value;
        this.SERIAL_NBR = value == null ? 0 : value.SERIAL_NBR;
      }
    }

    [CopyableProperty]
    public OpOperator OperatorServicer
    {
      get { return _OperatorServicer; }
      set
      {
        _OperatorServicer = value;
        // Clearing the servicer stores null, so afterwards HasValue is false.
        IdOperatorServicer = value == null ? (int?)null : value.ID_OPERATOR;
      }
    }

    [CopyableProperty]
    public OpServiceDiagnosticResult ServiceStatus
    {
      get { return _ServiceStatus; }
      set
      {
        _ServiceStatus = value;
        IdServiceStatus = value == null ? 0 : value.IdServiceDiagnosticResult;
      }
    }

    [CopyableProperty]
    public OpServiceDiagnosticResult DiagnosticStatus
    {
      get { return _DiagnosticStatus; }
      set
      {
        _DiagnosticStatus = value;
        IdDiagnosticStatus = value == null ? 0 : value.IdServiceDiagnosticResult;
      }
    }

    [DataMember]
    public OpChangeState OpState { get; set; }
    [DataMember]
    public OpDataList<OpServiceListDeviceData> DataList { get; set; }
    /// <summary>
    /// The custom loader assigns only details whose SERIAL_NBR has a value, because it filters on
    /// HasValue before building its dictionary.
    /// </summary>
    public OpDeviceDetails DeviceDetails
    {
      get { return _DeviceDetails; }
      set
      {
        _DeviceDetails = value;
        this.SERIAL_NBR = value == null ? 0 : value.SERIAL_NBR.Value;
      }
    }

    /// <summary>
    /// DataList is created in both constructors so that LoadCustomData can append to it without a
    /// null check.
    /// </summary>
    public OpServiceListDevice() : base()
    {
      DataList = new OpDataList<OpServiceListDeviceData>();
    }

    public OpServiceListDevice(DB_SERVICE_LIST_DEVICE clone) : base(clone)
    {
      DataList = new OpDataList<OpServiceListDeviceData>();
    }

    /// <summary>
    /// The description can be null, which CompareTo handles by returning 0.
    /// </summary>
    public override string ToString()
    {
      return this.FAILURE_DESCRIPTION;
    }

    public static List<OpServiceListDevice> ConvertList(DB_SERVICE_LIST_DEVICE[] db_objects, IDataProvider dataProvider)
    {
      return ConvertList(db_objects, dataProvider, true);
    }

    /// <summary>
    /// The list is presized to the row count, and items keep the input order. LoadCustomData runs
    /// whether or not navigation properties are loaded.
    /// </summary>
    public static List<OpServiceListDevice> ConvertList(DB_SERVICE_LIST_DEVICE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
    {
      List<OpServiceListDevice> ret = new List<OpServiceListDevice>(db_objects.Length);
      db_objects.ToList().ForEach(db_object => ret.Add(new OpServiceListDevice(db_object)));
      if (loadNavigationProperties)
        LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
      LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
      return ret;
    }

    public static List<OpServiceListDevice> ConvertListCustom(DB_SERVICE_LIST_DEVICE[] db_objects, IDataProvider dataProvider)
    {
      return ConvertListCustom(db_objects, dataProvider, true);
    }

    /// <summary>
    /// This overload differs from ConvertList only in the loader it calls, which fills
    /// DeviceDetails instead of Device.
    /// </summary>
    public static List<OpServiceListDevice> ConvertListCustom(DB_SERVICE_LIST_DEVICE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
    {
      List<OpServiceListDevice> ret = new List<OpServiceListDevice>(db_objects.Length);
      db_objects.ToList().ForEach(db_object => ret.Add(new OpServiceListDevice(db_object)));
      if (loadNavigationProperties)
        LoadNavigationPropertiesCustom(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
      LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
      return ret;
    }

    /// <summary>
    /// Five batched queries are made, one per related type, each given the distinct ids of the
    /// whole list. Every item is then resolved from an in-memory dictionary. Sending a null or
    /// empty list skips all queries.
    /// </summary>
    public static void LoadNavigationProperties(ref List<OpServiceListDevice> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
    {
      if (list != null && list.Count > 0) {
        // Only non-null servicer ids are sent, so rows without a servicer add nothing to this
        // query.
        var OperatorServicer_dict = dataProvider.GetOperator(list.Where(w => w.ID_OPERATOR_SERVICER.HasValue).Select(l => l.ID_OPERATOR_SERVICER.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_OPERATOR);
        var ServiceStatus_dict = dataProvider.GetServiceDiagnosticResult(list.Select(l => l.ID_SERVICE_STATUS).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_DIAGNOSTIC_RESULT);
        // Service and diagnostic statuses come from the same result table but are fetched in two
        // separate queries. Ids of 0 from cleared statuses are included in the id arrays.
        var DiagnosticStatus_dict = dataProvider.GetServiceDiagnosticResult(list.Select(l => l.ID_DIAGNOSTIC_STATUS).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_DIAGNOSTIC_RESULT);
        var ServiceList_dict = dataProvider.GetServiceList(list.Select(l => l.ID_SERVICE_LIST).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_LIST);
        // Device records are keyed by their SERIAL_NBR. The ContainsKey check below depends on
        // these keys matching the row's serial numbers exactly.
        var Device_dict = dataProvider.GetDevice(list.Select(l => l.SERIAL_NBR).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout, true, false).ToDictionary(l => l.SERIAL_NBR);
        foreach (OpServiceListDevice item in list) {
          // A device without a servicer id keeps its OperatorServicer unset. Assigning null here
          // would only store null again through the setter.
          if (item.ID_OPERATOR_SERVICER.HasValue)
            item.OperatorServicer = OperatorServicer_dict.TryGetValue(item.ID_OPERATOR_SERVICER.Value);
          item.ServiceStatus = ServiceStatus_dict.TryGetValue(item.ID_SERVICE_STATUS);
          item.DiagnosticStatus = DiagnosticStatus_dict.TryGetValue(item.ID_DIAGNOSTIC_STATUS);
          item.ServiceList = ServiceList_dict.TryGetValue(item.ID_SERVICE_LIST);
          // The key is checked first so that a serial number with no device record keeps its
          // SERIAL_NBR. Going through the setter with null would reset it to 0.
          if (Device_dict.ContainsKey(item.SERIAL_NBR))
            item.Device = Device_dict.TryGetValue(item.SERIAL_NBR);
        }
      }
    }

    /// <summary>
    /// Same flow as LoadNavigationProperties, but the device side is read with
    /// GetDeviceDetailsCustom and stored in DeviceDetails.
    /// </summary>
    public static void LoadNavigationPropertiesCustom(ref List<OpServiceListDevice> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
    {
      if (list != null && list.Count > 0) {
        var OperatorServicer_dict = dataProvider.GetOperator(list.Where(w => w.ID_OPERATOR_SERVICER.HasValue).Select(l => l.ID_OPERATOR_SERVICER.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_OPERATOR);
        var ServiceStatus_dict = dataProvider.GetServiceDiagnosticResult(list.Select(l => l.ID_SERVICE_STATUS).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_DIAGNOSTIC_RESULT);
        var DiagnosticStatus_dict = dataProvider.GetServiceDiagnosticResult(list.Select(l => l.ID_DIAGNOSTIC_STATUS).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_DIAGNOSTIC_RESULT);
        var ServiceList_dict = dataProvider.GetServiceList(list.Select(l => l.ID_SERVICE_LIST).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_LIST);
        // Details without a serial number are dropped before keying, since the dictionary needs a
        // non-null key.
        var Device_dict = dataProvider.GetDeviceDetailsCustom(list.Select(l => l.SERIAL_NBR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).Where(l => l.SERIAL_NBR.HasValue).ToDictionary(l => l.SERIAL_NBR.Value);
        foreach (OpServiceListDevice item in list)
        {
           // The same guards as in LoadNavigationProperties apply: no servicer id means no lookup,
           // and a missing details record leaves SERIAL_NBR as it was.
           if (item.ID_OPERATOR_SERVICER.HasValue)
             item.OperatorServicer = OperatorServicer_dict.TryGetValue(item.ID_OPERATOR_SERVICER.Value);
           item.ServiceStatus = ServiceStatus_dict.TryGetValue(item.ID_SERVICE_STATUS);
           item.DiagnosticStatus = DiagnosticStatus_dict.TryGetValue(item.ID_DIAGNOSTIC_STATUS);
           item.ServiceList = ServiceList_dict.TryGetValue(item.ID_SERVICE_LIST);
          if (Device_dict.ContainsKey(item.SERIAL_NBR))
            item.DeviceDetails = Device_dict.TryGetValue(item.SERIAL_NBR);
        }
      }  
    }

    /// <summary>
    /// Data is attached only when the provider lists at least one data type. Results are appended,
    /// so each call on the same items adds the matching rows again.
    /// </summary>
    private static void LoadCustomData(ref List<OpServiceListDevice> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
    {
      if (list != null && list.Count > 0 && dataProvider.IDeviceInServiceListDataTypes != null) {
        // Serial numbers are sent without Distinct, so a device listed on several service lists
        // appears more than once in the array.
        var serNbr = list.Select(l => l.SerialNbr).ToList();
        var serviceListCod = list.Select(l => l.IdServiceList).Distinct().ToList();
        if (dataProvider.IDeviceInServiceListDataTypes.Count > 0) {
          // Rows are fetched by service list ids and serial numbers as two separate filters, so
          // the exact pairing is enforced only in the loop below.
          var data = dataProvider.GetServiceListDeviceDataFilter(true, false, null, serviceListCod.ToArray(), serNbr.ToArray(), dataProvider.IDeviceInServiceListDataTypes.ToArray(), null, null,  null, autoTransaction, transactionLevel, commandTimeout);
          if (data != null && data.Count > 0) {
            foreach (OpServiceListDevice m in list) {
              // Each data row goes to every item with the same serial number and list id. For
              // items (list 1, serial 10) and (list 2, serial 20), a row for (list 1, serial 20)
              // matches neither and is not attached. The nested loop costs items times rows
              // comparisons.
              foreach (OpServiceListDeviceData s in data) {
                if (m.SerialNbr == s.SerialNbr && m.IdServiceList == s.IdServiceList)
                  m.DataList.Add(s);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Ordering uses the failure description with ordinal-free string comparison. If this
    /// description is null, or obj is another type, the result is 0. A non-null description sorts
    /// after an item whose description is null.
    /// </summary>
    public int CompareTo(object obj)
    {
      if (obj is OpServiceListDevice)
        return this.ToString() != null ? this.ToString().CompareTo((obj as OpServiceListDevice).ToString()) : 0;
      return 0;
    }

    public bool Equals(OpServiceListDevice other)
    {
      if (other == null)
        return false;
      // Identity rests on IdServiceList together with SerialNbr, so different devices on the same
      // list stay distinct.
      return this.IdServiceList.Equals(other.IdServiceList) && this.SerialNbr.Equals(other.SerialNbr);
    }

    /// <summary>
    /// Objects of other types fall back to the base comparison, so only two OpServiceListDevice
    /// instances are compared by key.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj is OpServiceListDevice)
        return this.Equals(obj as OpServiceListDevice);
      else
        return base.Equals(obj);
    }

    /// <summary>
    /// Casting to object avoids calling this operator recursively. Two nulls are equal, and null is
    /// never equal to an instance.
    /// </summary>
    public static bool operator ==(OpServiceListDevice left, OpServiceListDevice right)
    {
      if (((object)left) == null)
        return ((object)right) == null;

      return (left.Equals(right));
    }

    public static bool operator !=(OpServiceListDevice left, OpServiceListDevice right)
    {
      if (((object)left) == null)
        return ((object)right) != null;
      return !(left.Equals(right));
    }

    /// <summary>
    /// The hash is built from the same two fields as Equals. For example, IdServiceList 1 and
    /// SerialNbr 5 give 397 ^ 5 = 392. unchecked lets the multiplication wrap on large ids.
    /// Changing either field while the object is stored in a hashed collection moves it to a
    /// different bucket.
    /// </summary>
    public override int GetHashCode()
    {
      return unchecked((IdServiceList.GetHashCode() * 397) ^ SerialNbr.GetHashCode());
    }
  }
}
