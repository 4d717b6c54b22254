/*
 * Wraps a DB_PAYMENT_MODULE_TYPE row as a business object with an id, a name and an optional
 * description id, plus a cached OpDescr. ConvertList copies each row and, by default, batch-loads
 * descriptions for all rows that carry a description id. Equality and hashing use
 * IdPaymentModuleType, while ordering compares the names returned by ToString.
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
    public class OpPaymentModuleType : DB_PAYMENT_MODULE_TYPE, IComparable, IEquatable<OpPaymentModuleType>, IOpChangeState
    {
       
public int IdPaymentModuleType
{
    get { return ID_PAYMENT_MODULE_TYPE; }
    set { ID_PAYMENT_MODULE_TYPE = value; }
}
    
public string Name
{
    get { return NAME; }
    set { NAME = value; }
}
    
/// <summary>
/// IdDescr is nullable; null means the type has no description, and LoadNavigationProperties then
/// leaves Descr untouched.
/// </summary>
public long? IdDescr
{
    get { return ID_DESCR; }
    set { ID_DESCR = value; }
}
     
        

        
        [DataMember]        
        private OpDescr _Descr = null;
        
        public OpDescr Descr
        {
            get { return _Descr; }
            set
            {
                // Keeps ID_DESCR in step with the object; null clears the key to null rather than
                // to 0, because the column is nullable.
                _Descr = value;
                ID_DESCR = (value == null) ? (long?)null : value.ID_DESCR;                
            }
        }        

        [DataMember]
        public OpChangeState OpState { get; set; }        

        public OpPaymentModuleType()
        {
        }

        public OpPaymentModuleType(DB_PAYMENT_MODULE_TYPE clone)
            : base(clone)
        {
        }
  
        /// <summary>
        /// Returns NAME as is, which may be null; CompareTo relies on this text.
        /// </summary>
        public override string ToString()
        {
            return NAME;
        }

        #region Conversion methods to/from DB class

        /// <summary>
        /// Shorthand for the full overload with both loading steps on, no automatic transaction,
        /// read-uncommitted isolation and timeout 0.
        /// </summary>
        public static List<OpPaymentModuleType> ConvertList(DB_PAYMENT_MODULE_TYPE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        /// <summary>
        /// db_objects must not be null, because its Length is read first; descriptions are fetched
        /// in one batch for the whole list instead of once per row.
        /// </summary>
        public static List<OpPaymentModuleType> ConvertList(DB_PAYMENT_MODULE_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpPaymentModuleType> ret = new List<OpPaymentModuleType>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpPaymentModuleType(db_object)));
            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData) LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);                
            return ret;
        }
        #endregion

        #region Navigation properties methods                
        /// <summary>
        /// A null or empty list returns at once. Only non-null description ids are collected and
        /// de-duplicated, e.g. ids null, 4 and 4 lead to one query for [4]. Rows without an id skip
        /// the assignment and keep their current Descr.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpPaymentModuleType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {   
            if (list != null && list.Count > 0)
            {     
            
            Dictionary<long, OpDescr> Descr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR != null).Select(l => (long)l.ID_DESCR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);
            foreach (OpPaymentModuleType l in list)
                {
                    if (l.ID_DESCR!=null) l.Descr = Descr.TryGetValue((long)l.ID_DESCR);
                }

            }
        }
        #endregion

        #region Custom data methods

        /// <summary>
        /// The body is empty, so the loadCustomData flag of ConvertList changes nothing for this
        /// type.
        /// </summary>
        private static void LoadCustomData(ref List<OpPaymentModuleType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }
        #endregion

        #region IComparable & IEquatable

        /// <summary>
        /// When this name is null the result is 0. When only the other name is null,
        /// String.CompareTo returns a positive value, so named types sort after unnamed ones.
        /// Objects of other types compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpPaymentModuleType)
            {
                if (ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpPaymentModuleType).ToString());
                }
                else
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// Equality uses the id only: two types with the same id but different names are equal.
        /// </summary>
        public bool Equals(OpPaymentModuleType other)
        {
            if (other == null) return false;

            return (IdPaymentModuleType.Equals(other.IdPaymentModuleType));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpPaymentModuleType)
                return IdPaymentModuleType == (obj as OpPaymentModuleType).IdPaymentModuleType;
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Casting to object keeps the null checks from recursing into this operator; two nulls are
        /// equal.
        /// </summary>
        public static bool operator ==(OpPaymentModuleType left, OpPaymentModuleType right)
        {
            if ((object)left == null)
                return (object)right == null;
            else
                return left.Equals(right);
        }

        public static bool operator !=(OpPaymentModuleType left, OpPaymentModuleType right)
        {
            if ((object)left == null)
                return (object)right != null;
            else
                return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal instances land in the same bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return IdPaymentModuleType.GetHashCode();
        }
        #endregion

    }
}
