// 005 business objects as the app builds them from rows (ConvertList with the real MobileDataProvider
// over the operator's local SQLite): depository elements (J10 depository list), service summaries,
// DW alarms and the typed reads of IOpData; and 004 ProfileComponent's profile lookup for component
// data (the task time limit and abort reasons, J24, J25).
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Services.Common.Utils;
using LORROTEC.Suite.UI.Business.Components.CORE;
using LORROTEC.Suite.UI.Business.MobileDataProvider;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using Xamarin.Forms;
using Xunit;
using DW = LORROTEC.Suite.UI.Business.Objects.DW;

namespace LORROTEC.Suite.Tests
{
    [Collection(FormsCollection.Name)]
    public class BusinessObjectsTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public BusinessObjectsTests(ServerFixture server)
        {
            this.server = server;
            TestPlatform.Init();
        }

        [Fact]
        public void GetProfileDataForProfileComponentData_gives_one_entry_for_a_datum_passed_twice()
        {
            var provider = server.LoggedIn("jan.kowalski", "tech123", out _);
            // Station 101 is assigned the seed's profile 1 (data type 10020), which holds the
            // task time limit (10282); J25 reads it per location.
            provider.SQLiteClient.Database.Insert(new SQLiteDB.DATA
            {
                ID_DATA = 9001, ID_LOCATION = 101, ID_DATA_TYPE = 10020, INDEX_NBR = 0, VALUE = "1"
            });
            var datum = new OpProfileComponentData(null, 101, null, 10282, null, null)
            {
                Modules = new List<Module> { Module.SITA2Installation }
            };

            bool found = ProfileComponent.GetProfileDataForProfileComponentData(provider, new List<OpProfileComponentData> { datum, datum },
                out var fromMeter, out var fromLocation, out var fromDistributor, out var fromOperator);

            Assert.True(found);
            var entry = Assert.Single(fromLocation);
            Assert.Equal("2", entry.Value.Values.Single()?.ToString());
        }

        [Fact]
        public void DepositoryElement_ConvertList_leaves_Article_null_when_the_article_is_not_stored()
        {
            var provider = server.LoggedIn("jan.kowalski", "tech123", out _);
            // A probe in Jan's depository (104) whose article the local ARTICLE table lacks.
            var row = new DB_DEPOSITORY_ELEMENT
            {
                ID_DEPOSITORY_ELEMENT = 901, ID_LOCATION = 104, ID_ARTICLE = 99, ID_DEVICE_TYPE_CLASS = 1,
                ID_DEVICE_STATE_TYPE = 0, SERIAL_NBR = 70019001, START_DATE = new DateTime(2026, 11, 1, 8, 0, 0)
            };

            var element = Assert.Single(OpDepositoryElement.ConvertList(new[] { row }, provider, loadNavigationProperties: true));

            Assert.Null(element.Article);
            Assert.Equal(104, element.Location.IdLocation);
        }

        [Fact]
        public void ServiceSummary_ConvertList_gives_each_row_the_total_and_name_of_its_own_list()
        {
            var provider = server.LoggedIn("jan.kowalski", "tech123", out _);
            provider.ServiceListDict[1] = new OpServiceList { ID_SERVICE_LIST = 1, SERVICE_NAME = "Tank installation" };
            var rows = new[]
            {
                new DB_SERVICE_SUMMARY { ID_SERVICE_LIST = 1, ID_SERVICE_PACKAGE = 11, COST = 10, AMOUNT = 2 },
                new DB_SERVICE_SUMMARY { ID_SERVICE_LIST = 2, ID_SERVICE_PACKAGE = 21, COST = 5, AMOUNT = 3 },
            };

            var summaries = OpServiceSummary.ConvertList(rows, provider);

            // The summary text shown for a service list: its name and the cost of its own packages.
            Assert.Equal(new[] { "Tank installation - 20 PLN", "15 PLN" }, summaries.Select(s => s.ServiceListSummary));
        }

        [Fact]
        public void Alarm_ConvertList_loads_the_location_and_operator_when_asked()
        {
            var provider = server.LoggedIn("jan.kowalski", "tech123", out OpOperator op);
            var row = new Data.DB.DW.DB_ALARM { ID_ALARM = 1, ID_LOCATION = 101, ID_OPERATOR = op.IdOperator };

            var alarm = Assert.Single(DW.OpAlarm.ConvertList(new[] { row }, provider, true));

            Assert.Equal(101, alarm.Location?.IdLocation);
            Assert.Equal("jan.kowalski", alarm.Operator?.LOGIN);
        }

        [Fact]
        public void OpData_TryGetValue_gives_the_default_for_an_unparsable_value_while_GetValue_throws()
        {
            // The Try readers are for values typed in the field that may not be numbers.
            var data = new OpData { IdDataType = 104781, Value = "abc" };

            Assert.Equal(0, data.TryGetValue<int>());
            Assert.Null(data.TryGetNullableValue<int>());
            Assert.Throws<FormatException>(() => data.GetValue<int>());
        }
    }
}
