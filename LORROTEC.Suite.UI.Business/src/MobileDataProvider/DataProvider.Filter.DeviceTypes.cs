/*
 * Reads device order numbers, device types and device type classes from the local SQLite database,
 * with optional filters. Each reading method logs first and starts a SQLiteHelper for its table.
 * It then adds one condition for each filter argument that was supplied, adds the optional raw
 * clause and row limit, and runs the query once. The rows come back as Op objects bound to this
 * provider. GetDeviceStateTypeFilter and GetDeviceTypeDataFilter return an empty list without
 * reading anything.
 */
#pragma warning disable CS0109 // Remove unnecessary warning

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

					using LORROTEC.Suite.Common;
					using LORROTEC.Suite.Data.DB;
					using LORROTEC.Suite.UI.Business.Objects;
					using LORROTEC.Suite.UI.Business.Objects.CORE;
					using LORROTEC.Suite.UI.Business.Objects.Util;
					using LORROTEC.Suite.UI.Mobile.Common.Logger;

					using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;

#pragma warning restore CS0109 // Remove unnecessary warning


namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
	public partial class MobileDataProvider
	{
		/// <summary>
		/// An array filter keeps rows whose ID is in the array and is skipped only when the array
		/// is null. A string filter is applied through Like, and both null and "" mean no filter.
		/// </summary>
		public virtual List<OpDeviceOrderNumber> GetDeviceOrderNumberFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false,
			int[] IdDeviceOrderNumber = null,
			string Name = null,
			string FirstQuarter = null,
			string SecondQuarter = null,
			string ThirdQuarter = null,
			long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0,
			bool loadCustomData = true)
		{
			MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
			var command = new SQLiteHelper<DEVICE_ORDER_NUMBER>(SQLiteClient.Database);
				
			if (IdDeviceOrderNumber != null)
			{
				// The array is captured by the lambda, so changing it before GenerateCommand runs
				// would change the condition.
				command.AddWhere(q => IdDeviceOrderNumber.Contains(q.ID_DEVICE_ORDER_NUMBER));
			}
			if (!Name.IsNullOrEmpty())
			{
				// Name goes to Like unchanged, so any wildcard in the pattern must come from the
				// caller.
				command.AddWhere(q => q.NAME.Like(Name));
			}
			if (!FirstQuarter.IsNullOrEmpty())
			{
				command.AddWhere(q => q.FIRST_QUARTER.Like(FirstQuarter));
			}
			if (!SecondQuarter.IsNullOrEmpty())
			{
				command.AddWhere(q => q.SECOND_QUARTER.Like(SecondQuarter));
			}
			if (!ThirdQuarter.IsNullOrEmpty())
			{
				command.AddWhere(q => q.THIRD_QUARTER.Like(ThirdQuarter));
			}

				

			// The raw clause is added after all typed conditions, and the helper receives it as
			// text.
			if (!customWhereClause.IsNullOrEmpty())
			{
				command.AddCustomWhere(customWhereClause);
			}
			// With topCount 5 the query is limited to five rows.
			if (topCount != null)
			{
				// The cast keeps only the low 32 bits of the long unless the code is compiled as
				// checked, so a value above int.MaxValue does not keep its meaning.
				command.AddTake((int)topCount);
			}

			// The command is generated only here, after every condition and the limit are in
			// place, so the order of the earlier calls does not matter.
			var dbData = command.GenerateCommand().ExecuteQuery<DEVICE_ORDER_NUMBER>();

			// Both a null and an empty result give a new empty list, so callers never get null.
			if (dbData == null || dbData.Count == 0)
			{
				return new List<OpDeviceOrderNumber>();
			}

			// The typed rows are stored in a DB_DEVICE_ORDER_NUMBER array, because that is the
			// element type ConvertList takes along with this provider.
			DB_DEVICE_ORDER_NUMBER[] dataList = dbData.Select(q => q).ToArray();
			return OpDeviceOrderNumber.ConvertList(dataList, this);
		}

		public virtual List<OpDeviceStateType> GetDeviceStateTypeFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdDeviceStateType = null, string Name = null, long[] IdDescr = null, string Description = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			// All arguments are ignored, and the result is always empty.
			return new List<OpDeviceStateType>();
		}

		public virtual List<OpDeviceType> GetDeviceTypeFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false,
			int[] IdDeviceType = null,
			string Name = null,
			int[] IdDeviceTypeClass = null,
			long[] IdDescr = null,
			bool? TwoWayTransAvailable = null,
			int[] IdDeviceDriver = null,
			int[] IdProtocol = null,
			int[] DefaultIdDeviceOderNumber = null,
			long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
			var command = new SQLiteHelper<DEVICE_TYPE>(SQLiteClient.Database);
				
			if (IdDeviceType != null)
			{
				command.AddWhere(q => IdDeviceType.Contains(q.ID_DEVICE_TYPE));
			}
			if (!Name.IsNullOrEmpty())
			{
				command.AddWhere(q => q.NAME.Like(Name));
			}
			if (IdDeviceTypeClass != null)
			{
				command.AddWhere(q => IdDeviceTypeClass.Contains(q.ID_DEVICE_TYPE_CLASS));
			}
			if (IdDescr != null)
			{
				// The condition uses .Value on the nullable column and compares it with the ID
				// array.
				command.AddWhere(q => IdDescr.Contains(q.ID_DESCR.Value));
			}
			if (TwoWayTransAvailable != null)
			{
				// Copying the value into a local lets the lambda compare against a plain bool
				// instead of the nullable parameter.
				bool twoWayTransAvailable = TwoWayTransAvailable.Value;
				command.AddWhere(q => q.TWO_WAY_TRANS_AVAILABLE == twoWayTransAvailable);
			}
			if (IdDeviceDriver != null)
			{
				command.AddWhere(q => IdDeviceDriver.Contains(q.ID_DEVICE_DRIVER.Value));
			}
			if (IdProtocol != null)
			{
				command.AddWhere(q => IdProtocol.Contains(q.ID_PROTOCOL.Value));
			}
			if (DefaultIdDeviceOderNumber != null)
			{
				// The parameter and column keep their spelling, ODER, which must match the
				// DEVICE_TYPE mapping.
				command.AddWhere(q => DefaultIdDeviceOderNumber.Contains(q.DEFAULT_ID_DEVICE_ODER_NUMBER.Value));
			}
				

			if (!customWhereClause.IsNullOrEmpty())
			{
				command.AddCustomWhere(customWhereClause);
			}
			if (topCount != null)
			{
				command.AddTake((int)topCount);
			}

			var dbData = command.GenerateCommand().ExecuteQuery<DEVICE_TYPE>();

			if (dbData == null || dbData.Count == 0)
			{
				return new List<OpDeviceType>();
			}

			DB_DEVICE_TYPE[] dataList = dbData.Select(q => q).ToArray();
			// Conversion gets only the rows and this provider, so the loading and transaction
			// arguments have no effect here.
			return OpDeviceType.ConvertList(dataList, this);
		}

		public virtual List<OpDeviceTypeClass> GetDeviceTypeClassFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false,
			int[] IdDeviceTypeClass = null,
			string Name = null,
			long[] IdDescr = null,
			long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
			var command = new SQLiteHelper<DEVICE_TYPE_CLASS>(SQLiteClient.Database);

            if (IdDeviceTypeClass != null)
            {
                command.AddWhere(q => IdDeviceTypeClass.Contains(q.ID_DEVICE_TYPE_CLASS));
            }
            if (!Name.IsNullOrEmpty())
            {
                command.AddWhere(q => q.NAME.Like(Name));
            }
            if (IdDescr != null)
            {
                command.AddWhere(q => IdDescr.Contains(q.ID_DESCR.Value));
            }

            if (!customWhereClause.IsNullOrEmpty())
			{
				command.AddCustomWhere(customWhereClause);
			}
			if (topCount != null)
			{
				command.AddTake((int)topCount);
			}

			var dbData = command.GenerateCommand().ExecuteQuery<DEVICE_TYPE_CLASS>();

			if (dbData == null || dbData.Count == 0)
			{
				return new List<OpDeviceTypeClass>();
			}

			DB_DEVICE_TYPE_CLASS[] dataList = dbData.Select(q => q).ToArray();
			// This method alone passes loadNavigationProperties and the transaction settings on to
			// ConvertList.
			return OpDeviceTypeClass.ConvertList(dataList, this, loadNavigationProperties, 
				autoTransaction, transactionLevel, commandTimeout);

		}

		public virtual List<OpDeviceTypeData> GetDeviceTypeDataFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, long[] IdDeviceTypeData = null, int[] IdDeviceType = null, long[] IdDataType = null, int[] IndexNbr = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			// Like GetDeviceStateTypeFilter, this returns a new empty list and never queries the
			// database.
			return new List<OpDeviceTypeData>();
		}

	}
}
