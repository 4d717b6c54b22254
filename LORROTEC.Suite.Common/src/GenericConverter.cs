using System;
using System.Globalization;

namespace LORROTEC.Suite.Common
{
    /// <summary>
    /// Turns a stored value (often the text of a VALUE column) into the type the caller asks for.
    /// </summary>
    public static class GenericConverter
    {
        /// <summary>
        /// Same as Parse with the invariant culture.
        /// </summary>
        public static T Parse<T>(object value)
        {
            return Parse<T>(value, null);
        }

        /// <summary>
        /// Null and DBNull give default(T). A value that already is a T is returned as it is.
        /// Otherwise the value is converted to T, or to the type inside a Nullable T: enums from
        /// their name or number, bool also from "1"/"0", Guid and TimeSpan from text, and the other
        /// types with Convert.ChangeType. Texts are read with the provider, the invariant culture
        /// when it is null. A value that cannot be converted throws.
        /// </summary>
        public static T Parse<T>(object value, IFormatProvider provider)
        {
            if (value == null || value is DBNull)
                return default(T);
            if (value is T)
                return (T)value;
            return (T)Parse(value, typeof(T), provider);
        }

        private static object Parse(object value, Type type, IFormatProvider provider)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
                return value;
            if (provider == null)
                provider = CultureInfo.InvariantCulture;

            string text = value as string;
            if (text != null)
                text = text.Trim();

            if (target.IsEnum)
            {
                if (text != null)
                    return Enum.Parse(target, text, true);
                return Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target), provider));
            }
            if (target == typeof(string))
                return Convert.ToString(value, provider);
            if (target == typeof(bool) && text != null)
            {
                if (text == "1")
                    return true;
                if (text == "0")
                    return false;
                return bool.Parse(text);
            }
            if (target == typeof(Guid))
                return Guid.Parse(Convert.ToString(value, provider));
            if (target == typeof(TimeSpan))
                return TimeSpan.Parse(Convert.ToString(value, provider), provider);
            if (target == typeof(DateTime) && text != null)
                return DateTime.Parse(text, provider, DateTimeStyles.AllowWhiteSpaces);
            return Convert.ChangeType(text ?? value, target, provider);
        }
    }
}
