/*
 * Wraps a DB_PAYMENT_MODULE row as a named payment module linked to a module type and an optional
 * description. Depending on its flags, ConvertList copies rows and then resolves PaymentModuleType
 * and Descr with one batched provider call each. It passes the caller's transaction flag,
 * isolation level and command timeout through to those calls. Assigning either navigation object
 * rewrites its foreign key. ToString returns NAME, which drives ordering, while equality and
 * hashing use IdPaymentModule only.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Payment Module object
    /// From table: CORE.PAYMENT_MODULE
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpPaymentModule : DB_PAYMENT_MODULE, IComparable, IEquatable<OpPaymentModule>, IOpChangeState
    {
		#region PUBLIC FIELDS

		[DataMember] private OpPaymentModuleType _PaymentModuleType;
		[DataMember] private OpDescr _Descr;

		#endregion PUBLIC FIELDS

		#region PUBLIC OVERRIDE SETTERS SYSTEM

		/// <summary>
		/// Primary Key for [OpPaymentModule]
		/// </summary>        
		public int IdPaymentModule
		{
			get { return base.ID_PAYMENT_MODULE; }
			set { base.ID_PAYMENT_MODULE = value; }
		}
		public string Name
		{
			get { return base.NAME; }
			set { base.NAME = value; }
		}
		/// <summary>
		/// Foreign key for ID_PAYMENT_MODULE_TYPE of type [PAYMENT_MODULE_TYPE]
		/// </summary>        
		public int IdPaymentModuleType
		{
			get { return base.ID_PAYMENT_MODULE_TYPE; }
			set { base.ID_PAYMENT_MODULE_TYPE = value; }
		}
		/// <summary>
		/// Foreign key for ID_DESCR of type [DESCR]
		/// </summary>        
		public long? IdDescr
		{
			get { return base.ID_DESCR; }
			set { base.ID_DESCR = value; }
		}

		#endregion PUBLIC OVERRIDE SETTERS SYSTEM

		#region PUBLIC NAVIGATION & SHORTCUTS

		/// <summary>
		/// Foreign key for IdPaymentModuleType Referenced by [PAYMENT_MODULE_TYPE] as PaymentModuleType
		/// </summary>
		public OpPaymentModuleType PaymentModuleType
		{
			get { return this._PaymentModuleType; }
			// Assigning null stores 0 here because this key is not nullable, whereas the Descr
			// setter stores null.
			set { this._PaymentModuleType = value; base.ID_PAYMENT_MODULE_TYPE = value == null ? 0 : value.ID_PAYMENT_MODULE_TYPE; }
		}

		/// <summary>
		/// Foreign key for IdDescr Referenced by [DESCR] as Descr
		/// </summary>
		public OpDescr Descr
		{
			get { return this._Descr; }
			set { this._Descr = value; base.ID_DESCR = value == null ? (long?)null : value.ID_DESCR; }
		}

		#endregion PUBLIC NAVIGATION & SHORTCUTS

		#region OpState

		/// <summary>
		/// LazyLoaded, Changed or New
		/// </summary>
		[DataMember]
		public OpChangeState OpState { get; set; }

		#endregion OpState

		#region CONSTRUCTORS

        /// <summary>
        /// Neither constructor sets OpState.
        /// </summary>
        public OpPaymentModule() : base() { }
        public OpPaymentModule(DB_PAYMENT_MODULE clone) : base(clone) { }

        #endregion CONSTRUCTORS

        #region METHODS

        public override string ToString()
        {
            // The display text is the raw NAME column, so a null NAME gives a null ToString.
            return this.NAME;
        }

        #endregion METHODS

        #region STATIC METHODS

		public static List<OpPaymentModule> ConvertList(DB_PAYMENT_MODULE[] db_objects, IDataProvider dataProvider)
        {
            // Resolves to the longer overload with its defaults: navigation and custom data both
            // load, without an auto transaction, at ReadUncommitted, with command timeout 0.
            return ConvertList(db_objects, dataProvider, true);
        }
		/// <summary>
		/// The transaction settings reach only the loaders called below; copying rows needs no
		/// provider.
		/// </summary>
		public static List<OpPaymentModule> ConvertList(DB_PAYMENT_MODULE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpPaymentModule> ret = new List<OpPaymentModule>(db_objects.Length);
			// db_objects must not be null; output keeps input order.
			db_objects.ToList().ForEach(db_object =>
			{
				ret.Add(new OpPaymentModule(db_object));
			});
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            return ret;
        }
		public static void LoadNavigationProperties(ref List<OpPaymentModule> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list returns at once, so neither provider call is made.
            if (list != null && list.Count > 0)
            {
            // Example: type IDs 1, 1 and 4 give one request for [1, 4]; ToDictionary throws on a
            // repeated ID_PAYMENT_MODULE_TYPE in the result.
            Dictionary<int, OpPaymentModuleType> PaymentModuleTypeArr = dataProvider.GetPaymentModuleType(list.Select(l => l.ID_PAYMENT_MODULE_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_PAYMENT_MODULE_TYPE);
            // Only non-null ID_DESCR values are requested, so a list whose rows all lack a
            // description still makes this call with an empty array.
            Dictionary<long, OpDescr> DescrArr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR != null).Select(l => (long)l.ID_DESCR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);
                foreach (var item in list)
                {
                		// Every row is assigned a type, and the setter copies the key from the
                		// looked-up object, so a lookup yielding null would set
                		// ID_PAYMENT_MODULE_TYPE to 0.
                		item.PaymentModuleType = PaymentModuleTypeArr.TryGetValue(item.ID_PAYMENT_MODULE_TYPE);
                		// Rows without ID_DESCR keep their current Descr.
                		if (item.ID_DESCR != null) item.Descr = DescrArr.TryGetValue((long)item.ID_DESCR);
                }
            }
        }
        private static void LoadCustomData(ref List<OpPaymentModule> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

		#endregion STATIC METHODS

		#region IComparable

		public int CompareTo(object obj)
        {
            if (obj is OpPaymentModule)
            {
                // A null NAME on this side gives 0; when only the other NAME is null, this one
                // sorts after it, since string.CompareTo(null) returns 1.
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpPaymentModule).ToString());
                else
                    return 0;
            }
            return 0;
        }

        #endregion IComparable

        #region IEquatable

        /// <summary>
        /// [CORE].PAYMENT_MODULE
        /// </summary>
        public bool Equals(OpPaymentModule other)
        {
            if (other == null)
            {
                return false;
            }
            // Two modules with the same ID are equal even if their NAME or type differ.
            return (this.IdPaymentModule.Equals(other.IdPaymentModule));
        }

        public override bool Equals(object obj)
        {
            if (obj is OpPaymentModule)
            {
                return this.IdPaymentModule == ((OpPaymentModule)obj).IdPaymentModule;
            }
            return base.Equals(obj);
        }
        public static bool operator ==(OpPaymentModule left, OpPaymentModule right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return (object.ReferenceEquals(right, null));
            }

            return left.Equals(right);
        }
        public static bool operator !=(OpPaymentModule left, OpPaymentModule right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return (!object.ReferenceEquals(right, null));
            }

            return !left.Equals(right);
        }
        public override int GetHashCode()
        {
            // The hash matches Equals, so reassigning the ID of an object already in a hashed
            // collection leaves it under a stale hash.
            return this.IdPaymentModule.GetHashCode();
        }

        #endregion IEquatable
    }
}
