// 001 DataType: the name/id lookups that 004's DataTypeComponent and ViewComponent rest on.
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using Xunit;

namespace LORROTEC.Suite.Tests
{
    public class DataTypeTests
    {
        [Fact]
        public void GetName_gives_the_constant_name_or_null()
        {
            Assert.Equal("ACTIVE_LOCATION_VIEW", DataType.GetName(DataType.ACTIVE_LOCATION_VIEW));
            // An unknown id gives null instead of throwing.
            Assert.Null(DataType.GetName(-12345));
        }

        [Fact]
        public void GetId_ignores_case_and_gives_minus_one_for_unknown_names()
        {
            // GetHelperIdByName builds "HELPER_" + a column name in whatever case the caller has.
            Assert.Equal(DataType.HELPER_SIM_CARD_SERIAL_NBR, DataType.GetId("helper_sim_card_serial_nbr"));
            // An unknown name and an empty string both give -1, not an exception.
            Assert.Equal(-1, DataType.GetId("HELPER_NO_SUCH_COLUMN"));
            Assert.Equal(-1, DataType.GetId(""));
        }

        [Fact]
        public void GetIds_by_prefix_gives_the_active_view_types()
        {
            // GetIds returns (name, id) tuples for every constant whose name starts with the
            // prefix.
            var ids = DataType.GetIds("ACTIVE_");
            Assert.Contains(ids, t => t.Item1 == "ACTIVE_LOCATION_VIEW" && t.Item2 == DataType.ACTIVE_LOCATION_VIEW);
            Assert.All(ids, t => Assert.StartsWith("ACTIVE_", t.Item1));
            // If the distinct ids match the list's count, no two names with this prefix share an
            // id.
            Assert.Equal(ids.Count, ids.Select(t => t.Item2).Distinct().Count());
        }

        [Fact]
        public void CorrectValueType_reads_texts_with_the_invariant_culture_and_a_comma()
        {
            // The text is trimmed and a comma is taken as the decimal separator, so " 12,5 " gives
            // 12.5m. Each expected value has the type its class must produce: decimal, long, or
            // double.
            Assert.Equal(12.5m, DataType.CorrectValueType((long)DataTypeClass.Decimal, " 12,5 "));
            Assert.Equal(42L, DataType.CorrectValueType((long)DataTypeClass.Integer, "42"));
            Assert.Equal(0.25, DataType.CorrectValueType((long)DataTypeClass.ANALOG, "0.25"));
        }
    }
}
