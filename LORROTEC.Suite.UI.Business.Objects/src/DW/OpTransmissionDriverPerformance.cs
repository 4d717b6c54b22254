/*
 * Represents one performance measurement of a transmission driver: a value over a StartTime to
 * EndTime span, tied to an aggregation type, a data type, an index and an optional data source
 * type. ConvertList wraps database rows and can then resolve the driver, data type and data source
 * type in three batched provider calls, each keyed by id, before assigning them to every item. The
 * object-valued setters keep the matching id columns in step, including a nullable id for the data
 * source type. Equality, hashing and the operators rest on IdTransmissionDriverPerformance alone.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    [Serializable]
    public partial class OpTransmissionDriverPerformance : LORROTEC.Suite.Data.DB.DB_TRANSMISSION_DRIVER_PERFORMANCE, IComparable, IEquatable<OpTransmissionDriverPerformance>, IOpChangeState
    {
        #region==========  LINKED CHILD FIELD  ==========
        [DataMember] private OpTransmissionDriver _TransmissionDriver;
        [DataMember] private OpDataType _DataType;
        [DataMember] private OpDataSourceType _DataSourceType;
        #endregion
        
        #region========== LINKED CHILD PROPERTIES ==========
        /// <summary>
        /// These setters write the inherited columns directly, with no OpDataUtil call and no
        /// change to OpState.
        /// </summary>
        public long IdTransmissionDriverPerformance { get { return ID_TRANSMISSION_DRIVER_PERFORMANCE; } set { ID_TRANSMISSION_DRIVER_PERFORMANCE = value; } }
        public int IdTransmissionDriver { get { return ID_TRANSMISSION_DRIVER; } set { ID_TRANSMISSION_DRIVER = value; } }
        public int IdAggregationType { get { return ID_AGGREGATION_TYPE; } set { ID_AGGREGATION_TYPE = value; } }
        public long IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }
        public int IndexNbr { get { return INDEX_NBR; } set { INDEX_NBR = value; } }
        public DateTime StartTime { get { return START_TIME; } set { START_TIME = value; } }
        public DateTime EndTime { get { return END_TIME; } set { END_TIME = value; } }
        public object Value { get { return VALUE; } set { VALUE = value; } }
        public int? IdDataSourceType { get { return ID_DATA_SOURCE_TYPE; } set { ID_DATA_SOURCE_TYPE = value; } }
        
        public OpTransmissionDriver TransmissionDriver { get { return _TransmissionDriver; } set { _TransmissionDriver = value; ID_TRANSMISSION_DRIVER = value == null ? 0 : value.ID_TRANSMISSION_DRIVER; } }
        public OpDataType DataType { get { return _DataType; } set { _DataType = value; ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE; } }
        /// <summary>
        /// A null data source type clears ID_DATA_SOURCE_TYPE to null rather than 0, since that
        /// column is nullable.
        /// </summary>
        public OpDataSourceType DataSourceType { get { return _DataSourceType; } set { _DataSourceType = value; ID_DATA_SOURCE_TYPE = value == null ? (int?)null : value.ID_DATA_SOURCE_TYPE; } }
        #endregion

        [DataMember]public OpChangeState OpState { get; set; }

        /// <summary>
        /// Neither constructor sets OpState, so it keeps its enum default until a caller assigns
        /// it.
        /// </summary>
        public OpTransmissionDriverPerformance() : base() 
        {}

        public OpTransmissionDriverPerformance(LORROTEC.Suite.Data.DB.DB_TRANSMISSION_DRIVER_PERFORMANCE clone) : base(clone)
        {}

        #region==========  GENERIC METHODS  ==========

        public override string ToString(){
            return "TransmissionDriverPerformance [" + this.IdTransmissionDriverPerformance.ToString() + "]";
        }
        
        public static List<OpTransmissionDriverPerformance> ConvertList(LORROTEC.Suite.Data.DB.DB_TRANSMISSION_DRIVER_PERFORMANCE[] db_objects, IDataProvider dataProvider) 
        {
            // Loads both navigation properties and custom data, without an automatic transaction,
            // at ReadUncommitted with a timeout of 0.
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        
        /// <summary>
        /// Every optional parameter has a default, so callers can name only what they change; the
        /// transaction settings reach each provider call made while loading navigation properties.
        /// </summary>
        public static List<OpTransmissionDriverPerformance> ConvertList(LORROTEC.Suite.Data.DB.DB_TRANSMISSION_DRIVER_PERFORMANCE[] db_objects, IDataProvider dataProvider,
            bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null array throws on Length; an empty one yields an empty list and, through the
            // Count check, no provider calls.
            List<OpTransmissionDriverPerformance> ret = new List<OpTransmissionDriverPerformance>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpTransmissionDriverPerformance(db_object)));
            
            if (loadNavigationProperties) {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData) {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

		public static void LoadNavigationProperties(ref List<OpTransmissionDriverPerformance> list, IDataProvider dataProvider,
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) 
        {
			if (list != null && list.Count > 0) {
				// Distinct ids keep each request small: five rows for two drivers give one call
				// asking for two ids. ToDictionary throws if the provider returns a duplicate id.
				System.Collections.Generic.Dictionary<int, OpTransmissionDriver> idTransmissionDriverDict = 
                    dataProvider.GetTransmissionDriverDW(list.Select(l => l.ID_TRANSMISSION_DRIVER).Distinct().ToArray(), 
                        false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_TRANSMISSION_DRIVER);
				System.Collections.Generic.Dictionary<long, OpDataType> idDataTypeDict = 
                    dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), 
                        false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
				// Rows with a null data source type id are left out of the request, so a list
				// whose ids are all null asks for an empty id array.
				System.Collections.Generic.Dictionary<int, OpDataSourceType> idDataSourceTypeDict = 
                    dataProvider.GetDataSourceType(list.Where(l => l.ID_DATA_SOURCE_TYPE != null).Select(l => l.ID_DATA_SOURCE_TYPE.Value).Distinct().ToArray(), 
                        false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_SOURCE_TYPE);
				foreach (var d in list) {
                    // Assigning through the properties rewrites the id columns from the looked-up
                    // objects; if a lookup yields null, ID_TRANSMISSION_DRIVER or ID_DATA_TYPE
                    // becomes 0.
                    d.TransmissionDriver = idTransmissionDriverDict.TryGetValue<int, OpTransmissionDriver>(d.ID_TRANSMISSION_DRIVER);
                    d.DataType = idDataTypeDict.TryGetValue<long, OpDataType>(d.ID_DATA_TYPE);
                    // The null guard leaves an item without a data source type id untouched; a
                    // null lookup result for a present id would clear that id to null.
                    if (d.ID_DATA_SOURCE_TYPE != null) d.DataSourceType = idDataSourceTypeDict.TryGetValue<int, OpDataSourceType>(d.ID_DATA_SOURCE_TYPE.Value);
                }
			}
        }
        
        static private void LoadCustomData(ref List<OpTransmissionDriverPerformance> list, IDataProvider dataProvider,
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) 
        {
        }

        public int CompareTo(object obj)
        {
            if (obj is OpTransmissionDriverPerformance)
            {
                // Comparing ToString texts orders ids as strings, so id 100 sorts before id 20.
                if (ToString() != null) return ToString().CompareTo((obj as OpTransmissionDriverPerformance).ToString());
                else return 0;
            }
            else return 0;
        }

        public bool Equals(OpTransmissionDriverPerformance other) 
        {
            if (other == null) return false;
            else return this.IdTransmissionDriverPerformance.Equals(other.IdTransmissionDriverPerformance);
        }

        #endregion

        public override bool Equals(object obj) 
        {
            if (obj is OpTransmissionDriverPerformance) 
                return IdTransmissionDriverPerformance == (obj as OpTransmissionDriverPerformance).IdTransmissionDriverPerformance;

            else return base.Equals(obj);
        }

        public static bool operator == (OpTransmissionDriverPerformance left, OpTransmissionDriverPerformance right)
        {
            // Two nulls are equal, and a null is never equal to a non-null.
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);

            return left.Equals(right);
        }

        public static bool operator != (OpTransmissionDriverPerformance left, OpTransmissionDriverPerformance right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashing only the id keeps it consistent with Equals.
            return IdTransmissionDriverPerformance.GetHashCode();
        }
    }
}
