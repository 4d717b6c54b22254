/*
 * Wraps a distributor-supplier database row, linking a distributor, an actor and optionally a
 * supplier and a product code. ConvertList copies each row and, when asked, fills those links with
 * one provider call per item and link, then runs LoadCustomData. Equality through IEquatable uses
 * the row id, and sorting uses the "supplier - actor" text from ToString.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE {
	[Serializable]
	[DataContract]
	public class OpDistributorSupplier : DB_DISTRIBUTOR_SUPPLIER, IComparable, IEquatable<OpDistributorSupplier>, IOpChangeState {
		#region IOpChangeState

		[DataMember]
		public OpChangeState OpState { get; set; }

		#endregion

		public int IdDistributorSupplier {
			get { return ID_DISTRIBUTOR_SUPPLIER; }
			set { ID_DISTRIBUTOR_SUPPLIER = value; }
		}

		public int IdDistributor {
			get { return ID_DISTRIBUTOR; }
			set { ID_DISTRIBUTOR = value; }
		}

		public Int32? IdSupplier {
			get { return ID_SUPPLIER; }
			set { ID_SUPPLIER = value; }
		}

		public Int32? IdProductCode {
			get { return ID_PRODUCT_CODE; }
			set { ID_PRODUCT_CODE = value; }
		}

		public int IdActor {
			get { return ID_ACTOR; }
			set { ID_ACTOR = value; }
		}

		[DataMember]
		private OpDistributor _Distributor;
		/// <summary>
		/// The navigation setters write the matching id back; a null Distributor or Actor stores 0,
		/// and a null Supplier or ProductCode clears the nullable id.
		/// </summary>
		public OpDistributor Distributor {
			get { return _Distributor; }
			set {
				_Distributor = value;
				ID_DISTRIBUTOR = (value == null ? 0 : value.ID_DISTRIBUTOR);
			}
		}

		[DataMember]
		private OpSupplier _Supplier;
		public OpSupplier Supplier {
			get { return _Supplier; }
			set {
				_Supplier = value;
				ID_SUPPLIER = (value == null ? new int?() : value.ID_SUPPLIER);
			}
		}

		[DataMember]
		private OpProductCode _ProductCode;
		public OpProductCode ProductCode {
			get { return _ProductCode; }
			set {
				_ProductCode = value;
				ID_PRODUCT_CODE = (value == null ? new int?() : value.ID_PRODUCT_CODE);
			}
		}

		[DataMember]
		private OpActor _Actor;
		public OpActor Actor {
			get { return _Actor; }
			set {
				_Actor = value;
				ID_ACTOR = value == null ? 0 : value.ID_ACTOR;
			}
		}



		public OpDistributorSupplier() : base() { }

		public OpDistributorSupplier(DB_DISTRIBUTOR_SUPPLIER clone) : base(clone) { }

		public override string ToString() {
			// string.Format prints a null Supplier or Actor as an empty string, so a row without
			// loaded links shows as " - ".
			return string.Format("{0} - {1}", Supplier, Actor);
		}

		public static List<OpDistributorSupplier> ConvertList(DB_DISTRIBUTOR_SUPPLIER[] list, IDataProvider dataProvider) {
			return ConvertList(list, dataProvider, true);
		}

		/// <summary>
		/// There is no batching here: with loadNavigationProperties true, a list of N rows makes up
		/// to 4N provider calls.
		/// </summary>
		public static List<OpDistributorSupplier> ConvertList(DB_DISTRIBUTOR_SUPPLIER[] list, IDataProvider dataProvider, Boolean loadNavigationProperties) {
			var ret = new List<OpDistributorSupplier>(list.Length);
			foreach (DB_DISTRIBUTOR_SUPPLIER item in list) {
				var db_object = new OpDistributorSupplier(item);
				if (loadNavigationProperties) {
					db_object.Distributor = dataProvider.GetDistributor(item.ID_DISTRIBUTOR);
					// Supplier and product code are fetched only when their id has a value;
					// distributor and actor are requested for every row.
					if (item.ID_SUPPLIER.HasValue)
						db_object.Supplier = dataProvider.GetSupplier(item.ID_SUPPLIER.Value);
					if (item.ID_PRODUCT_CODE.HasValue)
						db_object.ProductCode = dataProvider.GetProductCode(item.ID_PRODUCT_CODE.Value);
					db_object.Actor = dataProvider.GetActor(item.ID_ACTOR);
				}
				ret.Add(db_object);
			}
			LoadCustomData(ref ret, dataProvider);
			return ret;
		}

		private static void LoadCustomData(ref List<OpDistributorSupplier> list, IDataProvider dataProvider) {
		}

		#region IComparable
		/// <summary>
		/// Compares the ToString texts; an object of another type counts as equal (0).
		/// </summary>
		public Int32 CompareTo(Object obj) {
			if (obj is OpDistributorSupplier) {
				if (ToString() != null)
					return ToString().CompareTo((obj as OpDistributorSupplier).ToString());
				else
					return 0;
			}
			else
				return 0;
		}
		#endregion

		#region IEquatable<OpDistributorSupplier>

		/// <summary>
		/// Only this typed overload compares ids; Equals(object), == and GetHashCode keep the
		/// default reference behaviour.
		/// </summary>
		public Boolean Equals(OpDistributorSupplier other) {
			if (other == null)
				return false;
			return (IdDistributorSupplier == other.IdDistributorSupplier);
		}

		#endregion
	}
}
