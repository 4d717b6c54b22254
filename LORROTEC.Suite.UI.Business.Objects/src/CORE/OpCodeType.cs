/*
 * Wraps a code type row as a business object that links to a description and a data type format.
 * The reference properties keep each linked object and its nullable foreign-key field in step, and
 * ConvertList fills them for a whole list with one batched provider call per kind. The id and name
 * properties write straight through to the inherited fields without touching OpState. Equality and
 * hashing use IdCodeType, and ordering uses the name returned by ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpCodeType : DB_CODE_TYPE, IComparable, IEquatable<OpCodeType>, IOpChangeState
    {
        #region business object properties

        [XmlIgnore]
        public int IdCodeType
        {
            get { return ID_CODE_TYPE; }
            set { this.ID_CODE_TYPE = value; }
        }

        [XmlIgnore]
        public string Name
        {
            get { return NAME; }
            set { this.NAME = value; }
        }

        [XmlIgnore]
        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { this.ID_DESCR = value; }
        }

        [XmlIgnore]
        public int? IdDataTypeFormat
        {
            get { return ID_DATA_TYPE_FORMAT; }
            set { this.ID_DATA_TYPE_FORMAT = value; }
        }

        /// <summary>
        /// Setting the description also rewrites ID_DESCR from it, and assigning null clears the
        /// id. OpState is not touched.
        /// </summary>
        public OpDescr Descr
        {
            get { return _Descr; }
            set
            {
                this._Descr = value;
                this.ID_DESCR = value == null ? null : (long?)value.ID_DESCR;
            }
        }

        /// <summary>
        /// The linked objects are carried as private data-contract members.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;

        [XmlIgnore]
        public OpDataTypeFormat DataTypeFormat
        {
            get { return _DataTypeFormat; }
            set
            {
                this._DataTypeFormat = value;
                // Assigning null clears ID_DATA_TYPE_FORMAT, and a non-null format copies its id.
                this.ID_DATA_TYPE_FORMAT = value == null ? null : (int?)value.ID_DATA_TYPE_FORMAT;
            }
        }

        [DataMember]
        private OpDataTypeFormat _DataTypeFormat;


        #endregion

        #region constructors

        public OpCodeType()
            : base()
        {
        }

        /// <summary>
        /// Copies the column values from the row. Neither constructor sets OpState, so it keeps the
        /// enum default.
        /// </summary>
        public OpCodeType(DB_CODE_TYPE clone)
            : base(clone)
        {
        }

        #endregion

        #region business object IOpChangeState implementation

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion

        #region business object overrides

        public override string ToString()
        {
            // The name is the sort key for CompareTo and may be null.
            return NAME;
        }

        #endregion

        #region static methods

        public static List<OpCodeType> ConvertList(DB_CODE_TYPE[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// Keeps the input order. A null array throws at list.Length. LoadCustomData runs even when
        /// navigation loading is skipped.
        /// </summary>
        public static List<OpCodeType> ConvertList(DB_CODE_TYPE[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpCodeType> ret = new List<OpCodeType>(list.Length);
            foreach (DB_CODE_TYPE db_object in list)
            {
                OpCodeType ob = new OpCodeType(db_object);
                ret.Add(ob);
            }

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        /// <summary>
        /// Sends the distinct non-null description ids in one request and the distinct format ids
        /// in another. For example, 20 types sharing 2 formats cost one format request with 2 ids.
        /// ToDictionary throws if the provider returns a duplicate id.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpCodeType> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                var descrs = dataProvider.GetDescr(
                    list.Where(l => l.ID_DESCR != null).Select(l => l.ID_DESCR.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DESCR);

                var typeFormats = dataProvider.GetDataTypeFormat(
                    list.Where(l => l.ID_DATA_TYPE_FORMAT != null).Select(l => l.ID_DATA_TYPE_FORMAT.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE_FORMAT);

                // Items with a null id keep their current reference. A lookup that yields null
                // also clears the id through the setter.
                foreach (OpCodeType item in list)
                {
                    if (item.ID_DESCR != null)
                    {
                        item.Descr = descrs.TryGetValue(item.ID_DESCR.Value);
                    }
                    if (item.ID_DATA_TYPE_FORMAT != null)
                    {
                        item.DataTypeFormat = typeFormats.TryGetValue(item.ID_DATA_TYPE_FORMAT.Value);
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpCodeType> list, IDataProvider dataProvider)
        {
        }

        #endregion

        #region comparison methods

        /// <summary>
        /// Orders by name with culture-sensitive comparison. An argument that is not an OpCodeType,
        /// or a receiver with a null name, compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpCodeType)
            {
                return (this.ToString() != null ? this.ToString().CompareTo((obj as OpCodeType).ToString()) : 0);
            }
            else return 0;
        }

        /// <summary>
        /// Identity is IdCodeType alone, so two types with equal ids are equal even if their names
        /// differ.
        /// </summary>
        public bool Equals(OpCodeType other)
        {
            if (other == null)
            {
                return false;
            }

            return this.IdCodeType.Equals(other.IdCodeType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpCodeType)
            {
                return this.IdCodeType == (obj as OpCodeType).IdCodeType;
            }
            else
            {
                // An argument that is not an OpCodeType falls back to the base class Equals.
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// The casts to object test for null without re-entering this operator. A null right side
        /// reaches Equals(OpCodeType) and yields false.
        /// </summary>
        public static bool operator ==(OpCodeType left, OpCodeType right)
        {
            if ((object)left == null)
                return (object)right == null;

            return left.Equals(right);
        }

        public static bool operator !=(OpCodeType left, OpCodeType right)
        {
            if ((object)left == null)
                return (object)right != null;

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashes the id that Equals compares, so equal types share a hash code.
            return this.IdCodeType.GetHashCode();
        }

        #endregion
    }
}
