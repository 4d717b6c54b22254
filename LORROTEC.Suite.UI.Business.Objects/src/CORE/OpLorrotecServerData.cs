/*
 * Represents one setting row of a server, holding a data type id, an index and an untyped value.
 * ConvertList loads the data types for all rows in one provider call, attaches each type to its
 * row and coerces the stored value through OpDataUtil.CorrectValueType. Rows whose coercion throws
 * are marked Incorrect instead of being dropped. Setting the LorrotecServer or DataType navigation
 * property also rewrites the matching foreign key column, so the object and its ids stay in step.
 * Equality, hashing and the == and != operators key on IdLorrotecServerData, and Clone can re-run
 * a copy through ConvertList to attach its data type.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// A single typed setting of a server, keyed by data type id and index. Identity for equality
    /// and hashing is IdLorrotecServerData alone.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpLorrotecServerData  : DB_LORROTEC_SERVER_DATA, IComparable, IEquatable<OpLorrotecServerData>, IOpData, IOpChangeState, IOpDataProvider
    {

        #region Set DB_Properties

        [XmlIgnore]
        public long IdLorrotecServerData
        {
            get
            {
                return base.ID_LORROTEC_SERVER_DATA;
            }
            set
            {
                base.ID_LORROTEC_SERVER_DATA = value;
            }
        }

        [XmlIgnore]
        public int IdLorrotecServer
        {
            get
            {
                return base.ID_LORROTEC_SERVER;
            }
            set
            {
                base.ID_LORROTEC_SERVER = value;
            }
        }

        [XmlIgnore]
        public long IdDataType
        {
            get
            {
                return base.ID_DATA_TYPE;
            }
            set
            {
                base.ID_DATA_TYPE = value;
            }
        }

        [XmlIgnore]
        public int IndexNbr
        {
            get
            {
                return base.INDEX_NBR;
            }
            set
            {
                base.INDEX_NBR = value;
            }
        }

        [XmlIgnore]
        public object Value
        {
            get
            {
                return base.VALUE;
            }
            set
            {
                base.VALUE = value;
            }
        }
        #endregion

        #region PropertyIncludes

        [DataMember]
        public OpChangeState OpState
        {
            get;
            set;
        }

        #endregion

        #region Joined Propertys
        [XmlIgnore]
        public OpLorrotecServer LorrotecServer
        {
            get
            {
                return this._LorrotecServer;
            }
            set
            {
                this._LorrotecServer = value;
                // Keeps the foreign key column in step with the navigation object. Assigning null
                // resets ID_LORROTEC_SERVER to 0, which also changes which server LoadCustomData
                // would match this row to.
                this.ID_LORROTEC_SERVER = (value == null) ? 0 : value.ID_LORROTEC_SERVER;
            }
        }

        /// <summary>
        /// A private field marked DataMember, so it travels with data contract serialization even
        /// though the public property is XmlIgnore.
        /// </summary>
        [DataMember]
        private OpLorrotecServer _LorrotecServer;

        [XmlIgnore]
        public OpDataType DataType
        {
            get
            {
                return this._DataType;
            }
            set
            {
                this._DataType = value;
                // As with LorrotecServer, setting null resets ID_DATA_TYPE to 0.
                this.ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE;
            }
        }
        [DataMember]
        private OpDataType _DataType;
        #endregion

        #region temp Properties

        public object ReferencedObject
        {
            get;
            set;
        }
        #endregion

        #region Constructors

        //Do not Delete
        public OpLorrotecServerData()
        {
        }

        public OpLorrotecServerData(DB_LORROTEC_SERVER_DATA clone)
            : base(clone)
        {

        }

        #endregion

        #region public override string ToString()

        public override string ToString()
        {
            return "LorrotecServerData [" + this.IdLorrotecServerData.ToString()  + "]";
        }

        #endregion

        public static List<OpLorrotecServerData> ConvertList(DB_LORROTEC_SERVER_DATA[] db_objects, IDataProvider dataProvider) { return ConvertList(db_objects, dataProvider, true); }
        /// <summary>
        /// Every distinct data type id is resolved in one GetDataType call and indexed by
        /// ID_DATA_TYPE. The rows are then converted in input order.
        /// </summary>
        public static List<OpLorrotecServerData> ConvertList(DB_LORROTEC_SERVER_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpLorrotecServerData> ret = new List<OpLorrotecServerData>(db_objects.Length);
            var DataTypeDict = dataProvider.GetDataType(db_objects.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, loadNavigationProperties, true, false).ToDictionary(l => l.ID_DATA_TYPE);
            db_objects.ToList().ForEach(db_object =>
            {
                OpLorrotecServerData toAdd = new OpLorrotecServerData(db_object);
                // Assigning DataType goes through its setter, so if the lookup yields null,
                // ID_DATA_TYPE on the row becomes 0.
                toAdd.DataType = DataTypeDict.TryGetValue(toAdd.ID_DATA_TYPE);

                try
                {
                    // A value that cannot be coerced keeps its raw VALUE, and the row is still
                    // added, now flagged Incorrect, so callers must check OpState rather than
                    // assume every value is typed.
                    toAdd.VALUE = OpDataUtil.CorrectValueType(toAdd.DataType, toAdd.VALUE);
                }
                catch { toAdd.OpState = OpChangeState.Incorrect; }

                ret.Add(toAdd);
            });

            // This resolves the data types again through a different GetDataType overload and
            // reassigns DataType on every row, replacing the types set above.
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }
        public static void LoadNavigationProperties(ref List<OpLorrotecServerData> list, IDataProvider dataProvider)
        {
            if ((list != null) && (list.Count > 0))
            {
                Dictionary<long, OpDataType> l_dataTypes = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);
                foreach (OpLorrotecServerData l in list)
                {
                    l.DataType = l_dataTypes.TryGetValue(l.ID_DATA_TYPE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpLorrotecServerData> list, IDataProvider dataProvider)
        {
            
        }

        #region Interfaces (ICompareable)

        public int CompareTo(object obj)
        {
            if (obj is OpLorrotecServerData)
            {
                // Unlike OpLorrotecServer, a non-matching type or a null string compares as 0
                // (equal).
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpLorrotecServerData).ToString());
                else
                    return 0;
            }
            return 0;
        }

        #endregion

        #region Interfaces (IEquatable)

        public bool Equals(OpLorrotecServerData other)
        {
            if (other == null)
                return false;

            // Only the id is compared. Two rows with the same IdLorrotecServerData but different
            // values are equal.
            return this.IdLorrotecServerData.Equals(other.IdLorrotecServerData);
        }

        public override bool Equals(object obj)
        {
            //Check for null and compare run-time types.
            if (obj is OpLorrotecServerData)
            {
                // A direct id comparison, consistent with the typed Equals and with GetHashCode.
                return this.IdLorrotecServerData == ((OpLorrotecServerData)obj).IdLorrotecServerData;
            }
            // Any object that is not an OpLorrotecServerData falls back to the base equality.
            return base.Equals(obj);
        }

        public static bool operator ==(OpLorrotecServerData left, OpLorrotecServerData right)
        {
            // Casting to object avoids calling this operator recursively. Two nulls are equal, and
            // null against an instance is not.
            if ((object)left == null)
                if ((object)right == null)
                    return true;
                else
                    return false;

            return left.Equals(right);
        }

        public static bool operator !=(OpLorrotecServerData left, OpLorrotecServerData right)
        {
            // Mirrors ==: null against null is false here, and null against an instance is true.
            if ((object)left == null)
                return ((object)right != null);

            return !left.Equals(right);
        }

        /// <summary>
        /// The hash uses the same key as Equals. Changing IdLorrotecServerData while the object is
        /// in a hashed collection will lose it there.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdLorrotecServerData.GetHashCode();
        }

        #endregion

        #region IOpData

        [XmlIgnore]
        public long IdData
        {
            get
            {
                // IdData is the same field as IdLorrotecServerData, so setting it also changes
                // equality and the hash code.
                return IdLorrotecServerData;
            }
            set
            {
                IdLorrotecServerData = value;
            }
        }

        [XmlIgnore]
        public int Index
        {
            get
            {
                return this.INDEX_NBR;
            }
            set
            {
                // Writes go through OpDataUtil.SetNewIndex with the current index and this row,
                // rather than storing value directly. Reads return INDEX_NBR unchanged.
                this.INDEX_NBR = OpDataUtil.SetNewIndex(this.INDEX_NBR, value, this);
            }
        }

        #endregion

        #region IOpDataProvider

        public object Clone(IDataProvider dataProvider = null)
        {
            OpLorrotecServerData res = new OpLorrotecServerData();
            res.IdData = this.IdData;
            res.IdLorrotecServer = this.IdLorrotecServer;
            res.IdDataType = this.IdDataType;
            // Goes through the Index setter, so the copied index passes through
            // OpDataUtil.SetNewIndex on the new object.
            res.Index = this.Index;
            res.Value = this.Value;

            // With a provider, the copy is rebuilt by ConvertList, which returns a new object with
            // its DataType attached and its value coerced.
            if (dataProvider != null)
                res = OpLorrotecServerData.ConvertList(new DB_LORROTEC_SERVER_DATA[] { res }, dataProvider)[0];

            // Assigned after the optional ConvertList pass, so the copy takes the source's state
            // even if coercion marked the rebuilt object Incorrect.
            res.OpState = this.OpState;

            return res;
        }

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Fetches the single data type by the current ID_DATA_TYPE. The setter then writes
            // that type's id back, or 0 if the provider returns null.
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        #endregion

    }
}
