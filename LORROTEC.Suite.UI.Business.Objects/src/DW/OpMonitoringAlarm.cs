/*
 * Wraps a monitoring alarm row that holds its id and an alarm type id, and attaches the
 * OpMonitoringAlarmType that id names. ConvertList copies rows into objects and can batch-load the
 * types with a single GetMonitoringAlarmTypeDW call over the distinct type ids, passing the
 * transaction and timeout options through. The MonitoringAlarmType setter keeps
 * ID_MONITORING_ALARM_TYPE in step with the attached object. Equality and hashing use
 * ID_MONITORING_ALARM, and sorting uses the ToString text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Data.DB.DW;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
	[Serializable]
	[DataContract]
	public class OpMonitoringAlarm : DB_MONITORING_ALARM, IComparable, IEquatable<OpMonitoringAlarm>
	{
		/// <summary>
		/// This field is assigned only through MonitoringAlarmType, so it stays null until that
		/// setter or LoadNavigationProperties runs.
		/// </summary>
		[DataMember]
		private OpMonitoringAlarmType _MonitoringAlarmType;

		public int IdMonitoringAlarm
		{
			get
			{
				return ID_MONITORING_ALARM;
			}
			set
			{
				ID_MONITORING_ALARM = value;
			}
		}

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


		public OpMonitoringAlarmType MonitoringAlarmType
		{
			get
			{
				return _MonitoringAlarmType;
			}
			set
			{
				_MonitoringAlarmType = value;
				// Writing the type also writes its id into the row, or 0 when the type is null.
				ID_MONITORING_ALARM_TYPE = value == null ? 0 : value.ID_MONITORING_ALARM_TYPE;
			}
		}

		public OpMonitoringAlarm()
		{
		}

		public OpMonitoringAlarm(DB_MONITORING_ALARM clone) : base(clone)
		{
		}

		public override string ToString()
		{
			return "MonitoringAlarm [" + IdMonitoringAlarm.ToString() + "]";
		}

		public static List<OpMonitoringAlarm> ConvertList(DB_MONITORING_ALARM[] db_objects, IDataProvider dataProvider)
		{
			// This shortcut loads references and custom data, uses no automatic transaction and
			// passes ReadUncommitted with timeout 0.
			return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
		}

		public static List<OpMonitoringAlarm> ConvertList(DB_MONITORING_ALARM[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			// A null db_objects throws NullReferenceException here. An empty array yields an empty
			// list, which the loaders skip.
			var ret = new List<OpMonitoringAlarm>(db_objects.Length);
			System.Linq.Enumerable.ToList(db_objects).ForEach(delegate(DB_MONITORING_ALARM db_object)
			{
				ret.Add(new OpMonitoringAlarm(db_object));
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

		public static void LoadNavigationProperties(ref List<OpMonitoringAlarm> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			if (list != null && list.Count > 0)
			{
				// Only distinct type ids are requested; for example, alarms of types 2, 2 and 5
				// ask for {2, 5}. ToDictionary throws if the provider returns the same id twice.
				var tmp_MonitoringAlarmType = dataProvider.GetMonitoringAlarmTypeDW(list.Select(l => l.ID_MONITORING_ALARM_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_MONITORING_ALARM_TYPE);


				foreach (var t in list)
				{
					// Setting through the setter means a null lookup result rewrites
					// ID_MONITORING_ALARM_TYPE to 0.
					t.MonitoringAlarmType = tmp_MonitoringAlarmType.TryGetValue( t.ID_MONITORING_ALARM_TYPE);
				}
			}
		}

		static void LoadCustomData(ref List<OpMonitoringAlarm> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
		}

		public int CompareTo(object obj)
		{
			if (obj is OpMonitoringAlarm)
			{
				if (ToString() != null)
				{
					// Ordering is by text, so MonitoringAlarm [12] sorts before MonitoringAlarm
					// [3].
					return ToString().CompareTo((obj as OpMonitoringAlarm).ToString());
				}
				return 0;
			}
			return 0;
		}

		public bool Equals(OpMonitoringAlarm other)
		{
			if (other == null)
			{
				return false;
			}
			// Two alarms are equal when their ids match, and null is never equal.
			return IdMonitoringAlarm.Equals(other.IdMonitoringAlarm);
		}

		public override bool Equals(object obj)
		{
			if (obj is OpMonitoringAlarm)
			{
				return IdMonitoringAlarm == (obj as OpMonitoringAlarm).IdMonitoringAlarm;
			}
			return base.Equals(obj);
		}

		public static bool operator ==(OpMonitoringAlarm left, OpMonitoringAlarm right)
		{
			if ((object)left == null)
			{
				// The object casts keep these null checks from calling this operator again.
				return (object)right == null;
			}
			return left.Equals(right);
		}

		public static bool operator !=(OpMonitoringAlarm left, OpMonitoringAlarm right)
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
			return IdMonitoringAlarm.GetHashCode();
		}
	}
}
