/*
 * Wraps rows for monitoring alarms, alarm types, alarm type data and watchers in business objects
 * that expose the row columns as properties and add linked objects. In each class, ConvertList
 * copies every row into a new object through the copy constructor. Where a class has linked
 * objects, LoadNavigationProperties then gathers the distinct foreign ids, fetches the linked
 * objects from an IDataProvider in one call per kind, and assigns them through setters that keep
 * the id column in step with the object. Equality and hashing go by the primary id, while ordering
 * compares ToString text. Alarm type data can also clone itself and resolve its data type on
 * request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
    
using System.Data;

using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{

    /// <summary>
    /// Summary description for OpMonitoringAlarm.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpMonitoringAlarm : DB_MONITORING_ALARM, IComparable, IEquatable<OpMonitoringAlarm>
    
    {
        #region DataMembers
        
        /// <summary>
        /// Linked type object, serialized as a data member even though it is private; set it
        /// through MonitoringAlarmType so that the id column follows it.
        /// </summary>
        [DataMember]
        private OpMonitoringAlarmType _MonitoringAlarmType;
    #endregion

    #region Properties
    
    /// <summary>
    /// Primary id: Equals, the == and != operators and GetHashCode all compare or hash this value,
    /// and ToString embeds it.
    /// </summary>
    public int IdMonitoringAlarm
    {
      get
      {
        return ID_MONITORING_ALARM;
      }
    
      set
      {
        ID_MONITORING_ALARM = value;
      }
    }
    /// <summary>
    /// Setting only the id leaves the MonitoringAlarmType object as it was, so the two can disagree
    /// until the object is reassigned or navigation properties are loaded again.
    /// </summary>
    public int IdMonitoringAlarmType
    {
      get
      {
        return ID_MONITORING_ALARM_TYPE;
      }
    
      set
      {
        ID_MONITORING_ALARM_TYPE = value;
      }
    }
    public OpMonitoringAlarmType MonitoringAlarmType
    {
        get { return _MonitoringAlarmType; }
        set 
        {
            _MonitoringAlarmType = value;
            // Keeps ID_MONITORING_ALARM_TYPE in step with the object: assigning a type whose id is
            // 7 stores 7, and assigning null stores 0.
            ID_MONITORING_ALARM_TYPE = (value == null) ? 0 : value.ID_MONITORING_ALARM_TYPE;
        }
    }
      #endregion

    #region Constructors
    
    public OpMonitoringAlarm()
        : base()
    {
    }

    /// <summary>
    /// Builds the object from an existing row; ConvertList uses this for every element, and
    /// MonitoringAlarmType stays null here until navigation properties are loaded.
    /// </summary>
    public OpMonitoringAlarm(DB_MONITORING_ALARM clone)
        : base(clone)
    {
    }
    #endregion

    #region Public methods

    public override string ToString()
    {
      // Gives text such as "MonitoringAlarm [12]", which CompareTo uses for ordering.
      return ("MonitoringAlarm [" + IdMonitoringAlarm.ToString()) + "]";
    }
    #endregion


        #region Static methods

        /// <summary>
        /// Shorthand that passes true for both load flags and keeps the default transaction
        /// settings.
        /// </summary>
        public static List<OpMonitoringAlarm> ConvertList(DB_MONITORING_ALARM[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Convert an array of DB_MONITORING_ALARM in a list of OpMonitoringAlarm
        /// </summary>
        public static List<OpMonitoringAlarm> ConvertList(DB_MONITORING_ALARM[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Capacity is the row count; a null array throws here before any row is converted.
            List<OpMonitoringAlarm> ret = new List<OpMonitoringAlarm>(db_objects.Length);

            // Each row becomes a new business object in the same order, so ret[i] wraps
            // db_objects[i].
            db_objects.ToList().ForEach(delegate (DB_MONITORING_ALARM db_object)
            { 
                ret.Add(new OpMonitoringAlarm(db_object)); 
            });

            // Navigation loading runs only after every row is wrapped, so the linked types can be
            // fetched in one batch for the whole list; passing false leaves MonitoringAlarmType
            // null on every element.
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        /// <summary>
        /// Fills MonitoringAlarmType on every element with a single provider call. A null or empty
        /// list returns at once without touching dataProvider; otherwise dataProvider must not be
        /// null. The list is passed by ref, but only its elements are changed.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpMonitoringAlarm> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Requests each type id once, so ids 4, 4, 9 become the request [4, 9].
                // ToDictionary throws if the provider returns two types with the same id.
                Dictionary<int, OpMonitoringAlarmType> dicOpMonitoringAlarmType = dataProvider.GetMonitoringAlarmType(list.Select(l => l.ID_MONITORING_ALARM_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MONITORING_ALARM_TYPE); 

                foreach (var el in list)
                {
                    // Assigning through the setter also rewrites ID_MONITORING_ALARM_TYPE from the
                    // result of the lookup.
                    el.MonitoringAlarmType = dicOpMonitoringAlarmType.TryGetValue(el.ID_MONITORING_ALARM_TYPE); 
                }
            }
        }

        private static void LoadCustomData(ref List<OpMonitoringAlarm> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by ToString text, so ids compare as strings: "MonitoringAlarm [10]" sorts before
        /// "MonitoringAlarm [9]" because '1' comes before '9'. An argument of another type, or
        /// null, gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringAlarm) 
                return (ToString() != null) ? ToString().CompareTo((obj as OpMonitoringAlarm).ToString()) : 0;
            return 0;
        }

        #endregion
        #region IEquatable<T> Members

        /// <summary>
        /// Two alarms are equal when their ids match, whatever their other columns hold, so two new
        /// objects that both have id 0 count as equal.
        /// </summary>
        public bool Equals(OpMonitoringAlarm other)
        {
            if (other == null)
                return false;
            return this.IdMonitoringAlarm.Equals(other.IdMonitoringAlarm);
        }

        
    /// <summary>
    /// Applies the same id rule when the argument arrives typed as object.
    /// </summary>
    public override bool Equals(object obj)
    {
      // If parameter is null return false.
      if (obj is OpMonitoringAlarm) 
          return (this.IdMonitoringAlarm) == ((OpMonitoringAlarm)obj).IdMonitoringAlarm;
      // If parameter is not null return the base Equals
      return base.Equals(obj);
    }

    /// <summary>
    /// The casts to object keep this operator from calling itself. A non-null left side defers to
    /// Equals, so two separate instances with the same id are ==.
    /// </summary>
    public static bool operator == (OpMonitoringAlarm left, OpMonitoringAlarm right)
    {
      // If both sides are null, or if both sides refer to the same object, return true.
      if (((object) left) == null) 
        return (object) right == null;

      return left.Equals(right);
    }

    /// <summary>
    /// Always gives the negation of ==, including the null cases.
    /// </summary>
    public static bool operator != (OpMonitoringAlarm left, OpMonitoringAlarm right)
    {
      // If left is null we return the comparison with right.
      if (((object) left) == null) 
        return ! (((object) right) == null);

      // If left is not null we return the negated comparison with right.
      return !left.Equals(right);
    }

    /// <summary>
    /// The hash comes from the id alone, matching Equals; if IdMonitoringAlarm changes while the
    /// object sits in a dictionary or hash set, lookups for it there fail.
    /// </summary>
    public override int GetHashCode() 
    {
      // Get hash code. 
      return (this.IdMonitoringAlarm.GetHashCode());
    }
    #endregion
  }

    /// <summary>
    /// Summary description for OpMonitoringAlarmType.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpMonitoringAlarmType : DB_MONITORING_ALARM_TYPE, IComparable, IEquatable<OpMonitoringAlarmType>, IOpObject<OpMonitoringAlarmTypeData>
    {
        #region Properties
        
        /// <summary>
        /// Primary id, used by Equals, the operators, GetHashCode and IdObject.
        /// </summary>
        public int IdMonitoringAlarmType
        {
          get
          {
            return ID_MONITORING_ALARM_TYPE;
          }
    
          set
          {
            ID_MONITORING_ALARM_TYPE = value;
          }
        }
        /// <summary>
        /// Name is also the ToString text, so it drives CompareTo ordering.
        /// </summary>
        public string Name
        {
          get
          {
            return NAME;
          }
    
          set
          {
            NAME = value;
          }
        }
        public string Plugin
        {
          get
          {
            return PLUGIN;
          }
    
          set
          {
            PLUGIN = value;
          }
        }
    #endregion

    #region IOpObject Members

    /// <summary>
    /// Generic id access for IOpObject. The setter uses Convert.ToInt32, so "15" and 15L both store
    /// 15, null stores 0, and non-numeric text throws FormatException.
    /// </summary>
    public object IdObject
    {
        get { return this.IdMonitoringAlarmType; }
        set { this.IdMonitoringAlarmType = Convert.ToInt32(value); }
    }
    #endregion

    #region Distribution Props
    /// <summary>
    /// Related data entries, serialized with the object; both constructors start it as an empty
    /// list rather than null.
    /// </summary>
    [DataMember]
    public OpDataList<OpMonitoringAlarmTypeData> DataList { get; set; }

    /// <summary>
    /// Has no DataMember attribute, so data contract serialization leaves it out.
    /// </summary>
    public string CustomFormatString {get;set;}

    #endregion

    #region Constructor
    public OpMonitoringAlarmType()
        : base()
    {
        DataList = new OpDataList<OpMonitoringAlarmTypeData>();
    }
    /// <summary>
    /// Copy constructor used by ConvertList; like the default constructor, it starts DataList
    /// empty.
    /// </summary>
    public OpMonitoringAlarmType(DB_MONITORING_ALARM_TYPE clone)
        : base(clone)
    {
        DataList = new OpDataList<OpMonitoringAlarmTypeData>();
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Returns the NAME column directly, so the result can be null.
    /// </summary>
    public override string ToString()
    {
        return NAME;
    }
    #endregion

        #region Static methods

        /// <summary>
        /// Shorthand that passes true for both load flags.
        /// </summary>
        public static List<OpMonitoringAlarmType> ConvertList(DB_MONITORING_ALARM_TYPE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Convert an array of DB_MONITORING_ALARM_TYPE in a list of OpMonitoringAlarmType
        /// </summary>
        public static List<OpMonitoringAlarmType> ConvertList(DB_MONITORING_ALARM_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // One new object per row, in the same order; a null array throws on Length.
            List<OpMonitoringAlarmType> ret = new List<OpMonitoringAlarmType>(db_objects.Length);

            db_objects.ToList().ForEach(delegate (DB_MONITORING_ALARM_TYPE db_object)
            { 
                ret.Add(new OpMonitoringAlarmType(db_object)); 
            });

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpMonitoringAlarmType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                foreach (var el in list)
                {
                }
            }
        }

        private static void LoadCustomData(ref List<OpMonitoringAlarmType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by name with string.CompareTo. When this name is null the result is 0; when only
        /// the other name is null, the other object sorts first, because any string compares
        /// greater than null.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringAlarmType) 
                return (ToString() != null) ? ToString().CompareTo((obj as OpMonitoringAlarmType).ToString()) : 0;	
            return 0;        
        }

        #endregion
        #region IEquatable<T> Members

        /// <summary>
        /// Equality goes by IdMonitoringAlarmType only, so two types with different names but the
        /// same id are equal.
        /// </summary>
        public bool Equals(OpMonitoringAlarmType other)
        {
            if (other == null)
                return false;
            return this.IdMonitoringAlarmType.Equals(other.IdMonitoringAlarmType);
        }

        
    public override bool Equals(object obj)
    {
      // If parameter is null return false.
      if (obj is OpMonitoringAlarmType) 
          return (this.IdMonitoringAlarmType) == ((OpMonitoringAlarmType)obj).IdMonitoringAlarmType;
      // If parameter is not null return the base Equals
      return base.Equals(obj);
    }

    /// <summary>
    /// The object casts avoid recursion into this operator: null == null is true, and null ==
    /// instance is false.
    /// </summary>
    public static bool operator == (OpMonitoringAlarmType left, OpMonitoringAlarmType right)
    {
      // If both sides are null, or if both sides refer to the same object, return true.
      if (((object) left) == null) 
        return (object) right == null;

      return left.Equals(right);
    }

    public static bool operator != (OpMonitoringAlarmType left, OpMonitoringAlarmType right)
    {
      // If left is null we return the comparison with right.
      if (((object) left) == null) 
        return ! (((object) right) == null);

      // If left is not null we return the negated comparison with right.
      return !left.Equals(right);
    }

    /// <summary>
    /// Hash from the id, consistent with Equals.
    /// </summary>
    public override int GetHashCode() 
    {
      // Get hash code. 
      return (this.IdMonitoringAlarmType.GetHashCode());
    }
    #endregion
  }

    /// <summary>
    /// Summary description for OpMonitoringAlarmTypeData.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpMonitoringAlarmTypeData : DB_MONITORING_ALARM_TYPE_DATA, IComparable, IEquatable<OpMonitoringAlarmTypeData>, IOpData, IOpChangeState, IOpDataProvider
    {
        #region DataMembers
        
        /// <summary>
        /// Owning alarm type, filled by LoadNavigationProperties; set it through
        /// MonitoringAlarmType so that ID_MONITORING_ALARM_TYPE follows.
        /// </summary>
        [DataMember]
        private OpMonitoringAlarmType _MonitoringAlarmType;
        /// <summary>
        /// Type of Value, filled by LoadNavigationProperties or AssignReferences; set it through
        /// DataType so that ID_DATA_TYPE follows.
        /// </summary>
        [DataMember]
        private OpDataType _DataType;
    #endregion

    #region Properties
    
    /// <summary>
    /// Primary id, a long; IdData reads and writes the same column.
    /// </summary>
    public long IdMonitoringAlarmTypeData
    {
      get
      {
        return ID_MONITORING_ALARM_TYPE_DATA;
      }
    
      set
      {
        ID_MONITORING_ALARM_TYPE_DATA = value;
      }
    }
    public int IdMonitoringAlarmType
    {
      get
      {
        return ID_MONITORING_ALARM_TYPE;
      }
    
      set
      {
        ID_MONITORING_ALARM_TYPE = value;
      }
    }
    public long IdDataType
    {
      get
      {
        return ID_DATA_TYPE;
      }
    
      set
      {
        ID_DATA_TYPE = value;
      }
    }
    public int Index
    {
      get
      {
        return INDEX;
      }
    
      set
      {
        INDEX = value;
      }
    }
    /// <summary>
    /// Untyped value; Clone copies the reference, so a mutable value object is shared between the
    /// original and the clone.
    /// </summary>
    public object Value
    {
      get
      {
        return VALUE;
      }
    
      set
      {
        VALUE = value;
      }
    }
    public OpMonitoringAlarmType MonitoringAlarmType
    {
        get { return _MonitoringAlarmType; }
        set 
        {
            _MonitoringAlarmType = value;
            // A type with id 3 stores 3; null stores 0.
            ID_MONITORING_ALARM_TYPE = (value == null) ? 0 : value.ID_MONITORING_ALARM_TYPE;
        }
    }
    public OpDataType DataType
    {
        get { return _DataType; }
        set 
        {
            _DataType = value;
            // Keeps ID_DATA_TYPE in step: null stores 0, and otherwise the object's own
            // ID_DATA_TYPE is stored.
            ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE;
        }
    }
      #endregion


    #region IOpData Members

    public long IdData
    {
        get { return this.IdMonitoringAlarmTypeData; }
        set { this.IdMonitoringAlarmTypeData = value; }
    }

    /// <summary>
    /// Has no DataMember attribute, so data contract serialization skips it; Clone does not set it.
    /// </summary>
    public object ReferencedObject { get; set; }

    /// <summary>
    /// Serialized change state; Clone copies it onto whichever object it finally returns.
    /// </summary>
    [DataMember]
    public OpChangeState OpState { get; set; }

    #endregion

    #region Constructors
    
    public OpMonitoringAlarmTypeData()
        : base()
    {
    }

    public OpMonitoringAlarmTypeData(DB_MONITORING_ALARM_TYPE_DATA clone)
        : base(clone)
    {
    }
    #endregion

    #region Public methods

    public override string ToString()
    {
      // Gives text such as "MonitoringAlarmTypeData [42]", which CompareTo uses for ordering.
      return ("MonitoringAlarmTypeData [" + IdMonitoringAlarmTypeData.ToString()) + "]";
    }
    #endregion


        #region Static methods

        /// <summary>
        /// Shorthand that passes true for both load flags.
        /// </summary>
        public static List<OpMonitoringAlarmTypeData> ConvertList(DB_MONITORING_ALARM_TYPE_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Convert an array of DB_MONITORING_ALARM_TYPE_DATA in a list of OpMonitoringAlarmTypeData
        /// </summary>
        public static List<OpMonitoringAlarmTypeData> ConvertList(DB_MONITORING_ALARM_TYPE_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // One new object per row, in the same order; a null array throws on Length.
            List<OpMonitoringAlarmTypeData> ret = new List<OpMonitoringAlarmTypeData>(db_objects.Length);

            db_objects.ToList().ForEach(delegate (DB_MONITORING_ALARM_TYPE_DATA db_object)
            { 
                ret.Add(new OpMonitoringAlarmTypeData(db_object)); 
            });

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        /// <summary>
        /// Resolves both linked objects for every element with two batched provider calls, one for
        /// alarm types and one for data types. A null or empty list returns without touching
        /// dataProvider.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpMonitoringAlarmTypeData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Distinct alarm type ids, so 2, 2, 5 become [2, 5]; duplicate ids in the provider
                // result make ToDictionary throw.
                Dictionary<int, OpMonitoringAlarmType> dicOpMonitoringAlarmType = dataProvider.GetMonitoringAlarmType(list.Select(l => l.ID_MONITORING_ALARM_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MONITORING_ALARM_TYPE); 
                // Data type ids are long, matching this dictionary's key type; the same distinct
                // and duplicate rules apply.
                Dictionary<long, OpDataType> dicOpDataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE); 

                foreach (var el in list)
                {
                    // Both setters rewrite their id columns from the objects the lookups yield.
                    el.MonitoringAlarmType = dicOpMonitoringAlarmType.TryGetValue(el.ID_MONITORING_ALARM_TYPE); 
                    el.DataType = dicOpDataType.TryGetValue(el.ID_DATA_TYPE); 
                }
            }
        }

        private static void LoadCustomData(ref List<OpMonitoringAlarmTypeData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares ToString text, so ids order as strings: "MonitoringAlarmTypeData [100]" comes
        /// before "MonitoringAlarmTypeData [20]".
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringAlarmTypeData) 
                return (ToString() != null) ? ToString().CompareTo((obj as OpMonitoringAlarmTypeData).ToString()) : 0;
            return 0;
        }

        #endregion
        #region IEquatable<T> Members

        /// <summary>
        /// Equal when IdMonitoringAlarmTypeData matches, whatever the value or index.
        /// </summary>
        public bool Equals(OpMonitoringAlarmTypeData other)
        {
            if (other == null)
                return false;
            return this.IdMonitoringAlarmTypeData.Equals(other.IdMonitoringAlarmTypeData);
        }

        
    public override bool Equals(object obj)
    {
      // If parameter is null return false.
      if (obj is OpMonitoringAlarmTypeData) 
          return (this.IdMonitoringAlarmTypeData) == ((OpMonitoringAlarmTypeData)obj).IdMonitoringAlarmTypeData;
      // If parameter is not null return the base Equals
      return base.Equals(obj);
    }

    /// <summary>
    /// The object casts avoid recursion; a non-null left side defers to Equals.
    /// </summary>
    public static bool operator == (OpMonitoringAlarmTypeData left, OpMonitoringAlarmTypeData right)
    {
      // If both sides are null, or if both sides refer to the same object, return true.
      if (((object) left) == null) 
        return (object) right == null;

      return left.Equals(right);
    }

    public static bool operator != (OpMonitoringAlarmTypeData left, OpMonitoringAlarmTypeData right)
    {
      // If left is null we return the comparison with right.
      if (((object) left) == null) 
        return ! (((object) right) == null);

      // If left is not null we return the negated comparison with right.
      return !left.Equals(right);
    }

    /// <summary>
    /// Hash from the long id, consistent with Equals; changing the id while the object is in a
    /// hashed collection makes lookups for it fail.
    /// </summary>
    public override int GetHashCode() 
    {
      // Get hash code. 
      return (this.IdMonitoringAlarmTypeData.GetHashCode());
    }
    #endregion

        #region IOpData Members

        /// <summary>
        /// Builds a copy from the column values. With a null provider, the result is a plain copy
        /// whose MonitoringAlarmType and DataType are null. With a provider, the copy passes
        /// through ConvertList, which wraps it in yet another new object and loads both linked
        /// objects.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpMonitoringAlarmTypeData clone = new OpMonitoringAlarmTypeData();

            clone.IdData = this.IdData;
            clone.IdMonitoringAlarmTypeData = this.IdMonitoringAlarmTypeData;
            clone.IdMonitoringAlarmType = this.IdMonitoringAlarmType;
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.Value = this.Value;
              
            if (dataProvider != null)
            {
                // The one-element array yields a one-element list, so [0] is the converted clone;
                // the provider must answer both batch queries.
                clone = OpMonitoringAlarmTypeData.ConvertList(new DB_MONITORING_ALARM_TYPE_DATA[1] { clone}, dataProvider)[0];
            }

            // Assigned after the conversion so that it lands on the object actually returned.
            clone.OpState = OpState;

            return clone;
        }

        #endregion
        #region IOpDataProvider Members

        /// <summary>
        /// Loads only DataType, looked up by ID_DATA_TYPE with one provider call for this object,
        /// and leaves MonitoringAlarmType as it is; dataProvider must not be null.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        #endregion
    }

    /// <summary>
    /// Summary description for OpMonitoringWatcher.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpMonitoringWatcher : DB_MONITORING_WATCHER, IComparable, IEquatable<OpMonitoringWatcher>, IOpChangeState, IOpObject<OpMonitoringWatcherData>
    {
        #region DataMembers
        
        /// <summary>
        /// Linked watcher type, serialized though private; set it through MonitoringWatcherType so
        /// that the id column follows it.
        /// </summary>
        [DataMember]
        private OpMonitoringWatcherType _MonitoringWatcherType;
    #endregion

    #region Properties
    
    /// <summary>
    /// Primary id, used by Equals, the operators, GetHashCode, IdObject and ToString.
    /// </summary>
    public int IdMonitoringWatcher
    {
      get
      {
        return ID_MONITORING_WATCHER;
      }
    
      set
      {
        ID_MONITORING_WATCHER = value;
      }
    }
    /// <summary>
    /// Setting only this id leaves the MonitoringWatcherType object unchanged.
    /// </summary>
    public int IdMonitoringWatcherType
    {
      get
      {
        return ID_MONITORING_WATCHER_TYPE;
      }
    
      set
      {
        ID_MONITORING_WATCHER_TYPE = value;
      }
    }
    public bool IsActive
    {
      get
      {
        return IS_ACTIVE;
      }
    
      set
      {
        IS_ACTIVE = value;
      }
    }
    public OpMonitoringWatcherType MonitoringWatcherType
    {
        get { return _MonitoringWatcherType; }
        set 
        {
            _MonitoringWatcherType = value;
            // A type with id 6 stores 6; null stores 0.
            ID_MONITORING_WATCHER_TYPE = (value == null) ? 0 : value.ID_MONITORING_WATCHER_TYPE;
        }
    }
    #endregion

    #region IOpObject Members

    /// <summary>
    /// The setter uses Convert.ToInt32: "8" stores 8, null stores 0, and non-numeric text throws
    /// FormatException.
    /// </summary>
    public object IdObject
    {
        get { return this.IdMonitoringWatcher; }
        set { this.IdMonitoringWatcher = Convert.ToInt32(value); }
    }
    #endregion

    #region Distribution Props
    /// <summary>
    /// The constructors here do not create this list, so it is null until something assigns it.
    /// </summary>
    [DataMember]
    public OpDataList<OpMonitoringWatcherData> DataList { get; set; }

    /// <summary>
    /// Not a data member, so data contract serialization leaves it out.
    /// </summary>
    public string CustomFormatString {get;set;}

    #endregion

    #region IOpChangeState Members

    /// <summary>
    /// Serialized change state for IOpChangeState.
    /// </summary>
    [DataMember]
    public OpChangeState OpState { get; set; }

    #endregion

    #region Constructors
    
    public OpMonitoringWatcher()
        : base()
    {
    }

    /// <summary>
    /// Copy constructor used by ConvertList; MonitoringWatcherType stays null until navigation
    /// properties are loaded.
    /// </summary>
    public OpMonitoringWatcher(DB_MONITORING_WATCHER clone)
        : base(clone)
    {
    }
    #endregion

    #region Public methods

    public override string ToString()
    {
      // Gives text such as "MonitoringWatcher [3]", which CompareTo orders by.
      return ("MonitoringWatcher [" + IdMonitoringWatcher.ToString()) + "]";
    }
    #endregion


        #region Static methods

        /// <summary>
        /// Shorthand that passes true for both load flags.
        /// </summary>
        public static List<OpMonitoringWatcher> ConvertList(DB_MONITORING_WATCHER[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Convert an array of DB_MONITORING_WATCHER in a list of OpMonitoringWatcher
        /// </summary>
        public static List<OpMonitoringWatcher> ConvertList(DB_MONITORING_WATCHER[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // One object per row, in the same order; a null array throws on Length.
            List<OpMonitoringWatcher> ret = new List<OpMonitoringWatcher>(db_objects.Length);

            db_objects.ToList().ForEach(delegate (DB_MONITORING_WATCHER db_object)
            { 
                ret.Add(new OpMonitoringWatcher(db_object)); 
            });

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        /// <summary>
        /// Fills MonitoringWatcherType on every element with one provider call; a null or empty
        /// list returns without touching dataProvider.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpMonitoringWatcher> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Each watcher type id is requested once; ToDictionary throws on duplicate ids in
                // the result.
                Dictionary<int, OpMonitoringWatcherType> dicOpMonitoringWatcherType = dataProvider.GetMonitoringWatcherType(list.Select(l => l.ID_MONITORING_WATCHER_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MONITORING_WATCHER_TYPE); 

                foreach (var el in list)
                {
                    // Assigning through the setter also rewrites ID_MONITORING_WATCHER_TYPE from
                    // the lookup result.
                    el.MonitoringWatcherType = dicOpMonitoringWatcherType.TryGetValue(el.ID_MONITORING_WATCHER_TYPE); 
                }
            }
        }

        private static void LoadCustomData(ref List<OpMonitoringWatcher> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Ordering is by ToString text, so "MonitoringWatcher [10]" sorts before
        /// "MonitoringWatcher [9]"; other types and null give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringWatcher) 
                return (ToString() != null) ? ToString().CompareTo((obj as OpMonitoringWatcher).ToString()) : 0;
            return 0;
        }

        #endregion
        #region IEquatable<T> Members

        /// <summary>
        /// Watchers are equal when their ids match, regardless of IsActive or type.
        /// </summary>
        public bool Equals(OpMonitoringWatcher other)
        {
            if (other == null)
                return false;
            return this.IdMonitoringWatcher.Equals(other.IdMonitoringWatcher);
        }

        
    public override bool Equals(object obj)
    {
      // If parameter is null return false.
      if (obj is OpMonitoringWatcher) 
          return (this.IdMonitoringWatcher) == ((OpMonitoringWatcher)obj).IdMonitoringWatcher;
      // If parameter is not null return the base Equals
      return base.Equals(obj);
    }

    /// <summary>
    /// The object casts avoid recursion; null == null is true.
    /// </summary>
    public static bool operator == (OpMonitoringWatcher left, OpMonitoringWatcher right)
    {
      // If both sides are null, or if both sides refer to the same object, return true.
      if (((object) left) == null) 
        return (object) right == null;

      return left.Equals(right);
    }

    public static bool operator != (OpMonitoringWatcher left, OpMonitoringWatcher right)
    {
      // If left is null we return the comparison with right.
      if (((object) left) == null) 
        return ! (((object) right) == null);

      // If left is not null we return the negated comparison with right.
      return !left.Equals(right);
    }

    /// <summary>
    /// Hash from the id alone, consistent with Equals.
    /// </summary>
    public override int GetHashCode() 
    {
      // Get hash code. 
      return (this.IdMonitoringWatcher.GetHashCode());
    }
    #endregion
  }
}
