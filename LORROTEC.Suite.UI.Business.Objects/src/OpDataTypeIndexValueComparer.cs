using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Business.Objects
{
    // Defines methods to support the comparison of objects for equality.
    public class OpDataTypeIndexValueComparer<T> : IEqualityComparer<T> where T : IOpData, new()
    {
        //
        // Summary:
        //     Determines whether the specified objects are equal.
        //
        // Parameters:
        //   x:
        //     The first object of type T to compare.
        //
        //   y:
        //     The second object of type T to compare.
        public bool Equals(T x, T y)
        {
            // Two items match when they have the same data type, the same index and the same value
            // under ValueEquals.
            if (x.IdDataType == y.IdDataType & x.Index == y.Index && OpDataUtil.ValueEquals(x.Value, y.Value))
                return true;
            else
                return false;
        }

        //
        // Summary:
        //     Returns a hash code for the specified object.
        //
        // Parameters:
        //   obj:
        //     The System.Object for which a hash code is to be returned.
        //
        // Returns:
        //     A hash code for the specified object.
        public int GetHashCode(T obj)
        {
            // The hash uses only the type id and the index, so items that are equal always hash
            // the same. Value differences are left to Equals.
            return (obj.IdDataType ^ obj.Index).GetHashCode();
        }
    }
}
