using System;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects
{
    public static class IOpDataExtensions
    {
        public static T GetValue<T>(this IOpData data)
        {
            return data.GetValue<T>(null);
        }

        /// <summary>
        /// A null Value yields default(T) without parsing. A null provider falls back to the
        /// overload of Parse that takes no provider.
        /// </summary>
        public static T GetValue<T>(this IOpData data, IFormatProvider provider)
        {
            if (data.Value == null)
            {
                return default(T);
            }

            if (provider != null)
            {
                return GenericConverter.Parse<T>(data.Value, provider);
            }

            return GenericConverter.Parse<T>(data.Value);
        }

        /// <summary>
        /// A null Value yields null, and not the default of T.
        /// </summary>
        public static T? GetNullableValue<T>(this IOpData data) where T : struct
        {
            if (data.Value == null)
            {
                return default(T?);
            }

            return GenericConverter.Parse<T>(data.Value);
        }

        public static T TryGetValue<T>(this IOpData data)
        {
            return data.TryGetValue<T>(null);
        }

        /// <summary>
        /// This has the same behaviour as GetValue. Parse errors are not caught here.
        /// </summary>
        public static T TryGetValue<T>(this IOpData data, IFormatProvider provider)
        {
            if (data.Value == null)
            {
                return default(T);
            }

            if (provider != null)
            {
                return GenericConverter.Parse<T>(data.Value, provider);
            }

            return GenericConverter.Parse<T>(data.Value);
        }

        public static T? TryGetNullableValue<T>(this IOpData data) where T : struct
        {
            if (data.Value == null)
            {
                return default(T?);
            }

            return GenericConverter.Parse<T>(data.Value);
        }
    }
}
