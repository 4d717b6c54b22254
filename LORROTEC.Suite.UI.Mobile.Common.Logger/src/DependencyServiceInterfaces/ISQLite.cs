using SQLite;

namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    /// <summary>
    /// The local database file of the device.
    /// </summary>
    public interface ISQLite
    {
        SQLiteConnection GetConnection();
        void SaveDatabaseFile(byte[] fileBytes);
        bool DatabaseExist();
        string PathToDB();
    }
}
