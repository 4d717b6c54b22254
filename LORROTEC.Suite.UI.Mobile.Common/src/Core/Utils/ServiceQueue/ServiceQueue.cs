/*
 * Keeps a static, in-memory FIFO of QueueElement items and mirrors every change to the local
 * database through UserSession.MobileDataProvider. The Add overloads assign ID_OBJECT, fill
 * descriptions and enqueue. GetFirstElement and RemoveElementFromDatabase take items out again,
 * and SaveQueue and ReadQueue move the whole queue to and from storage. Moving data out of an old
 * SQLite file takes two steps in order: CopyQueueToMemory buffers its queue rows, mappings and
 * sessions in static lists, then CopyQueueToNew replays them into the emptied queue and the new
 * database. CopyQueueToNew signals CopyQueueEvent when it finishes, so other threads can wait for
 * it.
 */
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Data.DB.DW;

using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;

using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Core.Models.Queue_Models;
using LORROTEC.Suite.UI.Mobile.Common.Core.Resources;
using LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Utils;
using LORROTEC.Suite.UI.Mobile.Common.Logger;

using SQLite;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue
{
    /// <summary>
    /// All state is static, so every caller in the process shares one queue. Most members swallow
    /// or log their own exceptions instead of throwing them.
    /// </summary>
    public class ServiceQueue
    {
        /// <summary>
        /// Holds the pending elements in arrival order. Each accessor recreates it when null, so no
        /// caller has to initialise it.
        /// </summary>
        static Queue<QueueElement> Queue = new Queue<QueueElement>();
        /// <summary>
        /// Queue elements read from the old database by CopyQueueToMemory, already ordered by
        /// SortTempQueueTask. CopyQueueToNew consumes them and then clears the list.
        /// </summary>
        static List<QueueElement> tempMemory;
        /// <summary>
        /// Mixed MAPPING and USER_SESSION rows buffered from the old database. CopyQueueToNew
        /// branches on each item's exact runtime type.
        /// </summary>
        static List<object> additionalElementToCopy;
        /// <summary>
        /// Must be assigned before any database-backed member runs. Otherwise the provider calls
        /// throw, and the surrounding catch blocks absorb the error.
        /// </summary>
        public static UserSession UserSession;
        /// <summary>
        /// Manual-reset event that stays unsignalled while CopyQueueToNew runs. It is set in that
        /// method's finally block, so waiters are released even when the copy fails.
        /// </summary>
        public static System.Threading.ManualResetEvent CopyQueueEvent;

        /// <summary>
        /// Fire-and-forget entry point for recording an exception. The caller attributes fill in
        /// the source location when the caller passes nothing, and the awaited screenshot means
        /// enqueueing happens after the method has already returned to its caller.
        /// </summary>
        public static async void Add(Exception ex, [CallerFilePath]string file = null, [CallerMemberName]string method = null, [CallerLineNumber]int line = 0)
        {
            try
            {
                // Keeps only the file name from a Windows-style caller path. For example,
                // "C:\src\Core\Page.cs" becomes "Page.cs", while a path with no backslash is kept
                // whole.
                if (!string.IsNullOrEmpty(file) && file.Contains("\\"))
                {
                    file = file.Split('\\').Last();
                }
                var mEx = new MobileException(ex)
                {
                    FileName = file,
                    MethodName = method,
                    LineNumber = line
                };

                // A failed screenshot must not stop the exception from being queued, so this inner
                // catch drops the error and leaves ScreenshotContent unset.
                try
                {
                    mEx.ScreenshotContent = await DependencyService.Get<IScreenshotManager>().CaptureAsync();
                }
                catch (Exception exp)
                {
                }
                // Unlike the other Add overloads, this one assigns no ID_OBJECT here. The element
                // keeps whatever value its constructor gave it.
                QueueElement q = new QueueElement(mEx);
                if (Queue == null)
                {
                    Queue = new Queue<QueueElement>();
                }
                Queue.Enqueue(q);
                AddQueueElementToDatabase(q);
            }
            catch (Exception exp)
            {
                // keeping like this, because if MobileException sending isn't working i can't save the exception
            }
        }

        /// <summary>
        /// General-purpose add. The two flags allow a memory-only add or a database-only add, and a
        /// null element is ignored without logging.
        /// </summary>
        public static void Add(QueueElement element, bool addToQueue = true, bool addToDB = true)
        {
            try
            {
                if (element == null)
                {
                    return;
                }
                MobileLogger.Log(EventID.Forms.ServiceEVA.AddElementToQueue, MobileLogger.Params(addToQueue, addToDB));
                
                if (addToQueue)
                {
                    if (Queue == null)
                    {
                        Queue = new Queue<QueueElement>();
                    }
                    // ID_OBJECT is one more than the highest ID waiting in the queue, or 0 when it
                    // is empty. When addToQueue is false, the ID is not touched before the
                    // database write.
                    long id = Queue.Count > 0 ? Queue.Max(e => e.ID_OBJECT) + 1 : 0;
                    element.ID_OBJECT = id;
                    // The existing creation time is kept, so elements replayed from storage keep
                    // their original timestamp.
                    if (!element.CREATION_DATE.HasValue)
                        element.CREATION_DATE = DateTime.Now;
                    Queue.Enqueue(element);
                }

                // This write happens even when addToQueue is false. In that case the element is
                // stored with whatever ID_OBJECT it already had.
                if (addToDB)
                {
                    AddQueueElementToDatabase(element);
                }
            }
            catch (Exception exception)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, exception);
            }
        }
        /// <summary>
        /// Add used for business payloads. It records the operator, makes sure JOBJECT is filled,
        /// and builds a DESCRIPTION from the payload type plus an optional prefix taken from
        /// mainType. Elements with no payload object are ignored.
        /// </summary>
        public static void Add(QueueElement queueElement, int idOperator, object mainType)
        {
            try
            {
                if (queueElement == null || queueElement.GetObject() == null)
                {
                    return;
                }
                if (Queue == null)
                {
                    Queue = new Queue<QueueElement>();
                }
                // Same ID rule as the general Add. For example, with waiting IDs 3 and 7, the new
                // element gets 8.
                long id = Queue.Count > 0 ? Queue.Max(e => e.ID_OBJECT) + 1 : 0;
                queueElement.ID_OBJECT = id;
                queueElement.ID_OPERATOR = idOperator;
                object payload = queueElement.GetObject();
                // Serialize is only called when JOBJECT is empty, so JOBJECT text that was already
                // set is kept as it is.
                if (string.IsNullOrEmpty(queueElement.JOBJECT))
                {
                    queueElement.Serialize();
                }
                string cid = string.Empty;
                // Only an OpLocation or a string changes the prefix. Any other mainType type
                // leaves cid empty.
                if (mainType != null)
                {
                    Type mt = mainType.GetType();
                    if (mt == typeof(OpLocation))
                    {
                        // An OpLocation prefix ends with a newline. For example, CID "A1" with a
                        // description "Task" gives "CID: A1\nTask".
                        cid = "CID: " + (mainType as OpLocation).CID + "\n";
                    }
                    if (mt == typeof(string))
                    {
                        // A string mainType is used exactly as given, with no "CID: " label and no
                        // separator. It is placed directly in front of any existing description.
                        cid = (mainType as string);
                    }
                }
                // A DESCRIPTION supplied by the caller takes priority. The type-based text is only
                // a fallback.
                if (string.IsNullOrEmpty(queueElement.DESCRIPTION))
                {
                    queueElement.DESCRIPTION = AssignDescriptionByType(payload);
                }
                if (!string.IsNullOrEmpty(cid))
                {
                    if(string.IsNullOrEmpty(queueElement.DESCRIPTION))
                    {
                        queueElement.DESCRIPTION = cid;
                    }
                    else
                    {
                        queueElement.DESCRIPTION = queueElement.DESCRIPTION.Insert(0, cid);
                    }
                }
                Queue.Enqueue(queueElement);
                AddQueueElementToDatabase(queueElement);
            }
            catch (Exception exception)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, exception);
            }
        }

        /// <summary>
        /// Converts the element to a QUEUE_LIST row and hands it to the provider. A conversion of
        /// null yields a null row, and failures are logged rather than thrown.
        /// </summary>
        public static void AddQueueElementToDatabase(QueueElement queueElement)
        {
            try
            {
                UserSession.MobileDataProvider.AddQueueElement(ConverToDBElement(queueElement));
            }
            catch (Exception exception)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, exception);
            }
        }
        /// <summary>
        /// Reads the oldest element. removeFromQueue chooses between Dequeue and Peek, and
        /// removeFromDB also deletes the stored row, so a peek with removeFromDB true leaves the
        /// element in memory but removes it from the database.
        /// </summary>
        public static QueueElement GetFirstElement(bool removeFromQueue = true, bool removeFromDB = true)
        {
            if (Queue == null)
            {
                Queue = new Queue<QueueElement>();
            }
            MobileLogger.Log(EventID.Forms.ServiceEVA.GetFirstElementFromQueue, MobileLogger.Params(removeFromQueue, removeFromDB));
            // On an empty queue this returns null before any database call is made.
            if (Queue.Count == 0)
            {
                return null;
            }
            QueueElement q = null;
            if (removeFromQueue)
            {
                q = Queue.Dequeue();
            }
            else
            {
                q = Queue.Peek();
            }
            if (removeFromDB)
            {
                RemoveElementFromDatabase(q);
            }
            return q;
        }
        /// <summary>
        /// Deletes the stored row that matches the element as converted by ConverToDBElement.
        /// Errors are logged under the core exception event, not the ServiceEVA one.
        /// </summary>
        public static void RemoveElementFromDatabase(QueueElement queueElement)
        {
            try
            {
                UserSession.MobileDataProvider.RemoveQueueElement(ConverToDBElement(queueElement));
            }
            catch (Exception exception)
            {
                MobileLogger.Log(EventID.Core.Exception, exception);
            }
        }

        public static bool ItemsExists()
        {
            return Queue != null && Queue.Count > 0;
        }
        /// <summary>
        /// Persists every queued element in one provider call. The rows are upcast to object
        /// because SaveQueue takes a List&lt;object&gt;.
        /// </summary>
        public static void SaveQueue()
        {
            try
            {
                // This check is needed because the list converter returns null for an empty list.
                // An empty queue therefore writes nothing.
                if (Queue != null && Queue.Count > 0)
                {
                    UserSession.MobileDataProvider.SaveQueue(
                        ConverToDBElement(Queue.ToList()).Select<QUEUE_LIST, object>(q => q).ToList());
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Loads stored rows into memory. The provider result must really be a
        /// List&lt;QUEUE_LIST&gt;, because the as-cast turns any other type into null and nothing
        /// is loaded.
        /// </summary>
        public static void ReadQueue()
        {
            try
            {
                List<QUEUE_LIST> list = UserSession.MobileDataProvider.GetQueue() as List<QUEUE_LIST>;
                if (list != null && list.Count > 0)
                {
                    // A non-empty queue keeps its current elements and gets the stored rows
                    // appended after them. The rows are not compared with the elements already
                    // queued.
                    if (Queue != null && Queue.Count > 0)
                    {
                        foreach (QUEUE_LIST q in list)
                        {
                            Queue.Enqueue(new QueueElement(q));
                        }
                    }
                    else
                    {
                        // When the queue is null or empty, it is replaced by a new queue that
                        // keeps the stored row order.
                        Queue = new Queue<QueueElement>(list.Select<QUEUE_LIST, QueueElement>(q => new QueueElement(q)));
                    }
                }
            }
            catch (Exception exc)
            {
            }
        }
        /// <summary>
        /// Field-by-field copy into the table type. A null element maps to null.
        /// </summary>
        static QUEUE_LIST ConverToDBElement(QueueElement queueElement)
        {
            if (queueElement != null)
            {
                return new QUEUE_LIST()
                {
                    ID_OBJECT = queueElement.ID_OBJECT,
                    IS_SENDING = queueElement.IS_SENDING,
                    JOBJECT = queueElement.JOBJECT,
                    SENT_ATTEMPT_COUNT = queueElement.SENT_ATTEMPT_COUNT,
                    ID_OPERATOR  = queueElement.ID_OPERATOR,
                    DESCRIPTION = queueElement.DESCRIPTION,
                    CREATION_DATE = queueElement.CREATION_DATE,
                    ID_PARENT = queueElement.ID_PARENT
                };
            }
            return null;
        }
        /// <summary>
        /// Returns null both for a null list and for an empty list, not an empty list.
        /// </summary>
        static List<QUEUE_LIST> ConverToDBElement(List<QueueElement> queueElement)
        {
            if (queueElement != null && queueElement.Count > 0)
            {
                List<QUEUE_LIST> list = new List<QUEUE_LIST>();
                foreach (QueueElement q in queueElement)
                {
                    list.Add(ConverToDBElement(q));
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// First step of the migration. It returns early without touching the buffers when the old
        /// database or its connection is missing.
        /// </summary>
        public static void CopyQueueToMemory() //Old Database -> Temp Memory
        {
            try
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.EnterFunction);
                if (tempMemory == null)
                {
                    tempMemory = new List<QueueElement>();
                }
                if (additionalElementToCopy == null)
                {
                    additionalElementToCopy = new List<object>();
                }
                MobileLogger.Log(EventID.Forms.ServiceEVA.CheckDataBaseExist);
                // Without an old database file there is nothing to migrate. tempMemory and
                // additionalElementToCopy keep any earlier contents.
                if (!DependencyService.Get<ISQLite>().DatabaseExist())
                {
                    MobileLogger.Log(EventID.Forms.ServiceEVA.DataBaseExist, MobileLogger.Params(false));
                    return;
                }
                MobileLogger.Log(EventID.Forms.ServiceEVA.DataBaseExist, MobileLogger.Params(true));
                MobileLogger.Log(EventID.Forms.ServiceEVA.OpenConnectionWithOldDB);

                SQLiteConnection con = DependencyService.Get<ISQLite>().GetConnection();
                if (con == null)
                {
                    return;
                }
                MobileLogger.Log(EventID.Forms.ServiceEVA.OpenConnectionWithOldDBSucess);
                var table = con.Table<QUEUE_LIST>();
                List<QueueElement> temp = new List<QueueElement>();
                // tempMemory is only replaced when the old table has rows.
                if (table != null && table.Count() > 0)
                {
                    //Sort
                    table.ToList().ForEach(q => temp.Add(new QueueElement(q)));
                    // The loaded rows are reordered here so that CopyQueueToNew replays them in
                    // this order.
                    tempMemory = SortTempQueueTask(temp);
                    MobileLogger.Log(EventID.Forms.ServiceEVA.QueueOldElementCount, MobileLogger.Params(tempMemory.Count));
                }
                //Copy other neede table
                var mappingTable = con.Table<MAPPING>();
                if (mappingTable != null && mappingTable.Count() > 0)
                {
                    List<MAPPING> mappingTemp = new List<MAPPING>();
                    foreach (MAPPING m in mappingTable)
                    {
                        //Hard delete of mapping table which arn't in use for 1 month
                        if (TimeSpan.FromTicks(m.TIMESTAMP.Ticks).TotalDays > TimeSpan.FromTicks(DateTime.Now.AddMonths(-1).Ticks).TotalDays)
                        {
                            mappingTemp.Add(m);
                        }
                    }
                    if (mappingTemp != null && mappingTemp.Count > 0)
                    {
                        additionalElementToCopy.AddRange(mappingTemp);
                    }
                }
                // Every stored session row is buffered, with no filtering.
                var sessionTable = con.Table<USER_SESSION>();
                if (sessionTable != null && sessionTable.Count() > 0)
                {
                    additionalElementToCopy.AddRange(sessionTable.ToList());
                }
                
                if (con != null)
                {
                    con.Close();
                }
            }
            catch (Exception exc)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, MobileLogger.Params(exc));
            }
            finally
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.EndCopyToMemory);
            }
        }
        /// <summary>
        /// Reorders the list passed in and also removes items from that same list. Lists of zero or
        /// one element come back unchanged.
        /// </summary>
        public static List<QueueElement> SortTempQueueTask(List<QueueElement> queueElements)
        {
            //Move TASK to last position
            if (queueElements != null && queueElements.Count > 1)
            {
                List<QueueElement> taskQueueItem = new List<QueueElement>();

                foreach(QueueElement q in queueElements)
                {
                    if (!string.IsNullOrEmpty(q.JOBJECT))
                    {
                        // Only the text before the first comma is checked, which is expected to
                        // hold the leading "$type" property of the serialized payload.
                        string firstTypeProperty = q.JOBJECT.Split(',')[0]; //for example {"$type":"LORROTEC.Suite.UI.Business.Objects.CORE.OpTask
                        // The test is a substring match, so any type whose full name starts with
                        // OpTask or OpMeter, such as OpTaskDataLatch, also matches.
                        if (firstTypeProperty.Contains("\"$type\":\"LORROTEC.Suite.UI.Business.Objects.CORE.OpTask")) //contains
                        {
                            taskQueueItem.Add(q);
                        }
                        else if (firstTypeProperty.Contains("\"$type\":\"LORROTEC.Suite.UI.Business.Objects.CORE.OpMeter")) //contains
                        {
                            taskQueueItem.Add(q);
                        }
                    }
                }
                
                if (taskQueueItem != null && taskQueueItem.Count > 0)
                {
                    foreach (QueueElement t in taskQueueItem)
                    {
                        queueElements.Remove(t);
                    }
                }
                
                // Only the non-matching elements are sorted, by ID_OBJECT. The matched ones keep
                // their original relative order.
                queueElements = queueElements.OrderBy(q => q.ID_OBJECT).ToList();
                // Matched elements end up first, followed by the sorted remainder. For example,
                // IDs 5 (OpTask), 2, 9 (OpMeter) and 1 become 5, 9, 1, 2.
                taskQueueItem.AddRange(queueElements.ToArray());
                queueElements = taskQueueItem.ToList();
            }
            return queueElements;
        }
        /// <summary>
        /// Second step of the migration. It must run after CopyQueueToMemory has filled the static
        /// buffers.
        /// </summary>
        public static void CopyQueueToNew() //Temp Memory -> New Database
        {
            try
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.EnterFunction);
                if (CopyQueueEvent == null)
                {
                    CopyQueueEvent = new System.Threading.ManualResetEvent(false);
                }
                else
                {
                    // Resetting here blocks any waiter until the finally block signals again.
                    CopyQueueEvent.Reset();
                }
                //Clear memory queue.
                if (Queue == null)
                {
                    Queue = new Queue<QueueElement>();
                }
                else
                {
                    // The live queue is emptied first, so migrated elements take fresh IDs from 0
                    // upward in tempMemory order.
                    Queue.Clear();
                }
                //Old Table.
                if (tempMemory != null && tempMemory.Count > 0)
                {
                    List<QueueElement> forSaveSpecialCase = new List<QueueElement>();
                    foreach (QueueElement q in tempMemory)
                    {
                        //Add to exist queue
                        Add(q);
                        dynamic data = q.GetObject();
                        // The payload is also written to the local business tables. Elements whose
                        // save returns false are collected for one more attempt.
                        if (data != null && !(SaveOnLocalDB.Save(UserSession, data)))
                        {
                            //Added For Debug small count of element.
                            forSaveSpecialCase.Add(q);
                        }
                    }
                    if (forSaveSpecialCase != null && forSaveSpecialCase.Count > 0)
                    {
                        // The retry runs only after every other element has been saved once. Its
                        // result is not checked.
                        foreach (QueueElement q in forSaveSpecialCase)
                        {
                            dynamic data = q.GetObject();
                            if (data != null)
                            {
                                SaveOnLocalDB.Save(UserSession, data);
                            }
                        }
                        forSaveSpecialCase.Clear();
                    }
                }
                tempMemory.Clear();
                if (additionalElementToCopy != null && additionalElementToCopy.Count > 0)
                {
                    foreach (object o in additionalElementToCopy)
                    {
                        // An exact runtime-type test chooses how each buffered row is stored. Rows
                        // of any other type are skipped.
                        Type type = o.GetType();
                        if (type == typeof(MAPPING))
                        {
                            // The MAPPING row is cast to DB_MAPPING so that it can be wrapped in
                            // an OpMapping for the provider.
                            OpMapping mapping = new OpMapping((DB_MAPPING)(o as MAPPING));
                            UserSession.MobileDataProvider.SaveMapping(mapping);
                        }
                        else if (type == typeof(USER_SESSION))
                        {
                            // Only the login and password are carried over into the new operator
                            // object. The collector URL is passed to SaveSession separately.
                            OpOperator op = new OpOperator() { Login = (o as USER_SESSION).LOGIN, Password = (o as USER_SESSION).PASSWORD };
                            UserSession.MobileDataProvider.SaveSession(op, (o as USER_SESSION).DBCOLLECTOR_URL);                            
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.Exception, exc);
            }
            finally
            {
                MobileLogger.Log(EventID.Forms.ServiceEVA.ExitFunction);
                CopyQueueEvent.Set();
            }
        }
        /// <summary>
        /// Improvement with resource, as adding strings without multiline
        /// </summary>
        public static string AssignDescriptionByType(object element)
        {
            // Types are matched exactly, so subclasses and unlisted types fall through to an empty
            // string, just as null does.
            if (element == null)
            {
                return string.Empty;
            }
            Type t = element.GetType();
            // Exceptions and attachments get no type text. For them, Add(queueElement, idOperator,
            // mainType) uses only the optional CID prefix.
            if (t == typeof(MobileException))
            {
                return string.Empty;
            }
            if (t == typeof(ActionIssueAttachment))
            {
                return string.Empty;
            }
            if (t == typeof(IssueAttachment))
            {
                return string.Empty;
            }
            // Single data-archive records, arrays of them and lists of them all share one resource
            // key.
            if (t == typeof(List<DB_DATA_ARCH>) || t == typeof(DB_DATA_ARCH[]) || t == typeof(DB_DATA_ARCH))
            {
                return Resources.Resources.ResourceManager.GetString("TypeOf_DataArchDW");
            }
            if (t == typeof(OpLocation))
            {
                return Resources.Resources.ResourceManager.GetString("TypeOf_Location");
            }
            if (t == typeof(OpMeter))
            {
                return Resources.Resources.ResourceManager.GetString("TypeOf_Meter");
            }
            if (t == typeof(OpLocationEquipment))
            {
                return Resources.Resources.ResourceManager.GetString("TypeOf_LocationEquipment");
            }            
            // TaskUsedEquipment deliberately reuses the location-equipment resource key.
            if (t == typeof(TaskUsedEquipment))
            {
                return Resources.Resources.ResourceManager.GetString("TypeOf_LocationEquipment");
            }
            if (t == typeof(OpTask))
            {
                return Resources.Resources.ResourceManager.GetString("TypeOf_Task");
            }
            if (t == typeof(TaskAttachment))
            {
                return Resources.Resources.ResourceManager.GetString("TypeOf_TaskAttachment");
            }
            if (t == typeof(OpTaskDataLatch))
            {
                return Resources.Resources.ResourceManager.GetString("TypeOf_TaskDataLatch");
            }
            // Both a single OpTaskDataLatch and a List<OpTaskDataLatch> map to the same resource
            // key.
            if (t == typeof(List<OpTaskDataLatch>))
            {
                return Resources.Resources.ResourceManager.GetString("TypeOf_TaskDataLatch");
            }
            if (t == typeof(TaskStatusChange))
            {
                return Resources.Resources.ResourceManager.GetString("TypeOf_TaskStatusChange");
            }
            return string.Empty;
        }
    }
}
