using System;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	/// <summary>
	/// Payment object
	/// From table: CORE.PAYMENT
	/// </summary>
    [Serializable]
    [DataContract]
    public class OpPayment : DB_PAYMENT, IComparable, IEquatable<OpPayment>, IOpChangeState
    {
		#region PUBLIC FIELDS

		[DataMember] private OpConsumer _Consumer;
		[DataMember] private OpOperator _Operator;
		[DataMember] private OpDistributor _Distributor;
		[DataMember] private OpDistributorSupplier _DistributorSupplier;

		#endregion PUBLIC FIELDS

		#region PUBLIC OVERRIDE SETTERS SYSTEM

		/// <summary>
		/// Primary Key for [OpPayment]
		/// </summary>        
		public int IdPayment
		{
			get { return base.ID_PAYMENT; }
			set { base.ID_PAYMENT = value; }
		}
		/// <summary>
		/// Foreign key for ID_CONSUMER of type [CONSUMER]
		/// </summary>        
		public int IdConsumer
		{
			get { return base.ID_CONSUMER; }
			set { base.ID_CONSUMER = value; }
		}
		/// <summary>
		/// Foreign key for ID_OPERATOR of type [OPERATOR]
		/// </summary>        
		public int IdOperator
		{
			get { return base.ID_OPERATOR; }
			set { base.ID_OPERATOR = value; }
		}
		/// <summary>
		/// Foreign key for ID_DISTRIBUTOR of type [DISTRIBUTOR]
		/// </summary>        
		public int IdDistributor
		{
			get { return base.ID_DISTRIBUTOR; }
			set { base.ID_DISTRIBUTOR = value; }
		}
		/// <summary>
		/// Foreign key for ID_DISTRIBUTOR_SUPPLIER of type [DISTRIBUTOR_SUPPLIER]
		/// </summary>        
		public int IdDistributorSupplier
		{
			get { return base.ID_DISTRIBUTOR_SUPPLIER; }
			set { base.ID_DISTRIBUTOR_SUPPLIER = value; }
		}
		public DateTime Date
		{
			get { return base.DATE; }
			set { base.DATE = value; }
		}
		public double TotalPayment
		{
			get { return base.TOTAL_PAYMENT; }
			set { base.TOTAL_PAYMENT = value; }
		}

		#endregion PUBLIC OVERRIDE SETTERS SYSTEM

		#region PUBLIC NAVIGATION & SHORTCUTS

		/// <summary>
		/// Foreign key for IdConsumer Referenced by [CONSUMER] as Consumer
		/// </summary>
		public OpConsumer Consumer
		{
			get { return this._Consumer; }
			// Assigning null sets ID_CONSUMER to 0; the other navigation setters here do the same
			// for their keys.
			set { this._Consumer = value; base.ID_CONSUMER = value == null ? 0 : value.ID_CONSUMER; }
		}

		/// <summary>
		/// Foreign key for IdOperator Referenced by [OPERATOR] as Operator
		/// </summary>
		public OpOperator Operator
		{
			get { return this._Operator; }
			set { this._Operator = value; base.ID_OPERATOR = value == null ? 0 : value.ID_OPERATOR; }
		}

		/// <summary>
		/// Foreign key for IdDistributor Referenced by [DISTRIBUTOR] as Distributor
		/// </summary>
		public OpDistributor Distributor
		{
			get { return this._Distributor; }
			set { this._Distributor = value; base.ID_DISTRIBUTOR = value == null ? 0 : value.ID_DISTRIBUTOR; }
		}

		/// <summary>
		/// Foreign key for IdDistributorSupplier Referenced by [DISTRIBUTOR_SUPPLIER] as DistributorSupplier
		/// </summary>
		public OpDistributorSupplier DistributorSupplier
		{
			get { return this._DistributorSupplier; }
			set { this._DistributorSupplier = value; base.ID_DISTRIBUTOR_SUPPLIER = value == null ? 0 : value.ID_DISTRIBUTOR_SUPPLIER; }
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

        public OpPayment() : base() { }
        /// <summary>
        /// Neither constructor sets OpState, so it keeps the enum's default value.
        /// </summary>
        public OpPayment(DB_PAYMENT clone) : base(clone) { }

        #endregion CONSTRUCTORS

        #region METHODS

        public override string ToString()
        {
            return "Payment" + " [" + this.IdPayment + "]";
        }

        #endregion METHODS

        #region STATIC METHODS

		public static List<OpPayment> ConvertList(DB_PAYMENT[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }
		public static List<OpPayment> ConvertList(DB_PAYMENT[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpPayment> objList = new List<OpPayment>(list.Length);
			foreach (DB_PAYMENT dbObj in list)
			{
				OpPayment opObj = new OpPayment(dbObj);
				if (loadNavigationProperties)
				{
					// Four lookups are made per row, so a list of n payments makes 4n provider
					// calls rather than batched requests.
					opObj.Consumer = dataProvider.GetConsumer(dbObj.ID_CONSUMER);
					opObj.Operator = dataProvider.GetOperator(dbObj.ID_OPERATOR);
					opObj.Distributor = dataProvider.GetDistributor(dbObj.ID_DISTRIBUTOR);
					opObj.DistributorSupplier = dataProvider.GetDistributorSupplier(dbObj.ID_DISTRIBUTOR_SUPPLIER);
				}
                objList.Add(opObj);
			}
            LoadCustomData(ref objList, dataProvider);
            return objList;
        }
		private static void LoadCustomData(ref List<OpPayment> list, IDataProvider dataProvider)
        {
        }

		#endregion STATIC METHODS

		#region IComparable

		/// <summary>
		/// Ordering compares "Payment [id]" as text, so payment 100 sorts before payment 20.
		/// </summary>
		public int CompareTo(object obj)
        {
            if (obj is OpPayment)
            {
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpPayment).ToString());
                else
                    return 0;
            }
            return 0;
        }

        #endregion IComparable

        #region IEquatable

        /// <summary>
        /// CORE.PAYMENT
        /// </summary>
        public bool Equals(OpPayment other)
        {
            // Equality is by IdPayment only. Object.Equals, the == operator and GetHashCode are
            // not overridden, so they still compare references.
            if (other == null)
            {
                return false;
            }
            return (this.IdPayment.Equals(other.IdPayment));
        }

        #endregion IEquatable

    }
}
