/*
 * Holds data items keyed by a data type id plus an index and tracks each item's change state, so
 * edits can later be sorted into additions, updates and deletions. Reads find an item by that pair
 * and parse its stored object with GenericConverter. Writes update the first match or append a New
 * item. Removal takes an item out of the list only while it is New or when forced; otherwise the
 * item is marked Delete and stays, so lookups, index calculations and SetValue still see it.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects
{
    [CollectionDataContract]
    public class OpDataList<TSource> : List<TSource> where TSource : IOpData, IOpDataProvider, new()
    {
        public bool HasChanged
        {
            get
            {
                // Any state other than Loaded or Transpassive counts as a change, and one such
                // item is enough for true; an empty list gives false.
                var changedCount = this.Count(d => d.OpState != OpChangeState.Loaded && d.OpState != OpChangeState.Transpassive);
                return changedCount > 0;
            }
        }

        public OpDataList()
        { }

        public OpDataList(IEnumerable<TSource> collection) : base(collection)
        { }

        /// <summary>
        /// There is no override here, so this hides List.Remove: a caller holding the object as
        /// List&lt;TSource&gt; or ICollection&lt;TSource&gt; reaches the base removal and skips the
        /// soft delete.
        /// </summary>
        public bool Remove(TSource item)
        {
            return this.Remove(item, false);
        }

        public bool Remove(TSource item, bool forceRemove)
        {
            if (forceRemove)
            {
                // Forced removal reports true whether or not the item was present.
                base.Remove(item);
                return true;
            }

            if (item.OpState == OpChangeState.New)
            {
                return base.Remove(item);
            }
            else
            {
                // An item that is not New is only marked Delete and left in place. True is
                // returned even when the item is not in the list.
                item.OpState = OpChangeState.Delete;
                return true;
            }
        }

        /// <summary>
        /// This hides List.RemoveAt, so calls through a List&lt;TSource&gt; reference bypass the
        /// soft delete.
        /// </summary>
        public new void RemoveAt(int index)
        {
            this.RemoveAt(index, false);
        }

        public void RemoveAt(int index, bool forceRemove)
        {
            if (forceRemove)
            {
                base.RemoveAt(index);
                return;
            }

            TSource item = default(TSource);
            try
            {
                item = this[index];
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // A New item is physically removed, which shifts later items down one index; any
                // other item is marked Delete and keeps its position.
                if (item.OpState == OpChangeState.New)
                {
                    base.RemoveAt(index);
                }
                else
                {
                    item.OpState = OpChangeState.Delete;
                }
            }
        }

        public OpDataList<TSource> Clone(IDataProvider dataProvider)
        {
            OpDataList<TSource> clonedDataList = new OpDataList<TSource>();
            base.ForEach(w => clonedDataList.Add((TSource)w.Clone(dataProvider)));
            return clonedDataList;
        }

        #region Get

        public bool Exists(long idDataType)
        {
            return this.Any(d => d.IdDataType == idDataType);
        }

        public bool Exists(long idDataType, int index)
        {
            return this.Any(d => d.IdDataType == idDataType && d.Index == index);
        }

        /// <summary>
        /// Bulunan idDataType ahip data itemlari icerisinde en buyuk index sayisina sahip itemin index degerini 1 arttirir. Bulunamazsa 0 gonderir. 
        /// </summary>
        public int GetNextIndex(long idDataType)
        {
            // Delete-marked items still count, so gaps are not filled: indexes 0 and 2 give 3.
            List<TSource> list = this.Where(d => d.IdDataType == idDataType).ToList();
            if (list != null && list.Count > 0)
                return list.Max(d => d.Index) + 1;
            else
                return 0;
        }

        public int GetFirstFreeIndex(long idDataType)
        {
            // Returns the smallest non-negative index not in use for the type, filling gaps:
            // indexes 0, 1 and 3 give 2, and no items give 0. Delete-marked items still hold their
            // index.
            HashSet<int> usedNumbers = new HashSet<int>(this.Where(d => d.IdDataType == idDataType).Select(d => d.Index));
            int nextUnusedNumber = 0;
            while (usedNumbers.Contains(nextUnusedNumber))
            {
                ++nextUnusedNumber;
            }

            return nextUnusedNumber;
        }

        private T GetValue<T>(long idDataType, int index)
        {
            return GetValue<T>(idDataType, index, null);
        }

        private T GetValue<T>(long idDataType, int index, IFormatProvider provider)
        {
            // Find returns only the first match and yields default when there is none, so callers
            // check the pair with Exists first, as TryGetValue does. A Delete-marked item is still
            // read.
            var opData = this.Find(d => d.IdDataType == idDataType && d.Index == index);
            var value = opData.Value;
            // A null stored value gives default(T), for example 0 for int, without parsing.
            if (value == null)
            {
                return default(T);
            }
            else if (provider == null)
            {
                return GenericConverter.Parse<T>(value);
            }
            else
            {
                return GenericConverter.Parse<T>(value, provider);
            }
        }

        private T? GetNullableValue<T>(long idDataType, int index) where T : struct
        {
            // Same lookup and precondition as GetValue, but a null value maps to null instead of
            // default(T), and no format provider is used.
            var value = this.Find(d => d.IdDataType == idDataType && d.Index == index).Value;
            if (value == null)
            {
                return null;
            }
            else
            {
                return GenericConverter.Parse<T>(value);
            }
        }

        private List<T> GetValues<T>(long idDataType, IFormatProvider provider)
        {
            // Takes every item with the type in list order, including Delete-marked ones. Null
            // values are skipped, so the result can be shorter than the number of matches.
            var svalues = this.FindAll(d => d.IdDataType == idDataType).Select(x => x.Value).ToList();
            if (svalues.IsNotEmpty() == false)
            {
                return new List<T>();
            }

            List<T> values = new List<T>();
            foreach (var value in svalues)
            {
                if (value != null)
                {
                    if (provider == null)
                    {
                        values.Add(GenericConverter.Parse<T>(value));
                    }
                    else
                    {
                        values.Add(GenericConverter.Parse<T>(value, provider));
                    }
                }
            }
            return values;
        }

        public List<T> TryGetValues<T>(long idDataType)
        {
            return this.TryGetValues<T>(idDataType, null);
        }

        public List<T> TryGetValues<T>(long idDataType, IFormatProvider provider)
        {
            if (this.Exists(idDataType))
            {
                return this.GetValues<T>(idDataType, provider);
            }

            return new List<T>();
        }

        public T TryGetValue<T>(long idDataType)
        {
            // Overloads without an index read index 0, the same slot that SetValue(idDataType,
            // value) writes.
            return this.TryGetValue<T>(idDataType, 0);
        }

        public T TryGetValue<T>(long idDataType, int index)
        {
            return this.TryGetValue<T>(idDataType, index, null);
        }

        public T TryGetValue<T>(long idDataType, IFormatProvider provider)
        {
            return this.TryGetValue<T>(idDataType, 0, provider);
        }

        public T TryGetValue<T>(long idDataType, int index, IFormatProvider provider)
        {
            // A missing pair returns default(T), which callers cannot tell apart from a stored
            // null or a stored zero.
            if (this.Exists(idDataType, index))
            {
                return this.GetValue<T>(idDataType, index, provider);
            }

            return default(T);
        }

        public T? TryGetNullableValue<T>(long idDataType) where T : struct
        {
            return this.TryGetNullableValue<T>(idDataType, 0);
        }

        public T? TryGetNullableValue<T>(long idDataType, int index) where T : struct
        {
            // A missing pair and a null value both give null, so 0 and absent stay distinct,
            // unlike TryGetValue.
            if (this.Exists(idDataType, index))
            {
                return this.GetNullableValue<T>(idDataType, index);
            }

            return null;
        }

        #endregion

        #region Set

        /// <summary>
        /// Add Value
        /// </summary>
        private void AddValue(long idDataType, int index, object value)
        {
            // The new() constraint allows this construction. The item starts as New, so a later
            // Remove drops it outright.
            TSource data = new TSource();
            data.IdDataType = idDataType;
            data.Index = index;
            data.Value = value;
            data.OpState = OpChangeState.New;

            base.Add(data);
        }

        /// <summary>
        /// Set Value
        /// </summary>
        public void SetValue(long idDataType, object value)
        {
            SetValue(idDataType, 0, value);
        }

        /// <summary>
        /// Set Value
        /// </summary>
        public void SetValue(long idDataType, int index, object value)
        {
            // The first match by type and index is updated. A Delete-marked item is still found,
            // so its value is overwritten, it is marked Modified again, and no new item is added.
            var data = this.Find(d => d.IdDataType == idDataType && d.Index == index);
            if (data != null)
            {
                // An equal value on a live item changes nothing, so a Loaded item stays Loaded.
                // ValueEquals also lets int 5 and long 5 count as equal.
                if (!OpDataUtil.ValueEquals(data.Value, value) || data.OpState == OpChangeState.Delete)
                {
                    data.Value = value;
                    // A New item keeps New, so it is still treated as an addition.
                    if (data.OpState != OpChangeState.New)
                    {
                        data.OpState = OpChangeState.Modified;

                        // For OpData with a remote-write data type, both write-command result
                        // flags are cleared, since ~A & ~B equals ~(A | B), so an earlier write
                        // result is not kept beside the new value.
                        if (data is LORROTEC.Suite.UI.Business.Objects.CORE.OpData &&
                                (data as LORROTEC.Suite.UI.Business.Objects.CORE.OpData).DataType != null &&
                                (data as LORROTEC.Suite.UI.Business.Objects.CORE.OpData).DataType.IsRemoteWrite)
                            (data as LORROTEC.Suite.UI.Business.Objects.CORE.OpData).DataStatus &= ~DataStatus.WriteCommandFailed &
                                                                                              ~DataStatus.WriteCommandSuccessful;

                    }
                }
            }
            else
            {
                AddValue(idDataType, index, value);
            }
        }

        public void SetStatus(long idDataType, OpChangeState changeState)
        {
            // Sets the state directly on every match, with no transition rules; nothing is added
            // or removed.
            var datas = this.FindAll(d => d.IdDataType == idDataType);
            foreach (var data in datas)
            {
                data.OpState = changeState;
            }
        }

        public void SetStatus(long idDataType, int index, OpChangeState changeState)
        {
            var datas = this.FindAll(d => d.IdDataType == idDataType && d.Index == index);
            foreach (var data in datas)
            {
                data.OpState = changeState;
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Delete Values
        /// </summary>
        public void DeleteValue(long idDataType, bool forceRemove = false)
        {
            // The snapshot is needed because removing New items inside the loop would change the
            // list being enumerated.
            var deleteDataList = this.Where(d => d.IdDataType == idDataType).ToList();
            foreach (var deleteData in deleteDataList)
            {
                this.DeleteValue(idDataType, deleteData.Index, forceRemove);
            }
        }

        /// <summary>
        /// Delete Value
        /// </summary>
        public void DeleteValue(long idDataType, int index, bool forceRemove = false)
        {
            // Only the first match for the pair is removed or marked; a missing pair is ignored.
            var data = this.Find(d => d.IdDataType == idDataType && d.Index == index);
            if (data != null)
            {
                this.Remove(data, forceRemove);
            }
        }

        /// <summary>
        /// Delete All
        /// </summary>
        public void DeleteAll()
        {
            // New items go first. If everything were marked Delete beforehand, the New ones would
            // no longer be recognised and would stay in the list as deletions.
            var newDataList = this.Where(w => w.OpState == OpChangeState.New).ToList();
            newDataList.ForEach(w => this.Remove(w));
            base.ForEach(w => w.OpState = OpChangeState.Delete);
        }

        #endregion

        /// <summary>
        /// Assign References
        /// This method to pass the other dataobjects referenced to the current list.
        /// </summary>
        /// <param name="dataprovider"></param>
        public void AssignReferences(IDataProvider dataprovider)
        {
            this.ForEach(w => w.AssignReferences(dataprovider));
        }
    }
}
