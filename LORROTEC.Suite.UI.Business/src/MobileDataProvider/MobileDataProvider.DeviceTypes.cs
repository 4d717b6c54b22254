/*
 * Fetches device-related lookup records by id, backed by one in-memory dictionary per record type.
 * For order numbers, state types, device types and device type classes, the single-id overloads
 * lead into an array overload. That overload serves hits from the dictionary when caching is on,
 * sends only the missing ids to the matching Filter query and stores what comes back for later
 * calls. When caching is off or a database read is forced, the dictionary is neither read nor
 * updated. Query failures are logged under a stored procedure name and rethrown, and device types
 * can also be read in bulk from the local SQLite table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using LORROTEC.Suite.Data.DB;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.UI.Business.Objects.Util;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
	public partial class MobileDataProvider : IMobileDataProvider
	{
		#region deviceordernumber
		/// <summary>
		/// Single-id lookup that allows the cache, equivalent to passing queryDatabase as false.
		/// </summary>
		public virtual OpDeviceOrderNumber GetDeviceOrderNumber(int Id) => GetDeviceOrderNumber(Id, false);

		public virtual List<OpDeviceOrderNumber> GetDeviceOrderNumber(int[] Ids) => GetDeviceOrderNumber(Ids, false);

		/// <summary>
		/// Wraps the id in a one-element array and takes the first result, so an id found neither
		/// in the dictionary nor by the query yields null.
		/// </summary>
		public virtual OpDeviceOrderNumber GetDeviceOrderNumber(int Id, bool queryDatabase) => GetDeviceOrderNumber(new[] { Id }, queryDatabase).FirstOrDefault();

		/// <summary>
		/// The queryDatabase flag set to true forces the database path even when caching is
		/// enabled; the transaction and timeout arguments go unchanged to the Filter query.
		/// </summary>
		public virtual List<OpDeviceOrderNumber> GetDeviceOrderNumber(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			var ret = new List<OpDeviceOrderNumber>();

			// Null or empty input returns an empty list without touching the dictionary or the
			// database.
			if (Ids == null || Ids.Length == 0) return ret;

			// Result order is cache hits in input order, then fetched rows: for ids {5, 7, 9} with
			// 5 and 9 cached, ret becomes [5, 9] and then the row for 7 is appended. An id listed
			// twice and cached is added twice.
			if (DeviceOrderNumberCacheEnabled && !queryDatabase)
			{
				var notFoundIds = new List<int>();
				for (var i = 0; i < Ids.Length; i++)
				{
					OpDeviceOrderNumber toAdd;
					if (DeviceOrderNumberDict.TryGetValue(Ids[i], out toAdd))
						ret.Add(toAdd);
					else
						notFoundIds.Add(Ids[i]);
				}
				// The database is queried only for misses, and only when there is at least one.
				if (notFoundIds.Count > 0)
				{
					try
					{
						foreach (var dbData in GetDeviceOrderNumberFilter(true, false, notFoundIds.ToArray(), null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout, true))
						{
							// Indexer assignment replaces an existing entry rather than throwing
							// on a duplicate key as Add would.
							DeviceOrderNumberDict[dbData.IdDeviceOrderNumber] = dbData;
							ret.Add(dbData);
						}
					}
					catch (Exception e)
					{
						// Logs under the stored procedure name; the bare throw rethrows the same
						// exception with its stack trace intact.
						LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDeviceOrderNumber", e);
						throw;
					}
				}
			}
			else
			{
				try
				{
					// Uncached path: the query result is returned as it stands and the dictionary
					// is not filled from it.
					return GetDeviceOrderNumberFilter(true, false, Ids, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout, true);
				}
				catch (Exception e)
				{
					LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDeviceOrderNumber", e);
					throw;
				}
			}

			// Reached only on the cache path, holding hits plus whatever the query returned for
			// misses.
			return ret;
		}
		#endregion
		#region deviceordernumberdata
		/// <summary>
		/// Cache flag and list holder for this record type; no id lookup of this type is defined in
		/// this file.
		/// </summary>
		public virtual bool DeviceOrderNumberDataIsFullCache { get; set; }
		public bool DeviceOrderNumberDataCacheEnabled { get; set; }
		public virtual List<OpDeviceOrderNumberData> DeviceOrderNumberData { get; set; }
		#endregion
		#region deviceordernumberinarticle
		public virtual bool DeviceOrderNumberInArticleIsFullCache { get; set; }
		public bool DeviceOrderNumberInArticleCacheEnabled { get; set; }
		public virtual List<OpDeviceOrderNumberInArticle> DeviceOrderNumberInArticle { get; set; }
		#endregion
		#region devicepattern
		public virtual bool DevicePatternIsFullCache { get; set; }
		public bool DevicePatternCacheEnabled { get; set; }
		public virtual List<OpDevicePattern> DevicePattern { get; set; }
		#endregion
		#region devicepatterndata
		public virtual bool DevicePatternDataIsFullCache { get; set; }
		public bool DevicePatternDataCacheEnabled { get; set; }
		public virtual List<OpDevicePatternData> DevicePatternData { get; set; }
		#endregion
		#region devicesimcardhistory
		public virtual bool DeviceSimCardHistoryIsFullCache { get; set; }
		public bool DeviceSimCardHistoryCacheEnabled { get; set; }
		public virtual List<OpDeviceSimCardHistory> DeviceSimCardHistory { get; set; }
		#endregion
		#region devicestatehistory
		public virtual bool DeviceStateHistoryIsFullCache { get; set; }
		public bool DeviceStateHistoryCacheEnabled { get; set; }
		public virtual List<OpDeviceStateHistory> DeviceStateHistory { get; set; }
		#endregion
		#region devicestatetype
		public virtual bool DeviceStateTypeIsFullCache { get; set; }
		public bool DeviceStateTypeCacheEnabled { get; set; }
		public virtual List<OpDeviceStateType> DeviceStateType { get; set; }
		/// <summary>
		/// Single-id lookup that allows the cache; null when the id cannot be found.
		/// </summary>
		public virtual OpDeviceStateType GetDeviceStateType(int Id) => GetDeviceStateType(Id, false);

		public virtual List<OpDeviceStateType> GetDeviceStateType(int[] Ids) => GetDeviceStateType(Ids, false);

		public virtual OpDeviceStateType GetDeviceStateType(int Id, bool queryDatabase) => GetDeviceStateType(new[] { Id }, queryDatabase).FirstOrDefault();

		/// <summary>
		/// Same cache-then-database flow as GetDeviceOrderNumber, with fetched rows keyed by
		/// IdDeviceStateType.
		/// </summary>
		public virtual List<OpDeviceStateType> GetDeviceStateType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			var ret = new List<OpDeviceStateType>();

			if (Ids == null || Ids.Length == 0) return ret;

			if (DeviceStateTypeCacheEnabled && !queryDatabase)
			{
				var notFoundIds = new List<int>();
				for (var i = 0; i < Ids.Length; i++)
				{
					OpDeviceStateType toAdd;
					if (DeviceStateTypeDict.TryGetValue(Ids[i], out toAdd))
						ret.Add(toAdd);
					else
						notFoundIds.Add(Ids[i]);
				}
				if (notFoundIds.Count > 0)
				{
					try
					{
						// This Filter query takes five optional filter arguments before the
						// transaction settings, fewer than the order-number one.
						foreach (var dbData in GetDeviceStateTypeFilter(true, false, notFoundIds.ToArray(), null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout))
						{
							DeviceStateTypeDict[dbData.IdDeviceStateType] = dbData;
							ret.Add(dbData);
						}
					}
					catch (Exception e)
					{
						LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDeviceStateType", e);
						throw;
					}
				}
			}
			else
			{
				try
				{
					return GetDeviceStateTypeFilter(true, false, Ids, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
				}
				catch (Exception e)
				{
					// Failure is logged with the state-type procedure name before the rethrow.
					LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDeviceStateType", e);
					throw;
				}
			}

			return ret;
		}
		#endregion
		#region devicetemplate
		public virtual bool DeviceTemplateIsFullCache { get; set; }
		public bool DeviceTemplateCacheEnabled { get; set; }
		public virtual List<OpDeviceTemplate> DeviceTemplate { get; set; }
		#endregion
		#region devicetemplatedata
		public virtual bool DeviceTemplateDataIsFullCache { get; set; }
		public bool DeviceTemplateDataCacheEnabled { get; set; }
		public virtual List<OpDeviceTemplateData> DeviceTemplateData { get; set; }
		#endregion
		#region devicetype
		public virtual bool DeviceTypeIsFullCache { get; set; }
		public bool DeviceTypeCacheEnabled { get; set; }
		public virtual List<OpDeviceType> DeviceType { get; set; }
		/// <summary>
		/// Reads every row of the local SQLite DEVICE_TYPE table, independent of the DeviceTypeDict
		/// cache and of the Filter queries.
		/// </summary>
		public virtual List<OpDeviceType> GetAllDeviceType(bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
			var tables = new SQLiteHelper<LORROTEC.Suite.Services.Common.Utils.SQLiteDB.DEVICE_TYPE>(SQLiteClient.Database);
			var dbResult = tables.GenerateCommand("*").ExecuteQuery<DEVICE_TYPE>();
			// No rows, or a null result from the query helper, gives an empty list rather than
			// null.
			if (dbResult == null || dbResult.Count == 0)
				return new List<OpDeviceType>();
			// Copies the rows into an array, the form passed to ConvertList together with this
			// provider.
			var dbResultArr = dbResult.Select(q => q).ToArray();
			return OpDeviceType.ConvertList(dbResultArr, this);
		}

		public virtual OpDeviceType GetDeviceType(int Id) => GetDeviceType(Id, false);

		public virtual List<OpDeviceType> GetDeviceType(int[] Ids) => GetDeviceType(Ids, false);
		/// <summary>
		/// Single-id form; FirstOrDefault returns null when nothing is found for the id.
		/// </summary>
		public virtual OpDeviceType GetDeviceType(int Id, bool queryDatabase) => GetDeviceType(new[] { Id }, queryDatabase).FirstOrDefault();

		/// <summary>
		/// Cache-then-database flow keyed by IdDeviceType; misses fetched through the cache path
		/// are stored in DeviceTypeDict.
		/// </summary>
		public virtual List<OpDeviceType> GetDeviceType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			var ret = new List<OpDeviceType>();

			if (Ids == null || Ids.Length == 0) return ret;

			if (DeviceTypeCacheEnabled && !queryDatabase)
			{
				var notFoundIds = new List<int>();
				for (var i = 0; i < Ids.Length; i++)
				{
					OpDeviceType toAdd;
					if (DeviceTypeDict.TryGetValue(Ids[i], out toAdd))
						ret.Add(toAdd);
					else
						notFoundIds.Add(Ids[i]);
				}
				if (notFoundIds.Count > 0)
				{
					try
					{
						// This Filter query takes nine optional filter arguments, all passed as
						// null so only the id list narrows the result.
						foreach (var dbData in GetDeviceTypeFilter(true, false, notFoundIds.ToArray(), null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout))
						{
							DeviceTypeDict[dbData.IdDeviceType] = dbData;
							ret.Add(dbData);
						}
					}
					catch (Exception e)
					{
						LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDeviceType", e);
						throw;
					}
				}
			}
			else
			{
				try
				{
					// Database path converts the DB_DEVICE_TYPE rows into OpDeviceType objects
					// with this provider passed along, where the order-number and state-type
					// methods return the Filter result directly.
					DB_DEVICE_TYPE[] dbResult = GetDeviceTypeFilter(true, false, Ids.ToArray(), null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout).ToArray();
					return OpDeviceType.ConvertList(dbResult, this);
				}
				catch (Exception e)
				{
					LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDeviceType", e);
					throw;
				}
			}

			return ret;
		}
		#endregion
		#region devicetypeclass
		public virtual bool DeviceTypeClassIsFullCache { get; set; }
		public bool DeviceTypeClassCacheEnabled { get; set; }
		public virtual List<OpDeviceTypeClass> DeviceTypeClass { get; set; }

		/// <summary>
		/// Array-only lookup keyed by IdDeviceTypeClass, following the same cache-then-database
		/// flow and error logging as the other lookups.
		/// </summary>
		public virtual List<OpDeviceTypeClass> GetDeviceTypeClass(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			var ret = new List<OpDeviceTypeClass>();

			if (Ids == null || Ids.Length == 0) return ret;

			if (DeviceTypeClassCacheEnabled && !queryDatabase)
			{
				var notFoundIds = new List<int>();
				for (var i = 0; i < Ids.Length; i++)
				{
					OpDeviceTypeClass toAdd;
					if (DeviceTypeClassDict.TryGetValue(Ids[i], out toAdd))
						ret.Add(toAdd);
					else
						notFoundIds.Add(Ids[i]);
				}
				if (notFoundIds.Count > 0)
				{
					try
					{
						foreach (var dbData in GetDeviceTypeClassFilter(true, false, notFoundIds.ToArray(), null, null, null, null, autoTransaction, transactionLevel, commandTimeout))
						{
							DeviceTypeClassDict[dbData.IdDeviceTypeClass] = dbData;
							ret.Add(dbData);
						}
					}
					catch (Exception e)
					{
						LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDeviceTypeClass", e);
						throw;
					}
				}
			}
			else
			{
				try
				{
					// Uncached path, returned directly without filling DeviceTypeClassDict.
					return GetDeviceTypeClassFilter(true, false, Ids.ToArray(), null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
				}
				catch (Exception e)
				{
					LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDeviceTypeClass", e);
					throw;
				}
			}

			return ret;
		}
		#endregion
		#region devicetypedata
		/// <summary>
		/// Cache flag and list holder for device type data; no id lookup of this type is defined in
		/// this file.
		/// </summary>
		public virtual bool DeviceTypeDataIsFullCache { get; set; }
		public bool DeviceTypeDataCacheEnabled { get; set; }
		public virtual List<OpDeviceTypeData> DeviceTypeData { get; set; }
		#endregion
	}
}
