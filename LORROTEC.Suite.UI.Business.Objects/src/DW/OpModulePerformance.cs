/*
 * Wraps a module performance row (module, server, aggregation type, data type, index, start and
 * end time and an untyped value) with typed properties and the resolved module and data type.
 * ConvertList copies rows into objects and, when asked, loads references in one batch per kind,
 * handing the transaction and timeout options on to the provider. The navigation setters keep
 * ID_MODULE and ID_DATA_TYPE in step with the attached objects. Equality and hashing use the long
 * ID_MODULE_PERFORMANCE, and sorting uses the text from ToString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
	[Serializable]
	[DataContract]
	public class OpModulePerformance : DB_MODULE_PERFORMANCE, IComparable, IEquatable<OpModulePerformance>, IOpChangeState
	{
		[DataMember]
		private OpModule _Module;
		[DataMember]
		private OpDataType _DataType;

		public long IdModulePerformance
		{
			get
			{
				return ID_MODULE_PERFORMANCE;
			}
			set
			{
				ID_MODULE_PERFORMANCE = value;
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

		public int IdLorrotecServer
		{
			get
			{
				return ID_LORROTEC_SERVER;
			}
			set
			{
				ID_LORROTEC_SERVER = value;
			}
		}

		public int IdAggregationType
		{
			get
			{
				return ID_AGGREGATION_TYPE;
			}
			set
			{
				ID_AGGREGATION_TYPE = value;
			}
		}

		public long IdDataType
		{
			get
			{
				return ID_DATA_TYPE;
			}
			set
			{
				ID_DATA_TYPE = value;
			}
		}

		public int IndexNbr
		{
			get
			{
				return INDEX_NBR;
			}
			set
			{
				INDEX_NBR = value;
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

		public DateTime EndTime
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

		/// <summary>
		/// VALUE is untyped, and both accessors pass it through without conversion.
		/// </summary>
		public object Value
		{
			get
			{
				return VALUE;
			}
			set
			{
				VALUE = value;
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
				// Setting the module also writes its ID_MODULE into the row, and a null module
				// writes 0.
				ID_MODULE = value == null ? 0 : value.ID_MODULE;
			}
		}

		public OpDataType DataType
		{
			get
			{
				return _DataType;
			}
			set
			{
				_DataType = value;
				// The data type is paired the same way: ID_DATA_TYPE follows the object, and 0 is
				// written for null.
				ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
			}
		}


		[DataMember]
		public OpChangeState OpState { get; set; }



		public OpModulePerformance()
		{
		}

		public OpModulePerformance(DB_MODULE_PERFORMANCE clone) : base(clone)
		{
		}

		public override string ToString()
		{
			// Produces text such as ModulePerformance [42], which is what CompareTo sorts on.
			return "ModulePerformance [" + IdModulePerformance.ToString() + "]";
		}

		public static List<OpModulePerformance> ConvertList(DB_MODULE_PERFORMANCE[] db_objects, IDataProvider dataProvider)
		{
			// This shortcut loads both references and custom data, uses no automatic transaction
			// and passes ReadUncommitted with timeout 0.
			return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
		}

		/// <summary>
		/// The options are optional parameters, so callers can name only the ones they change. The
		/// last three are handed unchanged to both loaders.
		/// </summary>
		public static List<OpModulePerformance> ConvertList(DB_MODULE_PERFORMANCE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			// A null db_objects throws NullReferenceException here. An empty array yields an empty
			// list, which the loaders skip.
			var ret = new List<OpModulePerformance>(db_objects.Length);
			System.Linq.Enumerable.ToList(db_objects).ForEach(delegate(DB_MODULE_PERFORMANCE db_object)
			{
				ret.Add(new OpModulePerformance(db_object));
			});
			if (loadNavigationProperties)
			{
				LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
			}
			if (loadCustomData)
			{
				LoadCustomData(ref ret, dataProvider,autoTransaction,transactionLevel,commandTimeout);
			}
			return ret;
		}

		public static void LoadNavigationProperties(ref List<OpModulePerformance> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			if (list != null && list.Count > 0)
			{
				// Both lookups send only distinct ids and are turned into dictionaries keyed by
				// id. If the provider returns a duplicate id, ToDictionary throws.
				var tmp_Module = dataProvider.GetModule(list.Select(l => l.ID_MODULE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MODULE);
				var tmp_DataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false,true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);


				foreach (var t in list)
				{
					// Setting through the setters means a null lookup result rewrites the id
					// column to 0.
					t.Module = tmp_Module.TryGetValue( t.ID_MODULE);
					t.DataType = tmp_DataType.TryGetValue( t.ID_DATA_TYPE);
				}
			}
		}

		static void LoadCustomData(ref List<OpModulePerformance> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
		}

		/// <summary>
		/// Sorting follows the ToString text, not the numeric id. For example, ModulePerformance
		/// [10] compares as text with ModulePerformance [9] and comes first, because 1 sorts before
		/// 9.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is OpModulePerformance)
			{
				if (ToString() != null)
				{
					return ToString().CompareTo((obj as OpModulePerformance).ToString());
				}
				return 0;
			}
			return 0;
		}

		public bool Equals(OpModulePerformance other)
		{
			if (other == null)
			{
				return false;
			}
			// Two objects are equal when their long ids match, and null is never equal.
			return IdModulePerformance.Equals(other.IdModulePerformance);
		}

		public override bool Equals(object obj)
		{
			if (obj is OpModulePerformance)
			{
				return IdModulePerformance == (obj as OpModulePerformance).IdModulePerformance;
			}
			return base.Equals(obj);
		}

		public static bool operator ==(OpModulePerformance left, OpModulePerformance right)
		{
			// The object casts keep these null checks from calling this operator again.
			if ((object)left == null)
			{
				return (object)right == null;
			}
			return left.Equals(right);
		}

		public static bool operator !=(OpModulePerformance left, OpModulePerformance right)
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
			return IdModulePerformance.GetHashCode();
		}
	}
}
