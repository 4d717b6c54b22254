using System;
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects
{
    /// <summary>
    /// Converts the loosely typed values stored in data lists (strings, boxed numbers) to the type
    /// the caller asks for. Values without a provider are read with the invariant culture, which is
    /// how they are stored.
    /// </summary>
    public static class GenericConverter
    {
        public static T Parse<T>(object value)
        {
            return Parse<T>(value, CultureInfo.InvariantCulture);
        }

        public static T Parse<T>(object value, IFormatProvider provider)
        {
            if (value == null || value is DBNull)
                return default(T);
            if (value is T)
                return (T)value;

            Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (provider == null)
                provider = CultureInfo.InvariantCulture;

            string text = value as string;
            if (text != null && text.Length == 0 && target != typeof(string))
                return default(T);

            object result;
            if (target == typeof(string))
                result = Convert.ToString(value, provider);
            else if (target.IsEnum)
                result = text != null ? Enum.Parse(target, text, true) : Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target), provider));
            else if (target == typeof(Guid))
                result = value is byte[] ? new Guid((byte[])value) : Guid.Parse(Convert.ToString(value, provider));
            else if (target == typeof(bool) && text != null && (text.Trim() == "0" || text.Trim() == "1"))
                result = text.Trim() == "1";
            else if (target == typeof(DateTime) && text != null)
                result = DateTime.Parse(text, provider, DateTimeStyles.None);
            else if (target == typeof(TimeSpan))
                result = text != null ? TimeSpan.Parse(text, provider) : TimeSpan.FromTicks(Convert.ToInt64(value, provider));
            else
                result = Convert.ChangeType(value, target, provider);

            return (T)result;
        }
    }
}
