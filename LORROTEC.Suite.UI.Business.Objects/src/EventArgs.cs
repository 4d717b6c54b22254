/*
 * Declares the handler signature for data-change events carrying DataChangedEventArgs.
 */
namespace LORROTEC.Suite.UI.Business.Objects
{
    public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);
}
