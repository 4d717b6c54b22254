namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    /// <summary>
    /// The background service that sends queued data to the server.
    /// </summary>
    public interface IServiceBackGround
    {
        void RunService();
        void RestartService();
        void StopService();
    }
}
