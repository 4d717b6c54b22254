/*
 * Serves data format group detail rows from an in-memory dictionary keyed by group id, or from the
 * local store through GetDataFormatGroupDetailsFilter. The overloads all funnel into the array
 * overload. That overload answers cached ids from DataFormatGroupDetailsDict, fetches only the
 * missing ones and merges them back. A separate method reads the whole detail table from SQLite
 * and converts it into business objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using SQLite;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider 
    {

		#region DataFormatGroupDetails

		#region Reflection

		#region Fields

		public bool DataFormatGroupDetailsIsFullCache { get; set; }

		/// <summary>
		/// Gates the dictionary path in the array overload of GetDataFormatGroupDetails; when
		/// false, every lookup queries the store.
		/// </summary>
		public bool DataFormatGroupDetailsCacheEnabled { get; set; }

		public System.Collections.Generic.List<Objects.CORE.OpDataFormatGroupDetails> DataFormatGroupDetails { get; set; }

		#endregion

		#region Methods

		public Objects.CORE.OpDataFormatGroupDetails GetDataFormatGroupDetails(System.Int32 Id)
		{
			return GetDataFormatGroupDetails(Id, false);
		}

		public System.Collections.Generic.List<Objects.CORE.OpDataFormatGroupDetails> GetDataFormatGroupDetails(System.Int32[] Ids)
		{
			return GetDataFormatGroupDetails(Ids, false);
		}

		public Objects.CORE.OpDataFormatGroupDetails GetDataFormatGroupDetails(System.Int32 Id, bool queryDatabase)
		{
			// A group id can map to several detail rows, so this returns only the first row found,
			// or null when nothing matches.
			return GetDataFormatGroupDetails(new System.Int32[]{Id}, queryDatabase).FirstOrDefault();
		}

		//Don't forget: The purpose of the queryDatabase argument, if DataFormatGroupDetailsCacheEnabled is TRUE, is to bypass cached data.
		public List<Objects.CORE.OpDataFormatGroupDetails> GetDataFormatGroupDetails(System.Int32[] Ids, bool queryDatabase)
		{
			// Stays empty and is returned as is when Ids is null or empty, so no query is made in
			// that case.
			System.Collections.Generic.List<Objects.CORE.OpDataFormatGroupDetails> _enlistReturn = new System.Collections.Generic.List<Objects.CORE.OpDataFormatGroupDetails>();

            if (Ids != null && Ids.Length > 0)
            {
                if (this.DataFormatGroupDetailsCacheEnabled && !queryDatabase)
                {
                    System.Collections.Generic.List<System.Int32> IdsNotFound = new System.Collections.Generic.List<System.Int32>();
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        List<OpDataFormatGroupDetails> foundDataFormatGroupDetails;
                        // Each dictionary entry holds every detail row of one group, so a hit adds
                        // all of them; ids with no key are collected for one batched query.
                        if (DataFormatGroupDetailsDict.TryGetValue(Ids[i], out foundDataFormatGroupDetails))
                            _enlistReturn.AddRange(foundDataFormatGroupDetails);
                        else
                            IdsNotFound.Add(Ids[i]);
                    }

                    if (IdsNotFound.Count > 0)
                    {
                        try
                        {

                            List<Objects.CORE.OpDataFormatGroupDetails> _tempData = this.GetDataFormatGroupDetailsFilter(
                                    loadNavigationProperties: true,
                                    Ids: IdsNotFound.ToArray());
                            if (_tempData != null)
                            {
                                foreach (Objects.CORE.OpDataFormatGroupDetails q in _tempData)
                                {
                                    // Merges each fetched row into its group's list so that a pair
                                    // of group id and data type appears at most once. A null list
                                    // is replaced by a new one, and an existing row for the same
                                    // pair is removed before the new row is added. Any other row
                                    // is appended, and a missing key gets a new list.
                                    if (DataFormatGroupDetailsDict.ContainsKey(q.IdDataFormatGroup))
                                        if (DataFormatGroupDetailsDict[q.IdDataFormatGroup] == null)
                                        {
                                            DataFormatGroupDetailsDict[q.IdDataFormatGroup] = new List<OpDataFormatGroupDetails>();
                                            DataFormatGroupDetailsDict[q.IdDataFormatGroup].Add(q);
                                        }
                                        else if (DataFormatGroupDetailsDict[q.IdDataFormatGroup].Any(p => p.IdDataFormatGroup == q.IdDataFormatGroup && p.IdDataType == q.IdDataType))
                                        {
                                            DataFormatGroupDetailsDict[q.IdDataFormatGroup].RemoveAll(p => p.IdDataFormatGroup == q.IdDataFormatGroup && p.IdDataType == q.IdDataType);
                                            DataFormatGroupDetailsDict[q.IdDataFormatGroup].Add(q);
                                        }
                                        else
                                        {
                                            DataFormatGroupDetailsDict[q.IdDataFormatGroup].Add(q);
                                        }
                                    else
                                    {
                                        DataFormatGroupDetailsDict.Add(q.IdDataFormatGroup, new System.Collections.Generic.List<OpDataFormatGroupDetails>());
                                        DataFormatGroupDetailsDict[q.IdDataFormatGroup].Add(q);
                                    }
                                    // Fetched rows follow the cached ones, so the result is in
                                    // cached-then-fetched order, not the order of Ids.
                                    _enlistReturn.Add(q);
                                }
                            }
                        }
                        catch(System.Exception _exc)
                        {
                            // Logs and rethrows with throw; so the caller keeps the original stack
                            // trace; rows merged before the failure stay in the dictionary.
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDataFormatGroupDetails", _exc);
                            throw;
                        }
                    }
                }
				else
				{
                    try
                    {
                        // With caching off or bypassed, the filter result is returned directly and
                        // is not stored in the dictionary.
                        return this.GetDataFormatGroupDetailsFilter(
                            loadNavigationProperties: true,
                            Ids: Ids);

                    }
                    catch(System.Exception _exc)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetDataFormatGroupDetails", _exc);
                        throw;
                    }
				}
            }

			return _enlistReturn;
		}

        /// <summary>
        /// Reads every row of the DATA_FORMAT_GROUP_DETAILS table without applying a filter and
        /// converts the rows into OpDataFormatGroupDetails objects bound to this provider.
        /// </summary>
        public virtual List<OpDataFormatGroupDetails> GetHierarchicalDataFormatGroupDetails(int IdOperator, int IdDistributor, int IdModule, bool loadNavigationProperties = true)
        {
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);
            try
            {
                TableQuery<DATA_FORMAT_GROUP_DETAILS> _query = this.SQLiteClient.Database.Table<DATA_FORMAT_GROUP_DETAILS>();
                if (_query != null)
                {
                    // Count() runs its own query on the table before the rows are read, only so
                    // that the number of results can be logged.
                    MobileLogger.Log(EventID.DataProvider.GetMethod.ResultCount, MobileLogger.Params(_query.Count()));
                    var data = _query.Select(q => q);
                    return Objects.CORE.OpDataFormatGroupDetails.ConvertList(data.ToArray(), this, loadNavigationProperties);
                }

                return new List<OpDataFormatGroupDetails>();
            }
            catch (Exception e)
            {
                // Failures are logged and turned into an empty list instead of an exception, so
                // callers cannot tell a failed read from an empty table.
                MobileLogger.Log(EventID.DataProvider.GetMethod.Exception, e);
                return new List<OpDataFormatGroupDetails>();
            }
        }

		#endregion

		#endregion

		#endregion
    }
}
