namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Runtime.CompilerServices;

	using LORROTEC.Suite.Common;
	using LORROTEC.Suite.Common.Enums;
	using LORROTEC.Suite.Data.DB;
	using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
	using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
#if Server || DAQServer
	using CORE = LORROTEC.Suite.UI.Business.Objects.CORE.SOT;
#else
#endif
	using LORROTEC.Suite.UI.Business.Objects;
	using LORROTEC.Suite.UI.Business.Objects.CORE;
	using DAQ = LORROTEC.Suite.UI.Business.Objects.DAQ;
	using Objects;
	using SQLite;
    using LORROTEC.Suite.UI.Mobile.Common.Logger;
    using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;

    public partial class MobileDataProvider : Objects.Util.IMobileDataProvider, IDataProvider
	{
		#region Properties

		#region Cache

		public virtual bool AuditIsFullCacheDAQ { get; set; }

		public bool AuditCacheEnabledDAQ { get; set; }

		public virtual List<OpAudit> AuditDAQ { get; set; }

		public virtual bool ConnectionIsFullCache { get; set; }

		public bool ConnectionCacheEnabled { get; set; }

		public virtual List<DAQ.OpConnection> Connection { get; set; }

		public virtual bool DataArchTrashStatusIsFullCache { get; set; }

		public virtual bool DataArchTrashStatusCacheEnabled { get; set; }

		public virtual List<DAQ.OpDataArchTrashStatus> DataArchTrashStatus { get; set; }

		#endregion Cache

		#endregion Properties

		#region Methods

		#region LOCATION_EQUIPMENT

		public virtual List<OpLocationEquipment> GetLocationEquipmentFilter(bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false, long[] IdLocationEquipment = null, long[] IdLocation = null, long[] IdMeter = null, long[] SerialNbr = null, TypeDateTimeCode StartTime = null, TypeDateTimeCode EndTime = null, long? topCount = null, string customWhereClause = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool useDBCollector = false)
		{
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
			List<LOCATION_EQUIPMENT> rawData = null;

			if ((IdLocationEquipment != null && IdLocationEquipment.Length > MaxItemsPerSqlTableType) ||
				   (IdLocation != null && IdLocation.Length > MaxItemsPerSqlTableType) ||
				   (IdMeter != null && IdMeter.Length > MaxItemsPerSqlTableType) ||
				   (SerialNbr != null && SerialNbr.Length > MaxItemsPerSqlTableType)
				   )
			{
				long keyParam = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);

				// Add args
				SQLiteHelper.AddArgs(SQLiteClient, keyParam, 1, "ID_LOCATION_EQUIPMENT", IdLocationEquipment?.ToList());
				SQLiteHelper.AddArgs(SQLiteClient, keyParam, 2, "ID_LOCATION", IdLocation?.Select(q => q).ToList());
				SQLiteHelper.AddArgs(SQLiteClient, keyParam, 3, "ID_METER", IdMeter?.ToList());
				SQLiteHelper.AddArgs(SQLiteClient, keyParam, 4, "SERIAL_NBR", SerialNbr?.ToList());

				// The time filters are applied to the rows read, as below, and topCount after them.
				rawData = SQLiteHelper.ExecuteQuery<LOCATION_EQUIPMENT>(SQLiteClient, keyParam, customWhereClause, null)
					.Where(q => (StartTime == null || StartTime.Mode == TypeDateTimeCode.DateTimeCodeMode.NULL || CompareTypeDateTimeCodeToDateTime(StartTime.DateTime1, StartTime.DateTime2, StartTime.Mode, q.START_TIME))
						&& (EndTime == null || EndTime.Mode == TypeDateTimeCode.DateTimeCodeMode.NULL || EndTime.Mode == TypeDateTimeCode.ModeType.NONE
							|| q.END_TIME == null || CompareTypeDateTimeCodeToDateTime(EndTime.DateTime1, EndTime.DateTime2, EndTime.Mode, q.END_TIME.Value)))
					.Take(topCount.HasValue ? (int)topCount.Value : int.MaxValue).ToList();
			}
			else
			{
				// Build and execute command
				var helper = new SQLiteHelper<LOCATION_EQUIPMENT>(SQLiteClient.Database);

				if (IdLocationEquipment != null)
				{
					helper.AddWhere(q => IdLocationEquipment.Contains(q.ID_LOCATION_EQUIPMENT));
				}

				if (IdLocation != null)
				{
					helper.AddWhere(q => IdLocation.Contains(q.ID_LOCATION.Value));
				}

				if (IdMeter != null)
				{
					helper.AddWhere(q => IdMeter.Contains(q.ID_METER.Value));
				}

				if (SerialNbr != null)
				{
					helper.AddWhere(q => SerialNbr.Contains(q.SERIAL_NBR.Value));
				}

				if (StartTime != null && StartTime.Mode != TypeDateTimeCode.DateTimeCodeMode.NULL)
				{
					helper.AddWhere(q => CompareTypeDateTimeCodeToDateTime(StartTime.DateTime1, StartTime.DateTime2, StartTime.Mode, q.START_TIME));
				}

				// NONE filters nothing (the end time of equipment still in place is NULL), and equipment
				// still in place is within any other end-time filter.
				if (EndTime != null && EndTime.Mode != TypeDateTimeCode.DateTimeCodeMode.NULL && EndTime.Mode != TypeDateTimeCode.ModeType.NONE)
				{
					helper.AddWhere(q => q.END_TIME == null || CompareTypeDateTimeCodeToDateTime(EndTime.DateTime1, EndTime.DateTime2, EndTime.Mode, q.END_TIME.Value));
				}

				if (!string.IsNullOrEmpty(customWhereClause))
				{
					helper.AddCustomWhere(customWhereClause);
				}

				if (topCount.HasValue)
				{
					helper.AddTake((int)topCount.Value);
				}

				rawData = helper.GenerateCommand().ExecuteQuery<LOCATION_EQUIPMENT>();
			}
			if (rawData == null || rawData.Count == 0)
			{
				return new List<OpLocationEquipment>();
			}
			else
			{
				var castData = rawData.Select(q => q).ToArray();
				return OpLocationEquipment.ConvertList(castData, this, loadNavigationProperties, loadCustomData);
			}
		}

		#endregion LOCATION_EQUIPMENT

		#region MEASUREMENT
		public object GetMeasuremenFilter(long[] IdLocation = null, long[] SerialNbr = null, long[] IdMeter = null, long[] IdDataType = null, TypeDateTimeCode Time = null, long? topCount = null, string customWhereClause = null, int commandTimeout = 0, bool useDBCollector = true)
		{
			if (useDBCollector)
			{
				return this.DBCollectorClient.OpxMeasurementFilter(IdLocation, SerialNbr, IdMeter, IdDataType, Time, topCount, customWhereClause, commandTimeout);
			}

			throw new NotImplementedException();
		}
		#endregion MEASUREMENT

		#region METER

		public virtual List<OpMeter> GetMeterFilter(bool loadNavigationProperties = true, bool loadCustomData = true, bool mergeIntoCache = false, long[] IdMeter = null, int[] IdMeterType = null, long[] IdMeterPattern = null, long[] IdDescrPattern = null, int[] IdDistributor = null, long? topCount = null, string customWhereClause = null, List<long> customDataTypes = null, bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            List<METER> rawData = null;

			if ((IdMeter != null && IdMeter.Length > MaxItemsPerSqlTableType) ||
				(IdMeter == null && this.MeterFilter.Length > MaxItemsPerSqlTableType) ||
				(IdMeterType != null && IdMeterType.Length > MaxItemsPerSqlTableType) ||
				(IdMeterPattern != null && IdMeterPattern.Length > MaxItemsPerSqlTableType) ||
				(IdDescrPattern != null && IdDescrPattern.Length > MaxItemsPerSqlTableType) ||
				(IdDistributor != null && IdDistributor.Length > MaxItemsPerSqlTableType) ||
				(IdDistributor == null && this.DistributorFilter.Length > MaxItemsPerSqlTableType)
				)
			{
				long keyParam = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);

				// Add args
				SQLiteHelper.AddArgs(SQLiteClient, keyParam, 1, "ID_METER", IdMeter?.ToList() ?? (this.MeterFilter.Length > 0 ? this.MeterFilter.ToList() : null));
				SQLiteHelper.AddArgs(SQLiteClient, keyParam, 2, "ID_METER_TYPE", IdMeterType?.Select(q => (long)q).ToList());
				SQLiteHelper.AddArgs(SQLiteClient, keyParam, 3, "ID_METER_PATTERN", IdMeterPattern?.ToList());
				SQLiteHelper.AddArgs(SQLiteClient, keyParam, 4, "ID_DESCR_PATTERN", IdDescrPattern?.ToList());
				SQLiteHelper.AddArgs(SQLiteClient, keyParam, 5, "ID_DISTRIBUTOR", IdDistributor?.Select(q => (long)q).ToList() ?? (this.DistributorFilter.Length > 0 ? this.DistributorFilter.Select(q => (long)q).ToList() : null));
				rawData = SQLiteHelper.ExecuteQuery<METER>(SQLiteClient, keyParam, customWhereClause, topCount);
			}
			else
			{
				// Build and execute command
				var helper = new SQLiteHelper<METER>(SQLiteClient.Database);

				if (IdMeter != null)
				{
					helper.AddWhere(q => IdMeter.Contains(q.ID_METER));
				}
				// An empty meter or distributor filter restricts nothing, as in the other filters.
				else if (this.MeterFilter.Length > 0)
				{
					helper.AddWhere(q => this.MeterFilter.Contains(q.ID_METER));
				}

				if (IdMeterType != null)
				{
					helper.AddWhere(q => IdMeterType.Contains(q.ID_METER_TYPE));
				}

				if (IdMeterPattern != null)
				{
					helper.AddWhere(q => IdMeterPattern.Contains(q.ID_METER_PATTERN.Value));
				}

				if (IdDescrPattern != null)
				{
					helper.AddWhere(q => IdDescrPattern.Contains(q.ID_DESCR_PATTERN.Value));
				}

				if (IdDistributor != null)
				{
					helper.AddWhere(q => IdDistributor.Contains(q.ID_DISTRIBUTOR));
				}
				else if (this.DistributorFilter.Length > 0)
				{
					helper.AddWhere(q => this.DistributorFilter.Contains(q.ID_DISTRIBUTOR));
				}

				if (!string.IsNullOrEmpty(customWhereClause))
				{
					helper.AddCustomWhere(customWhereClause);
				}

				if (topCount.HasValue)
				{
					helper.AddTake((int)topCount.Value);
				}
				rawData = helper.GenerateCommand().ExecuteQuery<METER>();
			}

			if (rawData == null || rawData.Count == 0)
			{
				return new List<OpMeter>();
			}
			else
			{
				var castData = rawData.Select(q => q).ToArray();
				return OpMeter.ConvertList(
					castData,
					this,
					loadNavigationProperties,
					loadCustomData,
					customDataTypes,
					autoTransaction,
					transactionLevel,
					commandTimeout);
			}
		}

        #endregion METER

		#region Supplier settings

		public virtual List<long> ISupplierDataTypes { get; set; }
		#endregion Supplier settings

		#endregion Methods
	}
}
