namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Values of a task (its task data). The value is the data type id (ID_DATA_TYPE) the value is stored under; the code states none, so the members keep their declared order.
    /// </summary>
    public enum TaskDataTypes
    {
        AdditionalPayment,
        ArrangedFitterVisitDate,
        ArrangedFitterVisitNote,
        ClientOrderedToPay,
        ClientPaymentAmount,
        ClientPaymentDate,
        ClientPaymentDone,
        FitterOrderedToPay,
        FitterPaymentDate,
        FitterPaymentDone,
        FitterVisitDate,
        LORROTECMySCVisible,
        MaintenanceNotes,
        PaymentAmount,
        PaymentNote,
        ProtocolSubmitDate,
        SalesOrder,
        WarrantyService
    }
}
