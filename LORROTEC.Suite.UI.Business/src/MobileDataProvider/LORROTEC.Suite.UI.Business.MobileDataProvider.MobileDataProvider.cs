/*
 * Holds per-entity cache settings and cached lists for a mobile data provider, and resolves
 * consumers by id through an in-memory dictionary with a database fallback. Each entity region
 * pairs a full-cache flag, a cache-enabled flag and a list. The GetConsumer overloads all funnel
 * into the array overload. When caching is on, that overload reads ConsumerDict first, loads only
 * the misses through GetConsumerFilter and stores them back in the dictionary. When caching is off
 * or a database query is forced, the filter result is returned as is and the dictionary is left
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.Data.DB;
using System.Data;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider
    {
        #region Properties



        #endregion

        #region OpComponent

        public virtual bool ComponentIsFullCache { get; set; }

        public bool ComponentCacheEnabled { get; set; }

        public virtual List<OpComponent> Component { get; set; }

        #endregion

        #region OpConfigurationProfile

        public virtual bool ConfigurationProfileIsFullCache { get; set; }

        public bool ConfigurationProfileCacheEnabled { get; set; }

        public virtual List<OpConfigurationProfile> ConfigurationProfile { get; set; }

        #endregion

        #region OpConfigurationProfileData

        public virtual bool ConfigurationProfileDataIsFullCache { get; set; }

        public bool ConfigurationProfileDataCacheEnabled { get; set; }

        public virtual List<OpConfigurationProfileData> ConfigurationProfileData { get; set; }

        #endregion

        #region OpConfigurationProfileDeviceType

        public virtual bool ConfigurationProfileDeviceTypeIsFullCache { get; set; }

        public bool ConfigurationProfileDeviceTypeCacheEnabled { get; set; }

        public virtual List<OpConfigurationProfileDeviceType> ConfigurationProfileDeviceType { get; set; }

        #endregion

        #region OpConfigurationProfileType

        public virtual bool ConfigurationProfileTypeIsFullCache { get; set; }

        public bool ConfigurationProfileTypeCacheEnabled { get; set; }

        public virtual List<OpConfigurationProfileType> ConfigurationProfileType { get; set; }

        #endregion

        #region OpConfigurationProfileTypeStep

        public virtual bool ConfigurationProfileTypeStepIsFullCache { get; set; }

        public bool ConfigurationProfileTypeStepCacheEnabled { get; set; }

        public virtual List<OpConfigurationProfileTypeStep> ConfigurationProfileTypeStep { get; set; }

        #endregion

        #region OpConsumer

        public virtual bool ConsumerIsFullCache { get; set; }

        /// <summary>
        /// This is the flag GetConsumer reads to decide whether ConsumerDict is consulted before
        /// going to GetConsumerFilter.
        /// </summary>
        public bool ConsumerCacheEnabled { get; set; }

        public virtual List<OpConsumer> Consumer { get; set; }

        public virtual OpConsumer GetConsumer(int Id)
        {
            // Passing false for queryDatabase means the cache is consulted whenever
            // ConsumerCacheEnabled is set.
            return this.GetConsumer(Id, false);
        }

        public virtual List<OpConsumer> GetConsumer(int[] Ids)
        {
            // Named arguments spell out the defaults of the full overload; the returned list can
            // be shorter than Ids when some ids are neither cached nor found by the filter.
            return this.GetConsumer(Ids: Ids, queryDatabase: false, autoTransaction: false, transactionLevel: IsolationLevel.ReadUncommitted, commandTimeout: 0, onlyDataFromCache: false);
        }

        public virtual OpConsumer GetConsumer(int Id, bool queryDatabase)
        {
            // Wraps the single id in a one-element array; FirstOrDefault yields null when the id
            // is neither cached nor returned by the load.
            return this.GetConsumer(new Int32[] { Id }, queryDatabase).FirstOrDefault();
        }

        public virtual List<OpConsumer> GetConsumer(Int32[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool onlyDataFromCache = false)
        {
            List<OpConsumer> returnValues = new List<OpConsumer>();

            // Null or empty Ids skip every lookup, so the caller gets the empty list created above
            // rather than null.
            if (Ids != null && Ids.Length > 0)
            {
                // The cache path runs only when caching is enabled and the caller did not force a
                // database read.
                if (this.ConsumerCacheEnabled && !queryDatabase)
                {
                    List<Int32> idsFromDB = new List<int>();

                    // Splits the ids into cache hits, added to the result at once, and misses
                    // collected for one batched load. For example, Ids {5, 7, 9} with only 7
                    // cached returns 7 first, then whatever the load yields for 5 and 9, so result
                    // order can differ from the order of Ids.
                    for (var i = 0; i < Ids.Length; i++)
                    {
                        OpConsumer opTmp;
                        if (this.ConsumerDict.TryGetValue(Ids[i], out opTmp))
                        {
                            returnValues.Add(opTmp);
                        }
                        else
                        {
                            // A duplicate uncached id is collected once per occurrence and sent
                            // as-is to the filter; a duplicate cached id is likewise added to the
                            // result once per occurrence.
                            idsFromDB.Add(Ids[i]);
                        }
                    }

                    if (idsFromDB.Count > 0)
                    {
                        try
                        {
                            // mergeIntoCache is false here, so the loop body is what fills
                            // ConsumerDict with the loaded items.
                            foreach (OpConsumer item in this.GetConsumerFilter(loadNavigationProperties: true, mergeIntoCache: false, IdConsumer: idsFromDB.ToArray(), autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout))
                            {
                                // Indexer assignment overwrites any existing entry for the same
                                // IdConsumer instead of throwing as Dictionary.Add would on a
                                // duplicate key.
                                this.ConsumerDict[item.IdConsumer] = item;
                                returnValues.Add(item);
                            }
                        }
                        catch (Exception Ex)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetConsumer", Ex);
                            // A bare throw rethrows the caught exception with its original stack
                            // trace after it has been logged.
                            throw;
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Bypass path: returns the filter's list directly, so items loaded here
                        // are not written into ConsumerDict.
                        return this.GetConsumerFilter(loadNavigationProperties: true, mergeIntoCache: false, IdConsumer: Ids, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
                    }
                    catch (Exception Ex)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetConsumer", Ex);
                        throw;
                    }
                }
            }

            return returnValues;
        }

        #endregion

        #region OpConsumerConsumerType

        public Boolean ConsumerConsumerTypeCacheEnabled { get; set; }

        /// <summary>
        /// Get-only auto-property: it can be assigned only from a constructor of this class, not by
        /// callers.
        /// </summary>
        public List<OpConsumerConsumerType> ConsumerConsumerType { get; }

        #endregion

        #region OpConsumerData

        public virtual bool ConsumerDataIsFullCache { get; set; }

        public bool ConsumerDataCacheEnabled { get; set; }

        public virtual List<OpConsumerData> ConsumerData { get; set; }

        #endregion

        #region OpConsumerNotification

        public virtual bool ConsumerNotificationIsFullCache { get; set; }

        public bool ConsumerNotificationCacheEnabled { get; set; }

        public virtual List<OpConsumerNotification> ConsumerNotification { get; set; }

        #endregion

        #region OpConsumerNotificationHistory

        public virtual bool ConsumerNotificationHistoryIsFullCache { get; set; }

        public bool ConsumerNotificationHistoryCacheEnabled { get; set; }

        public virtual List<OpConsumerNotificationHistory> ConsumerNotificationHistory { get; set; }

        #endregion

        #region OpConsumerNotificationTypeData

        public Boolean ConsumerNotificationTypeDataIsFullCache { get; set; }

        public Boolean ConsumerNotificationTypeDataCacheEnabled { get; set; }

        public List<OpConsumerNotificationTypeData> ConsumerNotificationTypeData { get; set; }

        #endregion

        #region OpConsumerPaymentModule

        public virtual bool ConsumerPaymentModuleIsFullCache { get; set; }

        public bool ConsumerPaymentModuleCacheEnabled { get; set; }

        public virtual List<OpConsumerPaymentModule> ConsumerPaymentModule { get; set; }

        #endregion

        #region OpConsumerTransaction

        /// <summary>
        /// Same pair of flags and list as the other regions, under the suffixed names as they
        /// stand.
        /// </summary>
        public virtual bool ConsumerTransactionIsFullCacheCORe { get; set; }

        public bool ConsumerTransactionCacheEnabledCORE { get; set; }

        public virtual List<OpConsumerTransaction> ConsumerTransactionCORe { get; set; }

        #endregion


        #region OpConsumerTransactionData

        public virtual bool ConsumerTransactionDataIsFullCacheCORe { get; set; }

        public bool ConsumerTransactionDataCacheEnabledCORE { get; set; }

        public virtual List<OpConsumerTransactionData> ConsumerTransactionDataCORe { get; set; }

        #endregion
    }
}
