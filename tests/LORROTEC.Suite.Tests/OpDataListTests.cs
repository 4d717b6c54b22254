// 005 OpDataList: the change states that decide what a save sends (J23), and the coordinates the
// location list and map read from it (J11, J14).
using System.Globalization;
using System.Threading;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using Xunit;

namespace LORROTEC.Suite.Tests
{
    public class OpDataListTests
    {
        /// <summary>
        /// The helper builds a row as if read from storage: IdData is 100 plus the type, so type 7
        /// gets 107, and the state is set to Loaded after construction.
        /// </summary>
        private static OpData Loaded(long idDataType, object value)
        {
            // A stored DATA row: its id is its own.
            var data = new OpData { IdData = 100 + idDataType, IdDataType = idDataType, Value = value };
            data.OpState = OpChangeState.Loaded;
            return data;
        }

        [Fact]
        public void Changes_mark_loaded_items_modified_or_deleted_and_drop_unsaved_ones()
        {
            var list = new OpDataList<OpData> { Loaded(1, "a"), Loaded(2, "b") };
            Assert.False(list.HasChanged);

            // Setting the same value again must leave HasChanged false.
            list.SetValue(1, "a");                      // same value: no change
            Assert.False(list.HasChanged);
            list.SetValue(1, "A");
            list.SetValue(3, "new");
            list.DeleteValue(2);
            // Type 3 was only added in memory and never stored, so deleting it removes the item
            // from the list instead of marking it for deletion.
            list.DeleteValue(3);                        // never stored: gone at once

            Assert.Equal(OpChangeState.Modified, list.Find(d => d.IdDataType == 1).OpState);
            Assert.Equal(OpChangeState.Delete, list.Find(d => d.IdDataType == 2).OpState);
            Assert.Null(list.Find(d => d.IdDataType == 3));
            Assert.True(list.HasChanged);

            // A stored row marked Delete that is given a value again goes back to Modified, so a
            // save would update it rather than remove it.
            list.SetValue(2, "c");                      // deleted, then given a value again: stored
            Assert.Equal(OpChangeState.Modified, list.Find(d => d.IdDataType == 2).OpState);
            Assert.Equal("c", list.TryGetValue<string>(2));
        }

        [Fact]
        public void MergeDiff_applies_adds_and_updates_before_deletes()
        {
            var original = new OpDataList<OpData> { Loaded(1, "a"), Loaded(2, "b") };
            // The change for type 1 has no state set and updates the value; the Loaded change for
            // type 2 must not overwrite the original.
            var changes = new OpDataList<OpData> { new OpData { IdDataType = 1, Value = "A" }, Loaded(2, "ignored") };
            var deleted = Loaded(2, "b");
            deleted.OpState = OpChangeState.Delete;
            changes.Add(deleted);

            original.MergeDiff(changes);

            Assert.Equal("A", original.TryGetValue<string>(1));
            // Type 2 ends up marked Delete because the delete is applied after the adds and
            // updates.
            Assert.Equal(OpChangeState.Delete, original.Find(d => d.IdDataType == 2).OpState);
        }

        [Fact]
        public void Location_coordinates_are_read_with_the_invariant_culture()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The fr-FR culture uses a comma as its decimal separator, so reading "54.352"
                // with the current culture would not give 54.352.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                var location = new OpLocation();
                // The location reads its latitude from data type 7 and its longitude from data
                // type 8.
                location.DataList.Add(Loaded(7, "54.352"));
                location.DataList.Add(Loaded(8, "18.6466"));
                Assert.Equal(54.352, location.Latitude);
                Assert.Equal(18.6466, location.Longitude);
            }
            finally
            {
                // The culture is restored in finally so a failed assert does not leave fr-FR on
                // this thread for later tests.
                Thread.CurrentThread.CurrentCulture = before;
            }
        }
    }
}
