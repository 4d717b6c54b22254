/*
 * GetTaskFilter reads task rows from the local SQLite database that match any combination of
 * optional filters and returns them as OpTask objects. It takes one of two query paths. If any id
 * list is longer than MaxItemsPerSqlTableType, every id list is registered with
 * SQLiteHelper.AddArgs under one random key, ExecuteQuery reads rows using that key and the custom
 * where clause, and the date, accepted, notes and topic-number filters are then applied in memory.
 * Otherwise a SQLiteHelper<TASK> gets one where expression per supplied filter and runs a single
 * command. Both paths map the rows to DB_TASK, replacing nulls with fixed defaults, and pass them
 * to OpTask.ConvertList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider, IDataProvider
    {
        /// <summary>
        /// A filter left null is not applied, and Notes or TopicNumber also count as absent when
        /// empty. In the in-memory step all supplied filters must hold together, and topCount
        /// limits the result to its first rows. The load flags, customDataTypes and the transaction
        /// and timeout settings are not used in the query itself; they are passed to
        /// OpTask.ConvertList.
        /// </summary>
        public virtual List<OpTask> GetTaskFilter(bool loadNavigationProperties = true, bool mergeIntoCache = false, int[] IdTask = null, int[] IdTaskType = null, int[] IdIssue = null, int[] IdTaskGroup = null, long[] IdPlannedRoute = null,
            int[] IdOperatorRegistering = null, int[] IdOperatorPerformer = null, int[] IdTaskStatus = null, TypeDateTimeCode CreationDate = null, bool? Accepted = null,
            int[] IdOperatorAccepted = null, TypeDateTimeCode AcceptanceDate = null, string Notes = null, TypeDateTimeCode Deadline = null, long[] IdLocation = null, int[] IdActor = null,
            string TopicNumber = null, int[] Priority = null, long[] OperationCode = null, int[] IdDistributor = null, long? topCount = null, string customWhereClause = null,
            bool autoTransaction = true, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadTaskHistory = false, bool loadCustomData = true,
            List<long> customDataTypes = null)
        {
            // The log entry is written on every call, before either query path runs.
            MobileLogger.Log(EventID.DataProvider.GetMethod.GetDataFromSQLite);

            // Both branches assign this, but a query can still return null, which the check after
            // them treats like an empty result.
            List<TASK> tasks = null;
            // One oversized list is enough to send every list down the argument path, including
            // short ones. For example, IdTask longer than the limit and an IdActor of 2 items are
            // both registered with AddArgs. The date, accepted, notes and topic-number filters
            // never affect which path is taken.
            if (IdTask?.Length > MaxItemsPerSqlTableType ||
                IdTaskType?.Length > MaxItemsPerSqlTableType ||
                IdIssue?.Length > MaxItemsPerSqlTableType ||
                IdTaskGroup?.Length > MaxItemsPerSqlTableType ||
                IdPlannedRoute?.Length > MaxItemsPerSqlTableType ||
                IdOperatorRegistering?.Length > MaxItemsPerSqlTableType ||
                IdOperatorPerformer?.Length > MaxItemsPerSqlTableType ||
                IdTaskStatus?.Length > MaxItemsPerSqlTableType ||
                IdOperatorAccepted?.Length > MaxItemsPerSqlTableType ||
                IdLocation?.Length > MaxItemsPerSqlTableType ||
                IdActor?.Length > MaxItemsPerSqlTableType ||
                Priority?.Length > MaxItemsPerSqlTableType ||
                OperationCode?.Length > MaxItemsPerSqlTableType ||
                IdDistributor?.Length > MaxItemsPerSqlTableType)
            {
                // The first 8 bytes of a new Guid give a random 64-bit key. Every AddArgs call
                // below and the ExecuteQuery call share this key, so the argument rows of this
                // call are kept apart from those of other calls.
                var id = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
                // Int lists are widened to long before being passed to AddArgs. A null array
                // passes null. The slot number is the filter's position among the filter
                // parameters, so slots 9, 10, 12, 13, 14 and 17 are skipped because they belong to
                // the non-list filters handled in memory.
                SQLiteHelper.AddArgs(SQLiteClient, id, 1, "ID_TASK", IdTask?.Select(q => (long)q).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, id, 2, "ID_TASK_TYPE", IdTaskType?.Select(q => (long)q).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, id, 3, "ID_ISSUE", IdIssue?.Select(q => (long)q).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, id, 4, "ID_TASK_GROUP", IdTaskGroup?.Select(q => (long)q).ToList());
                // IdPlannedRoute is already long, so Select(q => q) only turns the array into a
                // list.
                SQLiteHelper.AddArgs(SQLiteClient, id, 5, "ID_PLANNED_ROUTE", IdPlannedRoute?.Select(q => q).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, id, 6, "ID_OPERATOR_REGISTERING", IdOperatorRegistering?.Select(q => (long)q).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, id, 7, "ID_OPERATOR_PERFORMER", IdOperatorPerformer?.Select(q => (long)q).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, id, 8, "ID_TASK_STATUS", IdTaskStatus?.Select(q => (long)q).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, id, 11, "ID_OPERATOR_ACCEPTED", IdOperatorAccepted?.Select(q => (long)q).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, id, 15, "ID_LOCATION", IdLocation?.Select(q => q).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, id, 16, "ID_ACTOR", IdActor?.Select(q => (long)q).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, id, 18, "PRIORITY", Priority?.Select(q => (long)q).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, id, 19, "OPERATION_CODE", OperationCode?.Select(q => q).ToList());
                SQLiteHelper.AddArgs(SQLiteClient, id, 20, "ID_DISTRIBUTOR", IdDistributor?.Select(q => (long)q).ToList());
                // customWhereClause is handed on here; the date, accepted, notes and topic-number
                // filters are applied to the rows read, and topCount after them.
                tasks = SQLiteHelper.ExecuteQuery<TASK>(SQLiteClient, id, customWhereClause, null)
                    .Where(q => (CreationDate == null || CompareTypeDateTimeCodeToDateTime(CreationDate.DateTime1, CreationDate.DateTime2, CreationDate.Mode, q.CREATION_DATE))
                        && (Accepted == null || q.ACCEPTED.Value == Accepted.Value)
                        && (AcceptanceDate == null || CompareTypeDateTimeCodeToDateTime(AcceptanceDate.DateTime1, AcceptanceDate.DateTime2, AcceptanceDate.Mode, q.ACCEPTANCE_DATE.Value))
                        && (string.IsNullOrEmpty(Notes) || q.NOTES.Like(Notes))
                        && (Deadline == null || CompareTypeDateTimeCodeToDateTime(Deadline.DateTime1, Deadline.DateTime2, Deadline.Mode, q.DEADLINE.Value))
                        && (string.IsNullOrEmpty(TopicNumber) || q.TOPIC_NUMBER.Like(TopicNumber)))
                    .Take(topCount.HasValue ? (int)topCount.Value : int.MaxValue).ToList();
            }
            else
            {
                // The helper builds its query on the client's database. Each non-null filter below
                // adds one where expression to it.
                var helper = new SQLiteHelper<TASK>(SQLiteClient.Database);

                if (IdTask != null)
                    helper.AddWhere(q => IdTask.Contains(q.ID_TASK));

                if (IdTaskType != null)
                    helper.AddWhere(q => IdTaskType.Contains(q.ID_TASK_TYPE));

                // The nullable columns are read through .Value inside the expression. The
                // non-nullable ones, such as ID_TASK, are compared directly.
                if (IdIssue != null)
                    helper.AddWhere(q => IdIssue.Contains(q.ID_ISSUE.Value));

                if (IdTaskGroup != null)
                    helper.AddWhere(q => IdTaskGroup.Contains(q.ID_TASK_GROUP.Value));

                if (IdPlannedRoute != null)
                    helper.AddWhere(q => IdPlannedRoute.Contains(q.ID_PLANNED_ROUTE.Value));

                if (IdOperatorRegistering != null)
                    helper.AddWhere(q => IdOperatorRegistering.Contains(q.ID_OPERATOR_REGISTERING));

                if (IdOperatorPerformer != null)
                    helper.AddWhere(q => IdOperatorPerformer.Contains(q.ID_OPERATOR_PERFORMER.Value));

                if (IdTaskStatus != null)
                    helper.AddWhere(q => IdTaskStatus.Contains(q.ID_TASK_STATUS));

                // The three date filters pass their two bounds and their mode, together with the
                // row's column, to CompareTypeDateTimeCodeToDateTime. The mode decides how the
                // bounds are applied.
                if (CreationDate != null)
                    helper.AddWhere(q => CompareTypeDateTimeCodeToDateTime(CreationDate.DateTime1, CreationDate.DateTime2, CreationDate.Mode, q.CREATION_DATE));

                if (Accepted != null)
                    helper.AddWhere(q => q.ACCEPTED.Value == Accepted.Value);

                if (AcceptanceDate != null)
                    helper.AddWhere(q => CompareTypeDateTimeCodeToDateTime(AcceptanceDate.DateTime1, AcceptanceDate.DateTime2, AcceptanceDate.Mode, q.ACCEPTANCE_DATE.Value));

                // Notes and TopicNumber are matched with Like rather than equality. A null or
                // empty pattern adds no condition at all; it does not select rows with empty
                // notes.
                if (!string.IsNullOrEmpty(Notes))
                    helper.AddWhere(q => q.NOTES.Like(Notes));

                if (Deadline != null)
                    helper.AddWhere(q => CompareTypeDateTimeCodeToDateTime(Deadline.DateTime1, Deadline.DateTime2, Deadline.Mode, q.DEADLINE.Value));

                if (IdLocation != null)
                    helper.AddWhere(q => IdLocation.Contains(q.ID_LOCATION.Value));

                if (IdActor != null)
                    helper.AddWhere(q => IdActor.Contains(q.ID_ACTOR.Value));

                if (!string.IsNullOrEmpty(TopicNumber))
                    helper.AddWhere(q => q.TOPIC_NUMBER.Like(TopicNumber));

                if (Priority != null)
                    helper.AddWhere(q => Priority.Contains(q.PRIORITY));

                if (OperationCode != null)
                    helper.AddWhere(q => OperationCode.Contains(q.OPERATION_CODE.Value));

                if (IdDistributor != null)
                    helper.AddWhere(q => IdDistributor.Contains(q.ID_DISTRIBUTOR));

                // The custom clause is added as raw text, next to the typed expressions above.
                if (!string.IsNullOrEmpty(customWhereClause))
                {
                    helper.AddCustomWhere(customWhereClause);
                }
                // The long topCount is narrowed to int before being passed as the row limit.
                if (topCount.HasValue)
                {
                    helper.AddTake((int)topCount.Value);
                }
                // GenerateCommand("*") selects every column, so each TASK property can be filled
                // from the result.
                tasks = helper.GenerateCommand("*").ExecuteQuery<TASK>();
            }

            // An empty list is returned instead of null, and ConvertList is not called, so no
            // loading or transaction work is done when nothing matched.
            if (tasks == null || tasks.Count == 0)
            {
                return new List<OpTask>();
            }

            // Nullable columns are flattened to fixed values. Missing ids become 0, a missing
            // ID_OPERATOR_ACCEPTED becomes Int32.MinValue, a missing ACCEPTED becomes false, and
            // missing ACCEPTANCE_DATE or DEADLINE become 28 December 1800. Code reading the OpTask
            // objects sees these values, not nulls. The provider itself and the load and
            // transaction options are passed along with the array.
            return OpTask.ConvertList(tasks.Select(q => new DB_TASK
                {
                    ID_TASK = q.ID_TASK,
                    ID_TASK_TYPE = q.ID_TASK_TYPE,
                    ID_ISSUE = q.ID_ISSUE == null ? 0 : q.ID_ISSUE.Value,
                    ID_TASK_GROUP = q.ID_TASK_GROUP == null ? 0 : q.ID_TASK_GROUP.Value,
                    ID_PLANNED_ROUTE = q.ID_PLANNED_ROUTE == null ? 0 : q.ID_PLANNED_ROUTE.Value,
                    ID_OPERATOR_REGISTERING = q.ID_OPERATOR_REGISTERING,
                    ID_OPERATOR_PERFORMER = q.ID_OPERATOR_PERFORMER == null ? 0 : q.ID_OPERATOR_PERFORMER.Value,
                    ID_TASK_STATUS = q.ID_TASK_STATUS,
                    CREATION_DATE = q.CREATION_DATE,
                    ACCEPTED = q.ACCEPTED == null ? false : q.ACCEPTED.Value,
                    ID_OPERATOR_ACCEPTED = q.ID_OPERATOR_ACCEPTED == null ? Int32.MinValue : q.ID_OPERATOR_ACCEPTED.Value,
                    ACCEPTANCE_DATE = q.ACCEPTANCE_DATE == null ? new DateTime(1800, 12, 28) : q.ACCEPTANCE_DATE.Value,
                    NOTES = q.NOTES,
                    DEADLINE = q.DEADLINE == null ? new DateTime(1800, 12, 28) : q.DEADLINE.Value,
                    ID_LOCATION = q.ID_LOCATION == null ? 0 : q.ID_LOCATION.Value,
                    ID_ACTOR = q.ID_ACTOR == null ? 0 : q.ID_ACTOR.Value,
                    TOPIC_NUMBER = q.TOPIC_NUMBER,
                    PRIORITY = q.PRIORITY,
                    OPERATION_CODE = q.OPERATION_CODE == null ? 0 : q.OPERATION_CODE.Value,
                    ID_DISTRIBUTOR = q.ID_DISTRIBUTOR
                }).ToArray(), this, loadNavigationProperties, loadTaskHistory, loadCustomData, customDataTypes,
                                            autoTransaction, transactionLevel, commandTimeout);
        }
    }
}
