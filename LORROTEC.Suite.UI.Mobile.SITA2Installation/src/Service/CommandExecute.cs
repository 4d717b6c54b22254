/*
 * Runs server-sent device commands off the calling thread. CheckAction loads the logged operator's
 * actions, drops those already answered, looks up the command data type in the local SQLite
 * DATA_TYPE table and hands each action to ExecuteAction. ExecuteAction reads the command text,
 * gathers log files or the database folder's files, and passes them to Zip. It then queues an
 * issue with the zip attached to the action instead of sending anything itself. Every failure logs
 * an event and stops early; nothing is returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using SQLite;
using Xamarin.Forms;
using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Service
{
    /// <summary>
    /// Commands the server holds for the logged operator's device as actions (filtered by the
    /// operator's serial number), checked by EVAService at the end of each pass while online. An
    /// action carries its command in the data row of type ACTION_IMREVA_COMMAND: "SendLogFile
    /// [days back]" or "SendDBFile". The requested file is zipped and queued with the action as an
    /// ActionIssueAttachment, which the next pass sends (issue, attachment, action in the status
    /// ActionHistoryWithAttachment).
    /// </summary>
    public static class CommandExecute
    {
        /// <summary>
        /// Name of the data type (local DATA_TYPE) of the action row that holds the command.
        /// </summary>
        private const string CommandDataTypeName = "ACTION_IMREVA_COMMAND";
        private const string SendLogFileCommand = "SendLogFile";
        private const string SendDBFileCommand = "SendDBFile";

        /// <summary>
        /// Errors are logged and never reach the caller.
        /// </summary>
        public static Task CheckAction(UserSession userSession)
        {
            // Task.Run moves the server query, the SQLite read and the zipping off the caller's
            // thread; the returned Task does not fault because the body catches every exception.
            return Task.Run(() =>
            {
                try
                {
                    // These checks guard every dereference below; with no session, operator or
                    // data provider nothing is queried.
                    if (userSession?.LoggedOperator == null || userSession.MobileDataProvider == null)
                    {
                        MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.WrongUserSession);
                        return;
                    }
                    // The serial number is the only filter given to GetActionFilter, so without it
                    // the query cannot be limited to this operator.
                    if (!userSession.LoggedOperator.SerialNbr.HasValue)
                    {
                        MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.WrongOperatorSerialNbr);
                        return;
                    }

                    // Only the operator's serial number is set among the filters; the other filter
                    // arguments are left null.
                    DB_ACTION[] dbActions = userSession.MobileDataProvider.GetActionFilter(null, new long[] { userSession.LoggedOperator.SerialNbr.Value }, null, null, null, null, null, null, null, null,
                        null, null, null, null, true, IsolationLevel.ReadUncommitted, 0);
                    // An action already answered (history with attachment) is not run again.
                    dbActions = (dbActions ?? new DB_ACTION[0]).Where(a => a.ID_ACTION_STATUS != (int)ActionStatusType.ActionHistoryWithAttachment).ToArray();
                    // A null result from GetActionFilter was turned into an empty array above, so
                    // it ends here too.
                    if (dbActions.Length == 0)
                    {
                        MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.NoActionOnServer);
                        return;
                    }
                    // Logs the count and the comma-joined ids, for example 2 and "15,17".
                    MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.FoundDBAction, MobileLogger.Params(dbActions.Length, string.Join(",", dbActions.Select(a => a.ID_ACTION))));

                    // Full actions, with their data lists, are loaded only for the ids left after
                    // the status filter, because ExecuteAction reads DataList.
                    List<OpAction> actions = userSession.MobileDataProvider.GetAction(dbActions.Select(a => a.ID_ACTION).ToArray(), true);
                    MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.FoundAction, MobileLogger.Params(actions?.Count ?? 0));
                    if (actions == null || actions.Count == 0)
                    {
                        MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.NoMatchingAction);
                        return;
                    }

                    DATA_TYPE commandType;
                    // GetConnection returns null on failure; the ?. then leaves commandType null
                    // and the check below stops the pass. The connection is disposed right after
                    // this one query.
                    using (SQLiteConnection connection = DependencyService.Get<ISQLite>().GetConnection())
                    {
                        commandType = connection?.FindWithQuery<DATA_TYPE>("SELECT * FROM DATA_TYPE WHERE NAME = ?", CommandDataTypeName);
                    }
                    if (commandType == null)
                    {
                        MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.WrongActionType, MobileLogger.Params(CommandDataTypeName));
                        return;
                    }

                    // Actions run one after another inside the try, so an exception from one ends
                    // the loop and the remaining actions wait for the next call.
                    foreach (OpAction action in actions)
                    {
                        ExecuteAction(userSession, action, commandType.ID_DATA_TYPE);
                    }
                }
                catch (Exception ex)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, ex);
                }
            });
        }

        private static void ExecuteAction(UserSession userSession, OpAction action, long commandDataType)
        {
            MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.ExecuteAction, MobileLogger.Params(action.IdAction));
            // Only the first data row of the command type is read; any further rows of that type
            // are ignored.
            OpActionData commandData = action.DataList?.FirstOrDefault(d => d.IdDataType == commandDataType);
            if (commandData == null)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.WrongAction);
                return;
            }
            // Value is an object; its ToString gives the command text.
            string command = commandData.Value?.ToString();
            if (string.IsNullOrWhiteSpace(command))
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.EmptyValueAction);
                return;
            }

            // Trim and RemoveEmptyEntries turn "SendLogFile   3" into "SendLogFile" and "3". parts
            // has at least one entry, since the text is not blank. Command names are compared
            // case-sensitively.
            string[] parts = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> files;
            if (parts[0] == SendLogFileCommand)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.SendLogFileCommand);
                // With no argument daysBack stays 0, so the range given to GetLogs starts now;
                // with "SendLogFile 3" it starts three days earlier, and with "-2" two days ahead.
                int daysBack = 0;
                if (parts.Length > 1 && !int.TryParse(parts[1], out daysBack))
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.WrongActionParameters);
                    return;
                }
                MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.GetFileLogDaysBack, MobileLogger.Params(daysBack));
                files = DependencyService.Get<IGetFile>().GetLogs(out Exception exception, DateTime.Now.AddDays(-daysBack), DateTime.Now);
            }
            else if (parts[0] == SendDBFileCommand)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.SendDBFileCommand);
                // PathToDB is the database folder: its files (the database) are sent.
                files = Directory.GetFiles(DependencyService.Get<ISQLite>().PathToDB()).ToList();
            }
            else
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.WrongActionParameters);
                return;
            }

            // When none of the listed files exists Zip gives null, nothing is queued and the
            // action keeps its status, so a later CheckAction picks it up again.
            byte[] zip = Zip(files);
            if (zip == null)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.EmptyZipFile);
                return;
            }

            // The raw command text, for example "SendLogFile 3", becomes the issue's short and
            // long description and, below, the file's description.
            OpIssue issue = new OpIssue
            {
                CreationDate = DateTime.Now,
                Actor = userSession.LoggedOperator.Actor,
                OperatorRegistering = userSession.LoggedOperator,
                Distributor = userSession.LoggedOperator.Distributor,
                IdDistributor = userSession.LoggedOperator.IdDistributor,
                IdIssueType = (int)IssueType.MobileApp,
                ShortDescr = command,
                LongDescr = command
            };
            OpFile file = new OpFile
            {
                FileBytes = zip,
                Description = command,
                InsertDate = DateTime.Now
            };

            MobileLogger.Log(EventID.Forms.ServiceEVA.ActionCommand.AddResultToQueue);
            // Queued under the operator's id with the command text as the element's label; the
            // queue does the sending.
            ServiceQueue.Add(new QueueElement(new ActionIssueAttachment(issue, file, action), command), userSession.LoggedOperator.IdOperator, null);
        }

        /// <summary>
        /// The existing files in one zip (shared read, as the log and database files are open for
        /// writing); null when there is nothing to put in it.
        /// </summary>
        private static byte[] Zip(List<string> files)
        {
            // Blank paths and files that no longer exist are dropped; a null list gives null.
            files = files?.Where(f => !string.IsNullOrEmpty(f) && File.Exists(f)).ToList();
            if (files == null || files.Count == 0)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                // leaveOpen keeps the MemoryStream usable after the archive is disposed. Disposing
                // the archive writes the end of the zip, so the bytes are read only after this
                // block.
                using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
                {
                    foreach (string path in files)
                    {
                        // Entries are named by file name alone, so two paths with the same file
                        // name in different folders give two entries with the same name.
                        using (Stream entry = archive.CreateEntry(Path.GetFileName(path)).Open())
                        using (FileStream source = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            source.CopyTo(entry);
                        }
                    }
                }
                return stream.Length > 0 ? stream.ToArray() : null;
            }
        }
    }
}
