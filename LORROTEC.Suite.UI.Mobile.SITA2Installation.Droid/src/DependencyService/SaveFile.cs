/*
 * Writes bytes to fileName under pathToSave, removing any existing file first. File.Delete raises
 * no error when the file is absent.
 */
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using System.IO;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    class SaveFile : ISaveFile
    {
        public void SaveBytaArrayToFile(byte[] fileByte, string fileName, string pathToSave)
        {
            var filePath = Path.Combine(pathToSave, fileName);
            File.Delete(filePath);
            File.WriteAllBytes(filePath, fileByte);
        }
    }
}
