// 005 OpOperator.HasPermission: the checks that open or close the installation steps (J13 create a
// task 701, J15 add a tank 22 / edit a tank 23).
using System.Collections.Generic;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using Xunit;

namespace LORROTEC.Suite.Tests
{
    public class PermissionTests
    {
        private static OpOperator With(params OpActivity[] activities) => new OpOperator { Activities = new List<OpActivity>(activities) };

        private static OpActivity Act(int id, bool deny, object reference = null) => new OpActivity { IdActivity = id, Deny = deny, ReferenceValue = reference };

        [Fact]
        public void A_deny_beats_an_allow_and_an_undefined_activity_gives_the_default()
        {
            // Activity 22 is both allowed and denied, and the deny wins; activity 23 is not
            // defined, so it gives false by default and true only when the third argument asks for
            // that default.
            var op = With(Act(701, false), Act(22, false), Act(22, true));
            Assert.True(op.HasPermission(701));
            Assert.False(op.HasPermission(22));
            Assert.False(op.HasPermission(23));
            Assert.True(op.HasPermission(23, null, true));
        }

        [Fact]
        public void An_allow_for_one_reference_value_does_not_open_another()
        {
            // Activity 23 is allowed only for reference 5, so reference 7 stays closed even with a
            // default of true; activity 24 is allowed in general but denied for reference 9.
            var op = With(Act(23, false, 5L), Act(24, false), Act(24, true, 9L));
            Assert.True(op.HasPermission(23, 5L));
            Assert.False(op.HasPermission(23, 7L, true));
            Assert.True(op.HasPermission(24, 7L));
            Assert.False(op.HasPermission(24, 9L));
        }
    }
}
