/*
 * Wraps one DB_MONITORING_ALARM_TYPE_DATA row as a business object that also holds the
 * OpMonitoringAlarmType and OpDataType it refers to. ConvertList wraps raw rows first, then
 * LoadNavigationProperties fetches each kind of referenced record in one batched provider call and
 * attaches the records by id. The navigation setters keep the foreign-key ids in step with the
 * attached objects. Equality, hashing and ordering rest only on IdMonitoringAlarmTypeData. Clone
 * copies the column values and, when given a provider, sends the copy back through ConvertList to
 * reattach its references.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Data.DB.DW;

using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    #region DB_MONITORING_ALARM_TYPE_DATA

    /// <summary>
    /// Of the members declared in this class, DataContractSerializer writes only those tagged
    /// DataMember: the two cached navigation fields and OpState. ReferencedObject is not written on
    /// that path.
    /// </summary>
    [Serializable]
    [DataContract()]
    public class OpMonitoringAlarmTypeData
        : DB_MONITORING_ALARM_TYPE_DATA, IComparable, IEquatable<OpMonitoringAlarmTypeData>
        , IOpData, IOpChangeState, IOpDataProvider
    {
        #region Members

        /// <summary>
        /// Cached alarm type object, filled only through the MonitoringAlarmType setter; writing
        /// IdMonitoringAlarmType leaves it untouched.
        /// </summary>
        [DataMember] private OpMonitoringAlarmType _MonitoringAlarmType;
        /// <summary>
        /// Cached data type object, filled through the DataType setter by LoadNavigationProperties
        /// or AssignReferences.
        /// </summary>
        [DataMember] private OpDataType _DataType;

        #endregion Members

        #region Properties

        /// <summary>
        /// These id properties are thin views over the inherited column fields. Writing one does
        /// not clear or reload the cached navigation objects, so an id and its object can differ
        /// until references are loaded again.
        /// </summary>
        public long IdMonitoringAlarmTypeData { get { return this.ID_MONITORING_ALARM_TYPE_DATA; } set { this.ID_MONITORING_ALARM_TYPE_DATA = value; } }
        public int IdMonitoringAlarmType { get { return this.ID_MONITORING_ALARM_TYPE; } set { this.ID_MONITORING_ALARM_TYPE = value; } }
        public long IdDataType { get { return this.ID_DATA_TYPE; } set { this.ID_DATA_TYPE = value; } }
        public int Index { get { return this.INDEX; } set { this.INDEX = value; } }
        /// <summary>
        /// Held as a plain object, so its runtime type is whatever the row or the caller supplied.
        /// </summary>
        public System.Object Value { get { return this.VALUE; } set { this.VALUE = value; } }
        public OpMonitoringAlarmType MonitoringAlarmType
        {
            get { return this._MonitoringAlarmType; }
            set
            {
                this._MonitoringAlarmType = value;
                // Keeps the foreign key in step with the attached object; assigning null resets
                // the id to 0 instead of keeping the old one.
                this.ID_MONITORING_ALARM_TYPE = value == null ? 0 : value.ID_MONITORING_ALARM_TYPE;
            }
        }
        public OpDataType DataType
        {
            get { return this._DataType; }
            set
            {
                this._DataType = value;
                // As with MonitoringAlarmType, assigning null clears ID_DATA_TYPE to 0.
                this.ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
            }
        }

        #endregion Properties

        #region Custom Configuration

        /// <summary>
        /// IMPORTANT!!!
        /// set Field to ID property
        /// </summary>
        public long IdData { get { return this.IdMonitoringAlarmTypeData; } set { this.IdMonitoringAlarmTypeData = value; } }

        /// <summary>
        /// Nothing in this class reads it, and Clone does not copy it.
        /// </summary>
        public object ReferencedObject { get; set; }

        /// <summary>
        /// Change-tracking state; Clone copies it onto the copy explicitly.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Custom Configuration

        #region Constructors

        public OpMonitoringAlarmTypeData() { }

        /// <summary>
        /// The base constructor copies the row's column values. Both navigation objects stay null
        /// until LoadNavigationProperties or AssignReferences runs.
        /// </summary>
        public OpMonitoringAlarmTypeData(DB_MONITORING_ALARM_TYPE_DATA clone)
            : base(clone) { }

        #endregion Constructors

        #region Generic

        public override string ToString()
        {
            // CompareTo uses this text as its sort key, so the id's string form decides the
            // ordering.
            return "MonitoringAlarmTypeData [" + IdMonitoringAlarmTypeData.ToString() + "]";
        }

        #endregion Generic

        #region Convert

        /// <summary>
        /// Convert list of objects from DB_ objects to OP_ objects, iterate each property and create well defined navigation properties
        /// If loadNavigationProperties is set, the ConvertList a List of Ids to method to GET sub - list of navigation properties for each id
        /// </summary>
        public static List<OpMonitoringAlarmTypeData> ConvertList(DB_MONITORING_ALARM_TYPE_DATA[] db_objects, IDataProvider dataProvider
            )
        {            
            // All arguments are written out because, with only two arguments, overload resolution
            // would choose this same method again and recurse.
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }

        /// <summary>
        /// Convert list of objects from DB_MONITORING_ALARM_TYPE_DATA to OP_MONITORING_ALARM_TYPE_DATA, iterate each property and create well defined navigation properties
        /// If loadNavigationProperties is set, the ConvertList a List of Ids to method to GET sub - list of navigation properties for each id
        /// </summary>
        public static List<OpMonitoringAlarmTypeData> ConvertList(DB_MONITORING_ALARM_TYPE_DATA[] db_objects, IDataProvider dataProvider
            , bool loadNavigationProperties = true, bool loadCustomData = true
            , bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null db_objects array throws here. An empty array yields an empty list, and
            // LoadNavigationProperties then returns early.
            List<OpMonitoringAlarmTypeData> ret = new List<OpMonitoringAlarmTypeData>(db_objects.Length);
            // Each row is wrapped through the copying constructor, and the input order is kept.
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpMonitoringAlarmTypeData(db_object)); });

            // Load Navigation Properties
            if (loadNavigationProperties) { LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout); }
            // Load Custom Data
            if (loadCustomData) { LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout); }

            return ret;
        }

        /// <summary>
        /// Resolves references with two batched provider calls, one per referenced kind, instead of
        /// one call per item. For alarm type ids 3, 3 and 5, the provider is asked once, for 3 and
        /// 5. ToDictionary keys the results by id and throws if the provider returns two records
        /// with the same id.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpMonitoringAlarmTypeData> list, IDataProvider dataProvider
            , bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list has nothing to resolve, so no provider call is made.
            if (list == null || list.Count <= 0)
                return;

            // MonitoringAlarmType
            var list_MonitoringAlarmType = dataProvider.
                GetMonitoringAlarmTypeDW(list.Select(l => l.ID_MONITORING_ALARM_TYPE).Distinct().ToArray()
                    , false
                    , autoTransaction, transactionLevel, commandTimeout
                    ).ToDictionary(l => l.ID_MONITORING_ALARM_TYPE);
            
            // DataType
            var list_DataType = dataProvider.
                GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout)
                .ToDictionary(l => l.ID_DATA_TYPE);


            // convert to Objects
            foreach (OpMonitoringAlarmTypeData obj in list)
            {
                // The result of the single-argument TryGetValue goes straight to the setter. If
                // that result is null for an id the provider did not return, the setter also
                // resets the item's id to 0.
                obj.MonitoringAlarmType = list_MonitoringAlarmType.TryGetValue(obj.ID_MONITORING_ALARM_TYPE);
                obj.DataType = list_DataType.TryGetValue(obj.ID_DATA_TYPE);
            }
        }

        /// <summary>
        /// The body is empty, so the loadCustomData flag of ConvertList has no effect for this
        /// type.
        /// </summary>
        private static void LoadCustomData(ref List<OpMonitoringAlarmTypeData> list, IDataProvider dataProvider
            , bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion Convert

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is OpMonitoringAlarmTypeData)
            {
                // Orders by ToString text with a culture-aware string comparison, not numerically.
                // Id 10 gives "MonitoringAlarmTypeData [10]", which sorts before "[9]" because '1'
                // comes before '9'.
                return this.ToString() == null ? 0 : this.ToString().CompareTo(((OpMonitoringAlarmTypeData)obj).ToString());
            }
            else
            {
                // Any other type, including null, compares as equal instead of throwing.
                return 0;
            }
        }

        #endregion IComparable

        #region IEquatable

        public bool Equals(OpMonitoringAlarmTypeData other)
        {
            // This comparison goes through the overloaded ==, which only checks references when
            // its left operand is null, so it does not recurse.
            if (other == null) { return false; }
            // Identity is the id alone, so two unsaved objects that both hold 0 count as equal.
            return this.IdMonitoringAlarmTypeData.Equals(other.IdMonitoringAlarmTypeData);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpMonitoringAlarmTypeData)
            {
                OpMonitoringAlarmTypeData other = (OpMonitoringAlarmTypeData)obj;
                return this.IdMonitoringAlarmTypeData == other.IdMonitoringAlarmTypeData;
            }
            else
            {
                // For an object of any other type, the result comes from the base class's Equals.
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpMonitoringAlarmTypeData left, OpMonitoringAlarmTypeData right)
        {
            // Reference checks keep Equals from being called on null and keep this operator from
            // calling itself.
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }
            else
            {
                return left.Equals(right);
            }
        }

        public static bool operator !=(OpMonitoringAlarmTypeData left, OpMonitoringAlarmTypeData right)
        {
            if (ReferenceEquals(left, null))
            {
                return !ReferenceEquals(right, null);
            }
            else
            {
                return !left.Equals(right);
            }
        }

        public override int GetHashCode()
        {
            // Hashes the same id that Equals compares, so equal objects share a hash. Changing the
            // id while the object is a dictionary key or set member leaves it under the old hash.
            return this.IdMonitoringAlarmTypeData.GetHashCode();
        }

        #endregion IEquatable

        #region Clone

        /// <summary>
        /// Copies only column values, not the cached navigation objects or ReferencedObject. With a
        /// null provider, the copy comes back with its references unset.
        /// </summary>
        public object Clone(IDataProvider dataProvider
            )
        {
            OpMonitoringAlarmTypeData ret = new OpMonitoringAlarmTypeData();

            ret.IdData = IdData;
            
            ret.IdMonitoringAlarmTypeData = IdMonitoringAlarmTypeData;
            ret.IdMonitoringAlarmType = IdMonitoringAlarmType;
            ret.IdDataType = IdDataType;
            ret.Index = Index;
            ret.Value = Value;


            if (dataProvider != null)
            {
                // ConvertList wraps the copy in a new object through the copying constructor and
                // loads its references, so ret is replaced rather than filled in; that is why
                // OpState is set only after this step.
                ret = ConvertList(new[] { ret }, dataProvider)[0];
            }

            // State
            ret.OpState = this.OpState;

            return ret;
        }

        #endregion Clone

        #region IOpDataProvider

        /// <summary>
        /// Resolves only DataType, with one provider call for this object, and leaves
        /// MonitoringAlarmType as it is. A null provider throws.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        #endregion
    }

    #endregion DB_MONITORING_ALARM_TYPE_DATA
}
