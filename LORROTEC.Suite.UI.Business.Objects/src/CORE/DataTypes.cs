namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Data type ids (ID_DATA_TYPE) read and written through the data lists of packages, tariffs
    /// and profiles. The ids are those of the DATA_TYPE table.
    /// </summary>
    public static class DataTypes
    {
        /// <summary>
        /// Profile id of an operator, distributor, module, location, meter or device; 004
        /// ProfileComponent reads and writes the same data under the literal id 10020.
        /// </summary>
        public const long CFG_MODULE_PROFILE = 10020;
        public const long AddressPackage = 2;
        public const long PackageFromVelvira = 3;
        public const long DistributionWarehouseReceiveDate = 4;
        public const long PackageMovementDate = 5;
        public const long Waybill = 6;
        public const long ReceiptConfirmationProvided = 7;
        public const long PackageReceiptConfirmationFile = 8;
        public const long PackageAcceptingOrderOperator = 9;
        public const long PackageCompletingOrderOperator = 10;
        public const long DT_TARIFF_CODE = 11;
        public const long DT_TARIFF_IS_ACTIVE = 12;
        public const long DT_ACTIVATION_DATE = 13;
        public const long DT_CALORIFIC_VALUE = 14;
        public const long DT_CARBON_TAX = 15;
        public const long DT_CARBON_TAX_VAT = 16;
        public const long DT_CONSUMER_TAG_NO = 17;
        public const long DT_ID_PRODUCT_CODE = 18;
        public const long DT_NOTES = 19;
        public const long DT_PRICE_POSTPAID_FIXED_DAILY = 20;
        public const long DT_PRICE_PREPAID_VARIABLE = 21;
        public const long DT_PRODUCT_CHARGE = 22;
        public const long DT_PRODUCT_CHARGE_VAT = 23;
        public const long DT_STANDING_CHARGE = 24;
        public const long DT_STANDING_CHARGE_VAT = 25;
        public const long DT_TARIFF_BILLING_PLUGIN_PREPAID_FREQ_RECEIVED = 26;
        public const long DT_TARIFF_BILLING_PLUGIN_TOPUP_ACTION_FINISHED = 27;
    }
}
