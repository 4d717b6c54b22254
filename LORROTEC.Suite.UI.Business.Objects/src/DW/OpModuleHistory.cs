/*
 * Wraps a module history row with typed properties and the module and two operators it refers to.
 * ConvertList copies each row into a new object, then LoadNavigationProperties fetches the
 * referenced modules and operators in batches of distinct ids and attaches them by id. The
 * navigation setters write the attached object's id back into the row column, so object and id
 * stay paired. Equality and hashing rest on ID_MODULE_HISTORY alone, while sorting uses the common
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
	[Serializable]
	[DataContract]
	public class OpModuleHistory : DB_MODULE_HISTORY, IComparable, IEquatable<OpModuleHistory>, IOpChangeState
	{
		/// <summary>
		/// These hold the resolved references behind ID_MODULE, ID_OPERATOR_UPGRADE and
		/// ID_OPERATOR_ACCEPT. Only the navigation setters assign them, so they stay null until a
		/// setter or LoadNavigationProperties runs.
		/// </summary>
		[DataMember]
		private OpModule _Module;
		[DataMember]
		private OpOperator _UpgradedBy;
		[DataMember]
		private OpOperator _AcceptedBy;

		public int IdModuleHistory
		{
			get
			{
				return ID_MODULE_HISTORY;
			}
			set
			{
				ID_MODULE_HISTORY = value;
			}
		}

		public int IdModule
		{
			get
			{
				return ID_MODULE;
			}
			set
			{
				ID_MODULE = value;
			}
		}

		public string CommonName
		{
			get
			{
				return COMMON_NAME;
			}
			set
			{
				COMMON_NAME = value;
			}
		}

		public string Version
		{
			get
			{
				return VERSION;
			}
			set
			{
				VERSION = value;
			}
		}

		public DateTime StartTime
		{
			get
			{
				return START_TIME;
			}
			set
			{
				START_TIME = value;
			}
		}

		public DateTime? EndTime
		{
			get
			{
				return END_TIME;
			}
			set
			{
				END_TIME = value;
			}
		}

		public int IdOperatorUpgrade
		{
			get
			{
				return ID_OPERATOR_UPGRADE;
			}
			set
			{
				ID_OPERATOR_UPGRADE = value;
			}
		}

		public int IdOperatorAccept
		{
			get
			{
				return ID_OPERATOR_ACCEPT;
			}
			set
			{
				ID_OPERATOR_ACCEPT = value;
			}
		}

		public string UpgradeDescription
		{
			get
			{
				return UPGRADE_DESCRIPTION;
			}
			set
			{
				UPGRADE_DESCRIPTION = value;
			}
		}


		public OpModule Module
		{
			get
			{
				return _Module;
			}
			set
			{
				_Module = value;
				// Writing the object also rewrites the id column, and a null value stores 0 rather
				// than keeping the previous id.
				ID_MODULE = value == null ? 0 : value.ID_MODULE;
			}
		}

		public OpOperator UpgradedBy
		{
			get
			{
				return _UpgradedBy;
			}
			set
			{
				_UpgradedBy = value;
				// Operators are paired the same way: ID_OPERATOR goes into the upgrade column here
				// and into the accept column below, and null gives 0.
				ID_OPERATOR_UPGRADE = value == null ? 0 : value.ID_OPERATOR;
			}
		}

		public OpOperator AcceptedBy
		{
			get
			{
				return _AcceptedBy;
			}
			set
			{
				_AcceptedBy = value;
				ID_OPERATOR_ACCEPT = value == null ? 0 : value.ID_OPERATOR;
			}
		}


		[DataMember]
		public OpChangeState OpState { get; set; }



		public OpModuleHistory()
		{
		}

		/// <summary>
		/// Builds the object from a plain row through the base copy constructor, and the reference
		/// fields stay null.
		/// </summary>
		public OpModuleHistory(DB_MODULE_HISTORY clone) : base(clone)
		{
		}

		public override string ToString()
		{
			return COMMON_NAME;
		}

		public static List<OpModuleHistory> ConvertList(DB_MODULE_HISTORY[] db_objects, IDataProvider dataProvider)
		{
			return ConvertList(db_objects, dataProvider, true);
		}

		public static List<OpModuleHistory> ConvertList(DB_MODULE_HISTORY[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			// A null db_objects throws NullReferenceException here. An empty array yields an empty
			// list, and LoadNavigationProperties then does nothing.
			var ret = new List<OpModuleHistory>(db_objects.Length);
			System.Linq.Enumerable.ToList(db_objects).ForEach(delegate(DB_MODULE_HISTORY db_object)
			{
				ret.Add(new OpModuleHistory(db_object));
			});
			if (loadNavigationProperties)
			{
				LoadNavigationProperties(ref ret, dataProvider);
			}
			LoadCustomData(ref ret, dataProvider);
			return ret;
		}

		public static void LoadNavigationProperties(ref List<OpModuleHistory> list, IDataProvider dataProvider)
		{
			if (list != null && list.Count > 0)
			{
				// Each reference kind takes one provider call with the distinct ids of the whole
				// list; for example, rows with modules 3, 3 and 7 ask for {3, 7}. ToDictionary
				// throws if the provider returns the same id twice.
				var tmp_Module = dataProvider.GetModule(list.Select(l => l.ID_MODULE).Distinct().ToArray()).ToDictionary(l => l.ID_MODULE);
				var tmp_AcceptedBy = dataProvider.GetOperator(list.Select(l => l.ID_OPERATOR_ACCEPT).Distinct().ToArray()).ToDictionary(l => l.ID_OPERATOR);
				var tmp_UpgradedBy = dataProvider.GetOperator(list.Select(l => l.ID_OPERATOR_UPGRADE).Distinct().ToArray()).ToDictionary(l => l.ID_OPERATOR);


				foreach (var t in list)
				{
					// Assigning through the setters means that a lookup yielding null also sets
					// the matching id column to 0.
					t.Module = tmp_Module.TryGetValue( t.ID_MODULE);
					t.UpgradedBy = tmp_UpgradedBy.TryGetValue( t.ID_OPERATOR_UPGRADE);
					t.AcceptedBy = tmp_AcceptedBy.TryGetValue( t.ID_OPERATOR_ACCEPT);
				}
			}
		}

		static void LoadCustomData(ref List<OpModuleHistory> list, IDataProvider dataProvider)
		{
		}

		/// <summary>
		/// Orders by ToString, which is COMMON_NAME. A null own name or an argument of another type
		/// gives 0, while a non-null name compared with a null one gives a positive result.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is OpModuleHistory)
			{
				if (ToString() != null)
				{
					return ToString().CompareTo((obj as OpModuleHistory).ToString());
				}
				return 0;
			}
			return 0;
		}

		public bool Equals(OpModuleHistory other)
		{
			if (other == null)
			{
				return false;
			}
			// Equality uses ID_MODULE_HISTORY alone, so two objects that both hold id 0 count as
			// equal.
			return IdModuleHistory.Equals(other.IdModuleHistory);
		}

		public override bool Equals(object obj)
		{
			if (obj is OpModuleHistory)
			{
				return IdModuleHistory == (obj as OpModuleHistory).IdModuleHistory;
			}
			return base.Equals(obj);
		}

		public static bool operator ==(OpModuleHistory left, OpModuleHistory right)
		{
			// The object casts keep these null checks from calling this operator again.
			if ((object)left == null)
			{
				return (object)right == null;
			}
			return left.Equals(right);
		}

		public static bool operator !=(OpModuleHistory left, OpModuleHistory right)
		{
			if ((object)left == null)
			{
				return (object)right != null;
			}
			return !left.Equals(right);
		}

		public override int GetHashCode()
		{
			// The hash uses the same id as Equals, so equal objects hash alike.
			return IdModuleHistory.GetHashCode();
		}
	}
}
