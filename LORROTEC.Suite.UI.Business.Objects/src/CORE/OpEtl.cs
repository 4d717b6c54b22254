/*
 * Wraps an ETL parameter row whose setters track edits: a change to IdParam, Code, Descr or Value
 * moves OpState from Loaded or New to Modified. The code serves as description, display text and
 * sort key, and IdParam serves as the reference key. ConvertList copies rows and passes its
 * transaction options on to LoadCustomData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE {
	[DataContract]
	public class OpEtl : DB_ETL, IComparable, IReferenceType, IOpDescription, IOpChangeState {
		#region IOpChangeState

		[DataMember]
		public OpChangeState OpState { get; set; }

		#endregion

		/// <summary>
		/// Unique key
		/// </summary>
		public int IdParam {
			get {
				return ID_PARAM;
			}
			set {
				// A write counts only when the value differs, and only the Loaded or New state is
				// promoted. For example, a Loaded object whose Code goes from "A" to "B" becomes
				// Modified, setting "A" again leaves it Loaded, and any other state is kept.
				if (ID_PARAM != value) {
					ID_PARAM = value;
					if (OpState == OpChangeState.Loaded || OpState == OpChangeState.New)
						OpState = OpChangeState.Modified;
				}
			}
		}

		/// <summary>
		/// Codice
		/// </summary>
		public string Code {
			get {
				return CODE;
			}
			set {
				if (CODE != value) {
					CODE = value;
					if (OpState == OpChangeState.Loaded || OpState == OpChangeState.New)
						OpState = OpChangeState.Modified;
				}
			}
		}

		public string Descr {
			get {
				return DESCR;
			}
			set {
				if (DESCR != value) {
					DESCR = value;
					if (OpState == OpChangeState.Loaded || OpState == OpChangeState.New)
						OpState = OpChangeState.Modified;
				}
			}
		}

		/// <summary>
		/// Valore
		/// </summary>
		public object Value {
			get {
				return VALUE;
			}
			set {
				if (VALUE != value) {
					VALUE = value;
					if (OpState == OpChangeState.Loaded || OpState == OpChangeState.New)
						OpState = OpChangeState.Modified;
				}
			}
		}

		public OpEtl() : base() { }

		public OpEtl(DB_ETL clone) : base(clone) { }

		public override string ToString() {
			return GetDescription();
		}

		public static List<OpEtl> ConvertList(DB_ETL[] list, IDataProvider dataProvider) {
			// The short overload fixes the defaults: navigation loading on, no automatic
			// transaction, ReadUncommitted isolation and a command timeout of 0.
			return ConvertList(list, dataProvider, true, false, IsolationLevel.ReadUncommitted, 0);
		}

		/// <summary>
		/// loadNavigationProperties is not read; the transaction arguments reach only
		/// LoadCustomData.
		/// </summary>
		public static List<OpEtl> ConvertList(DB_ETL[] list, IDataProvider dataProvider, Boolean loadNavigationProperties, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) {
			var ret = new List<OpEtl>(list.Length);
			foreach (DB_ETL item in list) {
				var db_object = new OpEtl(item);
				ret.Add(db_object);
			}
			LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
			return ret;
		}

		private static void LoadCustomData(ref List<OpEtl> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) {
		}

		#region IComparable
		/// <summary>
		/// Sorts by CODE; an object of another type, or a null own code, compares as 0.
		/// </summary>
		public Int32 CompareTo(Object obj) {
			if (obj is OpEtl) {
				if (ToString() != null)
					return ToString().CompareTo((obj as OpEtl).ToString());
				else
					return 0;
			}
			else
				return 0;
		}
		#endregion

		#region IReferenceType

		public object GetReferenceKey() {
			return IdParam;
		}

		public object GetReferenceValue() {
			return this;
		}

		public ReferenceType GetReferenceType() {
			return ReferenceType.Etl;
		}

		#endregion

		#region IOpDescription

		/// <summary>
		/// cultureInfo is ignored; the description is the CODE column.
		/// </summary>
		public string GetDescription(CultureInfo cultureInfo = null) {
			return CODE;
		}

		#endregion
	}
}
