/*
 * Represents one grid row: a key that identifies it and a dictionary of cell values by field name.
 * Numeric field ids are turned into their decimal text, so row[15L] and row["15"] reach the same
 * cell. Typed reads go through GenericConverter.Parse, and rows are compared, hashed and printed
 * by key alone.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using System;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	[DataContract]
	public class OpGridRow : IEquatable<OpGridRow>
	{
		[DataMember]
		public Dictionary<string, object> Values { get; set; }
		[DataMember]
		public object Key { get; set; }

		public OpGridRow(object key)
		{
			this.Key = key;
			this.Values = new Dictionary<string, object>();
		}

		/// <summary>
		/// A null dictionary keeps the empty one from the first constructor. A non-null one is used
		/// as given, not copied, so later changes through either reference show in both.
		/// </summary>
		public OpGridRow(object key, Dictionary<string, object> values) : this(key)
		{
			if (values != null)
			{
				this.Values = values;
			}
		}

		public object GetValue(string fieldName)
		{
			return Values.TryGetValue(fieldName);
		}

		public T TryGetValue<T>(long fielName) where T : struct
		{
			// The number becomes its decimal text, so 42 looks up "42".
			return TryGetValue<T>(fielName.ToString());
		}

		/// <summary>
		/// Helper function to try to cast the Value from the 'fielName' to type T
		/// </summary>
		public T TryGetValue<T>(string fielName) where T : struct
		{
			if (Values.TryGetValue(fielName, out object value))
			{
				return GenericConverter.Parse<T>(value);
			}
			// A missing field gives default(T), such as 0 for int, which cannot be told apart from
			// a stored zero. TryGetNullableValue shows the difference.
			return default(T);
		}

		public T? TryGetNullableValue<T>(long fielName) where T : struct
		{
			return TryGetNullableValue<T>(fielName.ToString());
		}

		/// <summary>
		/// Helper function to try to cast the Value from the 'fielName' to type T?
		/// </summary>
		public T? TryGetNullableValue<T>(string fielName) where T : struct
		{
			if (Values.TryGetValue(fielName, out object value))
			{
				return GenericConverter.Parse<T>(value);
			}
			// A missing field gives null, and a present one is parsed as in TryGetValue.
			return null;
		}

		public object this[string fieldName]
		{
			get
			{
				return GetValue(fieldName);
			}
			set
			{
				// Adds the field or overwrites an existing one.
				Values[fieldName] = value;
			}
		}

		public object this[long idDataType]
		{
			get
			{
				return GetValue(idDataType.ToString());
			}
			set
			{
				Values[idDataType.ToString()] = value;
			}
		}

		public override string ToString()
		{
			return string.Format("{0}", Key);
		}

		public bool Equals(OpGridRow other)
		{
			return other != null && Key.Equals(other.Key);
		}

		public override bool Equals(object obj)
		{
			if (obj is OpGridRow)
			{
				// object.Equals here also treats two null keys as equal.
				return object.Equals(Key, (obj as OpGridRow).Key);
			}
			else
			{
				return base.Equals(obj);
			}
		}

		public static bool operator ==(OpGridRow left, OpGridRow right)
		{
			if ((object)left == null)
			{
				return (object)right == null;
			}
			return left.Equals(right);
		}
		public static bool operator !=(OpGridRow left, OpGridRow right)
		{
			if ((object)left == null)
			{
				return (object)right != null;
			}

			return !left.Equals(right);
		}

		public override int GetHashCode()
		{
			// The key drives hashing, so a row's key must not change while the row sits in a
			// hash-based collection.
			return Key.GetHashCode();
		}
	}
}
