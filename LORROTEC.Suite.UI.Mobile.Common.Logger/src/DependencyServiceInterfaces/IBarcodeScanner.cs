/*
 * Starts a scan and returns the scanned text paired with any exception.
 */
using System;
using System.Threading.Tasks;

namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    public interface IBarcodeScanner
    {
        Task<(string result, Exception exeption)> StartScan();
    }
}
