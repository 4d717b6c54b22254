/*
 * Holds the in-memory cache settings and lookup entry points of the mobile data provider, one
 * region per entity kind. Each region pairs an IsFullCache flag and a CacheEnabled switch with a
 * list or accessor for that entity. For actions, reads and deletes go through ActionDict and are
 * gated by ActionCacheEnabled. Single-id lookups for actions and actors wrap the id in a
 * one-element array and forward to a seven-argument overload with fixed defaults. ClearActionCache
 * is the only member that resets a full-cache flag.
 */
namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    using IOPath=System.IO.Path;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Data.Common;
    using Objects.CORE;
    using Objects.Util;
    using LORROTEC.Suite.Common;
    using LORROTEC.Suite.Data.DB.CORE;

    /// <summary>
    /// Mobile data provider.
    /// </summary>
    public partial class MobileDataProvider : IMobileDataProvider
    {
        #region MobileDataProvider specific
        /// <summary>
        /// A public field rather than a property, so callers assign it directly and subclasses
        /// cannot override it.
        /// </summary>
        public bool DataTypeInGroupCacheEnabled;
        
        private List<LORROTEC.Suite.UI.Business.Objects.Custom.OpArea> _Area;        
        public bool ScheduleWorkCacheEnabled;
        /// <summary>
        /// Being readonly, it can only be set by an initializer or a constructor; with no
        /// initializer here, it stays false unless a constructor assigns it.
        /// </summary>
        public readonly bool LocationDistanceCacheEnabled;
        #endregion

        #region IDataProvider Members
        #region Data

        public bool UseArithAbort { get; set;}

        #endregion

        #region Action

        /// <summary>
        /// OpAction property.
        /// </summary>
        public virtual bool ActionIsFullCache { get; protected set; }
        /// <summary>
        /// Gates both GetAllAction and DeleteAction, but ClearActionCache empties ActionDict
        /// whatever this is set to.
        /// </summary>
        public bool ActionCacheEnabled { get; set; }
        /// <summary>
        /// Computed on every get, so each access builds a fresh list, and adding to or removing
        /// from the returned list never changes the cache.
        /// </summary>
        public virtual List<OpAction> Action
        {
            get
            {
                return this.GetAllAction();
            }
        }

        /// <summary>
        /// Returns a snapshot of the cached actions; it never queries the database itself.
        /// </summary>
        public virtual List<OpAction> GetAllAction()
        {
            try
            {
                if(this.ActionCacheEnabled)
                {
                    // Copies the dictionary values into a new list, so the result stays fixed even
                    // if ActionDict changes later; its order follows the dictionary's enumeration.
                    return new List<OpAction>(this.ActionDict.Values);
                }
                else
                {
                    // With caching off, the result is an empty list, not null, even if ActionDict
                    // still holds entries from earlier.
                    return new List<OpAction>();
                }
            }
            catch(Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Same as GetAction(Id, false), so only the cache-side path of the array overload is
        /// requested.
        /// </summary>
        public virtual OpAction GetAction(long Id)
        {
            return this.GetAction(Id, false);
        }

        /// <summary>
        /// Forwards with queryDatabase false, the next flag false, ReadUncommitted isolation, 0,
        /// and two true flags; every array-based convenience overload in this file uses these same
        /// defaults.
        /// </summary>
        public virtual List<OpAction> GetAction(long[] Ids)
        {
            return this.GetAction(Ids, false, false, IsolationLevel.ReadUncommitted, 0, true, true);
        }

        /// <summary>
        /// The id is wrapped in a one-element array so single and batch lookups share one code
        /// path.
        /// </summary>
        public virtual OpAction GetAction(long Id, bool queryDatabase)
        {
            // FirstOrDefault yields null when the array overload returns no match; for example,
            // GetAction(42, false) gives the OpAction with id 42 if one comes back, otherwise
            // null.
            return this.GetAction(new long[]{Id}, queryDatabase, false, IsolationLevel.ReadUncommitted, 0, true, true).FirstOrDefault();
        }

        /// <summary>
        /// Removes the action only from the in-memory cache, and only when caching is enabled;
        /// nothing here writes to the database.
        /// </summary>
        public virtual void DeleteAction(OpAction toBeDeleted)
        {
            try
            {
                if(this.ActionCacheEnabled)
                {
                    // The cache is keyed by IdAction, so a null toBeDeleted throws while that
                    // property is read, before any removal happens.
                    this.ActionDict.Remove(toBeDeleted.IdAction);
                }
            }
            catch(Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Empties the action cache and marks it as no longer complete.
        /// </summary>
        public virtual void ClearActionCache()
        {
            this.ActionDict.Clear();
            // Resetting the flag matters because an emptied cache would otherwise still claim to
            // hold every action.
            this.ActionIsFullCache = false;
        }
        #endregion

        #region ActionDef

        /// <summary>
        /// OpActionDef property.
        /// </summary>
        public virtual bool ActionDefIsFullCache { get; set; }
        public bool ActionDefCacheEnabled { get; set; }
        /// <summary>
        /// Like the other entity list properties below, this is a plain auto-property with no
        /// loading logic, so it stays null until something assigns it.
        /// </summary>
        public virtual List<OpActionDef> ActionDef { get; set; }
        #endregion

        #region ActionHistory

        /// <summary>
        /// OpActionHistory property.
        /// </summary>
        public virtual bool ActionHistoryIsFullCache { get; set; }
        public bool ActionHistoryCacheEnabled { get; set; }
        public virtual List<OpActionHistory> ActionHistory { get; set; }
        #endregion

        #region ActionSmsMessage

        /// <summary>
        /// OpActionSmsMessage property.
        /// </summary>
        public virtual bool ActionSmsMessageIsFullCache { get; set; }
        public bool ActionSmsMessageCacheEnabled { get; set; }
        public virtual List<OpActionSmsMessage> ActionSmsMessage { get; set; }
        #endregion

        #region ActionSmsText

        /// <summary>
        /// OpActionSmsText property.
        /// </summary>
        public virtual bool ActionSmsTextIsFullCache { get; set; }
        public bool ActionSmsTextCacheEnabled { get; set; }
        public virtual List<OpActionSmsText> ActionSmsText { get; set; }
        #endregion

        #region ActionSmsTextData

        /// <summary>
        /// OpActionSmsTextData property.
        /// </summary>
        public virtual bool ActionSmsTextDataIsFullCache { get; set; }
        public bool ActionSmsTextDataCacheEnabled { get; set; }
        public virtual List<OpActionSmsTextData> ActionSmsTextData { get; set; }
        #endregion

        #region ActionStatus

        /// <summary>
        /// OpActionStatus property.
        /// </summary>
        public virtual bool ActionStatusIsFullCache { get; set; }
        public bool ActionStatusCacheEnabled { get; set; }
        public virtual List<OpActionStatus> ActionStatus { get; set; }
        #endregion

        #region ActionType

        /// <summary>
        /// OpActionType property.
        /// </summary>
        public virtual bool ActionTypeIsFullCache { get; set; }
        public bool ActionTypeCacheEnabled { get; set; }
        public virtual List<OpActionType> ActionType { get; set; }
        #endregion

        #region ActionTypeClass

        /// <summary>
        /// OpActionTypeClass property.
        /// </summary>
        public virtual bool ActionTypeClassIsFullCache { get; set; }
        public bool ActionTypeClassCacheEnabled { get; set; }
        public virtual List<OpActionTypeClass> ActionTypeClass { get; set; }
        #endregion

        #region ActionTypeGroup

        /// <summary>
        /// OpActionTypeGroup property.
        /// </summary>
        public virtual bool ActionTypeGroupIsFullCache { get; set; }
        public bool ActionTypeGroupCacheEnabled { get; set; }
        public virtual List<OpActionTypeGroup> ActionTypeGroup { get; set; }
        #endregion

        #region ActionTypeGroupType

        /// <summary>
        /// OpActionTypeGroupType property.
        /// </summary>
        public virtual bool ActionTypeGroupTypeIsFullCache { get; set; }
        public bool ActionTypeGroupTypeCacheEnabled { get; set; }
        public virtual List<OpActionTypeGroupType> ActionTypeGroupType { get; set; }
        #endregion

        #region ActionTypeInGroup

        /// <summary>
        /// OpActionTypeInGroup property.
        /// </summary>
        public virtual bool ActionTypeInGroupIsFullCache { get; set; }
        public bool ActionTypeInGroupCacheEnabled { get; set; }
        public virtual List<OpActionTypeInGroup> ActionTypeInGroup { get; set; }
        #endregion

        #region Activity

        /// <summary>
        /// OpActivity property.
        /// </summary>
        public virtual bool ActivityIsFullCache { get; set; }
        public bool ActivityCacheEnabled { get; set; }
        public virtual List<OpActivity> Activity { get; set; }
        #endregion

        #region Actor

        /// <summary>
        /// OpActor property.
        /// </summary>
        public virtual bool ActorIsFullCache { get; set; }
        public bool ActorCacheEnabled { get; set; }
        public virtual List<OpActor> Actor { get; set; }

        /// <summary>
        /// Same as GetActor(Id, false); actor ids are int, unlike the long ids used for actions.
        /// </summary>
        public virtual OpActor GetActor(int Id)
        {
            return this.GetActor(Id, false);
        }

        /// <summary>
        /// Uses the same fixed defaults as GetAction(long[]): no database query, ReadUncommitted
        /// isolation, 0 and two true flags.
        /// </summary>
        public virtual List<OpActor> GetActor(int[] Ids)
        {
            return this.GetActor(Ids, false, false, IsolationLevel.ReadUncommitted, 0, true, true);
        }

        /// <summary>
        /// Returns null when no actor comes back for the id, because of FirstOrDefault on the
        /// one-element lookup.
        /// </summary>
        public virtual OpActor GetActor(int Id, bool queryDatabase)
        {
            return this.GetActor(new int[]{Id}, queryDatabase, false, IsolationLevel.ReadUncommitted, 0, true, true).FirstOrDefault();
        }
        #endregion

        #region ActorGroup

        /// <summary>
        /// OpActorGroup property.
        /// </summary>
        public virtual bool ActorGroupIsFullCache { get; set; }
        public bool ActorGroupCacheEnabled { get; set; }
        public virtual List<OpActorGroup> ActorGroup { get; set; }
        #endregion

        #region Alarm

        /// <summary>
        /// OpAlarm property.
        /// </summary>
        public virtual bool AlarmIsFullCache { get; set; }
        public bool AlarmCacheEnabled { get; set; }
        public virtual List<OpAlarm> Alarm { get; set; }
        #endregion

        #region AlarmData

        /// <summary>
        /// OpAlarmData property.
        /// </summary>
        public virtual bool AlarmDataIsFullCache { get; set; }
        public bool AlarmDataCacheEnabled { get; set; }
        public virtual List<OpAlarmData> AlarmData { get; set; }
        #endregion

        #region AlarmDef

        /// <summary>
        /// OpAlarmDef property.
        /// </summary>
        public virtual bool AlarmDefIsFullCache { get; set; }
        public bool AlarmDefCacheEnabled { get; set; }
        public virtual List<OpAlarmDef> AlarmDef { get; set; }
        #endregion

        #endregion
    }
}
