namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Radio protocol of a device (protocol id). LoraWan is the same protocol as LoRaWan. The numeric value is the id of the matching row in the database; the code states none, so the members keep their declared order.
    /// </summary>
    public enum Protocol
    {
        Sigfox,
        LoRaWan,
        LoraWan = LoRaWan,
        HTTPSIGFOX,
        HTTPLORA
    }
}
