/*
 * Wraps a DB_DEPOT row as a business object exposing its id, name and optional description id,
 * plus the resolved description object. ConvertList copies each row and, by default, fills
 * descriptions with one batched provider call for all distinct description ids. The display text,
 * used by ToString and CompareTo, is the description's text when present and otherwise the depot
 * name. Equality, hashing and the reference key all rest on IdDepot alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	/// <summary>
	/// DEPOT
	/// </summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContract]
    public class OpDepot : DB_DEPOT, IComparable, IEquatable<OpDepot>, IReferenceType, IOpDescription, IOpChangeState
	{

		#region Public Properties

        public Int32 IdDepot
        { get { return this.ID_DEPOT; } set { this.ID_DEPOT = value; } }

        public String Name
        { get { return this.NAME; } set { this.NAME = value; } }

        public Nullable<Int64> IdDescr
        { get { return this.ID_DESCR; } set { this.ID_DESCR = value; } }

		#endregion

		#region Public Navigation Properties

        [global::System.Runtime.Serialization.DataMember]
        private OpDescr _Descr;
        public OpDescr Descr
        {
            get
            {
                return _Descr;
            }
            set
            {
                _Descr = value;
                // Unlike the other navigation setters, a null description clears the nullable id
                // to null rather than 0.
                this.ID_DESCR = (value == null) ? (Nullable<Int64>)null : value.ID_DESCR;
            }
        }

		#endregion

		#region Base

        /// <summary>
        /// Neither constructor assigns this, so it keeps its default enum value until a caller sets
        /// it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember]
		public OpChangeState OpState { get; set; }

		#endregion

		#region Constructors and Cloning Operations

		/// <summary>
		/// Initializes a new instance of the OpDepot class.
		/// </summary>
		public OpDepot() : base()
		{
		}

		/// <summary>
		/// Copy-Constructor for cloning purpose
		/// </summary>
		/// <param name="clone">OpDepot to Copy</param>
		public OpDepot(DB_DEPOT clone) : base(clone) 
		{
		}
		#endregion

		#region Overridden Functions

		public override string ToString()
		{
            // ToString yields the display text, so it can be null when there is no usable
            // description and NAME is null.
            return this.GetDescription(null);
		}
		#endregion

		#region Static Functions

		public static List<OpDepot> ConvertList(DB_DEPOT[] db_objects, IDataProvider dataProvider)
		{
			return OpDepot.ConvertList(db_objects, dataProvider, true);
		}

		public static List<OpDepot> ConvertList(DB_DEPOT[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			List<OpDepot> ret = new List<OpDepot>(db_objects.Length);

            // Each row goes through the DB_DEPOT copy constructor, keeping the input order.
            db_objects.ToList().ForEach(delegate(DB_DEPOT db_object) { ret.Add(new OpDepot(db_object)); });
            
            if (loadNavigationProperties)
			{
				LoadNavigationProperties(ref ret, dataProvider);
			}

            LoadCustomData(ref ret, dataProvider);

            return ret;
		}

		/// <summary>
		/// Public so a list built elsewhere can have descriptions resolved afterwards. A null or
		/// empty list is left untouched without calling the provider.
		/// </summary>
		public static void LoadNavigationProperties(ref List<OpDepot> list, IDataProvider dataProvider)
		{
			if (list != null && list.Count > 0)
			{
                // All description ids are gathered into one request, so depots with ids 5, 5, none
                // and 7 ask for [5, 7]. ToDictionary throws if the provider returns two entries
                // with the same ID_DESCR.
                Dictionary<long, OpDescr> descrList = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DESCR);
                foreach (OpDepot obj in list)
                {
                    // Depots without a description id are skipped, so their Descr is not assigned
                    // here.
                    if (obj.ID_DESCR.HasValue)
                        obj.Descr = descrList.TryGetValue(obj.ID_DESCR.Value);
                }
			}
        }

        private static void LoadCustomData(ref List<OpDepot> list, IDataProvider dataProvider)
        {
        }

		#endregion

		#region IComparable Members

        /// <summary>
        /// Sorts by display text. When this object's text is null the result is 0, and a non-null
        /// text compares greater than a null one.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDepot) {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpDepot).ToString());
                }
                else
                {
                    return 0;
                }
            }
            return 0;
        }

        #endregion

        #region IEquatable<OpDepot> Members

        public bool Equals(OpDepot other)
        {
            if (other == null)
            {
                return false;
            }

            // Only the depot id counts; name and description are ignored.
            return this.IdDepot.Equals(other.IdDepot);
        }


        public override bool Equals(object obj)
        {
            if (obj is OpDepot)
            {
                return this.IdDepot.Equals((obj as OpDepot).IdDepot);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpDepot left, OpDepot right)
        {
            if (((object)left) == null)
                return (((object)right) == null);
            else
                return left.Equals(right);
        }

        public static bool operator !=(OpDepot left, OpDepot right)
        {
            if (((object)left) == null)
                return (((object)right) != null);
            else
                return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return this.IdDepot.GetHashCode();
        }

        #endregion

        #region IReferenceType Members

        /// <summary>
        /// The key is the boxed Int32 depot id, matching what Equals compares.
        /// </summary>
        public object GetReferenceKey()
        {
            return this.IdDepot;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType()
        {
            return Common.Enums.ReferenceType.OpDepot;
        }

        #endregion

        #region INameable Members

        /// <summary>
        /// cultureInfo is not used; the text comes from whichever OpDescr is attached, and an empty
        /// description falls back to NAME just as a missing one does.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            //restituisco l'etichetta del deposito se presente
            if ((this.Descr != null) && !String.IsNullOrEmpty(this.Descr.Description))
            {
                return this.Descr.Description;
            }

            //altrimenti restituisco il nome del deposito
            return this.NAME;
        }

        #endregion
    }
}
