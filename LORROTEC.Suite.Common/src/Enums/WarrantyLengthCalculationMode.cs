namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Date the warranty length is counted from (warranty start date calculation method id). The numeric value is the id of the matching row in the database; the code states none, so the members keep their declared order.
    /// </summary>
    public enum WarrantyLengthCalculationMode
    {
        ShippingDate,
        ShippingDateMonthEnd,
        InstallationDate
    }
}
