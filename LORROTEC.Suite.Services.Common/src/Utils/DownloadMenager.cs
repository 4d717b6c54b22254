/*
 * Downloads an archive from a URL into a cache folder under the platform's general folder, unpacks
 * it into a target folder and then empties the cache again. DownloadFile runs this sequence,
 * calling ClearFolder before and after, ExtractFile for the unzip, and ExtractFile uses ReadFully
 * to load each entry into memory. The cache file name is fixed, so each run empties the same cache
 * location first. Exceptions in DownloadFile are logged and turned into a false result, while
 * ExtractFile passes them on to its caller.
 */
using LORROTEC.Suite.Services.Common.Components;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using Xamarin.Forms;
namespace LORROTEC.Suite.Services.Common.Utils
{
    public class DownloadMenager
    {        
        /// <summary>
        /// Returns true only when the download, extraction and cleanup all finish without throwing.
        /// pathToSave is emptied before extraction, so a failure while unpacking can leave it
        /// empty.
        /// </summary>
        public static bool DownloadFile(string url, string pathToSave)
        {
            using (new TraceExecutionTime(string.Format("Method name: {0}", "DownloadFile"), 1000, new LogData(1004, LogLevel.Warning, "Execution EXCEEDED: {0}")))
            {
                try
                {
                    MobileLogger.Log(EventID.Core.StartGetDB);
                    var nameFile = "temp.EVA";
                    var pathToCacheFold = Path.Combine("Cache");
                    var pathToCacheFolder = Path.Combine(DependencyService.Get<IPathToGeneralFolder>().GetPath(), pathToCacheFold);
                    // Emptying the cache first removes any temp file left over from an earlier
                    // failed run.
                    ClearFolder(pathToCacheFolder);

                    

                    //pobierz plik
                    MobileLogger.Log(EventID.Core.StartDownloadDB, MobileLogger.Params(url));
                    using (WebClient myWebClient = new WebClient())
                    {
                        myWebClient.DownloadFile(url, Path.Combine(pathToCacheFolder, nameFile));
                    }

                    MobileLogger.Log(EventID.Core.EndDownloadDB);
                    //wypakuj plik

                    MobileLogger.Log(EventID.Core.StartUnzipFile);
                    ClearFolder(pathToSave);
                    // Passing a fixed name means the unpacked file is always saved as imreva.db3,
                    // whatever the entry is called inside the archive.
                    ExtractFile(Path.Combine(pathToCacheFolder, nameFile), pathToSave, "imreva.db3");
                    MobileLogger.Log(EventID.Core.EndUnzipFile);

                    //Czyszczenie Cachu
                    MobileLogger.Log(EventID.Core.ClearCache);
                    ClearFolder(pathToCacheFolder);

                    MobileLogger.Log(EventID.Core.EndGetDBWithSucess);
                    return true;
                }
                catch (Exception ex)
                {
                    MobileLogger.Log(EventID.Core.Exception, MobileLogger.Params(ex, ex.Message));
                    return false;
                }
            }
        }

        /// <summary>
        /// Creates the folder when it is missing; otherwise deletes its files and subfolders
        /// recursively but keeps the folder itself.
        /// </summary>
        private static void ClearFolder(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            else
            {
                var directory = new DirectoryInfo(path);
                foreach (FileInfo file in directory.GetFiles()) file.Delete();
                foreach (DirectoryInfo subDirectory in directory.GetDirectories()) subDirectory.Delete(true);
            }
        }


        /// <summary>
        /// With an empty or whitespace defultDBName each entry keeps its own file name. Otherwise
        /// every entry is written to that single name, so with two entries only the second one's
        /// bytes remain. If pathToFile does not exist, it returns without writing anything.
        /// </summary>
        public static void ExtractFile(string pathToFile, string pathToUnpack, string defultDBName = "")
        {
            try
            {
                if (!File.Exists(pathToFile))
                    return;

                if (!Directory.Exists(pathToUnpack))
                {
                    Directory.CreateDirectory(pathToUnpack);
                }

                using (ZipArchive archive = ZipFile.OpenRead(pathToFile))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        var stream = entry.Open();
                        if (stream != null)
                        {

                            var fullName = string.Empty;
                            if (string.IsNullOrWhiteSpace(defultDBName))
                            {
                                // entry.Name drops the folder part of the entry path, so entries
                                // from subfolders land directly in pathToUnpack.
                                fullName = Path.Combine(pathToUnpack, entry.Name);
                            }
                            else
                            {
                                //Zmiana nazwy pliku na posiadaną przez aplikację
                                fullName = Path.Combine(pathToUnpack, defultDBName);
                            }
                            //Usunięcie istniającego pliku
                            File.Delete(fullName);
                            //Utworzenie pliku
                            File.WriteAllBytes(fullName, ReadFully(stream));
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Copies from the stream's current position to its end, so the whole entry is held in
        /// memory as one byte array.
        /// </summary>
        private static byte[] ReadFully(Stream input)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                input.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
