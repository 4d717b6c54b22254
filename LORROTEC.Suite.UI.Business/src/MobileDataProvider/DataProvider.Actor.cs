#if NETFX_CORE
extern alias NetStandPCL;
#endif
using System;
using System.Collections.Generic;
using System.Data;

// ReSharper disable once RedundantUsingDirective
using System.Data.Common;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Components.Custom;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Module = LORROTEC.Suite.Common.Enums.Module;


#if NETFX_CORE
using LORROTECConnectionInformation = NetStandPCL::LORROTEC.Suite.UI.Business.MobileDataProvider.MobileDataProviderPortable.Pcl.LORROTECConnectionInformation;

using static NetStandPCL::LORROTEC.Suite.UI.Mobile.Common.Logger.LORROTECLog;
using static NetStandPCL::LORROTEC.Suite.UI.Mobile.Common.Logger.MobileLogger;
#else
using static LORROTEC.Suite.UI.Mobile.Common.Logger.LORROTECLog;
using static LORROTEC.Suite.UI.Mobile.Common.Logger.MobileLogger;
#endif

// ReSharper disable RedundantCast
namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider
    {
        /// <summary>
        /// Initializes DBCollector with necessary info for connecting to the server.
        /// </summary>
        /// <param name="Binding">Binding type used for connection</param>
        /// <param name="Endpoint">URI for web service</param>
        /// <param name="Login">username for logging in server</param>
        /// <param name="Password">password for logging in server</param>
        /// <returns></returns>
        public bool InitializeDBCollector(string Binding, string Endpoint, Module Module, string Login, string Password, string UserCulture, int[] DistributorFilter, object[] ConnectionParams, string Credentials, bool initDBCollectorProperties = true)
        {
            bool retVal = false;
            string errorMessage = string.Empty;

            try
            {
                if (InitializeDBCollectorWaitHandle.WaitOne(0))
                {
                    InitializeDBCollectorWaitHandle.Reset();

                    if (string.IsNullOrEmpty(Login) && string.IsNullOrEmpty(Password))
                        retVal = DBCollectorClient.CreateConnection(Endpoint, Module, UserCulture, ConnectionParams, Credentials);
                    else
                        retVal = DBCollectorClient.CreateConnection(Endpoint, Login, Password, DistributorFilter, out errorMessage, Module, UserCulture, ConnectionParams, Credentials, "general",initDBCollectorProperties);
                }
                else
                {
                    InitializeDBCollectorWaitHandle.WaitOne();
                    retVal = DBCollectorClient.ConnectionDBCheck();
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                MobileLogger.Log(EventID.DataProvider.InitializeDBCollector.Exception, new[] { ex });
            }
            finally
            {
                InitializeDBCollectorWaitHandle.Set();

                if (!retVal && !string.IsNullOrEmpty(errorMessage))
                {
                    MobileLogger.Log(EventID.DataProvider.InitializeDBCollector.InitializedInfoFalseMessage, MobileLogger.Params(retVal, errorMessage));
                }
                else
                {
                    MobileLogger.Log(EventID.DataProvider.InitializeDBCollector.InitializedInfo, MobileLogger.Params(retVal));
                }
            }

            return retVal;
        }

        public bool? IsDBCollectorEnabled(bool useDBCollector, bool tryReconnecting)
        {
            return null;
        }

        #region Actor

        #region Actor

        /// <summary>
        /// To query an actor from Cache.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public virtual List<OpActor> GetActor(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0,
                                              bool loadNavigationProperties = true,
                                              bool loadCustomData = true)
        {
            var retVal = new List<OpActor>();

            if (Ids == null || Ids.Length == 0)
                return retVal;

            if (ActorCacheEnabled && !queryDatabase)
            {
                List<int> missingIds = new List<int>();
                for (int i = 0; i < Ids.Length; i++)
                {
                    OpActor tmp;
                    if (ActorDict.TryGetValue(Ids[i], out tmp))
                    {
                        retVal.Add(tmp);
                    }
                    else
                    {
                        missingIds.Add(Ids[i]);
                    }
                }

                if (missingIds.Count > 0)
                {
                    try
                    {
                        foreach (OpActor act in GetActorFilter(loadNavigationProperties: true, mergeIntoCache: false, IdActor: missingIds.ToArray(), autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout:
                         commandTimeout))
                        {
                            ActorDict[act.IdActor] = act;
                            retVal.Add(act);
                        }
                    }
                    catch (Exception ex)
                    {
                        LORROTEC.Suite.UI.Mobile.Common.Logger.LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, new object[] { "imrse_GetActor", ex });
                        throw;
                    }
                }
            }
            else
            {
                try
                {
                    retVal = GetActorFilter(loadNavigationProperties: true, mergeIntoCache: false, IdActor: Ids, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);

                    if (ActorCacheEnabled && retVal != null)
                    {
                        retVal.ForEach(s => ActorDict[s.IdActor] = s);
                    }
                }
                catch (Exception ex)
                {
                    LORROTEC.Suite.UI.Mobile.Common.Logger.LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, new object[] { "imrse_GetActor", ex });
                    throw;
                }
            }
            return retVal;
        }
        #endregion

        #region ActorInGroup

        public virtual bool ActorInGroupIsFullCache { get; set; }

        public bool ActorInGroupCacheEnabled { get; set; }

        public virtual List<OpActorInGroup> ActorInGroup { get; set; }
        #endregion

        #endregion

        #region Action
        /// <summary>
        /// . NET solution's base version
        /// </summary>
        /// <param name="Ids"></param>
        /// <param name="usedatabase"></param>
        /// <returns></returns>
        public virtual List<OpAction> GetAction(long[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0,
                                                bool loadNavigationProperties = true,
                                                bool loadCustomData = true)
        {
            // There is no Action Cache so:

            if (queryDatabase)
            {
                List<OpAction> retVal = new List<OpAction>();
                foreach (var id in Ids)
                {
                    var localAction = DBCollectorClient.OpxGetAction(id);
                    if (localAction != null)
                    {
                        retVal.Add(localAction);
                    }
                }
                return retVal;
            }
            else // no cache, no database !!!
            {
                return new List<OpAction>();
            }
        }

        //-------------------------------------------------------------------------------

        /// <summary>
        /// Saves an OpAction object on the server.
        /// </summary>
        /// <param name="tobeSaved">OpAction object to be saved (either new or modified existing)</param>
        /// <returns>Id number of the saved object if it is new one, otherwise same Id is returned with the object is modified.</returns>
        public virtual long SaveAction(OpAction toBeSaved)
        {
            long retVal = 0;
            try
            {
                var insertVal = new LORROTEC.Suite.Services.Common.Utils.SQLiteDB.ACTION(new DB_ACTION(toBeSaved));


                if (toBeSaved.IdAction == 0)
                {
                    insertVal.ID_ACTION = MappingComponent.GetMinIDByReferenceType(this, Common.Enums.ReferenceType.CORE_ACTION, true);
                }


                SQLiteClient.Database.InsertOrReplace(insertVal);

                retVal = insertVal.ID_ACTION;
            }
            catch (Exception ex)
            {
                LORROTEC.Suite.UI.Mobile.Common.Logger.LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, new object[] { "SaveAction", ex });
                throw;
            }
            return retVal;
        }

        //-------------------------------------------------------------------------------

        public virtual OpAction SaveAction(OpAction toBeSaved, bool useDBCollector = false)
        {
            if (toBeSaved == null)
                return null;

            if (useDBCollector)
            {
                // fix for negative action id on desktop
                if (toBeSaved.IdAction < 0)
                    toBeSaved.IdAction = 0;


                toBeSaved.DataList.ForEach(q => q.IdActionData = q.IdActionData <= 0 ? 0 : q.IdActionData);


                return DBCollectorClient.OpxSaveAction(toBeSaved);
            }
            else
            {
                toBeSaved.IdAction = SaveAction(toBeSaved);
            }

            return toBeSaved;
        }

        #region ActionData

        /// <summary>
        /// To indicate whether the Cache is complete.
        /// Cache might have a record in OpActionData, but it has to query OpActionData from Cache always because it uses a key of combining the field lists of IdActionData, IdDataType and IndexNbr.
        /// </summary>
        public virtual bool ActionDataIsFullCache { get; set; }
        /// <summary>
        /// To indicate whether the Cache is enabled.
        /// </summary>
        public virtual bool ActionDataCacheEnabled { get; set; }
        /// <summary>
        /// List of ActionData object cache.
        /// </summary>
        public virtual List<OpActionData> ActionData { get; set; }
        #endregion

        #region ActionHistory

        #region ActionHistoryData
        /// <summary>
        /// To indicate whether the ActionHistoryData cache is complete.
        /// </summary>
        public virtual bool ActionHistoryDataIsFullCache { get; set; }
        /// <summary>
        /// To indicate whether ActionHistoryData cache is enabled.
        /// </summary>
        public bool ActionHistoryDataCacheEnabled { get; set; }

        /// <summary>
        /// List of ActionHistoryData cache
        /// </summary>
        public virtual List<OpActionHistoryData> ActionHistoryData { get; set; }
        #endregion

        #endregion
        #endregion

        #region Consumer

        #region ConsumerType
        public virtual List<OpConsumerType> GetConsumerType(int[] Ids, bool queryDatabase, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0,
                                                            bool loadNavigationProperties = true,
                                                            bool loadCustomData = true)
        {
            return new List<OpConsumerType>();
        }
        #endregion

        #endregion
    }

}
