/*
 * Wraps a sequence as an OpDataList and replays one list's recorded changes onto another.
 */
using System.Linq;
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Business.Objects
{
    public static class OpDataListExtensions
    {
        public static OpDataList<T> ToOpDataList<T>(this IEnumerable<T> items) where T : IOpData, IOpDataProvider, new()
        {
            var opDataList = new OpDataList<T>();
            opDataList.AddRange(items);
            return opDataList;
        }

        public static OpDataList<T> MergeDiff<T>(this OpDataList<T> originalList, OpDataList<T> changeList) where T : IOpData, IOpDataProvider, new()
        {
            // New and Modified items are written through SetValue, then Delete items are
            // soft-deleted; items in any other state are skipped. The original list is changed in
            // place and returned.
            var addUpdateOpDataList = changeList.Where(d => d.OpState == OpChangeState.New || d.OpState == OpChangeState.Modified);
            foreach (var d in addUpdateOpDataList)
                originalList.SetValue(d.IdDataType, d.Index, d.Value);

            var deleteOpDataList = changeList.Where(d => d.OpState == OpChangeState.Delete);
            foreach (var d in deleteOpDataList)
                originalList.DeleteValue(d.IdDataType, d.Index);
            return originalList;
        }
    }
}
