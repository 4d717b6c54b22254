/*
 * Wraps an error-log database row and exposes its columns, such as date, class and function name,
 * message, stack trace and severity, through read-write properties. ConvertList copies each row
 * into an OpErrorLog and then calls LoadCustomData, with no links to load. Objects sort by
 * CLASS_NAME.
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
	[DataContract]
	public class OpErrorLog : DB_ERROR_LOG, IComparable, IOpChangeState {
		#region IOpChangeState

		[DataMember]
		public OpChangeState OpState { get; set; }

		#endregion

		public int IdErrorLog {
			get { return ID_ERROR_LOG; }
			set { ID_ERROR_LOG = value; }
		}

		public Int32 ApplicationId {
			get { return APPLICATION_ID; }
			set { APPLICATION_ID = value; }
		}

		public DateTime ErrorDate {
			get { return ERROR_DATE; }
			set { ERROR_DATE = value; }
		}

		public String ClassName {
			get { return CLASS_NAME; }
			set { CLASS_NAME = value; }
		}

		public String FunctionName {
			get { return FUNCTION_NAME; }
			set { FUNCTION_NAME = value; }
		}

		public String Source {
			get { return SOURCE; }
			set { SOURCE = value; }
		}

		public String Message {
			get { return MESSAGE; }
			set { MESSAGE = value; }
		}

		public String StackTrace {
			get { return STACK_TRACE; }
			set { STACK_TRACE = value; }
		}

		public String Description {
			get { return DESCRIPTION; }
			set { DESCRIPTION = value; }
		}

		public Int32 Severity {
			get { return SEVERITY; }
			set { SEVERITY = value; }
		}
			
		

		public OpErrorLog() : base() { }

		public OpErrorLog(DB_ERROR_LOG clone) : base(clone) { }

		/// <summary>
		/// The class name column also drives CompareTo, so two logs from the same class compare as
		/// 0 whatever their dates.
		/// </summary>
		public override string ToString() {
			return CLASS_NAME;
		}

		public static List<OpErrorLog> ConvertList(DB_ERROR_LOG[] list, IDataProvider dataProvider) {
			return ConvertList(list, dataProvider, true);
		}

		/// <summary>
		/// loadNavigationProperties does not change the result because no links are resolved; the
		/// output order matches the input array.
		/// </summary>
		public static List<OpErrorLog> ConvertList(DB_ERROR_LOG[] list, IDataProvider dataProvider, Boolean loadNavigationProperties) {
			var ret = new List<OpErrorLog>(list.Length);
			foreach (DB_ERROR_LOG item in list) {
				var db_object = new OpErrorLog(item);
				ret.Add(db_object);
			}
			LoadCustomData(ref ret, dataProvider);
			return ret;
		}

		private static void LoadCustomData(ref List<OpErrorLog> list, IDataProvider dataProvider) {
		}

		#region IComparable
		/// <summary>
		/// An object of another type, or a null CLASS_NAME on this object, yields 0.
		/// </summary>
		public Int32 CompareTo(Object obj) {
			if (obj is OpErrorLog) {
				if (ToString() != null)
					return ToString().CompareTo((obj as OpErrorLog).ToString());
				else
					return 0;
			}
			else
				return 0;
		}
		#endregion

	}
}
