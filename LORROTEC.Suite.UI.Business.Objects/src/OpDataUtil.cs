/*
 * Decides equality between stored values across boxed numeric types, strings and byte arrays, and
 * applies new values to change-tracked items. ValueEquals checks nulls first. It then converts
 * numeric pairs to a common type and compares them through reflection, then checks strings, byte
 * arrays and array shape, and finally calls the first value's own Equals. SetNewValue and
 * SetNewIndex use that comparison, or plain !=, to decide whether an item moves to Modified;
 * OpDataList.SetValue uses ValueEquals the same way.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System;
using System.Linq;
using System.Reflection;

namespace LORROTEC.Suite.UI.Business.Objects
{
    public static class OpDataUtil
    {
        public static bool ValueEquals<T>(T firstPrimitive, T secondPrimitive)
        {
            // Two nulls are equal, and a null never equals a non-null value.
            if (firstPrimitive == null && secondPrimitive == null) { return true; }
            if (firstPrimitive == null && secondPrimitive != null) { return false; }
            if (firstPrimitive != null && secondPrimitive == null) { return false; }

            // char, string and object are kept out of the numeric path below; char counts as
            // primitive but is never converted there.
            var exceptionList = new[] { typeof(char), typeof(String), typeof(Object) };
            var type1 = firstPrimitive.GetType();
            var type2 = secondPrimitive.GetType();

            //Unboxing ve typecasting kontrolü
            if (type1.GetTypeInfo().IsPrimitive || type1 == typeof(decimal))
            {
                // Both values must be primitive or decimal. Each branch lists the types it
                // converts to the left value's type, and otherwise converts the left value to the
                // right value's type before calling Equals. A conversion Convert.ChangeType cannot
                // make throws out of this method.
                if (type2.GetTypeInfo().IsPrimitive || type2 == typeof(decimal))
                {
                    if (!exceptionList.Contains(firstPrimitive.GetType()) &&
                     !exceptionList.Contains(secondPrimitive.GetType()))
                    {
                        // A bool on the left is always converted to the right type, so true
                        // against int 1 becomes 1.Equals(1), which is true.
                        if (type1 == typeof(bool))
                        {
                            return (bool)type2.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                            secondPrimitive, new[] { Convert.ChangeType(firstPrimitive, type2) });
                        }
                        else if (type1 == typeof(byte))
                        {
                            // A byte against a bool converts the bool to byte; against any other
                            // numeric type the byte is converted, so byte 7 and long 7 compare as
                            // 7L.Equals(7L).
                            if (new[] { typeof(bool) }.Contains(type2))
                            {
                                return (bool)type1.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                firstPrimitive, new[] { Convert.ChangeType(secondPrimitive, type1) });
                            }
                            else
                            {
                                return (bool)type2.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                secondPrimitive, new[] { Convert.ChangeType(firstPrimitive, type2) });
                            }
                        }
                        else if (type1 == typeof(sbyte))
                        {
                            if (new[] { typeof(bool) }.Contains(type2))
                            {
                                return (bool)type1.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                firstPrimitive, new[] { Convert.ChangeType(secondPrimitive, type1) });
                            }
                            else
                            {
                                return (bool)type2.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                secondPrimitive, new[] { Convert.ChangeType(firstPrimitive, type2) });
                            }
                        }
                        else if (type1 == typeof(ushort))
                        {
                            // ushort and short take bool, byte and sbyte into their own type;
                            // against wider integral, floating or decimal types the 16-bit value
                            // is converted instead.
                            if (new[] { typeof(bool), typeof(byte), typeof(sbyte) }.Contains(type2))
                            {
                                return (bool)type1.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                firstPrimitive, new[] { Convert.ChangeType(secondPrimitive, type1) });
                            }
                            else
                            {
                                return (bool)type2.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                secondPrimitive, new[] { Convert.ChangeType(firstPrimitive, type2) });
                            }
                        }
                        else if (type1 == typeof(short))
                        {
                            if (new[] { typeof(bool), typeof(byte), typeof(sbyte) }.Contains(type2))
                            {
                                return (bool)type1.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                firstPrimitive, new[] { Convert.ChangeType(secondPrimitive, type1) });
                            }
                            else
                            {
                                return (bool)type2.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                secondPrimitive, new[] { Convert.ChangeType(firstPrimitive, type2) });
                            }
                        }
                        else if (type1 == typeof(uint))
                        {
                            if (new[] { typeof(bool), typeof(byte), typeof(sbyte), typeof(ushort), typeof(short) }.Contains(type2))
                            {
                                return (bool)type1.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                firstPrimitive, new[] { Convert.ChangeType(secondPrimitive, type1) });
                            }
                            else
                            {
                                return (bool)type2.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                secondPrimitive, new[] { Convert.ChangeType(firstPrimitive, type2) });
                            }
                        }
                        else if (type1 == typeof(int))
                        {
                            if (new[] { typeof(bool), typeof(byte), typeof(sbyte), typeof(ushort), typeof(short) }.Contains(type2))
                            {
                                return (bool)type1.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                firstPrimitive, new[] { Convert.ChangeType(secondPrimitive, type1) });
                            }
                            else
                            {
                                return (bool)type2.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                secondPrimitive, new[] { Convert.ChangeType(firstPrimitive, type2) });
                            }
                        }
                        else if (type1 == typeof(ulong))
                        {
                            // ulong and long take bool and the smaller integral types into their
                            // own type; against float, double or decimal the 64-bit value is
                            // converted to that type.
                            if (new[] { typeof(bool), typeof(byte), typeof(sbyte), typeof(ushort), typeof(short), typeof(uint), typeof(int) }.Contains(type2))
                            {
                                return (bool)type1.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                firstPrimitive, new[] { Convert.ChangeType(secondPrimitive, type1) });
                            }
                            else
                            {
                                return (bool)type2.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                secondPrimitive, new[] { Convert.ChangeType(firstPrimitive, type2) });
                            }
                        }
                        else if (type1 == typeof(long))
                        {
                            if (new[] { typeof(bool), typeof(byte), typeof(sbyte), typeof(ushort), typeof(short), typeof(uint), typeof(int) }.Contains(type2))
                            {
                                return (bool)type1.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                firstPrimitive, new[] { Convert.ChangeType(secondPrimitive, type1) });
                            }
                            else
                            {
                                return (bool)type2.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                secondPrimitive, new[] { Convert.ChangeType(firstPrimitive, type2) });
                            }
                        }
                        else if (type1 == typeof(float))
                        {
                            // Integral and bool values are converted to float. Against double or
                            // decimal the float is converted instead, so float 0.1f against double
                            // 0.1 becomes 0.100000001490116 and compares unequal.
                            if (new[] { typeof(bool), typeof(byte), typeof(sbyte), typeof(ushort), typeof(short), typeof(uint), typeof(int), typeof(ulong), typeof(long) }.Contains(type2))
                            {
                                return (bool)type1.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                firstPrimitive, new[] { Convert.ChangeType(secondPrimitive, type1) });
                            }
                            else
                            {
                                return (bool)type2.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                secondPrimitive, new[] { Convert.ChangeType(firstPrimitive, type2) });
                            }
                        }
                        else if (type1 == typeof(double))
                        {
                            // Every numeric type except decimal is converted to double; against
                            // decimal the double itself becomes a decimal.
                            if (new[] { typeof(bool), typeof(byte), typeof(sbyte), typeof(ushort), typeof(short), typeof(uint), typeof(int), typeof(ulong), typeof(long), typeof(float) }.Contains(type2))
                            {
                                return (bool)type1.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                firstPrimitive, new[] { Convert.ChangeType(secondPrimitive, type1) });
                            }
                            else
                            {
                                return (bool)type2.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                secondPrimitive, new[] { Convert.ChangeType(firstPrimitive, type2) });
                            }
                        }
                        else if (type1 == typeof(decimal))
                        {
                            // Integral and bool values on the right are converted up to decimal.
                            // Otherwise the decimal is converted to the right-hand type. A
                            // double on the right can lose decimal digits in that step.
                            if (new[] { typeof(bool), typeof(byte), typeof(sbyte), typeof(ushort), typeof(short), typeof(uint), typeof(int), typeof(ulong), typeof(long) }.Contains(type2))
                            {
                                return (bool)type1.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                                firstPrimitive, new[] { Convert.ChangeType(secondPrimitive, type1) });
                            }
                            return (bool)type2.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                            secondPrimitive, new[] { Convert.ChangeType(firstPrimitive, type2) });
                        }
                        else
                        {
                            // Remaining primitive types on the left convert the right value to
                            // their own type.
                            return (bool)type1.InvokeMember("Equals", BindingFlags.InvokeMethod, null,
                            firstPrimitive, new[] { Convert.ChangeType(secondPrimitive, type1) });
                        }
                    }
                }
            }

            //String tipi karşılaştırılırken toString yapıp karşılaştırma yap.
            if (type1 == typeof(string) && type2 == typeof(string))
            {
                // Two strings compare ordinally and case-sensitively.
                var firstString = firstPrimitive.ToString();
                var secondString = secondPrimitive.ToString();
                return firstString.Equals(secondString);
            }

            //Byte array tipi karşılaştırılırken koller.
            if (type1 == typeof(byte[]) && type2 == typeof(byte[]))
            {
                // Arrays of different length differ. Otherwise bytes are compared pairwise, the
                // first mismatch gives false, and two empty arrays are equal.
                if ((firstPrimitive as byte[]).Length != (secondPrimitive as byte[]).Length)
                {
                    return false;
                }

                for (int i = 0; i < (firstPrimitive as byte[]).Length; i++)
                {
                    byte l1 = (firstPrimitive as byte[])[i];
                    byte l2 = (secondPrimitive as byte[])[i];
                    if (l1 != l2)
                    {
                        return false;
                    }
                }
                return true;
            }

            //Exceptionları buraya aldım çünkü int ve datetime ile string karşılaştırırken en üstteki
            //excpetionsa alınmadığı için exception oluyordu. Eşitlik nulldan farklı dönüyordu.
            //Burdaki exceptionsları memorye almamak için böyle bir yaklaşım sergiledim.
            if (exceptionList.Contains(type1) || exceptionList.Contains(type2))
            {
                // This is reached only after the numeric, string and byte array paths. A pair such
                // as string "5" against int 5, or any char or object-typed value, ends as unequal
                // without a conversion.
                return false;
            }

            //iki type bululan farklı birinin diziye dönüşmesi bile condition olumsuzlanması için yeterli.
            if (type1.IsArray && !type2.IsArray || !type1.IsArray && type2.IsArray)
            {
                // An array against a non-array is unequal without any conversion attempt.
                return false;
            }

            // For other types, the Equals overload that takes the first value's own type is found
            // at run time and the second value is converted to that type. Convert.ChangeType
            // returns a value already of that type unchanged, so two DateTime values compare
            // through DateTime.Equals(DateTime).
            var equalsMethod = firstPrimitive.GetType().GetRuntimeMethod(
            "Equals", new Type[] { firstPrimitive.GetType() });
            var result = equalsMethod.Invoke(firstPrimitive,
            new[] { Convert.ChangeType(secondPrimitive, firstPrimitive.GetType()) });
            return (bool)result;
        }

        public static Object CorrectValueType(OpDataType dataType, Object value)
        {
            // Without a data type the value passes through unchanged; otherwise the correction is
            // chosen by the data type's IdDataTypeClass.
            if (dataType == null) { return value;  }
            return DataType.CorrectValueType(dataType.IdDataTypeClass, value);
        }

        public static T SetNewValue<T, U>(T value, T newValue, U item) where U : IOpChangeState
        {
            // No data type is passed, so no correction is tried.
            return SetNewValue(value, newValue, item, null);
        }

        public static T SetNewValue<T, U>(T value, T newValue, U item, LORROTEC.Suite.UI.Business.Objects.CORE.OpDataType dataType) where U : IOpChangeState
        {
            if (dataType != null)
            {
                // If the correction throws, or its result cannot be cast back to T, the old value
                // is returned and the item's state is left as it was.
                try
                {
                    newValue = (T)CorrectValueType(dataType, newValue);
                }
                catch
                {
                    return value;
                }
            }

            // Values equal under ValueEquals keep the old value and state. With T as object, an
            // old int 5 and a new long 5 count as equal, so a Loaded item stays Loaded.
            if (!ValueEquals(value, newValue))
            {
                value = newValue;
                // New stays New and Delete stays Delete, so editing a deleted item does not revive
                // it, unlike OpDataList.SetValue.
                if (item.OpState != OpChangeState.New && item.OpState != OpChangeState.Delete)
                {
                    item.OpState = OpChangeState.Modified;
                }
            }

            return value;
        }

        /// <summary>
        /// Same state rule as SetNewValue, applied to an int index compared with !=, with no
        /// correction.
        /// </summary>
        public static int SetNewIndex<U>(int value, int newValue, U item) where U : IOpChangeState
        {
            if (value != newValue)
            {
                value = newValue;
                if (item.OpState != OpChangeState.New && item.OpState != OpChangeState.Delete)
                {
                    item.OpState = OpChangeState.Modified;
                }
            }

            return value;
        }
    }
}
