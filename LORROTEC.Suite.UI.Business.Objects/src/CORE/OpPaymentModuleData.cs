/*
 * Wraps a payment-module data row (DB_PAYMENT_MODULE_DATA) as a business object. Its properties
 * read and write the inherited column fields, and it caches links to the owning OpPaymentModule
 * and the OpDataType. ConvertList copies each DB row and then, by default, calls
 * LoadNavigationProperties. That method fetches every referenced module and data type with one
 * provider call each and assigns them through setters that keep the ID columns in step. Identity,
 * equality and hashing rest on IdPaymentModuleData alone, while ordering compares ToString text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpPaymentModuleData : DB_PAYMENT_MODULE_DATA, IComparable, IEquatable<OpPaymentModuleData>, IOpChangeState
    {
       
public long IdPaymentModuleData
{
    get { return ID_PAYMENT_MODULE_DATA; }
    set { ID_PAYMENT_MODULE_DATA = value; }
}
    
public int IdPaymentModule
{
    get { return ID_PAYMENT_MODULE; }
    set { ID_PAYMENT_MODULE = value; }
}
    
public long IdDataType
{
    get { return ID_DATA_TYPE; }
    set { ID_DATA_TYPE = value; }
}
    
public int IndexNbr
{
    get { return INDEX_NBR; }
    set { INDEX_NBR = value; }
}
    
/// <summary>
/// Value is held as a plain object with no conversion here, so callers must cast it themselves.
/// </summary>
public object Value
{
    get { return VALUE; }
    set { VALUE = value; }
}
     
        

        
        /// <summary>
        /// Cached related objects filled by LoadNavigationProperties; they are marked DataMember so
        /// they are serialized together with the object.
        /// </summary>
        [DataMember]
        private OpPaymentModule _PaymentModule = null;
        [DataMember]        
        private OpDataType _DataType = null;
        
        public OpPaymentModule PaymentModule
        {
            get { return _PaymentModule; }
            // Setting the module also overwrites ID_PAYMENT_MODULE so the key and the object
            // agree; assigning null sets the key to 0 rather than keeping the old id.
            set
            {
                _PaymentModule = value;
                ID_PAYMENT_MODULE = (value == null) ? 0 : value.ID_PAYMENT_MODULE;                
            }
        }
        public OpDataType DataType
        {
            get { return _DataType; }
            // Same rule as PaymentModule: the object and ID_DATA_TYPE are set together, and null
            // resets the key to 0.
            set
            {
                _DataType = value;
                ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE;                
            }
        }        

        [DataMember]
        public OpChangeState OpState { get; set; }        

        public OpPaymentModuleData()
        {
        }

        public OpPaymentModuleData(DB_PAYMENT_MODULE_DATA clone)
            : base(clone)
        {
        }
  
        /// <summary>
        /// The text is built only from the id, e.g. id 12 gives "PaymentModuleData [12]". CompareTo
        /// sorts by this text, so ordering is by character, not by number: 12 sorts before 9.
        /// </summary>
        public override string ToString()
        {
            return "PaymentModuleData [" + IdPaymentModuleData.ToString() + "]";
        }

        #region Conversion methods to/from DB class

        /// <summary>
        /// Shorthand for the full overload with navigation and custom-data loading on, no automatic
        /// transaction, read-uncommitted isolation and command timeout 0.
        /// </summary>
        public static List<OpPaymentModuleData> ConvertList(DB_PAYMENT_MODULE_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        /// <summary>
        /// db_objects must not be null, because its Length is read first. Each row goes through the
        /// copy constructor. Related objects are then loaded for the whole list at once, so the
        /// provider is queried once per related type rather than once per row.
        /// </summary>
        public static List<OpPaymentModuleData> ConvertList(DB_PAYMENT_MODULE_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpPaymentModuleData> ret = new List<OpPaymentModuleData>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpPaymentModuleData(db_object)));
            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData) LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);                
            return ret;
        }
        #endregion

        #region Navigation properties methods                
        /// <summary>
        /// Does nothing on a null or empty list. Ids are de-duplicated before each query, e.g. rows
        /// pointing to modules 3, 3 and 5 ask the provider for [3, 5]. The results are keyed by id
        /// for the per-row lookup.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpPaymentModuleData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {   
            if (list != null && list.Count > 0)
            {     
            
            Dictionary<int, OpPaymentModule> PaymentModule = dataProvider.GetPaymentModule(list.Select(l => l.ID_PAYMENT_MODULE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_PAYMENT_MODULE);
            Dictionary<long, OpDataType> DataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
            foreach (OpPaymentModuleData l in list)
                {
                    // Assignment goes through the setters, so if a lookup yields null for a key,
                    // the setter resets that key column to 0.
                    l.PaymentModule = PaymentModule.TryGetValue(l.ID_PAYMENT_MODULE);
                    l.DataType = DataType.TryGetValue(l.ID_DATA_TYPE);
                }

            }
        }
        #endregion

        #region Custom data methods

        /// <summary>
        /// The body is empty, so the loadCustomData flag of ConvertList changes nothing for this
        /// type.
        /// </summary>
        private static void LoadCustomData(ref List<OpPaymentModuleData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }
        #endregion

        #region IComparable & IEquatable

        /// <summary>
        /// Objects of any other type compare as 0, i.e. equal, so mixed collections keep no defined
        /// order for them.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpPaymentModuleData)
            {
                if (ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpPaymentModuleData).ToString());
                }
                else
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// Two instances are equal when their ids match, regardless of module, data type, index or
        /// value.
        /// </summary>
        public bool Equals(OpPaymentModuleData other)
        {
            if (other == null) return false;

            return (IdPaymentModuleData.Equals(other.IdPaymentModuleData));
        }

        /// <summary>
        /// Arguments that are not OpPaymentModuleData fall back to base.Equals.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj is OpPaymentModuleData)
                return IdPaymentModuleData == (obj as OpPaymentModuleData).IdPaymentModuleData;
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Casting to object keeps the null checks from recursing into this operator; two nulls are
        /// equal, while null and non-null are not.
        /// </summary>
        public static bool operator ==(OpPaymentModuleData left, OpPaymentModuleData right)
        {
            if ((object)left == null)
                return (object)right == null;
            else
                return left.Equals(right);
        }

        public static bool operator !=(OpPaymentModuleData left, OpPaymentModuleData right)
        {
            if ((object)left == null)
                return (object)right != null;
            else
                return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal instances share a hash; changing
        /// IdPaymentModuleData while the object is a dictionary key or set member leaves it under
        /// the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return IdPaymentModuleData.GetHashCode();
        }
        #endregion

    }
}
