/*
 * Wraps a DB_SUPPLIER_DATA row, which holds a value, an index and a data type id for a supplier,
 * and links it to OpSupplier and OpDataType objects. ConvertList wraps rows and by default
 * resolves both links for the whole list in LoadNavigationProperties, using two batched provider
 * queries. AssignReferences resolves the same links for one entry. The Supplier and DataType
 * setters keep the raw id columns in step with the linked objects, and identity, hashing, the ==
 * and != operators and ordering all derive from IdSupplierData.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using System.Data;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    public class OpSupplierData : DB_SUPPLIER_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpSupplierData>
    {
        #region ** fields
        /// <summary>
        /// Backing fields for the navigation properties. The constructors leave them null until a
        /// setter, LoadNavigationProperties or AssignReferences fills them.
        /// </summary>
        private OpSupplier _Supplier;
        private OpDataType _DataType;
        #endregion

        #region ** properties
        public long IdSupplierData { get { return this.ID_SUPPLIER_DATA; } set { this.ID_SUPPLIER_DATA = value; } }
        public int IdSupplier { get { return this.ID_SUPPLIER; } set { this.ID_SUPPLIER = value; } }
        /// <summary>
        /// Setting DataType to null writes 0.
        /// </summary>
        public long IdDataType { get { return this.ID_DATA_TYPE; } set { this.ID_DATA_TYPE = value; } }
        public Object Value { get { return this.VALUE; } set { this.VALUE = value; } }
        public int Index { get { return this.INDEX_NBR; } set { this.INDEX_NBR = value; } }
        public OpSupplier Supplier 
        { 
            get 
            { 
                return _Supplier; 
            } 
            set 
            { 
                _Supplier = value;
                // Assigning a supplier overwrites ID_SUPPLIER with its id, and null writes 0, so
                // after this setter the id column matches the linked object.
                this.ID_SUPPLIER = (value == null) ? 0 : value.ID_SUPPLIER;
            } 
        }
        public OpDataType DataType 
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
                this.ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE;
            }
        }
        #endregion

         #region ** interface IOpData
        public Int64 IdData
        {
            get { return this.IdSupplierData; }
            set { this.IdSupplierData = value; }
        }
        #endregion

        #region ** interface IOpChangeState
        /// <summary>
        /// No constructor sets this, so a new or converted object holds the enum's default value
        /// until a caller assigns one; Clone copies it explicitly.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        #region ** interface IOpDataProvider
        public object ReferencedObject
        {
            get;
            set;
        }
        #endregion

        #region ** constructor
        public OpSupplierData()
        {
        }

        public OpSupplierData(DB_SUPPLIER_DATA clone): base(clone)
        {
        }

        public override string ToString()
        {
            // This text is also what CompareTo orders by; an entry with IdSupplierData 7 yields
            // "SupplierData [7]".
            return "SupplierData [" + this.IdSupplierData.ToString() + "]";
        }
        #endregion

        #region ** static methods
        public static List<OpSupplierData> ConvertList(DB_SUPPLIER_DATA[] db_objects, IDataProvider dataProvider)
        {
            return OpSupplierData.ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// The output keeps the order of db_objects. Navigation properties load before the
        /// custom-data step, and the short overload turns both on.
        /// </summary>
        public static List<OpSupplierData> ConvertList(DB_SUPPLIER_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpSupplierData> ret = new List<OpSupplierData>(db_objects.Length);
            db_objects.ToList().ForEach(db_object =>
            {
                ret.Add(new OpSupplierData(db_object));
            });

            if (loadNavigationProperties)
            {
                OpSupplierData.LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                OpSupplierData.LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpSupplierData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list.IsNotEmpty())
            {
                // Each distinct supplier and data type id is fetched once for the whole list. The
                // supplier query passes its own fixed transaction arguments (true, Serializable,
                // 0), while the data type query uses the caller's autoTransaction,
                // transactionLevel and commandTimeout.
                List<OpSupplier> suppliers = dataProvider.GetSupplierFilter(false, false, false, list.Select(l => l.ID_SUPPLIER).Distinct().ToArray(), null, null, null, null, true, IsolationLevel.Serializable, 0);
                List<OpDataType> types = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout);

                var suppliersLookup = suppliers.ToDictionary(l => l.ID_SUPPLIER);
                var typesLookup = types.ToDictionary(l => l.ID_DATA_TYPE);
                // Assignment goes through the Supplier and DataType setters, so each entry's
                // ID_SUPPLIER and ID_DATA_TYPE are rewritten from whatever the lookup returns.
                foreach (OpSupplierData data in list)
                {
                    data.Supplier = suppliersLookup.TryGetValue(data.ID_SUPPLIER);
                    data.DataType = typesLookup.TryGetValue(data.ID_DATA_TYPE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpSupplierData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        { 
            // nothing to do here
        }
        #endregion

        #region ** IOpDataProvider methods
        /// <summary>
        /// Resolves the two links for this entry alone with one provider call each; for many
        /// entries LoadNavigationProperties does the same work with two calls in total.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            this.Supplier = dataProvider.GetSupplier(this.ID_SUPPLIER);
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
        #endregion

        #region ** object methods
        /// <summary>
        /// Copies the five stored columns into a new object. With a provider, that copy goes
        /// through ConvertList, which wraps it again and loads Supplier and DataType, and the first
        /// result replaces it; without a provider the links stay null. OpState is set last because
        /// the object ConvertList returns never had it assigned.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpSupplierData newData = new OpSupplierData();
            newData.IdSupplierData = this.IdSupplierData;
            newData.IdSupplier = this.IdSupplier;
            newData.IdDataType = this.IdDataType;
            newData.Index = this.Index;
            newData.Value = this.Value;

            if(dataProvider != null)
            {
                newData = OpSupplierData.ConvertList(new DB_SUPPLIER_DATA[] { newData }, dataProvider)[0];
            }

            newData.OpState = this.OpState;

            return newData;
        }
        #endregion

        #region ** interface IComparable

        /// <summary>
        /// Compares the ToString texts as strings, not the ids as numbers, so "SupplierData [10]"
        /// sorts before "SupplierData [9]" because '1' precedes '9'. Arguments that are not
        /// OpSupplierData give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpSupplierData)
            {
                return (this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpSupplierData).ToString()));
            }
            return 0;
        }
        #endregion

        #region ** interface IEquatable
        public bool Equals(OpSupplierData other)
        {
            // This null test runs through operator ==. With a non-null other, that operator calls
            // other.Equals(null), whose own test has a null left side and returns true there, so
            // the result is false without looping.
            if (other == (OpSupplierData)null)
                return false;
            // Two entries with the same IdSupplierData are equal even when their values differ,
            // for example two unsaved entries that both still have id 0.
            return (this.IdSupplierData.Equals(other.IdSupplierData));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpSupplierData)
                return (this.IdSupplierData == ((OpSupplierData)obj).IdSupplierData);
            // Arguments of any other type fall back to base.Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpSupplierData left, OpSupplierData right)
        {
            // Casting to Object keeps these null checks from calling this operator again. Two
            // nulls are equal, and a null and a non-null are not.
            if ((Object)left == null)
                return ((Object)right == null);

            return left.Equals(right);
        }

        public static bool operator !=(OpSupplierData left, OpSupplierData right)
        {
            if ((Object)left == null)
                return ((Object)right != null);

            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal entries land in the same bucket of a
        /// dictionary or set.
        /// </summary>
        public override int GetHashCode()
        {
            return IdSupplierData.GetHashCode();
        }
        #endregion
    }
}
