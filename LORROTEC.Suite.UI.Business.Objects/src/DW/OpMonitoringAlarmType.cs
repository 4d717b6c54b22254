/*
 * Wraps a monitoring alarm type row (id, name and plugin). It exposes the id through the untyped
 * IdObject that IOpObject requires, along with a DataList of OpMonitoringAlarmTypeData entries.
 * Both constructors create an empty DataList. ConvertList copies rows into objects and runs the
 * loaders when asked. Equality and hashing use ID_MONITORING_ALARM_TYPE, and sorting uses NAME.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Data.DB.DW;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
	[Serializable]
	[DataContract]
	public class OpMonitoringAlarmType : DB_MONITORING_ALARM_TYPE, IComparable, IEquatable<OpMonitoringAlarmType>, IOpObject<OpMonitoringAlarmTypeData>
	{
		public int IdMonitoringAlarmType
		{
			get
			{
				return ID_MONITORING_ALARM_TYPE;
			}
			set
			{
				ID_MONITORING_ALARM_TYPE = value;
			}
		}

		public string Name
		{
			get
			{
				return NAME;
			}
			set
			{
				NAME = value;
			}
		}

		public string Plugin
		{
			get
			{
				return PLUGIN;
			}
			set
			{
				PLUGIN = value;
			}
		}

		/// <summary>
		/// Reading boxes the int id. Writing goes through Convert.ToInt32, so the string "12" and
		/// the long 12L both give 12, null gives 0, a non-numeric string throws FormatException,
		/// and a value outside the int range throws OverflowException.
		/// </summary>
		public object IdObject
		{
			get
			{
				return IdMonitoringAlarmType;
			}
			set
			{
				IdMonitoringAlarmType = Convert.ToInt32(value);
			}
		}

		/// <summary>
		/// Both constructors create this list empty, so a freshly built object can take entries
		/// without a null check.
		/// </summary>
		[DataMember]
		public OpDataList<OpMonitoringAlarmTypeData> DataList { get; set; }

		/// <summary>
		/// This property has no DataMember attribute, so data-contract serialization leaves it out.
		/// </summary>
		public string CustomFormatString { get; set; }


		public OpMonitoringAlarmType()
		{
			DataList = new OpDataList<OpMonitoringAlarmTypeData>();
		}

		/// <summary>
		/// Copies the row through the base constructor and starts with an empty DataList, as the
		/// parameterless constructor does.
		/// </summary>
		public OpMonitoringAlarmType(DB_MONITORING_ALARM_TYPE clone) : base(clone)
		{
			DataList = new OpDataList<OpMonitoringAlarmTypeData>();
		}

		public override string ToString()
		{
			return NAME;
		}

		public static List<OpMonitoringAlarmType> ConvertList(DB_MONITORING_ALARM_TYPE[] db_objects, IDataProvider dataProvider)
		{
			// This shortcut passes the same defaults as the optional parameters of the full
			// overload.
			return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
		}

		public static List<OpMonitoringAlarmType> ConvertList(DB_MONITORING_ALARM_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			// A null db_objects throws NullReferenceException here, and an empty array yields an
			// empty list.
			var ret = new List<OpMonitoringAlarmType>(db_objects.Length);
			System.Linq.Enumerable.ToList(db_objects).ForEach(delegate(DB_MONITORING_ALARM_TYPE db_object)
			{
				ret.Add(new OpMonitoringAlarmType(db_object));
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

		public static void LoadNavigationProperties(ref List<OpMonitoringAlarmType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			if (list != null && list.Count > 0)
			{
				foreach (var t in list)
				{
				}
			}
		}

		static void LoadCustomData(ref List<OpMonitoringAlarmType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
		}

		/// <summary>
		/// Sorts by NAME. A null own name gives 0, and a named type compared with an unnamed one
		/// gives 1, because string.CompareTo(null) returns 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is OpMonitoringAlarmType)
			{
				if (ToString() != null)
				{
					return ToString().CompareTo((obj as OpMonitoringAlarmType).ToString());
				}
				return 0;
			}
			return 0;
		}

		public bool Equals(OpMonitoringAlarmType other)
		{
			if (other == null)
			{
				return false;
			}
			// Two types are equal when their ids match, and null is never equal.
			return IdMonitoringAlarmType.Equals(other.IdMonitoringAlarmType);
		}

		public override bool Equals(object obj)
		{
			if (obj is OpMonitoringAlarmType)
			{
				return IdMonitoringAlarmType == (obj as OpMonitoringAlarmType).IdMonitoringAlarmType;
			}
			return base.Equals(obj);
		}

		public static bool operator ==(OpMonitoringAlarmType left, OpMonitoringAlarmType right)
		{
			if ((object)left == null)
			{
				// The object casts keep these null checks from calling this operator again.
				return (object)right == null;
			}
			return left.Equals(right);
		}

		public static bool operator !=(OpMonitoringAlarmType left, OpMonitoringAlarmType right)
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
			return IdMonitoringAlarmType.GetHashCode();
		}
	}
}
