using System;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Accessors of the default configuration held in a configuration profile's data list. An
    /// entry that is missing means "not configured", so the device keeps its default; setting
    /// null removes the entry again. Where several settings share one data type they sit at
    /// different indexes, and indexCount (when given) is the number of indexes the data type has.
    /// </summary>
    public static class OpConfigurationProfileDataListExtensions
    {
        public static T? TryGetNullableValueForDefaultConfig<T>(this OpDataList<OpConfigurationProfileData> dataList, long idDataType) where T : struct
        {
            return dataList.TryGetNullableValueForDefaultConfig<T>(idDataType, 0);
        }

        public static T? TryGetNullableValueForDefaultConfig<T>(this OpDataList<OpConfigurationProfileData> dataList, long idDataType, int index) where T : struct
        {
            return dataList.TryGetNullableValue<T>(idDataType, index);
        }

        public static T? TryGetNullableValueForDefaultConfig<T>(this OpDataList<OpConfigurationProfileData> dataList, long idDataType, int index, int indexCount) where T : struct
        {
            CheckIndex(index, indexCount);
            return dataList.TryGetNullableValueForDefaultConfig<T>(idDataType, index);
        }

        public static void SetValueForDefaultConfig(this OpDataList<OpConfigurationProfileData> dataList, long idDataType, object value)
        {
            dataList.SetValueForDefaultConfig(idDataType, 0, value);
        }

        public static void SetValueForDefaultConfig(this OpDataList<OpConfigurationProfileData> dataList, long idDataType, int index, object value)
        {
            if (value == null)
                dataList.DeleteValue(idDataType, index);
            else
                dataList.SetValue(idDataType, index, value);
        }

        public static void SetValueForDefaultConfig(this OpDataList<OpConfigurationProfileData> dataList, long idDataType, int index, object value, int indexCount)
        {
            CheckIndex(index, indexCount);
            dataList.SetValueForDefaultConfig(idDataType, index, value);
        }

        private static void CheckIndex(int index, int indexCount)
        {
            if (index < 0 || index >= indexCount)
                throw new ArgumentOutOfRangeException("index", index, "The data type has " + indexCount + " indexes.");
        }
    }
}
