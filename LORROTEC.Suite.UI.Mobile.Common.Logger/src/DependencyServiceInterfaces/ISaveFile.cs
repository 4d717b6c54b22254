/*
 * Writes a byte array to a file with the given name and path.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    public interface ISaveFile
    {
        void SaveBytaArrayToFile(byte[] fileByte, string fileName, string pathToSave);
    }
}
