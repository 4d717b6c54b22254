/*
 * Extension methods that read an IOpData's raw Value as a typed result through
 * GenericConverter.Parse. Every reader returns the default, or null for the nullable forms, when
 * Value is null. The Get forms let parse exceptions reach the caller. The Try forms turn format,
 * cast, overflow and argument exceptions into that same default.
 */
using System;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects
{
    public static class IOpDataExtensions
    {
        public static T GetValue<T>(this IOpData data)
        {
            // A null provider sends the call down the Parse overload that takes no provider.
            return data.GetValue<T>(null);
        }

        public static T GetValue<T>(this IOpData data, IFormatProvider provider)
        {
            if (data.Value == null)
            {
                return default(T);
            }

            // Because a null provider falls through to the overload without one, passing null
            // behaves like the one-argument form.
            if (provider != null)
            {
                return GenericConverter.Parse<T>(data.Value, provider);
            }

            return GenericConverter.Parse<T>(data.Value);
        }

        public static T? GetNullableValue<T>(this IOpData data) where T : struct
        {
            if (data.Value == null)
            {
                return default(T?);
            }

            // The parsed T converts implicitly to T?, so a successful parse is never reported as
            // null; a failed parse throws.
            return GenericConverter.Parse<T>(data.Value);
        }

        public static T TryGetValue<T>(this IOpData data)
        {
            return data.TryGetValue<T>(null);
        }

        /// <summary>
        /// As GetValue, but a value that cannot be parsed as T yields default(T).
        /// </summary>
        public static T TryGetValue<T>(this IOpData data, IFormatProvider provider)
        {
            if (data.Value == null)
            {
                return default(T);
            }

            // Only the four listed exception kinds are caught; any other exception from the
            // converter still reaches the caller.
            try
            {
                if (provider != null)
                {
                    return GenericConverter.Parse<T>(data.Value, provider);
                }

                return GenericConverter.Parse<T>(data.Value);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
                return default(T);
            }
        }

        /// <summary>
        /// As GetNullableValue, but a value that cannot be parsed as T yields null.
        /// </summary>
        public static T? TryGetNullableValue<T>(this IOpData data) where T : struct
        {
            if (data.Value == null)
            {
                return default(T?);
            }

            try
            {
                return GenericConverter.Parse<T>(data.Value);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
                return default(T?);
            }
        }
    }
}
