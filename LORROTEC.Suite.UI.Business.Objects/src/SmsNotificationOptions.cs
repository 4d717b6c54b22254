/*
 * Holds one operator's SMS alert preferences as five integer bit masks of event flags (issues,
 * tasks, work orders, packages, locations) and five id lists (distributors per type, plus issue
 * types). The constructor that takes an operator reads every value from that operator's DataList,
 * where masks are stored as ints and lists as comma-separated id strings. GetNotify answers
 * queries from the in-memory copies. The mask overloads of SetNotify and ResetNotify change a mask
 * and write it back at once, so mask and stored value stay in step. Static helpers list each
 * enum's values and translate single status flags to and from the matching status enums.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects
{

    /// <summary>
    /// With DataContract, only members marked DataMember are serialized, so the ten preference
    /// fields and the owner travel with the object, while the static option lists below never do.
    /// </summary>
    [DataContract]
    public class SmsNotificationOptions
    {
        /// <summary>
        /// Each named value except None and All is a single bit, so any set of them can be OR-ed
        /// into one int mask. Add through Assigned use bits 0 to 3, the status flags start at 16,
        /// and Note_Change is 4096.
        /// </summary>
        public enum IssueOptions
        {
            None = 0,
            /// <summary>
            /// int.MaxValue has bits 0 to 30 set, which covers every flag in these enums, so a mask
            /// equal to All includes all of them.
            /// </summary>
            All = int.MaxValue,
            Add = 1,
            Change = 2,
            Delete = 4,
            Assigned = 8,
            Status_NEW = 16,
            Status_ACCEPTED = 32,
            Status_QUEUED = 64,
            Status_IN_PROGRESS = 128,
            Status_WAITING_FOR_RESPONSE = 256,
            Status_FINISHED = 512,
            Status_SUSPENDED = 1024,
            Status_REOPENED = 2048,
            Note_Change = 4096
        }


        /// <summary>
        /// Task flags follow the same layout as issue flags. There are eleven status bits, from 16
        /// up to 16384, and each one matches exactly one OpTaskStatus value in the conversion
        /// methods below.
        /// </summary>
        public enum TaskOptions
        {
            None = 0,
            All = int.MaxValue,
            Add = 1,
            Change = 2,
            Delete = 4,
            Assigned = 8,
            Status_Not_Started = 16,
            Status_In_progress = 32,
            Status_WaitingForAcceptance = 64,
            Status_Finished_succesfully = 128,
            Status_Finished_with_error = 256,
            Status_Planned = 512,
            Status_Canceled = 1024,
            Status_Suspended = 2048,
            Status_Verified = 4096,
            Status_RealizationNotPossible = 8192,
            Status_Rejected = 16384
        }

        /// <summary>
        /// Work order flags share the low event bits with the other enums and add four status bits
        /// from 16 to 128, which map to OpRouteStatus values.
        /// </summary>
        public enum WorkOrderOptions
        {
            None = 0,
            All = int.MaxValue,
            Add = 1,
            Change = 2,
            Delete = 4,
            Assigned = 8,
            Status_Planned = 16,
            Status_Accepted = 32,
            Status_InProgress = 64,
            Status_Finished = 128
        }

        /// <summary>
        /// Package flags have no Add, Change, Delete or Assigned values. The first named flag is
        /// 16, and the ten status flags each map to a PackageStatus.
        /// </summary>
        public enum PackageOptions
        {
            None = 0,
            All = int.MaxValue,
            Status_New = 16,
            Status_Sent = 32,
            Status_Wrong = 64,
            Status_Accepted = 128,
            Status_Distributed = 256,
            Status_Removed = 512,
            Status_NewOrder = 1024,
            Status_Ordered = 2048,
            Status_ToCompletion = 4096,
            Status_InCompletion = 8192
        }

        /// <summary>
        /// Location flags use Add, Change and Delete in the low bits and nine State_ bits from 16
        /// to 4096, which map one to one onto LocationState.
        /// </summary>
        public enum LocationOptions
        {
            None = 0,
            All = int.MaxValue,
            Add = 1,
            Change = 2,
            Delete = 4,
            State_NEW = 16,
            State_SCHEDULED = 32,
            State_INTERVENTION = 64,
            State_PENDING = 128,
            State_OPERATIONAL = 256,
            State_SUSPENDED = 512,
            State_UNUSED = 1024,
            State_DELETED = 2048,
            State_APPROVED = 4096,
        }


        /// <summary>
        /// These values are plain numbers, not bit flags. The list-based GetNotify and SetNotify
        /// overloads use them to choose which id list or storage key applies.
        /// </summary>
        public enum NotificationType
        {
            Issue = 1,
            Task = 2,
            WorkOrder = 3,
            Package = 4,
            ShippingList = 5,
            Location = 6
        }

        /// <summary>
        /// In-memory copy of the issue mask. GetNotify reads it, while SetNotify and ResetNotify
        /// change it and write it back under the issues key. The four int fields below work the
        /// same way for their own types.
        /// </summary>
        [DataMember]
        private int issueOptions;
        [DataMember]
        private int taskOptions;
        [DataMember]
        private int workOrderOptions;
        [DataMember]
        private int packageOptions;
        [DataMember]
        private int locationOptions;
        /// <summary>
        /// Distributor ids for NotificationType.ShippingList, filled only by the operator
        /// constructor. The list overload of SetNotify writes the stored string and does not change
        /// this list.
        /// </summary>
        [DataMember]
        private List<int> shippingListCloseOptions;
        [DataMember]
        private List<int> taskIdDistributorOptions;
        [DataMember]
        private List<int> issueIdDistributorOptions;
        [DataMember]
        private List<int> locationIdDistributorOptions;
        [DataMember]
        private List<int> issueIdIssueTypeOptions;
        /// <summary>
        /// Operator whose DataList is the storage behind every SetNotify and ResetNotify call. The
        /// owner's Distributor is also copied onto the entries those calls touch.
        /// </summary>
        [DataMember]
        private OpOperator owner;

        /// <summary>
        /// Starts with every mask at 0 and every id list empty. A fresh object therefore answers
        /// true to GetNotify(None) for each type and false to every other mask or list query.
        /// </summary>
        public SmsNotificationOptions()
        {
            owner = new OpOperator();
            issueOptions = 0;
            taskOptions = 0;
            workOrderOptions = 0;
            packageOptions = 0;
            locationOptions = 0;
            locationIdDistributorOptions = new List<int>();
            taskIdDistributorOptions = new List<int>();
            issueIdDistributorOptions = new List<int>();
            shippingListCloseOptions = new List<int>();
            issueIdIssueTypeOptions = new List<int>();
        }

        /// <summary>
        /// Reads the five masks first, then parses the five comma-separated lists. Each list is
        /// rebuilt as a new instance, so values from an earlier state never carry over.
        /// </summary>
        public SmsNotificationOptions(OpOperator op) 
        {
            // The copy of the operator is what this object writes preferences into; it shares the
            // caller's DataList, so SetNotify and ResetNotify changes show up in the original
            // operator's data too. Clearing the two notification option references on the copy
            // keeps the stored owner from holding this object or its e-mail counterpart.
            OpOperator newOp = new OpOperator(op);
            newOp.DataList = op.DataList;
            newOp.SmsNotificationOptions = null;
            newOp.EmailNotificationOptions = null;

            owner = newOp;
            // A missing stored value reads as 0, meaning no issue alerts. The same rule applies to
            // tasks, work orders, packages and locations below.
            issueOptions = owner.DataList.TryGetNullableValue<int>((long)MODS.UI.BaseData.SmsEmailNotificationsIssues) ?? 0;
            taskOptions = owner.DataList.TryGetNullableValue<int>((long)MODS.UI.BaseData.SmsEmailNotificationsTasks) ?? 0;
            // Work order flags are stored under the routes key, and SetNotify and ResetNotify for
            // WorkOrderOptions use the same key.
            workOrderOptions = owner.DataList.TryGetNullableValue<int>((long)MODS.UI.BaseData.SmsEmailNotificationsRoutes) ?? 0;
            packageOptions = owner.DataList.TryGetNullableValue<int>((long)MODS.UI.BaseData.SmsEmailNotificationsPackages) ?? 0;
            locationOptions = owner.DataList.TryGetNullableValue<int>((long)MODS.UI.BaseData.SmsEmailNotificationsLocations) ?? 0;

            // Distributor lists are stored as comma-separated ids, for example "3, 7,,12". Empty
            // entries are dropped by the split, and entries that do not parse as int are skipped
            // silently. Int32 parsing allows surrounding whitespace, so " 7" still reads as 7, and
            // this gives [3, 7, 12].
            var LocationDistributorsString = owner.DataList.TryGetValue<string>((long)MODS.UI.BaseData.SmsEmailNotificationsLocationsDistributors);
            // The list is created before the string is checked, so a missing or empty stored value
            // leaves an empty list rather than null.
            locationIdDistributorOptions = new List<int>();
            if (!String.IsNullOrEmpty(LocationDistributorsString))
            {
                LocationDistributorsString = LocationDistributorsString.Trim();
                foreach (var item in LocationDistributorsString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // The -1 start value is overwritten by TryParse in every case. A failed parse
                    // sets it to 0, but nothing is added then.
                    var tmp = -1;
                    // An entry outside int range, such as "99999999999", fails to parse and is
                    // dropped. A negative entry such as "-5" parses and is kept.
                    if (int.TryParse(item, out tmp))
                    {
                        locationIdDistributorOptions.Add(tmp);
                    }
                }
            }

            // Task distributor ids use the same parsing rules as the location list above.
            var TaskDistributorsString = owner.DataList.TryGetValue<string>((long)MODS.UI.BaseData.SmsEmailNotificationsTasksDistributors);
            taskIdDistributorOptions = new List<int>();
            if (!String.IsNullOrEmpty(TaskDistributorsString))
            {
                TaskDistributorsString = TaskDistributorsString.Trim();
                foreach (var item in TaskDistributorsString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var tmp = -1;
                    if (int.TryParse(item, out tmp))
                    {
                        taskIdDistributorOptions.Add(tmp);
                    }
                }
            }

            // Issue distributor ids use the same parsing rules, and GetNotify reads them for
            // NotificationType.Issue.
            var IssueDistributorsString = owner.DataList.TryGetValue<string>((long)MODS.UI.BaseData.SmsEmailNotificationsIssuesDistributors);
            issueIdDistributorOptions = new List<int>();
            if (!String.IsNullOrEmpty(IssueDistributorsString))
            {
                IssueDistributorsString = IssueDistributorsString.Trim();
                foreach (var item in IssueDistributorsString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var tmp = -1;
                    if (int.TryParse(item, out tmp))
                    {
                        issueIdDistributorOptions.Add(tmp);
                    }
                }
            }

            //Reads IdDistributor from saved distributor list, and inserts back into shippingListCloseOptions
            var tmpConfOpt = owner.DataList.TryGetValue<string>((long)MODS.UI.BaseData.SmsEmailNotificationsShippinglistDistributors);
            // The shipping list ids are read the same way; the result feeds GetNotify for
            // NotificationType.ShippingList.
            shippingListCloseOptions = new List<int>();
            if (!String.IsNullOrEmpty(tmpConfOpt))
            {
                tmpConfOpt = tmpConfOpt.Trim();
                foreach (var item in tmpConfOpt.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var tmp = -1;
                    if (int.TryParse(item, out tmp))
                    {
                        shippingListCloseOptions.Add(tmp);
                    }
                }
            }

            // Issue type ids use the same comma-separated format and are kept only for
            // NotificationType.Issue.
            var issueTypeTmpConfOpt = owner.DataList.TryGetValue<string>((long)MODS.UI.BaseData.SmsEmailNotificationsIssuesIssueType);
            // Starting from a new list means an absent issue type string leaves
            // GetNotify(issueType, Issue) false for every type.
            issueIdIssueTypeOptions = new List<int>();
            if (!String.IsNullOrEmpty(issueTypeTmpConfOpt))
            {
                issueTypeTmpConfOpt = issueTypeTmpConfOpt.Trim();
                foreach (var item in issueTypeTmpConfOpt.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var tmp = -1;
                    if (int.TryParse(item, out tmp))
                    {
                        issueIdIssueTypeOptions.Add(tmp);
                    }
                }
            }
        }

        /// <summary>
        /// For a single flag this is a bit test. With a mask of 80 (State_NEW 16 plus
        /// State_INTERVENTION 64), State_INTERVENTION gives 80 &amp; 64 = 64, which is true, and
        /// State_PENDING gives 80 &amp; 128 = 0, which is false. If a combined value is passed, the
        /// result is true when any one of its bits is set.
        /// </summary>
        public bool GetNotify(LocationOptions notification)
        {
            // All matches only when every bit is set, that is when the stored value equals
            // int.MaxValue. Asking for All is therefore not an "any flag set" test, and a mask
            // built by OR-ing the single flags never matches it.
            if (notification == LocationOptions.All)
                return locationOptions == int.MaxValue;
            else if (notification == LocationOptions.None)
                return locationOptions == 0;
            else
                return ((locationOptions & (int)(notification)) > 0);
        }

        /// <summary>
        /// Example: a mask of 17 (Add plus Status_NEW) gives true for Status_NEW because 17 &amp;
        /// 16 = 16. It gives false for Change because 17 &amp; 2 = 0, and false for All because 17
        /// is not int.MaxValue.
        /// </summary>
        public bool GetNotify(IssueOptions notification)
        {
            if (notification == IssueOptions.All)
                return issueOptions == int.MaxValue;
            else if (notification == IssueOptions.None)
                return issueOptions == 0;
            else
                return ((issueOptions & (int)(notification)) > 0);
        }

        /// <summary>
        /// Same three-way test as the issue overload, applied to the task mask.
        /// </summary>
        public bool GetNotify(TaskOptions notification)
        {
            if (notification == TaskOptions.All)
                return taskOptions == int.MaxValue;
            else if (notification == TaskOptions.None)
                return taskOptions == 0;
            else
                return ((taskOptions & (int)(notification)) > 0);
        }

        /// <summary>
        /// Same test against the work order mask read from the routes key.
        /// </summary>
        public bool GetNotify(WorkOrderOptions notification)
        {
            if (notification == WorkOrderOptions.All)
                return workOrderOptions == int.MaxValue;
            else if (notification == WorkOrderOptions.None)
                return workOrderOptions == 0;
            else
                return ((workOrderOptions & (int)(notification)) > 0);
        }

        /// <summary>
        /// Same test against the package mask. Asking about a bit that no PackageOptions name uses,
        /// such as 1, is true only if that bit was stored.
        /// </summary>
        public bool GetNotify(PackageOptions notification)
        {
            if (notification == PackageOptions.All)
                return packageOptions == int.MaxValue;
            else if (notification == PackageOptions.None)
                return packageOptions == 0;
            else
                return ((packageOptions & (int)(notification)) > 0);
        }

        /// <summary>
        /// Returns false when the distributor is null, and for any type that has no distributor
        /// list, such as WorkOrder or Package, because that list stays empty.
        /// </summary>
        public bool GetNotify(OpDistributor distributor, NotificationType type)
        {
            // This empty list is the result for WorkOrder, Package or any unlisted type, so
            // Contains finds nothing for them.
            List<int> idDistributorList = new List<int>();
            if (type == NotificationType.ShippingList)
            {
                idDistributorList = shippingListCloseOptions;
            }
            else if (type == NotificationType.Task)
            {
                idDistributorList = taskIdDistributorOptions;
            }
            else if (type == NotificationType.Issue)
            {
                idDistributorList = issueIdDistributorOptions;
            }
            else if (type == NotificationType.Location)
            {
                idDistributorList = locationIdDistributorOptions;
            }

            // The null test on the list matters when a field is null, for example after
            // deserialization without that member. Matching compares only IdDistributor values
            // against the ids parsed in the constructor.
            if (idDistributorList != null && distributor != null && idDistributorList.Contains(distributor.IdDistributor))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Only NotificationType.Issue has an issue type list, so every other type returns false.
        /// </summary>
        public bool GetNotify(OpIssueType issueType, NotificationType type)
        {
            // Any type other than Issue keeps this empty list and so returns false.
            List<int> idIssueTypeList = new List<int>();
            if (type == NotificationType.Issue)
            {
                idIssueTypeList = issueIdIssueTypeOptions;
            }

            // Matching uses IdIssueType alone, so two issue type objects with the same id are
            // treated the same.
            if (idIssueTypeList != null && issueType != null && idIssueTypeList.Contains(issueType.IdIssueType))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Setting None clears the whole mask; any other value is OR-ed into the existing mask, so
        /// setting one flag never clears another. Setting All stores int.MaxValue.
        /// </summary>
        public void SetNotify(LocationOptions notification)
        {
            if (notification == LocationOptions.None)
                locationOptions = 0;
            else
                locationOptions |= (int)(notification);

            // The mask is written back to the owner's data at once. The matching entry is then
            // given the owner's distributor, so the stored value carries the same distributor as
            // the operator.
            owner.DataList.SetValue((long)MODS.UI.BaseData.SmsEmailNotificationsLocations, locationOptions);
            // FirstOrDefault takes the first entry with this data type. If none exists, the null
            // check skips setting the distributor.
            var item = owner.DataList.FirstOrDefault(d => d.IdDataType == (long)MODS.UI.BaseData.SmsEmailNotificationsLocations);

            if (item != null)
            {
                item.Distributor = owner.Distributor;
            }
        }

        /// <summary>
        /// Example: a mask of 16 (Status_NEW) with Status_ACCEPTED added becomes 16 | 32 = 48. The
        /// new value is then stored under the issues key.
        /// </summary>
        public void SetNotify(IssueOptions notification)
        {
            if (notification == IssueOptions.None)
                issueOptions = 0;
            else
                issueOptions |= (int)(notification);

            owner.DataList.SetValue((long)MODS.UI.BaseData.SmsEmailNotificationsIssues, issueOptions);
            var item = owner.DataList.FirstOrDefault(d => d.IdDataType == (long)MODS.UI.BaseData.SmsEmailNotificationsIssues);

            if (item != null)
            {
                item.Distributor = owner.Distributor;
            }
        }

        /// <summary>
        /// Same OR-in logic as the issue overload, written to the tasks key.
        /// </summary>
        public void SetNotify(TaskOptions notification)
        {
            if (notification == TaskOptions.None)
                taskOptions = 0;
            else
                taskOptions |= (int)(notification);

            owner.DataList.SetValue((long)MODS.UI.BaseData.SmsEmailNotificationsTasks, taskOptions);
            var item = owner.DataList.FirstOrDefault(d => d.IdDataType == (long)MODS.UI.BaseData.SmsEmailNotificationsTasks);

            if (item != null)
            {
                item.Distributor = owner.Distributor;
            }
        }

        /// <summary>
        /// Work order flags are OR-ed in and written under the routes key, the same key the
        /// constructor reads them from.
        /// </summary>
        public void SetNotify(WorkOrderOptions notification)
        {
            if (notification == WorkOrderOptions.None)
                workOrderOptions = 0;
            else
                workOrderOptions |= (int)(notification);

            owner.DataList.SetValue((long)MODS.UI.BaseData.SmsEmailNotificationsRoutes, workOrderOptions);
            var item = owner.DataList.FirstOrDefault(d => d.IdDataType == (long)MODS.UI.BaseData.SmsEmailNotificationsRoutes);

            if (item != null)
            {
                item.Distributor = owner.Distributor;
            }
        }

        /// <summary>
        /// Same OR-in logic, written to the packages key.
        /// </summary>
        public void SetNotify(PackageOptions notification)
        {
            if (notification == PackageOptions.None)
                packageOptions = 0;
            else
                packageOptions |= (int)(notification);

            owner.DataList.SetValue((long)MODS.UI.BaseData.SmsEmailNotificationsPackages, packageOptions);
            var item = owner.DataList.FirstOrDefault(d => d.IdDataType == (long)MODS.UI.BaseData.SmsEmailNotificationsPackages);

            if (item != null)
            {
                item.Distributor = owner.Distributor;
            }
        }

        /// <summary>
        /// An empty or null list does not write an empty string. Instead the existing entry, if
        /// there is one, is marked with OpChangeState.Delete. A type without a key, such as
        /// WorkOrder or Package, leaves the data untouched.
        /// </summary>
        public void SetNotify(List<OpDistributor> distributor, NotificationType type)
        {
            // A logicKey of 0 means no storage key was chosen, and the check below skips all data
            // changes in that case.
            long logicKey = 0;
            if (type == NotificationType.ShippingList)
            {
                logicKey = (long)MODS.UI.BaseData.SmsEmailNotificationsShippinglistDistributors;
            }
            else if (type == NotificationType.Task)
            {
                logicKey = (long)MODS.UI.BaseData.SmsEmailNotificationsTasksDistributors;
            }
            else if (type == NotificationType.Issue)
            {
                logicKey  = (long)MODS.UI.BaseData.SmsEmailNotificationsIssuesDistributors;
            }
            else if (type == NotificationType.Location)
            {
                logicKey = (long)MODS.UI.BaseData.SmsEmailNotificationsLocationsDistributors;
            }

            if (logicKey > 0)
            {
                // Only this branch writes data. The in-memory id lists that GetNotify reads are
                // not updated, so they keep the values read when this object was built.
                if (distributor != null && distributor.Count > 0)
                {
                    // Ids are joined without spaces, for example [3, 7] becomes "3,7", which the
                    // constructor reads back. Duplicates are kept as given.
                    owner.DataList.SetValue(logicKey, string.Join(",", distributor.Select(d => d.IdDistributor).ToArray()));
                }
                else if (owner.DataList.Exists(d => d.IdDataType == logicKey))
                {
                    // Exists is checked first, so Find here always returns an entry. The entry is
                    // flagged with OpChangeState.Delete rather than removed from the list.
                    owner.DataList.Find(d => d.IdDataType == logicKey).OpState = OpChangeState.Delete;
                }

                // This also runs for an entry that was just marked Delete, so that entry still
                // gets the owner's distributor.
                var item = owner.DataList.FirstOrDefault(d => d.IdDataType == logicKey);
                if (item != null)
                {
                    item.Distributor = owner.Distributor;
                }
            }
        }

        /// <summary>
        /// This follows the same rules as the distributor overload, and only NotificationType.Issue
        /// has a storage key.
        /// </summary>
        public void SetNotify(List<OpIssueType> issueType, NotificationType type)
        {
            // Issue types have a single key, and only under NotificationType.Issue.
            long logicKey = 0;
            if (type == NotificationType.Issue)
            {
                logicKey = (long)MODS.UI.BaseData.SmsEmailNotificationsIssuesIssueType;
            }

            if (logicKey > 0)
            {
                if (issueType != null && issueType.Count > 0)
                {
                    // Example: issue types with ids 2 and 9 are stored as "2,9", the format the
                    // constructor splits back into [2, 9].
                    owner.DataList.SetValue(logicKey, string.Join(",", issueType.Select(d => d.IdIssueType).ToArray()));
                }
                else if (owner.DataList.Exists(d => d.IdDataType == logicKey))
                {
                    owner.DataList.Find(d => d.IdDataType == logicKey).OpState = OpChangeState.Delete;
                }

                var item = owner.DataList.FirstOrDefault(d => d.IdDataType == logicKey);
                if (item != null)
                {
                    item.Distributor = owner.Distributor;
                }
            }
        }

        /// <summary>
        /// Clears only the given bits and then stores the result; the entry's distributor is not
        /// updated here, unlike in SetNotify. Resetting All clears every bit except the sign bit,
        /// which is 0 anyway for masks built from these flags. Resetting None changes nothing,
        /// because ~0 keeps every bit.
        /// </summary>
        public void ResetNotify(LocationOptions notification)
        {
            // Example: a mask of 48 (Status_NEW 16 plus Status_ACCEPTED 32) reset by Status_NEW
            // gives 48 & ~16 = 32, so only Status_ACCEPTED remains.
            locationOptions &= ~(int)(notification);
            owner.DataList.SetValue((long)MODS.UI.BaseData.SmsEmailNotificationsLocations, locationOptions);
        }

        public void ResetNotify(IssueOptions notification)
        {
            // Clears the given issue bits and stores the result under the issues key.
            issueOptions &= ~(int)(notification);
            owner.DataList.SetValue((long)MODS.UI.BaseData.SmsEmailNotificationsIssues, issueOptions);
        }

        public void ResetNotify(TaskOptions notification)
        {
            // Clears the given task bits and stores the result under the tasks key.
            taskOptions &= ~(int)(notification);
            owner.DataList.SetValue((long)MODS.UI.BaseData.SmsEmailNotificationsTasks, taskOptions);
        }

        public void ResetNotify(WorkOrderOptions notification)
        {
            // Clears the given work order bits and stores the result under the routes key,
            // matching SetNotify.
            workOrderOptions &= ~(int)(notification);
            owner.DataList.SetValue((long)MODS.UI.BaseData.SmsEmailNotificationsRoutes, workOrderOptions);
        }

        public void ResetNotify(PackageOptions notification)
        {
            // Clears the given package bits and stores the result under the packages key.
            packageOptions &= ~(int)(notification);
            owner.DataList.SetValue((long)MODS.UI.BaseData.SmsEmailNotificationsPackages, packageOptions);
        }


        /// <summary>
        /// The list is built lazily on the first call and then the same instance is shared by every
        /// caller, so changing the returned list changes what later callers see. Enum.GetValues
        /// returns the values in ascending order, so None comes first and All comes last.
        /// </summary>
        static private List<object> locationOptionsList;
        /// <summary>
        /// The items are boxed LocationOptions values, so a caller must cast each object back to
        /// the enum before passing it to GetNotify or SetNotify.
        /// </summary>
        static public List<object> GetLocationOptions()
        {
            if (locationOptionsList == null)
            {
                locationOptionsList = new List<object>();
                foreach (var item in Enum.GetValues(typeof(LocationOptions)))
                {
                    locationOptionsList.Add(item);
                }
            }

            return locationOptionsList;
        }

        static private List<object> issueOptionsList;
        /// <summary>
        /// Boxed IssueOptions values, built once and shared in the same way as the location list.
        /// </summary>
        static public List<object> GetIssueOptions()
        {
            if (issueOptionsList == null)
            {
                issueOptionsList = new List<object>();
                foreach (var item in Enum.GetValues(typeof(IssueOptions)))
                {
                    issueOptionsList.Add(item);
                }
            }

            return issueOptionsList;
        }

        static private List<object> taskOptionsList;
        /// <summary>
        /// Boxed TaskOptions values, built once and shared.
        /// </summary>
        static public List<object> GetTaskOptions()
        {
            if (taskOptionsList == null)
            {
                taskOptionsList = new List<object>();
                foreach (var item in Enum.GetValues(typeof(TaskOptions)))
                {
                    taskOptionsList.Add(item);
                }
            }

            return taskOptionsList;
        }

        static private List<object> workOrderOptionsList;
        /// <summary>
        /// Boxed WorkOrderOptions values, built once and shared.
        /// </summary>
        static public List<object> GetWorkOrderOptions()
        {
            if (workOrderOptionsList == null)
            {
                workOrderOptionsList = new List<object>();
                foreach (var item in Enum.GetValues(typeof(WorkOrderOptions)))
                {
                    workOrderOptionsList.Add(item);
                }
            }

            return workOrderOptionsList;
        }

        static private List<object> packageList;
        /// <summary>
        /// Boxed PackageOptions values, built once and shared. The list includes None and All
        /// alongside the status flags.
        /// </summary>
        static public List<object> GetPackageOptions()
        {
            if (packageList == null)
            {
                packageList = new List<object>();
                foreach (var item in Enum.GetValues(typeof(PackageOptions)))
                {
                    packageList.Add(item);
                }
            }

            return packageList;
        }


        /// <summary>
        /// This returns the internal list itself, not a copy, so changes a caller makes to it are
        /// seen by GetNotify. The same applies to the getters that follow.
        /// </summary>
        public List<int> GetShippingListCloseOptions()
        {
            return shippingListCloseOptions;
        }

        public List<int> GetTaskIdDistributorOptions()
        {
            return taskIdDistributorOptions;
        }

        public List<int> GetIssueIdDistributorOptions()
        {
            return issueIdDistributorOptions;
        }

        public List<int> GetLocationIdDistributorOptions()
        {
            return locationIdDistributorOptions;
        }

        /// <summary>
        /// The issue type ids parsed from storage, returned as the same instance that
        /// GetNotify(issueType, Issue) reads.
        /// </summary>
        public List<int> GetIssueIdIssueTypeOptions()
        {
            return issueIdIssueTypeOptions;
        }

        /// <summary>
        /// Only single State_ flags map to a status. None, All, Add, Change, Delete and combined
        /// masks throw ArgumentException.
        /// </summary>
        public static LocationState OptionsToStatus(LocationOptions opt)
        {
            // The switch matches exact values only, so a mask such as 48, which holds two State_
            // bits, falls through to the exception.
            switch (opt)
            {
                case LocationOptions.State_NEW:
                    return LocationState.New;
                case LocationOptions.State_SCHEDULED:
                    return LocationState.Scheduled;
                case LocationOptions.State_INTERVENTION:
                    return LocationState.Intervention;
                case LocationOptions.State_PENDING:
                    return LocationState.Pending;
                case LocationOptions.State_OPERATIONAL:
                    return LocationState.Operational;
                case LocationOptions.State_SUSPENDED:
                    return LocationState.Suspended;
                case LocationOptions.State_UNUSED:
                    return LocationState.Unused;
                case LocationOptions.State_DELETED:
                    return LocationState.Deleted;
                case LocationOptions.State_APPROVED:
                    return LocationState.Approved;
                default:
                    // LocationOptions has no Flags attribute, so a combined mask appears in this
                    // message as its number rather than as flag names.
                    throw new ArgumentException("No OpLocationStateType for LocationOptions: " + opt);
            }
        }

        /// <summary>
        /// Note_Change, Add, Change, Delete, Assigned, None, All and combined masks have no
        /// matching issue status and throw ArgumentException.
        /// </summary>
        public static OpIssueStatus.Enum OptionsToStatus(IssueOptions opt)
        {
            // Each of the eight issue status flags maps to the OpIssueStatus member of the same
            // name.
            switch (opt)
            {
                case IssueOptions.Status_ACCEPTED:
                    return OpIssueStatus.Enum.ACCEPTED;
                case IssueOptions.Status_FINISHED:
                    return OpIssueStatus.Enum.FINISHED;
                case IssueOptions.Status_IN_PROGRESS:
                    return OpIssueStatus.Enum.IN_PROGRESS;
                case IssueOptions.Status_NEW:
                    return OpIssueStatus.Enum.NEW;
                case IssueOptions.Status_QUEUED:
                    return OpIssueStatus.Enum.QUEUED;
                case IssueOptions.Status_WAITING_FOR_RESPONSE:
                    return OpIssueStatus.Enum.WAITING_FOR_RESPONSE;
                case IssueOptions.Status_SUSPENDED:
                    return OpIssueStatus.Enum.SUSPENDED;
                case IssueOptions.Status_REOPENED:
                    return OpIssueStatus.Enum.REOPENED;
                default:
                    throw new ArgumentException("No IssueStatus for IssueOption: " + opt);
            }
        }

        /// <summary>
        /// All eleven task status flags are mapped. Add, Change, Delete, Assigned, None, All and
        /// combined masks reach the default and throw ArgumentException.
        /// </summary>
        public static OpTaskStatus.Enum OptionsToStatus(TaskOptions opt)
        {
            switch (opt)
            {
                case TaskOptions.Status_Canceled:
                    return OpTaskStatus.Enum.Canceled;
                case TaskOptions.Status_Finished_succesfully:
                    return OpTaskStatus.Enum.Finished_succesfully;
                case TaskOptions.Status_Finished_with_error:
                    return OpTaskStatus.Enum.Finished_with_error;
                case TaskOptions.Status_In_progress:
                    return OpTaskStatus.Enum.In_progress;
                case TaskOptions.Status_Not_Started:
                    return OpTaskStatus.Enum.Not_Started;
                case TaskOptions.Status_Planned:
                    return OpTaskStatus.Enum.Planned;
                case TaskOptions.Status_WaitingForAcceptance:
                    return OpTaskStatus.Enum.WaitingForAcceptance;
                case TaskOptions.Status_Suspended:
                    return OpTaskStatus.Enum.Suspended;
                case TaskOptions.Status_Verified:
                    return OpTaskStatus.Enum.Verified;
                case TaskOptions.Status_RealizationNotPossible:
                    return OpTaskStatus.Enum.RealizationNotPossible;
                case TaskOptions.Status_Rejected:
                    return OpTaskStatus.Enum.Rejected;
                default:
                    throw new ArgumentException("No TaskStatus for TaskOptions: " + opt);
            }
        }

        /// <summary>
        /// Only the four status flags map to OpRouteStatus. Every other value, including the event
        /// flags, throws.
        /// </summary>
        public static OpRouteStatus.Enum OptionsToStatus(WorkOrderOptions opt)
        {
            switch (opt)
            {
                case WorkOrderOptions.Status_Accepted:
                    return OpRouteStatus.Enum.Accepted;
                case WorkOrderOptions.Status_Finished:
                    return OpRouteStatus.Enum.Finished;
                case WorkOrderOptions.Status_InProgress:
                    return OpRouteStatus.Enum.InProgress;
                case WorkOrderOptions.Status_Planned:
                    return OpRouteStatus.Enum.Planned;
                default:
                    throw new ArgumentException("No RouteStatus for WorkOrderOptions: " + opt);
            }
        }

        /// <summary>
        /// Every value except the ten single status flags throws, and this includes None, All and
        /// combined masks.
        /// </summary>
        public static PackageStatus OptionsToStatus(PackageOptions opt)
        {
            switch (opt)
            {
                case PackageOptions.Status_New:
                    return PackageStatus.New;
                case PackageOptions.Status_Sent:
                    return PackageStatus.Sent;
                case PackageOptions.Status_Wrong:
                    return PackageStatus.Wrong;
                case PackageOptions.Status_Accepted:
                    return PackageStatus.Accepted;
                case PackageOptions.Status_Distributed:
                    return PackageStatus.Distributed;
                case PackageOptions.Status_Removed:
                    return PackageStatus.Removed;
                case PackageOptions.Status_NewOrder:
                    return PackageStatus.NewOrder;
                case PackageOptions.Status_Ordered:
                    return PackageStatus.Ordered;
                case PackageOptions.Status_ToCompletion:
                    return PackageStatus.ToCompletion;
                case PackageOptions.Status_InCompletion:
                    return PackageStatus.InCompletion;
                default:
                    throw new ArgumentException("No RouteStatus for WorkOrderOptions: " + opt);
            }
        }

        /// <summary>
        /// The StatusToOptions overloads never throw. A status with no matching flag maps to None,
        /// and GetNotify(None) is true only when the mask is empty, so callers that pass such a
        /// status get a result that depends on the mask and not on the status.
        /// </summary>
        public static IssueOptions StatusToOptions(OpIssueStatus.Enum stat)
        {
            // For each mapped status, OptionsToStatus(StatusToOptions(s)) gives s back. For
            // example, QUEUED becomes Status_QUEUED (64) and then QUEUED again.
            switch (stat)
            {
                case OpIssueStatus.Enum.ACCEPTED:
                    return IssueOptions.Status_ACCEPTED;
                case OpIssueStatus.Enum.FINISHED:
                    return IssueOptions.Status_FINISHED;
                case OpIssueStatus.Enum.IN_PROGRESS:
                    return IssueOptions.Status_IN_PROGRESS;
                case OpIssueStatus.Enum.NEW:
                    return IssueOptions.Status_NEW;
                case OpIssueStatus.Enum.QUEUED:
                    return IssueOptions.Status_QUEUED;
                case OpIssueStatus.Enum.WAITING_FOR_RESPONSE:
                    return IssueOptions.Status_WAITING_FOR_RESPONSE;
                case OpIssueStatus.Enum.SUSPENDED:
                    return IssueOptions.Status_SUSPENDED;
                case OpIssueStatus.Enum.REOPENED:
                    return IssueOptions.Status_REOPENED;
                default:
                    return IssueOptions.None;
            }
        }

        /// <summary>
        /// Each of the nine LocationState values shown maps to its State_ flag. Any other value
        /// becomes None.
        /// </summary>
        public static LocationOptions StatusToOptions(LocationState stat)
        {
            switch (stat)
            {
                case LocationState.New:
                    return LocationOptions.State_NEW;
                case LocationState.Scheduled:
                    return LocationOptions.State_SCHEDULED;
                case LocationState.Intervention:
                    return LocationOptions.State_INTERVENTION;
                case LocationState.Pending:
                    return LocationOptions.State_PENDING;
                case LocationState.Operational:
                    return LocationOptions.State_OPERATIONAL;
                case LocationState.Suspended:
                    return LocationOptions.State_SUSPENDED;
                case LocationState.Unused:
                    return LocationOptions.State_UNUSED;
                case LocationState.Deleted:
                    return LocationOptions.State_DELETED;
                case LocationState.Approved:
                    return LocationOptions.State_APPROVED;
                default:
                    return LocationOptions.None;
            }
        }

        /// <summary>
        /// The eleven task statuses map to their flags. A status outside these becomes None, which
        /// GetNotify treats as an empty-mask check.
        /// </summary>
        public static TaskOptions StatusToOptions(OpTaskStatus.Enum stat)
        {
            switch (stat)
            {
                case OpTaskStatus.Enum.Canceled:
                    return TaskOptions.Status_Canceled;
                case OpTaskStatus.Enum.Finished_succesfully:
                    return TaskOptions.Status_Finished_succesfully;
                case OpTaskStatus.Enum.Finished_with_error:
                    return TaskOptions.Status_Finished_with_error;
                case OpTaskStatus.Enum.In_progress:
                    return TaskOptions.Status_In_progress;
                case OpTaskStatus.Enum.Not_Started:
                    return TaskOptions.Status_Not_Started;
                case OpTaskStatus.Enum.Planned:
                    return TaskOptions.Status_Planned;
                case OpTaskStatus.Enum.WaitingForAcceptance:
                    return TaskOptions.Status_WaitingForAcceptance;
                case OpTaskStatus.Enum.Suspended:
                    return TaskOptions.Status_Suspended;
                case OpTaskStatus.Enum.Verified:
                    return TaskOptions.Status_Verified;
                case OpTaskStatus.Enum.RealizationNotPossible:
                    return TaskOptions.Status_RealizationNotPossible;
                case OpTaskStatus.Enum.Rejected:
                    return TaskOptions.Status_Rejected;
                default:
                    return TaskOptions.None;
            }
        }

        /// <summary>
        /// The four route statuses map to work order flags, and any other status becomes None.
        /// </summary>
        public static WorkOrderOptions StatusToOptions(OpRouteStatus.Enum stat)
        {
            switch (stat)
            {
                case OpRouteStatus.Enum.Accepted:
                    return WorkOrderOptions.Status_Accepted;
                case OpRouteStatus.Enum.Finished:
                    return WorkOrderOptions.Status_Finished;
                case OpRouteStatus.Enum.InProgress:
                    return WorkOrderOptions.Status_InProgress;
                case OpRouteStatus.Enum.Planned:
                    return WorkOrderOptions.Status_Planned;
                default:
                    return WorkOrderOptions.None;
            }
        }

        /// <summary>
        /// The ten package statuses map to their flags, and any other status becomes None.
        /// </summary>
        public static PackageOptions StatusToOptions(PackageStatus stat)
        {
            switch (stat)
            {
                case PackageStatus.New:
                    return PackageOptions.Status_New;
                case PackageStatus.Sent:
                    return PackageOptions.Status_Sent;
                case PackageStatus.Wrong:
                    return PackageOptions.Status_Wrong;
                case PackageStatus.Accepted:
                    return PackageOptions.Status_Accepted;
                case PackageStatus.Distributed:
                    return PackageOptions.Status_Distributed;
                case PackageStatus.Removed:
                    return PackageOptions.Status_Removed;
                case PackageStatus.NewOrder:
                    return PackageOptions.Status_NewOrder;
                case PackageStatus.Ordered:
                    return PackageOptions.Status_Ordered;
                case PackageStatus.ToCompletion:
                    return PackageOptions.Status_ToCompletion;
                case PackageStatus.InCompletion:
                    return PackageOptions.Status_InCompletion;
                default:
                    return PackageOptions.None;
            }
        } 


    }    
}
