/*
 * Holds in-memory cache slots for alarm, article, audit, code and command-code entities, and
 * writes articles to the local SQLite store. Each entity gets the same three auto-properties: an
 * IsFullCache flag, a CacheEnabled flag and a List that holds the items. None of these members is
 * read or set here, and none has an initializer. Until something assigns them, every flag is false
 * and every list is null. SaveArticle is the only method, and it does not touch the Article cache
 * list.
 */
using System.Collections.Generic;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.Common;
using SQLite;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider
    {
        #region Standard methods
        #region Public instance properties
        /// <summary>
        /// Virtual, so a subclass can override it. The CacheEnabled property below is not virtual,
        /// and the same split between the three properties repeats for every entity in the class.
        /// </summary>
        public virtual bool AlarmDefGroupIsFullCache { get; set; }
        /// <summary>
        /// Defaults to false, so caching for this entity stays off until a caller turns it on.
        /// </summary>
        public bool AlarmDefGroupCacheEnabled { get; set; }
        /// <summary>
        /// Null until assigned. Code reading this list must handle null before enumerating it.
        /// </summary>
        public virtual List<OpAlarmDefGroup> AlarmDefGroup { get; set; }
        #endregion
        #endregion

        #region Standard methods
        /// <summary>
        /// Alarm events follow the same three-property layout as alarm definition groups, with the
        /// same defaults (false, false, null).
        /// </summary>
        public virtual bool AlarmEventIsFullCache { get; set; }
        public bool AlarmEventCacheEnabled { get; set; }
        public virtual List<OpAlarmEvent> AlarmEvent { get; set; }
        #endregion

        #region Standard methods
        public virtual bool AlarmGroupIsFullCache { get; set; }
        public bool AlarmGroupCacheEnabled { get; set; }
        public virtual List<OpAlarmGroup> AlarmGroup { get; set; }
        #endregion

        #region Standard methods
        public virtual bool AlarmGroupOperatorIsFullCache { get; set; }
        public bool AlarmGroupOperatorCacheEnabled { get; set; }
        public virtual List<OpAlarmGroupOperator> AlarmGroupOperator { get; set; }
        #endregion

        #region Standard methods
        public virtual bool AlarmHistoryIsFullCache { get; set; }
        public bool AlarmHistoryCacheEnabled { get; set; }
        public virtual List<OpAlarmHistory> AlarmHistory { get; set; }
        #endregion

        #region Standard methods
        public virtual bool AlarmMessageIsFullCache { get; set; }
        public bool AlarmMessageCacheEnabled { get; set; }
        public virtual List<OpAlarmMessage> AlarmMessage { get; set; }
        #endregion

        #region Standard methods
        public virtual bool AlarmStatusIsFullCache { get; set; }
        public bool AlarmStatusCacheEnabled { get; set; }
        public virtual List<OpAlarmStatus> AlarmStatus { get; set; }
        #endregion

        #region Standard methods
        public virtual bool AlarmTextIsFullCache { get; set; }
        public bool AlarmTextCacheEnabled { get; set; }
        public virtual List<OpAlarmText> AlarmText { get; set; }
        #endregion

        #region Standard methods
        public virtual bool AlarmTextDataTypeIsFullCache { get; set; }
        public bool AlarmTextDataTypeCacheEnabled { get; set; }
        public virtual List<OpAlarmTextDataType> AlarmTextDataType { get; set; }
        #endregion

        #region Standard methods
        public virtual bool AlarmTypeIsFullCache { get; set; }
        public bool AlarmTypeCacheEnabled { get; set; }
        public virtual List<OpAlarmType> AlarmType { get; set; }
        #endregion

        #region Standard methods
        public virtual bool ArticleIsFullCache { get; set; }
        public bool ArticleCacheEnabled { get; set; }
        public virtual List<OpArticle> Article { get; set; }
        #endregion

        #region Public instance methods
        /// <summary>
        /// Inserts one article row and passes back the value returned by the SQLite insert call. It
        /// does not add the article to the Article list above, so a cached list can fall behind the
        /// database after a save.
        /// </summary>
        public virtual long SaveArticle(OpArticle toBeSaved)
        {
            // Builds the row in three steps: it casts the business object to DB_ARTICLE, builds a
            // new DB_ARTICLE from that result, then wraps it in the SQLite ARTICLE table type that
            // the insert call takes.
            Services.Common.Utils.SQLiteDB.ARTICLE dbOBJ = new Services.Common.Utils.SQLiteDB.ARTICLE(new Data.DB.DB_ARTICLE((Data.DB.DB_ARTICLE)toBeSaved));
            // The value from Insert comes back widened to long, so callers get the insert result
            // directly rather than an article identifier produced here.
            return this.SQLiteClient.Database.Insert(dbOBJ);
        }
        #endregion

        #region Standard methods
        /// <summary>
        /// Article data has its own cache slots, separate from Article, so each can be enabled or
        /// marked full on its own.
        /// </summary>
        public virtual bool ArticleDataIsFullCache { get; set; }
        public bool ArticleDataCacheEnabled { get; set; }
        public virtual List<OpArticleData> ArticleData { get; set; }
        #endregion

        #region Standard methods
        public virtual bool AtgTypeIsFullCache { get; set; }
        public bool AtgTypeCacheEnabled { get; set; }
        public virtual List<OpAtgType> AtgType { get; set; }
        #endregion

        #region Standard methods
        public virtual bool AuditIsFullCache { get; set; }
        public bool AuditCacheEnabled { get; set; }
        public virtual List<OpAudit> Audit { get; set; }
        #endregion

        #region Standard methods
        public virtual bool CodeIsFullCache { get; set; }
        public bool CodeCacheEnabled { get; set; }
        public virtual List<OpCode> Code { get; set; }
        #endregion

        #region Standard methods
        public virtual bool CodeTypeIsFullCache { get; set; }
        public bool CodeTypeCacheEnabled { get; set; }
        public virtual List<OpCodeType> CodeType { get; set; }
        #endregion

        #region Standard methods
        /// <summary>
        /// The command-code parameter map uses the same triplet, and nothing here fills it.
        /// </summary>
        public virtual bool CommandCodeParamMapIsFullCache { get; set; }
        public bool CommandCodeParamMapCacheEnabled { get; set; }
        public virtual List<OpCommandCodeParamMap> CommandCodeParamMap { get; set; }
        #endregion

        #region Standard methods
        /// <summary>
        /// This is the last entity in this part of the class. Its list is null until assigned, like
        /// every other list here.
        /// </summary>
        public virtual bool CommandCodeTypeIsFullCache { get; set; }
        public bool CommandCodeTypeCacheEnabled { get; set; }
        public virtual List<OpCommandCodeType> CommandCodeType { get; set; }
        #endregion
    }
}
