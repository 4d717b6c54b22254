namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    /// <summary>
    /// Hands out the platform log named after the calling source file.
    /// </summary>
    public interface ILogManager
    {
        ILogger GetLog([System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = "");
    }
}
