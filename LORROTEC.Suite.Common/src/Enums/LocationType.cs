namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Type of a location (ID_LOCATION_TYPE). GasStation is 1: the app counts the locations of the
    /// refill list with "ID_LOCATION_TYPE IN (1)" (App.xaml.cs) and the list keeps the gas stations.
    /// </summary>
    public enum LocationType
    {
        GasStation = 1
    }
}
