/*
 * Wraps a DB_SERVICE_LIST_DEVICE_DATA row, which holds a typed, indexed value with an optional
 * service list and optional serial number. The business object can also hold its OpDataType and
 * OpServiceList. ConvertList wraps the rows and by default calls LoadNavigationProperties, which
 * fetches distinct service lists and data types in one call each. It assigns them through setters
 * that keep the IDs in step. IdData, Index, Clone and AssignReferences expose the same row under
 * data-style names, with Index routed through OpDataUtil.SetNewIndex. Equality, hashing and
 * ToString use IdServiceListDeviceData.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpServiceListDeviceData : DB_SERVICE_LIST_DEVICE_DATA, IComparable, IEquatable<OpServiceListDeviceData>, IOpData, IOpChangeState, IOpDataProvider
    {
        #region Private members

        [DataMember]
        private OpServiceList _ServiceList;

        [DataMember]
        private OpDataType _DataType;

        #endregion Private members

        #region Public properties

        public Int64 IdServiceListDeviceData { get { return (ID_SERVICE_LIST_DEVICE_DATA); } set { ID_SERVICE_LIST_DEVICE_DATA = value; } }

        public Int32? IdServiceList { get { return (ID_SERVICE_LIST); } set { ID_SERVICE_LIST = value; } }
        public Int64? SerialNbr { get { return (SERIAL_NBR); } set { SERIAL_NBR = value; } }
        public Int64 IdDataType { get { return (ID_DATA_TYPE); } set { ID_DATA_TYPE = value; } }

        public Int32 IndexNbr { get { return (INDEX_NBR); } set { INDEX_NBR = value; } }
        /// <summary>
        /// The value is untyped, and nothing in this class checks it against DataType.
        /// </summary>
        public Object Value { get { return (VALUE); } set { VALUE = value; } }

        public OpServiceList ServiceList
        {
            get { return _ServiceList; }
            set
            {
                _ServiceList = value;
                // ID_SERVICE_LIST is nullable here, so clearing the list stores null, not 0.
                ID_SERVICE_LIST = (value == null ? default(int?) : value.ID_SERVICE_LIST);
            }
        }
        public OpDataType DataType
        {
            get { return _DataType; }
            set
            {
                _DataType = value;
                // The data type ID is not nullable, so a null type writes 0.
                ID_DATA_TYPE = (value == null ? 0 : value.ID_DATA_TYPE);
            }
        }

        public Object ReferencedObject { get; set; }
        #endregion Public properties

        #region Public methods

        public OpServiceListDeviceData() : base() { }

        public OpServiceListDeviceData(DB_SERVICE_LIST_DEVICE_DATA clone) : base(clone) { }

        /// <summary>
        /// Builds a row from plain values. A null idServiceListDeviceData becomes 0, so (null, 3,
        /// 1001, 7, 0, "x") gives key 0, list 3, serial 1001, type 7. The int list ID and long
        /// serial are widened into the nullable properties.
        /// </summary>
        public OpServiceListDeviceData(int? idServiceListDeviceData, int idServiceList, long serialNbr, long idDataType, int indexNbr, object value)
        {
            IdServiceListDeviceData = (idServiceListDeviceData == null ? 0 : idServiceListDeviceData.Value);
            IdServiceList = idServiceList;
            SerialNbr = serialNbr;
            IdDataType = idDataType;
            IndexNbr = indexNbr;
            Value = value;
        }

        public override string ToString()
        {
            return ("ServiceListDeviceData [" + IdServiceListDeviceData.ToString() + "]");
        }

        public static List<OpServiceListDeviceData> ConvertList(DB_SERVICE_LIST_DEVICE_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpServiceListDeviceData> ConvertList(DB_SERVICE_LIST_DEVICE_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Sizing the list from db_objects.Length makes a null array fail before any provider
            // call. Output order matches input order.
            List<OpServiceListDeviceData> ret = new List<OpServiceListDeviceData>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpServiceListDeviceData(db_object)));

            if (loadNavigationProperties)
            {
                // Without this step, ServiceList and DataType stay null while their IDs keep the
                // row values.
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        /// <summary>
        /// A null or empty list causes no provider calls. Otherwise null service list IDs are
        /// filtered out, and one batched call is made each for lists and data types, using distinct
        /// IDs. ToDictionary throws if either call returns a duplicate key.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpServiceListDeviceData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null)
            {
                if (list.Count > 0)
                {
                    // ServiceList
                    var indexServiceList = dataProvider.GetServiceList(list.Where(l => l.ID_SERVICE_LIST.HasValue).Select(l => l.ID_SERVICE_LIST.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_LIST);
                    // DataType
                    var indexDataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);

                    foreach (OpServiceListDeviceData i in list)
                    {
                        // Rows without a service list ID keep ServiceList unchanged. For the
                        // others, the setter stores null in the ID if the lookup yields null.
                        if (i.ID_SERVICE_LIST.HasValue)
                        {
                            i.ServiceList = indexServiceList.TryGetValue(i.ID_SERVICE_LIST.Value);
                        }
                        // DataType is always reassigned, so a lookup that yields null sets
                        // ID_DATA_TYPE to 0 through the setter.
                        i.DataType = indexDataType.TryGetValue(i.ID_DATA_TYPE);
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpServiceListDeviceData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion Public methods

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is OpServiceListDeviceData)
            {
                // This compares "ServiceListDeviceData [id]" strings, so ID 12 sorts before ID 3
                // because '1' precedes '3'. Arguments of other types give 0.
                return (this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpServiceListDeviceData).ToString()));
            }
            else
            {
                return (0);
            }
        }

        #endregion IComparable

        #region Equals and GetHashCode implementation

        public bool Equals(OpServiceListDeviceData other)
        {
            if (other == null) return (false);
            // Rows with the same key are equal regardless of value, type or index.
            return (this.IdServiceListDeviceData.Equals(other.IdServiceListDeviceData));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpServiceListDeviceData)
            {
                return (this.IdServiceListDeviceData == (obj as OpServiceListDeviceData).IdServiceListDeviceData);
            }
            else
            {
                // Objects of other types are left to the base class's Equals.
                return (base.Equals(obj));
            }
        }

        public static bool operator ==(OpServiceListDeviceData left, OpServiceListDeviceData right)
        {
            if ((object)left == null)
                return ((object)right == null);
            else
                return (left.Equals(right));
        }

        public static bool operator !=(OpServiceListDeviceData left, OpServiceListDeviceData right)
        {
            if ((object)left == null)
                return ((object)right != null);
            else
                return (!left.Equals(right));
        }

        public override int GetHashCode()
        {
            // This hashes the same key that Equals compares.
            return (IdServiceListDeviceData.GetHashCode());
        }

        #endregion Equals and GetHashCode implementation

        /// <summary>
        /// Another name for IdServiceListDeviceData, so writing IdData changes the key that
        /// equality and hashing use.
        /// </summary>
        public long IdData
        {
            get { return (IdServiceListDeviceData); }
            set { IdServiceListDeviceData = value; }
        }

        public int Index
        {
            get { return (INDEX_NBR); }
            // Unlike IndexNbr, which writes INDEX_NBR directly, this setter passes the old index,
            // the requested one and this object to OpDataUtil.SetNewIndex. It stores whatever that
            // call returns.
            set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); }
        }

        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Copies the row fields into a new object. Without a provider, the clone has no
        /// ServiceList or DataType objects. With one, the clone is passed through ConvertList and
        /// replaced by the wrapped result, whose references are loaded.
        /// </summary>
        public object Clone(IDataProvider dataProvider = null)
        {
            OpServiceListDeviceData clone = new OpServiceListDeviceData();

            clone.IdData = IdData;
            clone.IdServiceList = IdServiceList;
            clone.SerialNbr = SerialNbr;
            clone.IdDataType = IdDataType;
            // This goes through the Index setter, so OpDataUtil.SetNewIndex runs for the clone.
            clone.Index = Index;
            clone.Value = Value;

            if (dataProvider != null)
            {
                clone = OpServiceListDeviceData.ConvertList(new DB_SERVICE_LIST_DEVICE_DATA[] { clone }, dataProvider)[0];
            }
            // OpState is set after the ConvertList step, so the returned object carries the
            // source's state whichever instance ConvertList produced.
            clone.OpState = OpState;
            return (clone);
        }

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Only DataType is loaded, by single ID. ServiceList is left as it is.
            DataType = dataProvider.GetDataType(ID_DATA_TYPE);
        }
    }
}
