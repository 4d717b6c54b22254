namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Map.DistanceCalculation
{
    /// <summary>
    /// Unit in which GeoCodeCalc.CalcDistance returns a distance.
    /// </summary>
    public enum GeoCodeCalcMeasurement
    {
        Meters,
        Kilometers,
        Miles
    }
}
