/*
 * Helpers for the installation app that unpack a zip archive into a folder, resolve culture names,
 * build paths under a platform-supplied folder and read a stream into a byte array. Extraction
 * reads each archive entry fully with ReadFully and passes the bytes, the entry name and the
 * target folder to the ISaveFile service obtained from Xamarin.Forms' DependencyService. Entries
 * that would land outside the target folder are filtered out first by IsInsideFolder. Path
 * building likewise gets its base folder from DependencyService.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Utils
{
    public class Utils
    {
        /// <exclude>Excluded</exclude>
        public static void ExtractFile(string pathToFile, string pathToUnpack)
        {
            try
            {
                // A missing archive is not an error: the method returns without creating the
                // target folder.
                if (!File.Exists(pathToFile))
                {
                    return;
                }
                if (!Directory.Exists(pathToUnpack))
                {
                    Directory.CreateDirectory(pathToUnpack!);
                }
                using ZipArchive archive = ZipFile.OpenRead(pathToFile);
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    // Entries such as "../x" that resolve outside the target folder are skipped
                    // rather than written.
                    if (!IsInsideFolder(pathToUnpack, entry.FullName))
                    {
                        continue;
                    }
                    Stream entryStream = entry.Open();
                    if (entryStream is not null)
                    {
                        // Each entry is buffered whole in memory before the platform service
                        // writes it under its archive name.
                        DependencyService.Get<ISaveFile>().SaveBytaArrayToFile(ReadFully(entryStream), entry.FullName, pathToUnpack);
                    }
                }
            }
            catch (Exception)
            {
                // Every failure, including a corrupt archive, is passed on to the caller, so a
                // partial unpack is not mistaken for a complete one.
                throw;
            }
        }

        private static bool IsInsideFolder(string folder, string entryName)
        {
            string basePath = Path.GetFullPath(folder);
            // The trailing separator keeps a sibling such as /data/unpack2 from passing the prefix
            // check for /data/unpack.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string target = Path.GetFullPath(Path.Combine(basePath, entryName));
            return target.StartsWith(basePath, StringComparison.Ordinal);
        }

        /// <exclude>Excluded</exclude>
        public static string[] GetAvailableCultureName()
        {
            return new string[] { "en-GB", "fr-FR" };
        }

        /// <exclude>Excluded</exclude>
        public static CultureInfo GetCultureInfo(string cultureName)
        {
            try
            {
                return CultureInfo.GetCultureInfo(cultureName);
            }
            catch (Exception)
            {
                // Any failure, such as an unknown or null name, falls back to the current culture
                // instead of throwing.
                return CultureInfo.CurrentCulture;
            }
        }

        /// <exclude>Excluded</exclude>
        public static string GetPathIMREVA(string partialPath, string fileName = "")
        {
            string generalFolderPath = DependencyService.Get<IPathToGeneralFolder>().GetPath();
            // A null or empty fileName gives just the general folder combined with partialPath.
            if (string.IsNullOrEmpty(fileName))
            {
                return Path.Combine
                (
                    generalFolderPath,
                    partialPath
                );
            }
            else
            {
                return Path.Combine
                (
                    generalFolderPath,
                    partialPath,
                    fileName
                );
            }
        }

        /// <exclude>Excluded</exclude>
        public static byte[] ReadFully(Stream input)
        {
            using MemoryStream ms = new();
            // Copies from the stream's current position to its end, and the input stream is left
            // open.
            input.CopyTo(ms);
            return ms.ToArray();
        }
    }
}
