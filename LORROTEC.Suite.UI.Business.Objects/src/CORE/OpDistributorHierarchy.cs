/*
 * Wraps a distributor-hierarchy database row as a business object that can be serialized,
 * compared, described by its hierarchy text and used as a reference value. ConvertList turns raw
 * rows into objects, then optionally resolves each row's distributor through the data provider and
 * links each row to its parent when that parent is in the same batch. Equality, the == and !=
 * operators and the hash code go by the hierarchy id, while sorting uses the HIERARCHY text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE {
	[Serializable]
	[DataContract]
	public class OpDistributorHierarchy : DB_DISTRIBUTOR_HIERARCHY, IComparable, IEquatable<OpDistributorHierarchy>, IOpChangeState, IReferenceType, IOpDescription {
		#region IOpChangeState

		[DataMember]
		public OpChangeState OpState { get; set; }

		#endregion

		[XmlIgnore]
		public int IdDistributorHierarchy {
			get { return ID_DISTRIBUTOR_HIERARCHY; }
			set { ID_DISTRIBUTOR_HIERARCHY = value; }
		}

		[XmlIgnore]
		public Int32? IdDistributorHierarchyParent {
			get { return ID_DISTRIBUTOR_HIERARCHY_PARENT; }
			set { ID_DISTRIBUTOR_HIERARCHY_PARENT = value; }
		}

		[XmlIgnore]
		public int IdDistributor {
			get { return ID_DISTRIBUTOR; }
			set { ID_DISTRIBUTOR = value; }
		}

		[XmlIgnore]
		public string Hierarchy {
			get { return HIERARCHY; }
			set { HIERARCHY = value; }
		}

		[DataMember]
		private OpDistributor _Distributor;
		/// <summary>
		/// Setting the navigation object also rewrites the foreign key, so a null distributor
		/// resets ID_DISTRIBUTOR to 0 and the two values stay in step.
		/// </summary>
		public OpDistributor Distributor {
			get { return _Distributor; }
			set {
				_Distributor = value;
				ID_DISTRIBUTOR = (value == null ? 0 : value.ID_DISTRIBUTOR);
			}
		}

		[DataMember]
		private OpDistributorHierarchy _DistributorHierarchyParent;
		/// <summary>
		/// Works like Distributor, except that a null parent clears the nullable parent id instead
		/// of writing 0.
		/// </summary>
		public OpDistributorHierarchy DistributorHierarchyParent {
			get { return _DistributorHierarchyParent; }
			set {
				_DistributorHierarchyParent = value;
				ID_DISTRIBUTOR_HIERARCHY_PARENT = (value == null ? new int?() : value.ID_DISTRIBUTOR_HIERARCHY);
			}
		}

		public OpDistributorHierarchy() : base() { }

		public OpDistributorHierarchy(DB_DISTRIBUTOR_HIERARCHY clone) : base(clone) { }

		public override string ToString() {
			return this.GetDescription();
		}

		public static List<OpDistributorHierarchy> ConvertList(DB_DISTRIBUTOR_HIERARCHY[] db_objects, IDataProvider dataProvider) {
			return ConvertList(db_objects, dataProvider, true);
		}

		/// <summary>
		/// Navigation loading is optional, but LoadCustomData runs on every call; the returned list
		/// keeps the order of db_objects.
		/// </summary>
		public static List<OpDistributorHierarchy> ConvertList(DB_DISTRIBUTOR_HIERARCHY[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties) {
			var ret = new List<OpDistributorHierarchy>(db_objects.Length);
			db_objects.ToList().ForEach(db_object => ret.Add(new OpDistributorHierarchy(db_object)));
			if (loadNavigationProperties)
				LoadNavigationProperties(ref ret, dataProvider);
			LoadCustomData(ref ret, dataProvider);
			return ret;
		}

		/// <summary>
		/// Resolves links in batch: one provider call fetches every distinct distributor, and
		/// parents are looked up only among rows already in the list. A parent outside the batch
		/// therefore leaves DistributorHierarchyParent null while ID_DISTRIBUTOR_HIERARCHY_PARENT
		/// keeps its value. A null or empty list is left untouched.
		/// </summary>
		public static void LoadNavigationProperties(ref List<OpDistributorHierarchy> list, IDataProvider dataProvider) {
			if (list != null && list.Count > 0) {
				#region Distributor
				var dictionary_Distributor = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray()).ToDictionary(l => l.ID_DISTRIBUTOR);
				#endregion

                #region Distributor hierarchy
                // ToDictionary throws if two rows share an id, so the list must hold each
                // hierarchy id once.
                var dictionary_DistributorHierarchy = list.ToDictionary(l => l.IdDistributorHierarchy);
                #endregion

                foreach (OpDistributorHierarchy item in list) {
					#region Distributor
					// If the lookup yields null, the Distributor setter writes 0 into
					// ID_DISTRIBUTOR.
					item.Distributor = dictionary_Distributor.TryGetValue(item.ID_DISTRIBUTOR);
					#endregion
					
					#region DistributorHierarchy
					// Example: rows 1 (no parent) and 2 (parent 1) link row 2 to row 1's object; a
					// row whose parent is 9, with no row 9 in the list, stays unlinked.
					if(item.ID_DISTRIBUTOR_HIERARCHY_PARENT.HasValue && dictionary_DistributorHierarchy.ContainsKey(item.ID_DISTRIBUTOR_HIERARCHY_PARENT.Value))
                        item.DistributorHierarchyParent = dictionary_DistributorHierarchy[item.ID_DISTRIBUTOR_HIERARCHY_PARENT.Value];
					#endregion
				}
			}
		}

		private static void LoadCustomData(ref List<OpDistributorHierarchy> list, IDataProvider dataProvider) {
		}

		#region IComparable
		/// <summary>
		/// Orders by HIERARCHY text using string.CompareTo, which is culture-sensitive; an object
		/// of any other type, or a null own description, compares as 0.
		/// </summary>
		public Int32 CompareTo(Object obj) {
			if (obj is OpDistributorHierarchy) {
				if (ToString() != null)
					return ToString().CompareTo((obj as OpDistributorHierarchy).ToString());
				else
					return 0;
			}
			else
				return 0;
		}
		#endregion

		#region IEquatable<OpDistributorHierarchy>

		public Boolean Equals(OpDistributorHierarchy other) {
			if (other == null)
				return false;
			return (IdDistributorHierarchy == other.IdDistributorHierarchy);
		}

		#endregion



		#region IReferenceType

		public object GetReferenceKey() {
			return IdDistributorHierarchy;
		}

		public object GetReferenceValue() {
			return this;
		}

		public ReferenceType GetReferenceType() {
			return ReferenceType.DistributorHierarchy;
		}

		#endregion

		#region IOpDescription

		public string GetDescription(CultureInfo cultureInfo = null) {
			return HIERARCHY;
		}

		#endregion




		#region Operator overrides

		/// <summary>
		/// Instances of this type match on hierarchy id alone; anything else falls back to the base
		/// class comparison.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is OpDistributorHierarchy)
			{
				return IdDistributorHierarchy == ((OpDistributorHierarchy)obj).IdDistributorHierarchy;
			}

			return base.Equals(obj);
		}

		/// <summary>
		/// The object casts keep the null checks from calling this operator again; two nulls are
		/// equal, and a null on one side only is unequal.
		/// </summary>
		public static bool operator ==(OpDistributorHierarchy left, OpDistributorHierarchy right)
		{
			if ((object)left == null)
			{
				return (object)right == null;
			}

			return left.Equals(right);
		}

		public static bool operator !=(OpDistributorHierarchy left, OpDistributorHierarchy right)
		{
			if ((object)left == null)
			{
				return (object)right != null;
			}

			return !left.Equals(right);
		}

		/// <summary>
		/// Hashes the same id that Equals compares, so equal objects land in the same dictionary
		/// bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return IdDistributorHierarchy.GetHashCode();
		}

		#endregion
	}
}
