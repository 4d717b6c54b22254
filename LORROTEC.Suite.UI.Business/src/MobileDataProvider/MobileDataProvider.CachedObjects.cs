using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.UI.Business.Components.Custom;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects;
using System.IO;
#if __IOS__
using Binding.Droid.DroidSQLite;
#endif
#if __ANDROID__
using Binding.Droid.DroidSQLite;
#endif
using Xamarin.Forms;
using LORROTEC.Suite.Services.Common.Utils;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Business.Components;
namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider
    {
        public virtual List<OpDistributor> GetDistributor(int[] Ids)
        {
            return GetDistributor(Ids, false, false, IsolationLevel.ReadUncommitted, 0);
        }
        public virtual OpDistributor GetDistributor(int Id, bool queryDatabase)
        {
            return GetDistributor(new int[] { Id }, queryDatabase, false, IsolationLevel.ReadUncommitted, 0).FirstOrDefault();
        }
        public virtual List<OpDistributor> GetDistributor(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpDistributor> result = new List<OpDistributor>();

            if (DistributorCacheEnabled && !queryDatabase)
            {
                List<int> IdsNotInCache = new List<int>();
                for (int i = 0; i < Ids.Length; i++)
                {
                    OpDistributor obj;
                    if (DistributorDict != null && DistributorDict.TryGetValue(Ids[i], out obj))// If object is in CACHE, add to result set
                    {
                        result.Add(obj);
                    }
                    else// Store Ids not in CACHE
                    {
                        IdsNotInCache.Add(Ids[i]);
                    }
                }
                //Call backend for not cached items
                if (IdsNotInCache.Count > 0)
                {
                    try
                    {
                        if (DistributorDict == null)

                            DistributorDict = new Dictionary<int, OpDistributor>();
                        foreach (OpDistributor x in GetDistributorFilter(true, true, false, IdsNotInCache.ToArray(), null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout))
                        {
                            DistributorDict[x.IdDistributor] = x;
                            result.Add(x);
                        }
                    }
                    catch (Exception e)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_u_GetDistributor", e);
                        throw e;
                    }
                }
            }
            else //Fetch all from backend
            {
                try
                {
                    result = GetDistributorFilter(true, true, false, Ids, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                    if (DistributorCacheEnabled && result != null && DistributorDict == null)
                        DistributorDict = new Dictionary<int, OpDistributor>();
                    if (DistributorCacheEnabled && result != null)
                        result.ForEach(f =>
                        {
                            DistributorDict[f.IdDistributor] = f;
                        });
                }
                catch (Exception e)
                {
                    LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_u_GetDistributor", e);
                    throw e;
                }
            }

            return result;
        }

        public virtual bool FileIsFullCache { get; set; }

        public bool FileCacheEnabled
        {
            get;set;
        }

        public virtual List<OpFile> File
        {
            get;set;
        }

        public virtual List<OpLocation> GetLocation(long[] Ids, bool queryDatabase, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool mergeIntoCache = true, bool onlyDataFromCache = false)
        {
            try
            {
                List<OpLocation> result = new List<OpLocation>();
                if (Ids != null && Ids.Length > 0)
                {
                    if (LocationCacheEnabled && !queryDatabase)
                    {
                        List<long> IdsNotInCache = new List<long>();

                        //Prepare result from CACHE and get Ids not in the cache
                        for (int i = 0; i < Ids.Length; i++)
                        {
                            OpLocation obj;
                            if (LocationDict.TryGetValue(Ids[i], out obj))// If object is in CACHE, add to result set
                            {
                                result.Add(obj);
                            }
                            else// Store Ids not in CACHE
                            {
                                IdsNotInCache.Add(Ids[i]);
                            }
                        }
                        //Call backend for not cached items
                        if (IdsNotInCache.Count > 0)
                        {
                            try
                            {
                                foreach (OpLocation x in GetLocationFilter(loadNavigationProperties, loadCustomData, mergeIntoCache, IdsNotInCache.ToArray(), null, null, null, null, null, null, null, null, 1, null, null, null, autoTransaction, transactionLevel, commandTimeout))
                                {
                                    if (mergeIntoCache)
                                    {
                                        LocationDict[x.IdLocation] = x;
                                    }
                                    result.Add(x);
                                }
                            }
                            catch (Exception e)
                            {
                                LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetLocation", e);
                                throw;
                            }
                        }
                    }
                    else//Fetch all from backend
                    {
                        try
                        {
                            result = GetLocationFilter(loadNavigationProperties, loadCustomData, mergeIntoCache, Ids.ToArray(), null, null, null, null, null, null, null, null, 1, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                            if (LocationCacheEnabled & mergeIntoCache && result != null)
                                result.ForEach(f =>
                                {
                                    LocationDict[f.IdLocation] = f;
                                });
                        }
                        catch (Exception e)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetLocation", e);
                            throw;
                        }
                    }
                }
                return result;
            }catch(Exception ex)
            {
                throw ex; 
            }
         
        }

        public virtual List<OpMeter> GetMeter(long[] Ids, bool queryDatabase, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpMeter> result = new List<OpMeter>();
            if (Ids != null && Ids.Length > 0)
            {
                if (MeterCacheEnabled && !queryDatabase)
                {
                    List<long> IdsNotInCache = new List<long>();

                    //Prepare result from CACHE and get Ids not in the cache
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        OpMeter obj;
                        if (MeterDict.TryGetValue(Ids[i], out obj))// If object is in CACHE, add to result set
                        {
                            result.Add(obj);
                        }
                        else// Store Ids not in CACHE
                        {
                            IdsNotInCache.Add(Ids[i]);
                        }
                    }
                    //Call backend for not cached items
                    if (IdsNotInCache.Count > 0)
                    {
                        try
                        {
                            foreach (OpMeter x in GetMeterFilter(loadNavigationProperties, loadCustomData, false, IdsNotInCache.ToArray(), null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout))
                            {
                                MeterDict[x.IdMeter] = x;
                                result.Add(x);
                            }
                        }
                        catch (Exception e)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetMeter", e);
                            throw;
                        }
                    }
                }
                else//Fetch all from backend
                {
                    try
                    {
                        result = GetMeterFilter(loadNavigationProperties, loadCustomData, false, Ids.ToArray(), null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                        if (MeterCacheEnabled && result != null)
                            result.ForEach(f =>
                            {
                                MeterDict[f.IdMeter] = f;
                            });
                    }
                    catch (Exception e)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetMeter", e);
                        throw;
                    }
                }

            }

            return result;
        }

        public virtual OpFile SaveIssueAttachment(OpIssue Issue, OpFile File)
        {
            try
            {
                return DBCollectorClient.OpxSaveIssueAttachment(Issue.IdIssue, File);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool OpxIsIssueAttachmentSaved(int idIssue, string physicalFileName, byte[] fileMd5)
        {
            return DBCollectorClient.OpxIsIssueAttachmentSaved(idIssue, physicalFileName, fileMd5);
        }

        public virtual int SaveIssue(Exception exception)
        {
            OpIssue issue = new OpIssue();
            issue.ShortDescr = exception.Message.Replace('\'', '"');
            issue.LongDescr = exception.StackTrace?.Replace('\'', '"');

            issue.CreationDate = DateTime.Now;

            return this.SaveIssue(issue, true);
        }

        public virtual long SaveLocation(OpLocation toBeSaved, bool useDBCollector = false)
        {
            if (useDBCollector == false)
            {
                LOCATION location = new LOCATION((DB_LOCATION)toBeSaved);
                SQLiteClient.Database.InsertOrReplace(location);
                return toBeSaved.IdLocation;
            }
            if (toBeSaved == null)
            {
                return 0;
            }
            if (toBeSaved.IdLocation < 0)
            {
                toBeSaved.IdLocation = 0;
                if (toBeSaved.DataList != null && toBeSaved.DataList.Count > 0)
                {
                    toBeSaved.DataList.ForEach(q => q.ID_LOCATION = 0);
                }
            }
            return DBCollectorClient.OpxSaveLocation(toBeSaved)?.ID_LOCATION ?? 0;
        }

        public virtual long SaveLocationEquipment(OpLocationEquipment toBeSaved, bool useDBCollector = false)
        {
            if (useDBCollector == false)
            {
                LOCATION_EQUIPMENT temp = new LOCATION_EQUIPMENT(new DB_LOCATION_EQUIPMENT(toBeSaved));
                if (toBeSaved.IdLocationEquipment == 0)
                {
                    temp.ID_LOCATION_EQUIPMENT = MappingComponent.GetMinIDByReferenceType(this, LORROTEC.Suite.Common.Enums.ReferenceType.LocationEquipment);
                    toBeSaved.ID_LOCATION_EQUIPMENT = temp.ID_LOCATION_EQUIPMENT;
                }
                SQLiteClient.Database.InsertOrReplace(temp);
                return temp.ID_LOCATION_EQUIPMENT;
            }
            else
            {
                if (toBeSaved == null)
                {
                    return 0;
                }
                if (toBeSaved.IdLocationEquipment < 0)
                {
                    toBeSaved.IdLocationEquipment = 0;
                }
                List<OpLocationEquipment> response = DBCollectorClient.OpxChangeLocationEquipment(new List<OpLocationEquipment>() { toBeSaved });
                if (response == null || response.Count == 0)
                {
                    return 0;
                }
                else
                {
                    return response.First().IdLocationEquipment;
                }
            }
        }

        public virtual bool MeterTypeDeviceTypeIsFullCache { get; set; }

        public virtual bool MeterTypeDeviceTypeCacheEnabled { get; set; }

        public virtual List<OpMeterTypeDeviceType> MeterTypeDeviceType { get; set; }

        public virtual bool MeterTypeInGroupIsFullCache { get; set; }

        public bool MeterTypeInGroupCacheEnabled
        {
            get;set;
        }

        public virtual List<OpMeterTypeInGroup> MeterTypeInGroup
        {
            get;set;
        }

        public virtual List<OpOperator> GetOperator(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadNavigationProperties = true, bool loadCustomData = true)
        {
            List<OpOperator> result = new List<OpOperator>();
            if (Ids != null && Ids.Length > 0)
            {
                if (OperatorCacheEnabled && !queryDatabase)
                {
                    List<int> IdsNotInCache = new List<int>();

                    //Prepare result from CACHE and get Ids not in the cache
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        OpOperator obj;
                        if (OperatorDict.TryGetValue(Ids[i], out obj))// If object is in CACHE, add to result set
                        {
                            result.Add(obj);
                        }
                        else// Store Ids not in CACHE
                        {
                            IdsNotInCache.Add(Ids[i]);
                        }
                    }
                    //Call backend for not cached items
                    if (IdsNotInCache.Count > 0)
                    {
                        try
                        {
                            foreach (OpOperator x in GetOperatorFilter(true, true, false, IdsNotInCache.ToArray(), null, null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout))
                            {
                                OperatorDict[x.IdOperator] = x;
                                result.Add(x);
                            }
                        }
                        catch (Exception e)
                        {
                            LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetOperator", e);
                            throw;
                        }
                    }
                }
                else//Fetch all from backend
                {
                    try
                    {
                        result = GetOperatorFilter(true, true, false, Ids.ToArray(), null, null, null, null, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                        if (OperatorCacheEnabled && result != null)
                            result.ForEach(f =>
                            {
                                OperatorDict[f.IdOperator] = f;
                            });
                    }
                    catch (Exception e)
                    {
                        LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "imrse_GetOperator", e);
                        throw;
                    }
                }

            }
            return result;
        }
    }
}
