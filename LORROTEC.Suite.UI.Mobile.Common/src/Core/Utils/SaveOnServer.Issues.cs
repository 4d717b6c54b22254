/*
 * Static helpers on the partial SaveOnServer class push mobile data through
 * userSession.MobileDataProvider: issues with an attached file, an issue built from a
 * MobileException, and batches of archived data rows. Each returns a (success, exception, payload)
 * tuple instead of throwing, and any exception raised inside its try block is logged as an
 * unsuccessful end and returned as the second item. The issue methods save the issue first,
 * because its returned id names and links the attachment file, and a non-positive id stops them.
 * None of these methods awaits anything, so each runs synchronously before its Task is returned.
 */
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Data.DB.DW;
using LORROTEC.Suite.UI.Business.Components;
using LORROTEC.Suite.UI.Business.Components.Custom;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.DW;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public partial class SaveOnServer
    {
        public static async Task<(bool, Exception, object)> SaveActionIssueAttachment(UserSession userSession, ActionIssueAttachment issueAttachment)
        {
            try
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params("SaveActionIssueAttachment"));
                // All three parts are required here: the action's id goes into the file name and
                // the action itself is saved at the end.
                if (issueAttachment.Action == null
                    || issueAttachment.File == null
                    || issueAttachment.Issue == null)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, null, null);
                }
                // Resetting the id, status and state sends the issue as a new open record,
                // whatever id or status the object carried before.
                issueAttachment.Issue.IdIssue = 0;
                issueAttachment.Issue.IdIssueStatus = (int)IssueStatus.Aperta;
                issueAttachment.Issue.OpState = OpChangeState.New;
                int idIssue = userSession.MobileDataProvider.SaveIssue(issueAttachment.Issue);
                if (idIssue <= 0)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, null, null);
                }

                issueAttachment.Issue.IdIssue = idIssue;
                // For example, action 12 and issue 345 give "ID_ACTION_12_ID_ISSUE_345.zip".
                issueAttachment.File.PhysicalFileName = $@"ID_ACTION_{issueAttachment.Action.IdAction}_ID_ISSUE_{idIssue}.zip";
                var result = userSession.MobileDataProvider.SaveIssueAttachment(issueAttachment.Issue, issueAttachment.File);

                // A null result means the file was not stored. The issue saved above stays saved,
                // because nothing earlier is undone in this method.
                if (result == null)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, null, null);
                }


                // Only the status id is set, and the loaded status object is cleared.
                issueAttachment.Action.ActionStatus = null;
                issueAttachment.Action.IdActionStatus = (int)ActionStatusType.ActionHistoryWithAttachment;
                // Clearing the list makes the new file reference below the only data row sent with
                // the action.
                if (issueAttachment.Action.DataList == null)
                    issueAttachment.Action.DataList = new OpDataList<OpActionData>();
                else
                    issueAttachment.Action.DataList.Clear();

                // The new row carries the stored file's id as text, so IdFile 9876 becomes VALUE
                // "9876". Index 0 and id 0 with state New mark it as a fresh row.
                issueAttachment.Action.DataList.Add(new OpActionData()
                {
                    ID_DATA_TYPE = 6172, 
                    INDEX_NBR = 0,
                    ID_ACTION_DATA = 0,
                    VALUE = result.IdFile.ToString(),
                    OpState = OpChangeState.New
                });
                // A null return from SaveAction counts as failure, even though the issue and the
                // file are already stored.
                if (userSession.MobileDataProvider.SaveAction(issueAttachment.Action, true) == null)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, null, null);
                }

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);
                return (true, null, null);
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                return (false, ex, null);
            }
        }

        /// <summary>
        /// Rows are processed in order and null rows are skipped. Negative ids are looked up in the
        /// mapping store and replaced when a mapping exists. A row whose own negative id is already
        /// mapped only gets its id replaced and is not saved again. A null array throws inside the
        /// try block and comes back as (false, ex, null).
        /// </summary>
        public static async Task<(bool, Exception, object)> SaveDataArchDW(UserSession userSession, DB_DATA_ARCH[] elementToSave)
        {
            try
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params("SaveDataArchDW"));

                Dictionary<long, OpDataType> cacheDataType = new Dictionary<long, OpDataType>();

                foreach (DB_DATA_ARCH elem in elementToSave)
                {
                    if (elem != null)
                    {
                        long idActual = 0;

                        // For example, a row with id -5 that maps to 120 becomes id 120 and goes
                        // no further. A negative id without a mapping falls through to the save
                        // below.
                        if (elem.ID_DATA_ARCH < 0 && MappingComponent.CheckIfMappingExsists(userSession.MobileDataProvider, elem.ID_DATA_ARCH, ReferenceType.DA_DATA_ARCH, out idActual))
                            elem.ID_DATA_ARCH = idActual;
                        else
                        {
                            // Meter and location ids change only when they are negative and a
                            // mapping is found. Otherwise they are sent as they are, negative
                            // values included.
                            if (elem.ID_METER != null && elem.ID_METER.Value < 0 && MappingComponent.CheckIfMappingExsists(userSession.MobileDataProvider, elem.ID_METER.Value, ReferenceType.METER, out long idActualMeter))
                                elem.ID_METER = idActualMeter;
                            if (elem.ID_LOCATION != null && elem.ID_LOCATION.Value < 0 && MappingComponent.CheckIfMappingExsists(userSession.MobileDataProvider, elem.ID_LOCATION.Value, ReferenceType.LOCATION, out long idActualLocation))
                                elem.ID_LOCATION = idActualLocation;

                            OpDataType opDataTypeToSave = null;
                            if (!cacheDataType.ContainsKey(elem.ID_DATA_TYPE))
                                opDataTypeToSave = userSession.MobileDataProvider.GetDataType(elem.ID_DATA_TYPE);
                            else
                                opDataTypeToSave = cacheDataType[elem.ID_DATA_TYPE];

                            // A missing data type is logged and the row is skipped. The loop goes
                            // on, and the method still reports success.
                            if (opDataTypeToSave == null)
                                MobileLogger.Log(EventID.Forms.ServiceEVA.NotFoundDataType, MobileLogger.Params(elem.ID_DATA_TYPE));
                            else
                            {
                                var idResultSave = userSession.MobileDataProvider.SaveDataArchDW(elem, opDataTypeToSave);
                                // When the save returns a positive id for a row with a negative
                                // id, the pair is stored under DA_DATA_ARCH, the same reference
                                // type checked above. For example, -5 saved as 130 records -5 to
                                // 130, and the row then holds 130.
                                if (idResultSave > 0 && elem.ID_DATA_ARCH < 0)
                                {
                                    MappingComponent.UpdateIdDestination(
                                        userSession.MobileDataProvider,
                                        elem.ID_DATA_ARCH,
                                        idResultSave,
                                        ReferenceType.DA_DATA_ARCH);
                                    elem.ID_DATA_ARCH = idResultSave;
                                }

                                // This is logged for every row that reached the save, whatever id
                                // came back.
                                MobileLogger.Log(EventID.Forms.ServiceEVA.SaveDataArch, MobileLogger.Params(opDataTypeToSave.ToString(), idResultSave));
                            }
                        }
                    }
                }
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);
                // Success here does not mean every row was saved, because skipped rows are only
                // logged.
                return (true, null, null);
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                return (false, ex, null);
            }
        }

        /// <summary>
        /// Builds an open MobileApp issue from the exception and the logged operator, saves it,
        /// then attaches the log text and the screenshot when present. On success the new issue id
        /// is returned as the payload.
        /// </summary>
        public static async Task<(bool, Exception, object)> SaveOpIssue(UserSession userSession, MobileException exception)
        {
            try
            {
                // For example, the result reads "File: Page.cs; Method: Load; Line: 42". A null
                // exception throws here and is caught below.
                var issueMessage = string.Format("File: {0}; Method: {1}; Line: {2}", exception.FileName, exception.MethodName, exception.LineNumber);
                OpIssue opIssue = new OpIssue()
                {
                    CreationDate = DateTime.Now,
                    Actor = userSession.LoggedOperator.Actor,
                    OperatorRegistering = userSession.LoggedOperator,
                    Distributor = userSession.LoggedOperator.Distributor,
                    IdDistributor = userSession.LoggedOperator.IdDistributor,
                    IdIssueType = (int)IssueType.MobileApp,
                    ShortDescr = issueMessage,
                    LongDescr = exception.ToString(),
                    IdIssueStatus = (int)IssueStatus.Aperta
                };

                int idIssue = userSession.MobileDataProvider.SaveIssue(opIssue);

                // As in the attachment methods, an id of 0 or less means nothing was stored.
                if (idIssue > 0)
                {
                    opIssue.IdIssue = idIssue;
                    OpFile opFile = null;
                    // The log goes in as ID_ISSUE_{id}.txt, for example ID_ISSUE_345.txt. The
                    // attachment result is not checked, so a failed attachment does not change the
                    // outcome.
                    if (exception?.LogFileContent != null)
                    {
                        opFile = new OpFile()
                        {
                            PhysicalFileName = $@"ID_ISSUE_{idIssue}.txt",
                            FileBytes = exception.LogFileContent,
                            Description = opIssue.ShortDescr,
                            InsertDate = DateTime.Now
                        };

                        userSession.MobileDataProvider.SaveIssueAttachment(opIssue, opFile);
                    }

                    // The screenshot gets its own OpFile named ID_ISSUE_{id}.jpg, so both files
                    // can be stored under the same issue.
                    if (exception?.ScreenshotContent != null)
                    {
                        opFile = new OpFile()
                        {
                            PhysicalFileName = $@"ID_ISSUE_{idIssue}.jpg",
                            FileBytes = exception.ScreenshotContent,
                            Description = opIssue.ShortDescr,
                            InsertDate = DateTime.Now
                        };

                        userSession.MobileDataProvider.SaveIssueAttachment(opIssue, opFile);
                    }

                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);
                    // The int id is boxed into the object slot of the tuple.
                    return (true, null, idIssue);
                }
                else
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, null, null);
                }
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                return (false, ex, null);
            }
        }

        /// <summary>
        /// Same steps as SaveActionIssueAttachment without the final action update: the action, when
        /// there is one, only gives its id to the file name, and is never saved.
        /// </summary>
        public static async Task<(bool, Exception, object)> SaveIssueAttachment(UserSession userSession, IssueAttachment issueAttachment)
        {
            try
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.RunMethod, MobileLogger.Params("SaveIssueAttachment"));
                // Unlike SaveActionIssueAttachment, the action is optional here. Only the file and
                // the issue are required.
                if (issueAttachment.File == null
                    || issueAttachment.Issue == null)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, null, null);
                }
                issueAttachment.Issue.IdIssue = 0;
                issueAttachment.Issue.IdIssueStatus = (int)IssueStatus.Aperta;
                issueAttachment.Issue.OpState = OpChangeState.New;
                int idIssue = userSession.MobileDataProvider.SaveIssue(issueAttachment.Issue);
                if (idIssue <= 0)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, null, null);
                }

                issueAttachment.Issue.IdIssue = idIssue;
                // With no action, issue 345 gives "ID_ISSUE_345.txt". With action 12 it gives
                // "ID_ACTION_12_ID_ISSUE_345.zip".
                issueAttachment.File.PhysicalFileName = issueAttachment.Action == null ? $@"ID_ISSUE_{idIssue}.txt" : $@"ID_ACTION_{issueAttachment.Action.IdAction}_ID_ISSUE_{idIssue}.zip";
                // The issue must already hold its new id, set just above, before the attachment is
                // saved against it.
                var result = userSession.MobileDataProvider.SaveIssueAttachment(issueAttachment.Issue, issueAttachment.File);

                if (result == null)
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                    return (false, null, null);
                }

                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithSucces);
                // The payload is null here, unlike SaveOpIssue, which returns the new issue id.
                return (true, null, null);
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndWithoutSucces);
                return (false, ex, null);
            }
        }
    }
}
