/*
 * Collects the paths of Logger*.log files from two external-storage folders whose creation day
 * falls within a date range, optionally keeping only the newest. GetLogs builds one list that
 * GetFilesFromPath appends to for each folder in turn. Failures are reported through the out
 * parameter instead of being thrown.
 */
using Android.OS;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    class GetFile : IGetFile
    {
        public List<string> GetLogs(out Exception exception, DateTime? startDate = null, DateTime? endDate = null, bool getLastFileOnly = false)
        {
            try
            {
                exception = null;
                string firstPath = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.Path, "LORROTEC EVA Installation");
                string secondPath = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.Path, "LORROTEC ELISE", "Logs");
                List<Tuple<DateTime, string>> FilesToSend = new List<Tuple<DateTime, string>>();
                // Missing dates default to today, so a call with neither date returns only logs
                // created today.
                if (endDate == null)
                {
                    endDate = DateTime.Now;
                }
                if (startDate == null)
                {
                    startDate = DateTime.Now;
                }

                // The Logs folder is scanned first, so its files lead the list and win ties below.
                GetFilesFromPath(secondPath, startDate.Value, endDate.Value, ref FilesToSend);
                GetFilesFromPath(firstPath, startDate.Value, endDate.Value, ref FilesToSend);
                if ((FilesToSend != null) && (FilesToSend.Count > 0))
                {
                    if (getLastFileOnly && FilesToSend.Count >= 1)
                    {
                        List<Tuple<DateTime, string>> tempFilesToSend = new List<Tuple<DateTime, string>>();
                        // Keeps the file with the latest creation time. If several files share
                        // that time, FirstOrDefault takes the earliest one in list order.
                        tempFilesToSend.Add(FilesToSend.FirstOrDefault(q => q.Item1 == FilesToSend.Max(i => i.Item1)));
                        FilesToSend = tempFilesToSend;
                    }

                    return FilesToSend.Select(q => q.Item2).ToList();
                }

                return new List<string>();
            }
            catch (Exception ex)
            {
                // Any IO or permission error yields an empty list, with the cause left in
                // exception.
                exception = ex;
                return new List<string>();
            }
        }
        private void GetFilesFromPath(string path, DateTime startDate, DateTime endDate, ref List<Tuple<DateTime, string>> FileToSend)
        {
            // The list is passed by ref so a null list can be replaced and the caller sees the new
            // one.
            if (FileToSend == null)
            {
                FileToSend = new List<Tuple<DateTime, string>>();
            }
            // A missing folder is skipped without error.
            if (Directory.Exists(path))
            {
                var directoryFilesName = Directory.GetFiles(path, "Logger*.log");
                if (directoryFilesName != null && directoryFilesName.Count() > 0)
                {
                    foreach (var item in directoryFilesName)
                    {
                        var creationDate = File.GetCreationTime(item);
                        // Only the date parts are compared, so both ends cover whole days. For
                        // example, a startDate of 10:00 still admits a file created at 08:00 that
                        // day.
                        if (creationDate.Date >= startDate.Date && creationDate.Date <= endDate.Date)
                        {
                            FileToSend.Add(new Tuple<DateTime, string>(creationDate, item));
                        }
                    }
                }
            }
        }
    }
}
