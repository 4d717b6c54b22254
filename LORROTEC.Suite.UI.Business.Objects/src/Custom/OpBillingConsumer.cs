/*
 * Holds one billing consumer's identifiers, copied once from a DB_BILLING_CONSUMER row by the
 * second constructor. Every property has a private setter, so an instance made with the
 * parameterless constructor keeps all numbers at zero and DevicePhoneNbr null.
 */
using System;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    public class OpBillingConsumer
    {
        public Int32 IdConsumer { get; private set; }
        public Int32 IdActor { get; private set; }
        public Int32 IdDistributor { get; private set; }
        public Int32 IdConsumerType { get; private set; }
        public Int32 IdTariff { get; private set; }
        public Int32 IdDeviceType { get; private set; }
        public Int64 SerialNbr { get; private set; }
        public Int64 ParentSerialNbr { get; private set; }
        public String DevicePhoneNbr { get; private set; }
        public Int64 IdLocation { get; private set; }

        /// <summary>
        /// A device counts as present only when both the serial number and the device type id are
        /// positive. For example, SerialNbr 0 with IdDeviceType 5 gives false, as does any default
        /// instance.
        /// </summary>
        public Boolean HasDevice { get { return SerialNbr > 0 && IdDeviceType > 0; } }

        public OpBillingConsumer()
        {
        }

        /// <summary>
        /// Reads the row's members directly, so passing null throws a NullReferenceException.
        /// </summary>
        public OpBillingConsumer(LORROTEC.Suite.Data.DB.DB_BILLING_CONSUMER billingConsumer)
        {
            IdConsumer = billingConsumer.ID_CONSUMER;
            IdActor = billingConsumer.ID_ACTOR;
            IdDistributor = billingConsumer.ID_DISTRIBUTOR;
            IdConsumerType = billingConsumer.ID_CONSUMER_TYPE;
            IdTariff = billingConsumer.ID_TARIFF;
            IdDeviceType = billingConsumer.ID_DEVICE_TYPE;
            IdLocation = billingConsumer.ID_LOCATION;
            SerialNbr = billingConsumer.SERIAL_NBR;
            ParentSerialNbr = billingConsumer.PARENT_SERIAL_NBR;
            DevicePhoneNbr = billingConsumer.DEVICE_PHONE_NBR;
        }

        public override string ToString()
        {
            return $"Consumer id: {IdConsumer}, SerialNbr: {SerialNbr}, Location id: {IdLocation}, ParentSerialNbr: {ParentSerialNbr}";
        }
    }
}
