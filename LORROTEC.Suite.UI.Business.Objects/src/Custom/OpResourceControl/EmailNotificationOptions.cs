using System.Runtime.Serialization;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.Custom.OpResourceControl
{
    /// <summary>
    /// E-mail counterpart of SmsNotificationOptions: the notification masks of an operator, read
    /// from the operator's data under the shared SmsEmailNotifications* data types.
    /// </summary>
    [DataContract]
    public class EmailNotificationOptions
    {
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
        [DataMember]
        private OpOperator owner;

        public EmailNotificationOptions()
        {
            owner = new OpOperator();
        }

        public EmailNotificationOptions(OpOperator op)
        {
            // As for SMS, the owner is a copy sharing the operator's DataList, without the option
            // objects, so this object never holds itself.
            OpOperator newOp = new OpOperator(op);
            newOp.DataList = op.DataList;
            newOp.SmsNotificationOptions = null;
            newOp.EmailNotificationOptions = null;

            owner = newOp;
            issueOptions = owner.DataList.TryGetNullableValue<int>((long)MODS.UI.BaseData.SmsEmailNotificationsIssues) ?? 0;
            taskOptions = owner.DataList.TryGetNullableValue<int>((long)MODS.UI.BaseData.SmsEmailNotificationsTasks) ?? 0;
            workOrderOptions = owner.DataList.TryGetNullableValue<int>((long)MODS.UI.BaseData.SmsEmailNotificationsRoutes) ?? 0;
            packageOptions = owner.DataList.TryGetNullableValue<int>((long)MODS.UI.BaseData.SmsEmailNotificationsPackages) ?? 0;
            locationOptions = owner.DataList.TryGetNullableValue<int>((long)MODS.UI.BaseData.SmsEmailNotificationsLocations) ?? 0;
        }
    }
}
