/*
 * Wraps a fault-code row together with its type, extra typed data values, and client and company
 * descriptions in Polish and English. ConvertList copies the rows, optionally resolves the type
 * and the four descriptions with batched provider calls, and then passes the list to
 * LoadCustomData to attach data rows. Those rows go into each object's DataList, which both
 * constructors create, and IsBigFault reads one entry from it. Equality, the operators and hashing
 * use IdFaultCode, while sorting uses NAME.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
	public class OpFaultCode : DB_FAULT_CODE, IComparable, IEquatable<OpFaultCode>, IOpChangeState {
		#region IOpChangeState

		[DataMember]
		public OpChangeState OpState { get; set; }

		#endregion

		public int IdFaultCode {
			get { return ID_FAULT_CODE; }
			set { ID_FAULT_CODE = value; }
		}

		public int IdFaultCodeType {
			get { return ID_FAULT_CODE_TYPE; }
			set { ID_FAULT_CODE_TYPE = value; }
		}

		public Int32? IdFaultCodeParent {
			get { return ID_FAULT_CODE_PARENT; }
			set { ID_FAULT_CODE_PARENT = value; }
		}

		public string Name {
			get { return NAME; }
			set { NAME = value; }
		}

		public Int64? IdClientDescr {
			get { return ID_CLIENT_DESCR; }
			set { ID_CLIENT_DESCR = value; }
		}

		public Int64? IdCompanyDescr {
			get { return ID_COMPANY_DESCR; }
			set { ID_COMPANY_DESCR = value; }
		}


		public Int32 Priority {
			get { return PRIORITY; }
			set { PRIORITY = value; }
		}

		public string FaultCodeHierarchy {
			get { return FAULT_CODE_HIERARCHY; }
			set { FAULT_CODE_HIERARCHY = value; }
		}

		[DataMember]
		private OpFaultCodeType _FaultCodeType;
		/// <summary>
		/// Setting the type writes its id back; a null type stores 0 in ID_FAULT_CODE_TYPE.
		/// </summary>
		public OpFaultCodeType FaultCodeType {
			get { return _FaultCodeType; }
			set {
				_FaultCodeType = value;
				ID_FAULT_CODE_TYPE = (value == null ? 0 : value.ID_FAULT_CODE_TYPE);
			}
		}

		/// <summary>
		/// Created empty by both constructors and filled by LoadCustomData; IsBigFault reads it
		/// without a null check.
		/// </summary>
		[DataMember]
		public OpDataList<OpFaultCodeData> DataList { get; set; }

		#region Properties for common CORE_FAULT_CODE_DATA types

		/// <summary>
		/// Big fault type
		/// </summary>
		public bool IsBigFault {
			// Reads and writes the DataList entry stored under the data type id used here, so it
			// reflects loaded data only after LoadCustomData has filled the list.
			get {
				return DataList.TryGetValue<bool>(30506L);
			}
			set {
				DataList.SetValue(30506L, value);
			}
		}

		#endregion

		/// <summary>
		/// The four description properties have only getters; LoadNavigationProperties sets these
		/// fields directly, and they stay null when navigation loading is off.
		/// </summary>
		[DataMember]
		public OpDescr _clientDescrPL = null;
		public OpDescr ClientDescriptionPL {
			get {
				return _clientDescrPL;
			}
		}

		[DataMember]
		public OpDescr _companyDescrPL = null;
		public OpDescr CompanyDescriptionPL {
			get {
				return _companyDescrPL;
			}
		}

		[DataMember]
		public OpDescr _clientDescrEN = null;
		public OpDescr ClientDescriptionEN {
			get {
				return _clientDescrEN;
			}
		}

		[DataMember]
		public OpDescr _companyDescrEN = null;
		public OpDescr CompanyDescriptionEN {
			get {
				return _companyDescrEN;
			}
		}



		public OpFaultCode() : base() {
			this.DataList = new OpDataList<OpFaultCodeData>();
		}

		public OpFaultCode(DB_FAULT_CODE clone) : base(clone) {
			this.DataList = new OpDataList<OpFaultCodeData>();
		}

		public override string ToString() {
			return NAME;
		}

		public static List<OpFaultCode> ConvertList(DB_FAULT_CODE[] db_objects, IDataProvider dataProvider) {
			return ConvertList(db_objects, dataProvider, true);
		}

		/// <summary>
		/// Navigation loading is optional, but LoadCustomData runs on every call and fills DataList
		/// whenever the provider lists data types.
		/// </summary>
		public static List<OpFaultCode> ConvertList(DB_FAULT_CODE[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties) {
			var ret = new List<OpFaultCode>(db_objects.Length);
			db_objects.ToList().ForEach(db_object => ret.Add(new OpFaultCode(db_object)));
            if (loadNavigationProperties)
				LoadNavigationProperties(ref ret, dataProvider);
			LoadCustomData(ref ret, dataProvider);
			return ret;
		}

		public static void LoadNavigationProperties(ref List<OpFaultCode> list, IDataProvider dataProvider) {
			if (list != null && list.Count > 0) {

				#region FaultCodeType
				// One provider call fetches every distinct fault code type in the list.
				var dictionary_FaultCodeType = dataProvider.GetFaultCodeType(list.Select(l => l.ID_FAULT_CODE_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_FAULT_CODE_TYPE);
				#endregion


				#region Descr
                var tmp_ld = new List<long>();
				// Client and company description ids are merged into one request, with null mapped
				// to 0 and then removed. For example, client ids [5, null] and company ids [5, 7]
				// give [5, 0] plus [5, 7], which becomes [5, 5, 7], because Distinct applies to
				// each column separately.
				tmp_ld.AddRange(list.Select(l => l.ID_CLIENT_DESCR == null ? (long)0 : l.ID_CLIENT_DESCR.Value).Distinct().ToList());
				tmp_ld.AddRange(list.Select(l => l.ID_COMPANY_DESCR == null ? (long)0 : l.ID_COMPANY_DESCR.Value).Distinct().ToArray());
				tmp_ld.RemoveAll(v => v == 0);
                // Descriptions are fetched twice, once per language, so each item can carry both a
                // Polish and an English text for the same id.
                var dictionary_Descr_PL = dataProvider.GetDescr(tmp_ld.ToArray(), true, Language.Polish).ToDictionary(l => l.ID_DESCR);
				var dictionary_Descr_EN = dataProvider.GetDescr(tmp_ld.ToArray(), true, Language.English).ToDictionary(l => l.ID_DESCR);
				#endregion

				foreach (OpFaultCode item in list) {
					#region FaultCodeType
					item.FaultCodeType = dictionary_FaultCodeType.TryGetValue(item.ID_FAULT_CODE_TYPE);
					#endregion

					#region Descr
                    // A null id leaves the field null without a lookup.
                    item._clientDescrPL = item.ID_CLIENT_DESCR == null ? null : dictionary_Descr_PL.TryGetValue(item.ID_CLIENT_DESCR.Value);
					item._companyDescrPL = item.ID_COMPANY_DESCR == null ? null : dictionary_Descr_PL.TryGetValue(item.ID_COMPANY_DESCR.Value);
					item._clientDescrEN = item.ID_CLIENT_DESCR == null ? null : dictionary_Descr_EN.TryGetValue(item.ID_CLIENT_DESCR.Value);
					item._companyDescrEN = item.ID_COMPANY_DESCR == null ? null : dictionary_Descr_EN.TryGetValue(item.ID_COMPANY_DESCR.Value);
					#endregion
				}
			}
		}

		private static void LoadCustomData(ref List<OpFaultCode> list, IDataProvider dataProvider) {
			// Does nothing for a null or empty list, or when the provider has no data type list.
			if (list != null && list.Count > 0 && dataProvider.IFaultCodeDataTypes != null) {

				#region FaultCodeData

				List<int> Ids = list.Select(l => l.IdFaultCode).ToList();
				if (dataProvider.IFaultCodeDataTypes.Count > 0) {
					// One filtered query fetches the listed data types for all fault codes in the
					// list at once, at Serializable isolation.
					var dataList = dataProvider.GetFaultCodeDataFilter(true, false, null, Ids.ToArray(), dataProvider.IFaultCodeDataTypes.ToArray(), null, null, null, true, IsolationLevel.Serializable, 0);
					if (dataList != null && dataList.Count > 0) {
						// ToDictionary requires unique IdFaultCode values, and each returned row
						// must belong to a code in the list or the indexer throws
						// KeyNotFoundException.
						var dictionary = list.ToDictionary(l => l.IdFaultCode);
						foreach (OpFaultCodeData item in dataList) {
							dictionary[item.IdFaultCode].DataList.Add(item);
						}
					}
				}
				#endregion

			}
		}




		#region IComparable

		/// <summary>
		/// Sorts by NAME with culture-sensitive string comparison; an object of another type or a
		/// null own name compares as 0.
		/// </summary>
		public Int32 CompareTo(Object obj) {
			if (obj is OpFaultCode) {
				if (ToString() != null)
					return ToString().CompareTo((obj as OpFaultCode).ToString());
				else
					return 0;
			}
			else
				return 0;
		}

		#endregion

		#region IEquatable<OpFaultCode>

		public Boolean Equals(OpFaultCode other) {
			if (other == null)
				return false;
			return (IdFaultCode == other.IdFaultCode);
		}

		#endregion



		#region Operator overrides

		/// <summary>
		/// Fault codes match on IdFaultCode alone; other objects fall back to the base comparison.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj is OpFaultCode) {
				return IdFaultCode == ((OpFaultCode)obj).IdFaultCode;
			}

			return base.Equals(obj);
		}

		/// <summary>
		/// The object casts keep the null checks from calling this operator again; null equals only
		/// null.
		/// </summary>
		public static bool operator ==(OpFaultCode left, OpFaultCode right) {
			if ((object)left == null) {
				return (object)right == null;
			}

			return left.Equals(right);
		}

		public static bool operator !=(OpFaultCode left, OpFaultCode right) {
			if ((object)left == null) {
				return (object)right != null;
			}

			return !left.Equals(right);
		}

		/// <summary>
		/// Hashes the id that Equals compares, which keeps dictionaries and sets consistent with
		/// equality.
		/// </summary>
		public override int GetHashCode() {
			return IdFaultCode.GetHashCode();
		}

		#endregion
	}
}
