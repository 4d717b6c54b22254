/*
 * Wraps a single enum value for data contract transport, recording its type name, member name,
 * underlying numeric key and a translated description. The constructor derives all of these once.
 * Equality compares the composed EnumId, hashing uses the type and member name, and ordering and
 * ToString go through the translated description. EnumValue itself is not a data member, so after
 * deserialization only the string and key fields are available.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using System;
using System.Runtime.Serialization;
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	[DataContract]
	public class OpEnumObject : IEquatable<OpEnumObject>, IComparable, IReferenceType, IOpDescription
	{
		[DataMember]
		private string EnumId;

		[DataMember]
		public string EnumTypeName { get; set; }

		public Type EnumType
		{
			get
			{
				// Type.GetType resolves the assembly-qualified name and yields null when the type
				// can't be found.
				if (!string.IsNullOrEmpty(EnumTypeName))
				{
					return Type.GetType(EnumTypeName);
				}
				return null;
			}
		}

		[DataMember]
		public string EnumName { get; private set; }
		[DataMember]
		public string EnumText{ get; private set; }
		[DataMember]
		private string description;
		public Enum EnumValue { get; private set; }
		[DataMember]
		public object EnumKey { get; private set; }

		public string Description
		{
			get
			{
				return description;
			}

			set
			{
				description = value;
			}
		}

		public OpEnumObject(){ }

		/// <summary>
		/// enumValue must be non-null, because its type is read first. A null culture falls back to
		/// Utils.CultureInfo for the description.
		/// </summary>
		public OpEnumObject(Enum enumValue, CultureInfo currentCulture = null)
		{
			EnumTypeName = enumValue.GetType().AssemblyQualifiedName;
			EnumValue = enumValue;
			EnumText = Enum.GetName(this.EnumType, enumValue);
			EnumName = this.EnumType.Name;
			try
			{
				if (EnumValue != null)
				{
					// Converts to the underlying integral type, so a member backed by int with
					// value 2 yields a boxed int 2. A failed conversion leaves EnumKey null.
					EnumKey = Convert.ChangeType(EnumValue, Enum.GetUnderlyingType(EnumType));
				}
			}
			catch { }
			try
			{
				// The translation key is "{EnumName}_{EnumText}_Enums", for example
				// "Color_Red_Enums". An empty result or an exception falls back to the member
				// name.
				var description = Utils.GetTranslatedText(string.Format("{0}_{1}_Enums", EnumName, EnumText), currentCulture ?? Utils.CultureInfo);
				if (string.IsNullOrEmpty(description))
				{
					description = EnumText;
				}
				this.Description = description;
			}
			catch
			{
				this.Description = EnumText;
			}

			// For a member Red = 2 of an enum Color this gives "Color.Red.2", the value that
			// Equals compares.
			this.EnumId = string.Format("{0}.{1}.{2}", EnumName, EnumValue, EnumKey);
		}

		public override string ToString()
		{
			return GetDescription();
		}

		public override bool Equals(object obj)
		{
			if (obj is OpEnumObject)
			{
				return Equals(obj as OpEnumObject);
			}
			return base.Equals(obj);
		}

		public bool Equals(OpEnumObject obj)
		{
			if (obj != null)
			{
				return obj.EnumId.Equals(EnumId);
			}
			// A null argument ends up false through object.Equals.
			return base.Equals(obj);
		}

		public int CompareTo(object obj)
		{
			if (obj is OpEnumObject)
			{
				if (this.ToString() != null)
				{
					// Compares translated descriptions as culture-aware text; any other kind of
					// object compares as 0.
					return this.ToString().CompareTo((obj as OpEnumObject).ToString());
				}
				else
				{
					return 0;
				}
			}
			return 0;
		}

		public static bool operator ==(OpEnumObject left, OpEnumObject right)
		{
			if ((object)left == null) { return (object)right == null; }
			return left.Equals(right);
		}
		public static bool operator !=(OpEnumObject left, OpEnumObject right)
		{
			if ((object)left == null) { return (object)right != null; }
			return !left.Equals(right);
		}

		public object GetReferenceKey()
		{
			return EnumKey;
		}

		public object GetReferenceValue()
		{
			return this;
		}

		public ReferenceType GetReferenceType()
		{
			return ReferenceType.TP_ENUM;
		}

		public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
		{
			// Looks up the same key as the constructor and passes along the stored Description and
			// the requested culture.
			return Utils.GetTranslatedText(string.Format("{0}_{1}_Enums", EnumName, EnumText), cultureInfo, Description);
		}

		public override int GetHashCode()
		{
			// Built from the type and member name only, so equal EnumIds give equal hashes.
			return string.Format("{0}.{1}", EnumName, EnumText).GetHashCode();
		}
	}
}
