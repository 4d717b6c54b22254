/*
 * Provides id-based lookups for servers, issues and languages, a save operation for issues, and
 * cache settings for many other entity types. For each lookup family, the single-id and default
 * overloads all lead into one array overload. That overload either answers ids from an in-memory
 * dictionary and loads only the misses through a filter call, or reads every requested id directly
 * when caching is off or a database read is forced. Load failures are logged under a
 * stored-procedure event id, named after the matching imrse_ member, and then rethrown. The other
 * regions declare only a full-cache flag, a cache-enabled flag and a list, and no method here
 * reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System.Data;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Business.Objects.Util;
using System.Linq.Expressions;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
	public partial class MobileDataProvider : IMobileDataProvider
	{
		#region LorrotecServer
		/// <summary>
		/// When true, the LorrotecServer list is treated as holding every server.
		/// </summary>
		public virtual bool LorrotecServerIsFullCache { get; set; }

		/// <summary>
		/// Turns on the dictionary lookup in GetLorrotecServer; when false, every call reads from
		/// the back end.
		/// </summary>
		public bool LorrotecServerCacheEnabled { get; set; }

		/// <summary>
		/// The lookup methods below never read this list; their cache is LorrotecServerDict.
		/// </summary>
		public virtual List<OpLorrotecServer> LorrotecServer { get; set; }
		
		/// <summary>
		/// Uses the cache-aware path by default and returns null when no item comes back for the
		/// id.
		/// </summary>
		public virtual OpLorrotecServer GetLorrotecServer(int Id)
		{
			return GetLorrotecServer(Id, false);
		}
		
		public virtual List<OpLorrotecServer> GetLorrotecServer(int[] Ids)
		{
			return GetLorrotecServer(Ids, false);
		}
		
		/// <summary>
		/// Wraps the id in a one-element array and takes the first result, so an unknown id yields
		/// null rather than an exception.
		/// </summary>
		public virtual OpLorrotecServer GetLorrotecServer(int Id, bool queryDatabase)
		{
			return GetLorrotecServer(new[] { Id }, queryDatabase).FirstOrDefault();
		}
		
		/// <summary>
		/// Null or empty Ids return an empty list without touching the cache or the back end. On
		/// the cache path, results are not in request order: cached hits come first, then loaded
		/// items in the order the filter returns them. Example: for Ids {3, 5, 3} with only 5
		/// cached, the list starts with 5 and then holds whatever the filter returns for {3, 3}.
		/// Ids with no matching row are left out of the list.
		/// </summary>
		public virtual List<OpLorrotecServer> GetLorrotecServer(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			List<OpLorrotecServer> fetched = new List<OpLorrotecServer>();
			if (Ids != null && Ids.Length > 0)
			{
				// Cache path: ids already in LorrotecServerDict are answered from memory and only
				// the remaining ids are loaded in one filter call. Each loaded item is then stored
				// under its IdLorrotecServer, so a repeat call for the same id does not reach the
				// back end.
				if (LorrotecServerCacheEnabled && queryDatabase == false)
				{
					List<int> toFetch = new List<int>();
					// A cached id that repeats in Ids is added once per occurrence, and an
					// uncached id that repeats is sent to the filter once per occurrence.
					for (int i = 0; i < Ids.Length; i++)
					{
						OpLorrotecServer cached;
						if (LorrotecServerDict.TryGetValue(Ids[i], out cached))
						{
							fetched.Add(cached);
							continue;
						}
						toFetch.Add(Ids[i]);
					}

					// When every id was a cache hit, the back end is not called at all.
					if (toFetch.Count > 0)
					{
						try
						{
							var newFetch = GetLorrotecServerFilter(retrieveData: true,retrieveBinary: false, id: toFetch.ToArray() , autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout,
								loadNavigationProperties: true);
							foreach (var item in newFetch)
							{
								// The key is the loaded item's own IdLorrotecServer, so the
								// dictionary holds exactly what the back end returned.
								LorrotecServerDict[item.IdLorrotecServer] = item;
								fetched.Add(item);
							}
						}
						catch (Exception e)
						{
							// The bare throw keeps the original exception and stack trace for the
							// caller after the failure has been logged.
							LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, nameof(imrse_GetLorrotecServer), e);
							throw;
						}
					}
				}
				else
				{
					// A direct read bypasses LorrotecServerDict completely: the result is neither
					// cached nor merged with cached entries.
					try
					{
						return GetLorrotecServerFilter(retrieveData: true,retrieveBinary: false, id: Ids, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout,
								loadNavigationProperties: true);
					}
					catch (Exception e)
					{
						LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, nameof(imrse_GetLorrotecServer), e);
						throw;
					}
				}
			}
			// This is also the result for null or empty Ids: the empty list created at the start.
			return fetched;
		}
		#endregion

		#region LorrotecServerData
		
		/// <summary>
		/// No method in this file reads or fills the server-data flags or list.
		/// </summary>
		public virtual bool LorrotecServerDataIsFullCache { get; set; }

		public bool LorrotecServerDataCacheEnabled { get; set; }

		public virtual List<OpLorrotecServerData> LorrotecServerData { get; set; }
		#endregion

		#region IssueData
		
		/// <summary>
		/// As with server data, only the settings and list are declared; no lookup uses them here.
		/// </summary>
		public virtual bool IssueDataIsFullCache { get; set; }

		public bool IssueDataCacheEnabled { get; set; }

		public virtual List<OpIssueData> IssueData { get; set; }
		#endregion

		#region Issue
		public virtual bool IssueIsFullCache { get; set; }

		public bool IssueCacheEnabled { get; set; }

		/// <summary>
		/// The issue lookups below keep their cache in IssueDict, not in this list.
		/// </summary>
		public virtual List<OpIssue> Issue { get; set; }
		
		public virtual OpIssue GetIssue(int Id)
		{
			return GetIssue(Id, false);
		}

		public virtual List<OpIssue> GetIssue(int[] Ids)
		{
			return GetIssue(Ids, false);
		}
		
		/// <summary>
		/// Takes the first item of the array lookup, so an issue id that is not found gives null.
		/// </summary>
		public virtual OpIssue GetIssue(int Id, bool queryDatabase)
		{
			return GetIssue(new[] { Id }, queryDatabase).FirstOrDefault();
		}


		/// <summary>
		/// Uses the same cache-then-load flow as GetLorrotecServer. On the forced or uncached path
		/// the filter result is assigned straight to fetched and returned, so a null from the
		/// filter reaches the caller as null, not as an empty list.
		/// </summary>
		public virtual List<OpIssue> GetIssue(int[] Ids, bool queryDatabase, bool loadNavigationProperties = false, bool loadCustomData = false, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
            List<OpIssue> fetched = new List<OpIssue>();
			if (Ids != null && Ids.Length > 0)
			{

                if (IssueCacheEnabled && queryDatabase == false)
                {
                    List<int> toFetch = new List<int>();
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        OpIssue cached;
                        if (IssueDict.TryGetValue(Ids[i], out cached))
                        {
                            fetched.Add(cached);
                            continue;
                        }
                        toFetch.Add(Ids[i]);
                    }

                    if (toFetch.Count > 0)
                    {
                        try
                        {
                            var newFetch = GetIssueFilter(id: toFetch.ToArray(), retrieveData: true, retrieveBinary: false,
                                    autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
                            foreach (var item in newFetch)
                            {
                                // Entries are keyed by the returned IdIssue, so a later call with
                                // the same id is answered from IssueDict.
                                IssueDict[item.IdIssue] = item;
                                fetched.Add(item);
                            }
                        }
                        catch (Exception e)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, nameof(imrse_GetIssue), e);
                            throw;
                        }
                    }
                }
                else
                {
                    try
                    {
                        // All Ids go to the filter unchanged, including duplicates and ids that
                        // are already cached.
                        fetched = GetIssueFilter(id: Ids, retrieveData: true, retrieveBinary: false,
                                            autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
                        // Unlike GetLorrotecServer and GetLanguage, the direct path still
                        // refreshes IssueDict when caching is on, so a forced database read also
                        // replaces stale cached entries.
                        if (IssueCacheEnabled && fetched != null)
                        {
                            fetched.ForEach(f => IssueDict[f.IdIssue] = f);
                        }
                    }
                    catch(Exception e)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, nameof(imrse_GetIssue), e);
                        throw;
                    }
                }
            }
            return fetched;
        }

        /// <summary>
        /// Saves the issue through DBCollectorClient.OpxSaveIssue and returns the IdIssue of the
        /// object that comes back, or -1 when that object is null. This method does not copy the id
        /// onto toBeSaved, so callers should use the return value.
        /// </summary>
        public virtual int SaveIssue(OpIssue toBeSaved)
		{
			try
			{
				OpIssue saved = DBCollectorClient.OpxSaveIssue(toBeSaved);
				if(saved!=null)
				{
					return saved.IdIssue;
				}
				return -1;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region FaultCodeSummary
		/// <summary>
		/// The fault-code, holiday and issue-related regions that follow each declare a full-cache
		/// flag, a cache-enabled flag and a list; nothing in this file reads them.
		/// </summary>
		public virtual bool FaultCodeSummaryIsFullCache { get; set; }

        public bool FaultCodeSummaryCacheEnabled { get; set; }

        public virtual List<OpFaultCodeSummary> FaultCodeSummary { get; set; }
        #endregion

        #region FaultCodeType
        public virtual bool FaultCodeTypeIsFullCache { get; set; }

        public bool FaultCodeTypeCacheEnabled { get; set; }

        public virtual List<OpFaultCodeType> FaultCodeType { get; set; }
        #endregion

        #region HolidayDate
        public virtual bool HolidayDateIsFullCache { get; set; }

        public bool HolidayDateCacheEnabled { get; set; }

        public virtual List<OpHolidayDate> HolidayDate { get; set; }
        #endregion

        #region IssueGroup
        /// <summary>
        /// Unlike the neighbouring regions, these three members are not virtual, so a derived
        /// provider cannot override them.
        /// </summary>
        public bool IssueGroupIsFullCache { get; set; }

        public bool IssueGroupCacheEnabled { get; set; }

        public List<OpIssueGroup> IssueGroup { get; set; }
        #endregion

        #region IssueHistory
        public virtual bool IssueHistoryIsFullCache { get; set; }

        public bool IssueHistoryCacheEnabled { get; set; }

        public virtual List<OpIssueHistory> IssueHistory { get; set; }
        #endregion

        #region IssueStatus
        public virtual bool IssueStatusIsFullCache { get; set; }

        public bool IssueStatusCacheEnabled { get; set; }

        public virtual List<OpIssueStatus> IssueStatus { get; set; }
        #endregion

        #region IssueType
        public virtual bool IssueTypeIsFullCache { get; set; }

        public bool IssueTypeCacheEnabled { get; set; }

        public virtual List<OpIssueType> IssueType { get; set; }
        #endregion

        #region Language
        public virtual bool LanguageIsFullCache { get; set; }

        public bool LanguageCacheEnabled { get; set; }

        public virtual List<OpLanguage> Language { get; set; }

        /// <summary>
        /// Uses the cache-aware path unless the caller passes queryDatabase as true.
        /// </summary>
        public virtual OpLanguage GetLanguage(int Id)
        {
            return GetLanguage(Id, false);
        }

        public virtual List<OpLanguage> GetLanguage(int[] Ids)
        {
            return GetLanguage(Ids, false);
        }

        public virtual OpLanguage GetLanguage(int Id, bool queryDatabase)
        {
            return GetLanguage(new[] { Id }, queryDatabase).FirstOrDefault();
        }

        /// <summary>
        /// Uses the same flow as GetLorrotecServer: cache hits first, then the misses loaded in one
        /// filter call and stored in LanguageDict. Null or empty Ids give an empty list.
        /// </summary>
        public virtual List<OpLanguage> GetLanguage(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpLanguage> fetched = new List<OpLanguage>();
            if (Ids != null && Ids.Length > 0)
            {
                if (LanguageCacheEnabled && queryDatabase == false)
                {
                    List<int> toFetch = new List<int>();
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        OpLanguage cached;
                        // A cached language repeated in Ids is added once per occurrence.
                        if (LanguageDict.TryGetValue(Ids[i], out cached))
                        {
                            fetched.Add(cached);
                            continue;
                        }
                        toFetch.Add(Ids[i]);
                    }

                    if (toFetch.Count > 0)
                    {
                        try
                        {
                            var newFetch = GetLanguageFilter(retrieveData: true, retrieveBinary: false, id: toFetch.ToArray() , autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
                            foreach (var item in newFetch)
                            {
                                // The key is the returned IdLanguage, so a later request for the
                                // same id is answered from memory.
                                LanguageDict[item.IdLanguage] = item;
                                fetched.Add(item);
                            }
                        }
                        catch (Exception e)
                        {
                            // The error is logged and then rethrown, so callers still receive the
                            // failure.
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, nameof(imrse_GetLanguage), e);
                            throw;
                        }
                    }
                }
                else
                {
                    try
                    {
                        // This returns early and skips LanguageDict even when caching is on, so a
                        // forced read neither fills the cache nor replaces stale entries in it.
                        return GetLanguageFilter(retrieveData: true,retrieveBinary: false, id: Ids , autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
                    }
                    catch (Exception e)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, nameof(imrse_GetLanguage), e);
                        throw;
                    }
                }
            }
            // Only the cache path and the null or empty case reach this line.
            return fetched;
        }
        #endregion

        #region LanguageData
        /// <summary>
        /// The language-data settings and list are declared only; no lookup method in this file
        /// uses them.
        /// </summary>
        public virtual bool LanguageDataIsFullCache { get; set; }

        public bool LanguageDataCacheEnabled { get; set; }

        public virtual List<OpLanguageData> LanguageData { get; set; }
        #endregion
	}
}
