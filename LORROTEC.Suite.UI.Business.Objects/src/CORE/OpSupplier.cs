/*
 * Wraps a DB_SUPPLIER row as a business object that carries a change state, a list of
 * OpSupplierData entries and optional dynamic values. ConvertList turns an array of rows into
 * objects marked Loaded. When asked, it fills each object's DataList through LoadCustomData, which
 * runs one batched query and matches the rows back by supplier id. Ordering uses the text from
 * GetDescription, while equality and the key accessors use IdSupplier.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using System.Data;
using System.Globalization;
using LORROTEC.Suite.Common.Enums;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpSupplier : DB_SUPPLIER, IComparable, IEquatable<OpSupplier>, IReferenceType, IOpDescription, IOpChangeState, IOpDynamic
    {
        #region ** fields
        /// <summary>
        /// Backs DynamicValues and stays null until a caller assigns a dictionary, since no
        /// constructor creates one.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        private Dictionary<string, object> dynamicValues = null;
        #endregion

        #region ** properties
        public int IdSupplier { get { return this.ID_SUPPLIER; } set { this.ID_SUPPLIER = value; } }
        public string Name { get { return this.NAME; } set { this.NAME = value; } }
        public string SupplierCode { get { return this.SUPPLIER_CODE; } set { this.SUPPLIER_CODE = value; } }
        #endregion

        #region ** interface IOpChangeState
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        #region ** constructor
        /// <summary>
        /// A fresh object starts as New. Every constructor creates an empty DataList, so
        /// LoadCustomData can add to it without a null check.
        /// </summary>
        public OpSupplier()
        {
            this.OpState = OpChangeState.New;
            this.DataList = new OpDataList<OpSupplierData>();
        }

        /// <summary>
        /// Used when wrapping rows read from the store, hence the Loaded state.
        /// </summary>
        public OpSupplier(DB_SUPPLIER clone): base(clone)
        {
            this.OpState =  OpChangeState.Loaded;
            this.DataList = new OpDataList<OpSupplierData>();
        }

        /// <summary>
        /// Copies the change state and builds a new DataList of new OpSupplierData objects made
        /// from each source entry, so adding or removing entries on the copy leaves the source list
        /// untouched; a null source list gives an empty one.
        /// </summary>
        public OpSupplier(OpSupplier clone): base(clone)
        {
            this.OpState = clone.OpState;
            this.DataList = new OpDataList<OpSupplierData>();

            if (clone.DataList != null)
            {
                foreach (OpSupplierData data in clone.DataList)
                {
                    this.DataList.Add(new OpSupplierData(data));
                }
            }
        }

        public override string ToString()
        {
            return this.GetDescription();
        }
        #endregion

        #region ** static methods
        public static List<OpSupplier> ConvertList(DB_SUPPLIER[] list, IDataProvider dataProvider)
        {
            return OpSupplier.ConvertList(list, dataProvider, true, true);
        }

        /// <summary>
        /// The result has the same order and length as the input array, and loadCustomData decides
        /// whether DataList is filled. The two-argument overload passes true for both flags.
        /// </summary>
        public static List<OpSupplier> ConvertList(DB_SUPPLIER[] list, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true)
        {
            List<OpSupplier> op_list = new List<OpSupplier>(list.Length);
            foreach (DB_SUPPLIER db_object in list)
            {
                OpSupplier op = new OpSupplier(db_object);
                op_list.Add(op);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref op_list, dataProvider);
            }

            return op_list;
        }

        /// <summary>
        /// Loads data rows for all suppliers in the list with a single query over their ids, not
        /// one query per supplier. customDataTypes narrows the data types fetched; when it is null
        /// or empty, every type in ISupplierDataTypes is requested instead.
        /// </summary>
        private static void LoadCustomData(ref List<OpSupplier> list, IDataProvider dataProvider, List<long> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list.IsNotEmpty() && dataProvider.ISupplierDataTypes != null)
            {
                List<int> idSuppliers = list.Select(l => l.IdSupplier).ToList();

                if (dataProvider.ISupplierDataTypes.Any())
                {
                    List<OpSupplierData> data = null;
                    if (customDataTypes.IsNotEmpty())
                    {
                        data = dataProvider.GetSupplierDataFilter(true, false, null, idSuppliers.ToArray(), customDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
                    }
                    else if (dataProvider.ISupplierDataTypes.IsNotEmpty())
                    {
                        data = dataProvider.GetSupplierDataFilter(true, false, null, idSuppliers.ToArray(), dataProvider.ISupplierDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
                    }

                    if (data.IsNotEmpty())
                    {
                        // Supplier ids in the list must be distinct, since ToDictionary throws on
                        // a repeated key. Each returned row is appended to the DataList of the
                        // supplier with its IdSupplier, and the query only asked for ids from this
                        // list.
                        var supplierLookup = list.ToDictionary(l => l.IdSupplier);
                        foreach (OpSupplierData supplierData in data)
                        {
                            supplierLookup[supplierData.IdSupplier].DataList.Add(supplierData);
                        }
                    }
                }
            }
        }
        #endregion

        #region ** interface IComparable
        /// <summary>
        /// Orders by description text, so "Alpha (A1)" comes before "Beta (B1)". Any argument that
        /// is not an OpSupplier, null included, compares as equal (0).
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpSupplier)
            {
                return (this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpSupplier).ToString()));
            }
            return 0;
        }
        #endregion

        #region ** interface IEquatable
        /// <summary>
        /// Equality rests on IdSupplier alone, so two objects with the same id but different names
        /// are equal.
        /// </summary>
        public bool Equals(OpSupplier other)
        {
            if (other == null) return false;
            return (this.IdSupplier.Equals(other.IdSupplier));
        }
        #endregion

        #region ** interface IReferenceType
        public object GetReferenceKey()
        {
            return this.IdSupplier;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.Supplier;
        }
        #endregion

        #region ** interface IOpDescription
        /// <summary>
        /// cultureInfo does not change the result. A supplier named North with code N01 gives
        /// "North (N01)", and a null code gives "North ()".
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            string format = "{0} ({1})";

            return String.Format(format,
                                 this.NAME,
                                 this.SUPPLIER_CODE);
        }
        #endregion

        #region ** interface IOpData
        [XmlIgnore]
        public object IdObject
        {
            get { return this.IdSupplier; }
            // Convert.ToInt32 accepts boxed numbers and numeric strings, so 42L or "42" both set
            // IdSupplier to 42; a value outside the int range throws OverflowException.
            set { this.IdSupplier = Convert.ToInt32(value); }
        }
        #endregion

        #region ** interface IOpDataHolder
        [DataMember]
        public OpDataList<OpSupplierData> DataList { get; set; }

        public string CustomFormatString { get; set; }
        #endregion

        #region ** interface IOpKeyValue
        [XmlIgnore]
        public object Key
        {
            get { return this.IdSupplier; }
        }
        #endregion

        #region ** interface IOpDynamic
        [XmlIgnore]
        public Dictionary<string, object> DynamicValues { get { return dynamicValues; } set { dynamicValues = value; } }
        #endregion
          #region ** interface IOpOwner
        /// <summary>
        /// The supplier is its own owner.
        /// </summary>
        [XmlIgnore]
        public Object Owner { get { return this; } }
       #endregion
    }
}
