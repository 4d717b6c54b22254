// 004 SQLiteHelper<T>: the query builder under the app's local reads (location count and lists,
// tasks, meters: J10, J11, J13, J15).
using System.Linq;
using LORROTEC.Suite.UI.Business.MobileDataProvider;
using SQLite;
using Xunit;
using LOCATION = LORROTEC.Suite.Services.Common.Utils.SQLiteDB.LOCATION;

namespace LORROTEC.Suite.Tests
{
    public class SQLiteHelperTests
    {
        /// <summary>
        /// Six rows are added: ID_LOCATION_TYPE is i % 2 + 1, so rows 2, 4 and 6 get type 1 and the
        /// odd rows get type 2, and rows 1 to 3 belong to distributor 1 and rows 4 to 6 to
        /// distributor 2.
        /// </summary>
        private static SQLiteConnection Locations()
        {
            var db = new SQLiteConnection(":memory:");
            db.CreateTable<LOCATION>();
            for (int i = 1; i <= 6; i++)
                db.Insert(new LOCATION { ID_LOCATION = i, ID_LOCATION_TYPE = i % 2 + 1, ID_DISTRIBUTOR = i <= 3 ? 1 : 2 });
            return db;
        }

        [Fact]
        public void Sql_and_row_conditions_both_hold_and_the_limit_comes_after_them()
        {
            using var db = Locations();
            var query = new MobileDataProvider.SQLiteHelper<LOCATION>(db);
            query.AddCustomWhere("ID_LOCATION_TYPE IN (1)");          // 2, 4, 6
            // A null condition is ignored and does not change the result.
            query.AddCustomWhere(null);
            query.AddWhere(l => l.ID_DISTRIBUTOR == 2);               // 4, 6
            // The limit has to count rows after both filters: applied first, it would keep row 2,
            // which then fails the distributor check and leaves nothing, instead of row 4.
            query.AddTake(1);
            var rows = query.GenerateCommand().ExecuteQuery<LOCATION>();
            Assert.Equal(new long[] { 4 }, rows.Select(r => r.ID_LOCATION));
        }

        [Fact]
        public void Without_row_conditions_the_limit_goes_to_the_database()
        {
            using var db = Locations();
            var query = new MobileDataProvider.SQLiteHelper<LOCATION>(db);
            query.AddTake(2);
            // With no row conditions the limit becomes a bound SQL LIMIT parameter, and the
            // argument gives the selected column list.
            var command = query.GenerateCommand("ID_LOCATION");
            Assert.Equal("SELECT ID_LOCATION FROM LOCATION LIMIT ?", command.CommandText);
            Assert.Equal(2, command.ExecuteQuery<LOCATION>().Count);
        }
    }
}
