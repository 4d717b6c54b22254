/*
 * Wraps a refuel database row and adds a DataList of typed values, such as start time, end time
 * and volume, that are loaded from separate refuel-data rows. ConvertList stores the given
 * provider in a static field and wraps each row. It can then attach meter, location and data
 * source objects through batched provider calls, and fill each DataList from refuel-data rows. The
 * time properties keep DataList values in UTC. They convert through the static provider's time
 * zone when one is set and through the machine's local zone otherwise, so results depend on the
 * last provider given to ConvertList. Equality and hashing rest on IdRefuel, while ToString and
 * sorting use a description built from that id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    [Serializable]
    [DataContract]
    public class OpRefuel : LORROTEC.Suite.Data.DB.DB_REFUEL, IComparable, IEquatable<OpRefuel>, IReferenceType, IOpDescription, IOpChangeState
    {
        /// <summary>
        /// Shared by every instance and assigned only in ConvertList, so the last call decides the
        /// time zone conversion for all OpRefuel objects, including ones built earlier.
        /// </summary>
        private static IDataProvider DataProvider;

        #region Properties
        public long IdRefuel
        {
            get { return ID_REFUEL; }
            set { ID_REFUEL = value; }
        }

        public long? IdMeter
        {
            get { return ID_METER; }
            set { ID_METER = value; }
        }

        public long? IdLocation
        {
            get { return ID_LOCATION; }
            set { ID_LOCATION = value; }
        }

        public long IdDataSource
        {
            get { return ID_DATA_SOURCE; }
            set { ID_DATA_SOURCE = value; }
        }

        public DateTime? StartTime
        {
            get { return START_TIME; }
            set
            {
                // The getter reads only the column, while the setter also writes the DataList
                // entry in UTC. Changing DataList directly can therefore make the two disagree.
                START_TIME = value;
                // Keeps the column value and the DataList entry in step.
                StartTimeDataList = value;
            }
        }

        public DateTime? EndTime
        {
            get { return END_TIME; }
            set
            {
                END_TIME = value;
                // Same pairing as StartTime: the column gets the raw value and the DataList
                // RefuelEndTime entry gets it converted to UTC.
                EndTimeDataList = value;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion;

        #region DataLists

        /// <summary>
        /// Both constructors start this as an empty list, and LoadCustomData appends OpRefuelData
        /// entries to it.
        /// </summary>
        [DataMember]
        public OpDataList<OpRefuelData> DataList { get; set; }

        #region CustomProperties

        [DataMember]
        private OpMeter _Meter = null;
        public OpMeter Meter
        {
            get { return _Meter; }
            set
            {
                _Meter = value;
                // Keeps ID_METER in step with the attached meter, and null clears it.
                this.ID_METER = (value == null) ? null : (long?)value.ID_METER;
            }
        }

        [DataMember]
        private OpLocation _Location = null;
        public OpLocation Location
        {
            get { return _Location; }
            set
            {
                _Location = value;
                this.ID_LOCATION = (value == null) ? null : (long?)value.ID_LOCATION;
            }
        }

        #endregion

        [DataMember]
        OpDataSource _DataSource = null;
        public OpDataSource DataSource
        {
            get { return _DataSource; }
            set { this._DataSource = value;
            // Unlike Meter and Location, the id column here is not nullable, so clearing the data
            // source stores 0 instead of null.
            this.ID_DATA_SOURCE = (value == null) ? 0 : value.ID_DATA_SOURCE;
            }
        }

        public DateTime? StartTimeDataList
        {
            get
            {
                // DataList holds UTC. With a provider, the time is converted to that provider's
                // time zone. Without one, the machine's local zone is used, and a missing value
                // gives null.
                if (OpRefuel.DataProvider != null)
                {
                    // Reads the RefuelStartTime entry, which is held in UTC, and hands it to the
                    // provider for conversion into the provider's time zone.
                    return OpRefuel.DataProvider.ConvertUtcTimeToTimeZone(DataList.TryGetNullableValue<DateTime>((int)DataListType.RefuelStartTime));
                }
                else
                    return DataList.TryGetNullableValue<DateTime>((int)DataListType.RefuelStartTime)?.ToLocalTime();
            }

            set
            {
                // Mirrors the getter by converting from the provider's zone, or from local time,
                // back to UTC before storing. In the local branch a null value is stored as null.
                if (OpRefuel.DataProvider != null)
                    DataList.SetValue((int)DataListType.RefuelStartTime, OpRefuel.DataProvider.ConvertTimeZoneToUtcTime(value));
                else
                    DataList.SetValue((int)DataListType.RefuelStartTime, value?.ToUniversalTime());
            }
        }

        public DateTime? EndTimeDataList
        {
            get
            {
                if (OpRefuel.DataProvider != null)
                {
                    return OpRefuel.DataProvider.ConvertUtcTimeToTimeZone(DataList.TryGetNullableValue<DateTime>((int)DataListType.RefuelEndTime));
                }
                else
                    return DataList.TryGetNullableValue<DateTime>((int)DataListType.RefuelEndTime)?.ToLocalTime();
            }

            set
            {
                if (OpRefuel.DataProvider != null)
                    DataList.SetValue((int)DataListType.RefuelEndTime, OpRefuel.DataProvider.ConvertTimeZoneToUtcTime(value));
                else
                    DataList.SetValue((int)DataListType.RefuelEndTime, value?.ToUniversalTime());
            }
        }

        public int TotalVolume
        {
            // The volume is stored as a double and exposed multiplied by 1000 and rounded to an
            // int. For example, a stored 12.3456 becomes 12345.6 and then 12346, since
            // Convert.ToInt32 rounds to nearest with ties to even.
            get { return Convert.ToInt32(DataList.TryGetValue<double>((int)DataListType.RefuelVolume) * 1000); }
            set
            {
                // Dividing by 1000.0 keeps the fraction, so 12346 is stored as 12.346. Integer
                // division would truncate it to 12. Any digits beyond three decimals are lost on a
                // round trip.
                DataList.SetValue((int)DataListType.RefuelVolume, value / 1000.0);
            }
        }

        #endregion;

        #region Methods
        public OpRefuel() : base()
        {
            DataList = new OpDataList<OpRefuelData>();
        }

        public OpRefuel(LORROTEC.Suite.Data.DB.DB_REFUEL clone) : base(clone)
        {
            this.DataList = new OpDataList<OpRefuelData>();
        }

        public override string ToString()
        {
            return this.GetDescription();
        }

        public static List<OpRefuel> ConvertList(LORROTEC.Suite.Data.DB.DB_REFUEL[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpRefuel> ConvertList(LORROTEC.Suite.Data.DB.DB_REFUEL[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            return ConvertList(db_objects, dataProvider, loadNavigationProperties, true);
        }

        public static List<OpRefuel> ConvertList(LORROTEC.Suite.Data.DB.DB_REFUEL[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool loadCustomData, System.Collections.Generic.List<long> customDataTypes = null, bool autoTransaction = true,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Assigned before any object is built so that every later time accessor converts
            // through this provider.
            DataProvider = dataProvider;
            List<OpRefuel> ret = new List<OpRefuel>(db_objects.Length);
            db_objects.ToList().ForEach(delegate(LORROTEC.Suite.Data.DB.DB_REFUEL db_object)
            {
                ret.Add(new OpRefuel(db_object));
            });

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, customDataTypes, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpRefuel> list, IDataProvider dataProvider, bool autoTransaction = false,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if ((list != null) && (list.Count > 0))
            {
                // select all necessary objects from the db to read navigation objects
                Dictionary<long, OpMeter> MeterDict = dataProvider.GetMeter(list.Where(l => l.ID_METER != null).Select(l => (long)l.ID_METER).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_METER);
                Dictionary<long, OpLocation> LocationDict = dataProvider.GetLocation(list.Where(l => l.ID_LOCATION != null).Select(l => (long)l.ID_LOCATION).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout, true, false).ToDictionary(l => l.ID_LOCATION);
                // ID_DATA_SOURCE is non-nullable, so every row's id is collected without a null
                // filter.
                Dictionary<long, OpDataSource> DataSourceDict = dataProvider.GetDataSource(list.Select(l => l.ID_DATA_SOURCE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_SOURCE);

                list.ForEach(delegate(OpRefuel l)
                {
                    if (l.ID_METER != null)
                        l.Meter = MeterDict.TryGetValue<long, OpMeter>((long)l.ID_METER);

                    if (l.ID_LOCATION != null)
                        l.Location = LocationDict.TryGetValue<long, OpLocation>((long)l.ID_LOCATION);

                    // Assigned without a null check. If the lookup yields null, the DataSource
                    // setter resets ID_DATA_SOURCE to 0.
                    l.DataSource = DataSourceDict.TryGetValue<long, OpDataSource>(l.ID_DATA_SOURCE);
                });
            }
        }

        private static void LoadCustomData(ref List<OpRefuel> list, IDataProvider dataProvider, List<long> customDataTypes = null, bool autoTransaction = true, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if ((list != null) && (list.Count > 0))
            {
                // retrieve data objects
                if ((dataProvider.IRefuelDataTypes != null && dataProvider.IRefuelDataTypes.Count > 0) ||
                    (customDataTypes != null && customDataTypes.Count > 0))
                {
                    List<long> IdRefuels = list.Select(l => l.IdRefuel).ToList();
                    List<OpRefuelData> RefuelData = new List<OpRefuelData>();
                    // Caller-supplied data types take precedence over the provider's default
                    // IRefuelDataTypes. Either way, a single query covers all refuel ids in the
                    // list.
                    if (customDataTypes != null && customDataTypes.Count > 0)
                    {
                        RefuelData = dataProvider.GetRefuelDataFilter(true, false, null, IdRefuels.ToArray(), customDataTypes.ToArray(), null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                    }
                    else if (dataProvider.IRefuelDataTypes != null && dataProvider.IRefuelDataTypes.Count > 0)
                    {
                        // default DataTypes
                        RefuelData = dataProvider.GetRefuelDataFilter(true, false, null, IdRefuels.ToArray(), dataProvider.IRefuelDataTypes.ToArray(), null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                    }

                    if (RefuelData != null && RefuelData.Count > 0)
                    {
                        // The list must hold each IdRefuel only once, because ToDictionary throws
                        // on a duplicate key.
                        Dictionary<long, OpRefuel> RefuelDict = list.ToDictionary(l => l.IdRefuel);
                        foreach (OpRefuelData Data in RefuelData)
                        {
                            // Each data row is appended to the DataList of the refuel it names. A
                            // row whose IdRefuel is not in the list makes the indexer throw
                            // KeyNotFoundException.
                            RefuelDict[Data.IdRefuel].DataList.Add(Data);
                        }
                    }
                }
            }
        }
        #endregion

        #region Interfaces;

        public int CompareTo(object obj)
        {
            if (obj is OpRefuel)
            {
                // ToString formats "Refuel [n]", so ordering is by string, not by number. For
                // example, "Refuel [10]" sorts before "Refuel [9]" because the character '1'
                // precedes '9'.
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpRefuel).ToString());
                else
                    return 0;
            }

            return 0;
        }

        public bool Equals(OpRefuel other)
        {
            if (other == null)
                return false;

            // Identity is the id alone, matching GetHashCode below.
            return this.IdRefuel.Equals(other.IdRefuel);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpRefuel)
                return this.IdRefuel == (obj as OpRefuel).IdRefuel;
            else
                return base.Equals(obj);
        }

        public static bool operator ==(OpRefuel left, OpRefuel right)
        {
            // The cast to object avoids recursing into this operator, and two nulls are equal.
            if (((object)left) == null)
                return (((object)right) == null);

            return left.Equals(right);
        }

        public static bool operator !=(OpRefuel left, OpRefuel right)
        {
            if (((object)left) == null)
                return (((object)right) != null);

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return this.IdRefuel.GetHashCode();
        }

        public object GetReferenceKey()
        {
            // The reference key is the raw id, while GetReferenceValue hands back the object
            // itself.
            return ID_REFUEL;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OpRefuel;
        }

        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            // For example, IdRefuel 42 gives "Refuel [42]". ToString and CompareTo both rely on
            // this text.
            return string.Format("Refuel [{0}]", this.IdRefuel.ToString());
        }

        [XmlIgnore]
        public OpRefuel Owner
        {
            get { return this; }
        }
        #endregion
    }
}
