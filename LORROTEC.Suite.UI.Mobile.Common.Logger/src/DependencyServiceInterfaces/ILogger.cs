namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    /// <summary>
    /// One platform log. Each call writes the text at its level, with args as format arguments.
    /// </summary>
    public interface ILogger
    {
        void Trace(string text, params object[] args);
        void Debug(string text, params object[] args);
        void Info(string text, params object[] args);
        void Warn(string text, params object[] args);
        void Error(string text, params object[] args);
        void Fatal(string text, params object[] args);
    }
}
