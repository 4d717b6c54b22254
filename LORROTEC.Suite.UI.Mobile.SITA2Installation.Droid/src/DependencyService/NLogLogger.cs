/*
 * Adapts the app's ILogger interface to an NLog logger, forwarding each level call with its text
 * and format arguments unchanged.
 */
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    public class NLogLogger : ILogger
    {
        /// <summary>
        /// Created by NLogManager.GetLog with the caller's file name as the logger name. All output
        /// goes through the global configuration that NLogManager sets.
        /// </summary>
        private NLog.Logger log;

        public NLogLogger(NLog.Logger log)
        {
            this.log = log;
        }

        public void Debug(string text, params object[] args)
        {
            log.Debug(text, args);
        }

        public void Error(string text, params object[] args)
        {
            log.Error(text, args);
        }

        public void Fatal(string text, params object[] args)
        {
            log.Fatal(text, args);
        }

        public void Info(string text, params object[] args)
        {
            log.Info(text, args);
        }

        public void Trace(string text, params object[] args)
        {
            log.Trace(text, args);
        }

        public void Warn(string text, params object[] args)
        {
            log.Warn(text, args);
        }
    }
}
