/*
 * Keeps a list of grid rows and a dictionary from row key to row side by side, so a row can be
 * found by key without a scan. Each hiding member updates both stores, and adding or inserting a
 * row whose key is already present throws ArgumentException. The members are hidden with new
 * rather than overridden, so calls made through a List<OpGridRow> or interface reference reach
 * only the list and leave the dictionary out of step.
 */
using System.Collections.Generic;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	/// <summary>
	/// Represents a collection with the same API as the C# List<OpGridRow> but with faster value retrieval by keys
	/// </summary>
	public class OpGridRowList : List<OpGridRow> 
	{
		private Dictionary<object, OpGridRow> itemsDict;

		/// <summary>
		/// Returns the live dictionary, so changes made through it bypass the list.
		/// </summary>
		public Dictionary<object, OpGridRow> ItemsDict { get => itemsDict; }

		public OpGridRowList()
		{
			itemsDict = new Dictionary<object, OpGridRow>();
		}

		public new void Add(OpGridRow item)
		{
			if (!itemsDict.ContainsKey(item.Key))
			{
				base.Add(item);
				itemsDict[item.Key] = item;
			}
			else
			{
				throw new System.ArgumentException("Item with the same key already exists.");
			}
		}

		public new void Clear()
		{
			base.Clear();
			itemsDict.Clear();
		}

		public new bool Contains(OpGridRow item)
		{
			// Matches by key rather than by reference, unlike List.Contains.
			return itemsDict.ContainsKey(item.Key);
		}

		public new void CopyTo(OpGridRow[] array, int arrayIndex)
		{
			base.CopyTo(array, arrayIndex);
		}

		public new bool Remove(OpGridRow item)
		{
			// The dictionary entry goes by key, and the list removal uses OpGridRow equality,
			// which also compares keys.
			itemsDict.Remove(item.Key);
			return base.Remove(item);
		}

		public new int Count
		{
			get { return base.Count; }
		}

		public new int IndexOf(OpGridRow item)
		{
			return base.IndexOf(item);
		}

		public new void Insert(int index, OpGridRow item)
		{
			if (!itemsDict.ContainsKey(item.Key))
			{
				base.Insert(index, item);
				itemsDict.Add(item.Key, item);
			}
			else
			{
				throw new System.ArgumentException("Item with the same key already exists.");
			}
		}

		public new void RemoveAt(int index)
		{
			// An out-of-range index is ignored rather than throwing.
			if (index >= 0 && index < base.Count)
			{
				var item = base[index];
				itemsDict.Remove(item.Key);
				base.RemoveAt(index);
			}
		}

		/// <summary>
		/// The setter removes the replaced row's key, and it can overwrite another row's
		/// dictionary entry that has the same key.
		/// </summary>
		public new OpGridRow this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				itemsDict.Remove(base[index].Key);
				base[index] = value;
				itemsDict[value.Key] = value;
			}
		}

		public bool ContainsKey(object key)
		{
			return itemsDict.ContainsKey(key);
		}

		public OpGridRow this[object key]
		{
			get
			{
				return itemsDict.TryGetValue(key);
			}
			set
			{
				// Writes only the dictionary; the list is not changed.
				itemsDict[key] = value;
			}
		}
	}
}
