/*
 * Wraps one custom data row of a contract, holding a value of a given data type at a given index.
 * ConvertList copies rows into objects and resolves the data types of all rows in one batched
 * provider call. Clone reuses ConvertList to rebuild a copy with its data type attached. IdData
 * and Index are aliases over the row id and the index, and writes to Index are routed through
 * OpDataUtil. Equality and hashing use IdContractData alone, while sorting compares the ToString
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using System.Data;

using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpContractData : DB_CONTRACT_DATA, IComparable, IEquatable<OpContractData>, IOpData, IOpChangeState, IOpDataProvider
    {
        [DataMember]
        private OpContract _Contract;
        [DataMember]
        private OpDataType _DataType;

        public long IdContractData
        {
            set { this.ID_CONTRACT_DATA = value; }
            get { return this.ID_CONTRACT_DATA; }
        }

        public int IdContract
        {
            set { this.ID_CONTRACT = value; }
            get { return this.ID_CONTRACT; }
        }

        public long IdDataType
        {
            set { this.ID_DATA_TYPE = value; }
            get { return this.ID_DATA_TYPE; }
        }

        public int IndexNbr
        {
            set { this.INDEX_NBR = value; }
            get { return this.INDEX_NBR; }
        }


        public object Value
        {
            set { this.VALUE = value; }
            get { return this.VALUE; }
        }


        [DataMember]
        public OpChangeState OpState { get; set; }


        public OpContract Contract
        {
            // Null stores contract id 0; LoadNavigationProperties in this class never fills this
            // object, so it stays null unless a caller assigns it.
            set
            {
                this._Contract = value;
                this.ID_CONTRACT = value == null ? 0 : value.ID_CONTRACT;
            }
            get
            {
                return this._Contract;
            }
        }

        public OpDataType DataType
        {
            // Keeps ID_DATA_TYPE in step with the object: null gives 0, otherwise the object's own
            // id.
            set
            {
                this._DataType = value;
                this.ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
            }
            get
            {
                return this._DataType;
            }
        }
        /// <summary>
        /// Neither ConvertList nor Clone sets or copies this.
        /// </summary>
        public object ReferencedObject { get; set; }

        public OpContractData()
        {
        }

        public OpContractData(DB_CONTRACT_DATA clone)
            : base(clone)
        {
        }

        /// <summary>
        /// Text is built from the row id, e.g. "ContractData [42]"; because CompareTo compares
        /// these strings, id 10 sorts before id 9, as "1" precedes "9".
        /// </summary>
        public override string ToString()
        {
            return "ContractData [" + IdContractData.ToString() + "]";
        }

        /// <summary>
        /// Default overload loads data types.
        /// </summary>
        public static List<OpContractData> ConvertList(DB_CONTRACT_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }
        public static List<OpContractData> ConvertList(DB_CONTRACT_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpContractData> ret = new List<OpContractData>(db_objects.Length);
            db_objects.ToList().ForEach(delegate(DB_CONTRACT_DATA db_object)
            {
                ret.Add(new OpContractData(db_object));
            });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpContractData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list makes no provider call.
            if (list != null && list.Count > 0)
            {
                // Distinct data type ids are fetched in a single call and keyed by ID_DATA_TYPE.
                Dictionary<long, OpDataType> DataTypeDic = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);

                foreach (OpContractData p in list)
                {
                    // The DataType setter rewrites ID_DATA_TYPE from the found object, or to 0 if
                    // the lookup yields null.
                    p.DataType = DataTypeDic.TryGetValue(p.ID_DATA_TYPE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpContractData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        /// <summary>
        /// Arguments that are not OpContractData, including null, compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpContractData)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpContractData).ToString());
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Two rows are equal when their row ids match, whatever their value, index or data type.
        /// </summary>
        public bool Equals(OpContractData other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                return this.IdContractData.Equals(other.IdContractData);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is OpContractData)
            {
                return IdContractData == ((OpContractData)obj).IdContractData;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// The casts to object keep this operator from calling itself; two nulls are equal.
        /// </summary>
        public static bool operator ==(OpContractData left, OpContractData right)
        {
            if (((object)left) == null)
            {
                return ((object)right) == null;
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpContractData left, OpContractData right)
        {
            if (((object)left) == null)
            {
                return ((object)right) != null;
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes only the row id, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return IdContractData.GetHashCode();
        }

        /// <summary>
        /// Alias for the row id, so reading or writing either name touches the same field.
        /// </summary>
        public long IdData
        {
            get { return IdContractData; }
            set { IdContractData = value; }
        }

        public int Index
        {
            get
            {
                return INDEX_NBR;
            }
            set
            {
                // The stored index is whatever OpDataUtil.SetNewIndex returns when given the old
                // index, the requested one and this object.
                INDEX_NBR = OpDataUtil.SetNewIndex<OpContractData>(INDEX_NBR, value, this);
            }
        }

        /// <summary>
        /// Copies the scalar fields into a new object. With a provider, the copy is passed through
        /// ConvertList, which wraps it in yet another OpContractData and loads its data type.
        /// </summary>
        public object Clone(IDataProvider dataProvider = null)
        {
            OpContractData ret = new OpContractData();
            ret.IdData = IdData;
            ret.IdContract = IdContract;
            ret.IdDataType = IdDataType;
            // Goes through the Index setter, so the copied index passes through SetNewIndex rather
            // than being copied raw.
            ret.Index = Index;
            ret.Value = Value;

            if (dataProvider != null)
            {
                ret = OpContractData.ConvertList(new DB_CONTRACT_DATA[] { ret }, dataProvider)[0];
            }

            // Assigned last because the copy constructor used by ConvertList does not carry
            // OpState, so setting it before that step would be lost.
            ret.OpState = OpState;
            return ret;
        }

        /// <summary>
        /// Resolves only the data type, by a single-id provider lookup; the Contract object is left
        /// as it is.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            DataType = dataProvider.GetDataType(ID_DATA_TYPE);
        }
    }
}
