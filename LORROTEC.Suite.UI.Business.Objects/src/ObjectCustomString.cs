/*
 * Expands placeholders in a format string with values taken from an operational object, and keeps
 * format strings per ReferenceType in two registries, one for business objects and one for
 * markers. Callers register formats with the Add or SetCustomFormatProperties methods, then call a
 * Get...CustomString method. Every path ends in the private GetObjectCustomString, which scans the
 * format with MainRegex, resolves each match by its TYPE, wraps the result in prefix and suffix,
 * and replaces the placeholder. Optional inputs such as a time zone converter, date format and
 * expression evaluator arrive in a property dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Linq;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.Util;

namespace LORROTEC.Suite.UI.Business.Objects
{
    public class ObjectCustomString
    {

        #region Consts

        /// <summary>
        /// These are group names inside MainRegex; GetObjectCustomFormatStringMatch accepts the
        /// last four as its matchType.
        /// </summary>
        public const String OrdinalIndex = "ORDINAL";
        public const String PrefixIndex = "PREFIX";
        public const String TypeIndex = "TYPE";
        public const String KeyIndex = "KEY";
        public const String SuffixIndex = "SUFFIX";

        /// <summary>
        /// Matches placeholders shaped like {ordinal:PFX_Sprefix PFX_E:TYPE.KEY:SFX_Ssuffix SFX_E},
        /// where prefix and suffix are optional and TYPE is DV, DT, DTC or CURR_DATE. For example,
        /// {0:PFX_S[PFX_E:DT.1234_2:SFX_S]SFX_E} gives ORDINAL 0, PREFIX [, TYPE DT, KEY 1234_2 and
        /// SUFFIX ]. The ordinal has to be present for a match but plays no part in substitution.
        /// </summary>
        private const String MainRegex =
            @"{(?'" + OrdinalIndex + @"'[0-9]+)\:((PFX_S)(?'" + PrefixIndex + @"'[a-zA-Z0-9\s<>\/\\\[\]%:\\']+)(PFX_E)\:)?(?'" + TypeIndex + @"'DV|DT|DTC|CURR_DATE)\.(?'" + KeyIndex + @"'[a-zA-Z0-9_\.\:]+)((\:SFX_S)(?'" + SuffixIndex + @"'[a-zA-Z0-9\s<>\/\\\[\]%:\\']+)(SFX_E))?}";

        #endregion


        /// <summary>
        /// Keys of the optional property dictionary. Most entries are read back with as-casts, so
        /// an entry of the wrong type counts as absent. LocalAnalyzer has the same value as
        /// ExpressionEvaluator, so both name the same entry.
        /// </summary>
        public enum ObjectCustomStringProperty
        {
            Unknown = 0,
            TimeZoneConverter = 1,
            DateTimeFormat = 2,
            DataProvider = 3,
            DataTypeDictionary = 4,
            DecimalPointDot = 5,
            ContextObjectList = 6,
            ExpressionEvaluator = 7,
            LocalAnalyzer = ExpressionEvaluator
        }

        /// <summary>
        /// A registered format, plus a flag saying whether the expanded text is handed to the
        /// expression evaluator.
        /// </summary>
        public class CustomFormatConfiguration
        {
            public CustomFormatConfiguration()
            {
            }

            public CustomFormatConfiguration(String format)
            {
                Format = format;
            }

            public String Format { get; set; }

            public Boolean Evaluate { get; set; }
        }

        /// <summary>
        /// Condition words that appear in the middle part of a CURR_DATE key.
        /// </summary>
        private const String GreaterCondition = "GREATER";

        private const String LessCondition = "LESS";

        /// <summary>
        /// Formats keyed by ReferenceType; registering the same key again replaces the earlier
        /// entry.
        /// </summary>
        private Dictionary<ReferenceType, CustomFormatConfiguration> BusinessObjectCustomFormatStringDict { get; set; }

        private Dictionary<ReferenceType, CustomFormatConfiguration> MarkerCustomFormatStringDict { get; set; }

        public ObjectCustomString()
        {
            BusinessObjectCustomFormatStringDict = new Dictionary<ReferenceType, CustomFormatConfiguration>();
            MarkerCustomFormatStringDict = new Dictionary<ReferenceType, CustomFormatConfiguration>();
        }

        /// <summary>
        /// Indexer assignment overwrites any existing entry for the reference type, so the last
        /// call wins.
        /// </summary>
        public void AddBusinessObjectCustomFormatString(ReferenceType referenceType, String customFormatString, bool evaluate = false)
        {
            BusinessObjectCustomFormatStringDict[referenceType] = new CustomFormatConfiguration
            {
                Format = customFormatString,
                Evaluate = evaluate
            };
        }

        public void AddMarkerCustomFormatString(ReferenceType referenceType, String customFormatString, bool evaluate = false)
        {
            MarkerCustomFormatStringDict[referenceType] = new CustomFormatConfiguration
            {
                Format = customFormatString,
                Evaluate = evaluate
            };
        }

        /// <summary>
        /// Stores the passed configuration object itself. If an entry already exists, its Format is
        /// first copied into properties, so a caller can change Evaluate without losing a
        /// registered format. The passed object is changed in place and then held by the
        /// dictionary. Example: with a format registered for a type, passing properties with a null
        /// Format and Evaluate true keeps the old format and turns evaluation on.
        /// </summary>
        public void SetCustomFormatProperties(ReferenceType referenceType, Boolean isMarker, CustomFormatConfiguration properties)
        {
            if (isMarker)
            {
                if (MarkerCustomFormatStringDict.ContainsKey(referenceType))
                {
                    properties.Format = MarkerCustomFormatStringDict[referenceType].Format;
                }
                MarkerCustomFormatStringDict[referenceType] = properties;
            }
            else
            {
                if (BusinessObjectCustomFormatStringDict.ContainsKey(referenceType))
                {
                    properties.Format = BusinessObjectCustomFormatStringDict[referenceType].Format;
                }
                BusinessObjectCustomFormatStringDict[referenceType] = properties;
            }
        }

        /// <summary>
        /// The object's own CustomFormatString takes precedence over the format registered for its
        /// reference type. That own format always comes back with Evaluate false.
        /// </summary>
        private CustomFormatConfiguration GetCustomFormatString<T, DT>(T objectToString)
            where DT : IOpDataProvider, IOpData, new() where T : IOpDynamic, IOpObject<DT>, IReferenceType, new()
        {
            if (!String.IsNullOrEmpty(objectToString.CustomFormatString))
            {
                return new CustomFormatConfiguration(objectToString.CustomFormatString);
            }

            return TryGetBusinessObjectCustomFormatString(objectToString.GetReferenceType());
        }

        public Boolean BusinessObjectCustomFormatStringContainsKey(ReferenceType referenceType)
        {
            return BusinessObjectCustomFormatStringDict.ContainsKey(referenceType);
        }

        public Boolean MarkerCustomFormatStringContainsKey(ReferenceType referenceType)
        {
            return MarkerCustomFormatStringDict.ContainsKey(referenceType);
        }

        /// <summary>
        /// Looks up only the business-object format registered for the given reference type and
        /// ignores any CustomFormatString on the object. If the lookup yields null, the core
        /// returns null.
        /// </summary>
        public String GetBusinessObjectCustomString<T, DT>(T objectToString, ReferenceType referenceType,
            Dictionary<ObjectCustomStringProperty, Object> propertiesDict = null)
            where DT : IOpDataProvider, IOpData, new() where T : IOpDynamic, IOpObject<DT>, new()
        {
            // Recreates the registry if it is null, so the lookup below has a dictionary to read.
            if (BusinessObjectCustomFormatStringDict == null)
            {
                BusinessObjectCustomFormatStringDict = new Dictionary<ReferenceType, CustomFormatConfiguration>();
            }

            return GetObjectCustomString<T, DT>(objectToString, BusinessObjectCustomFormatStringDict.TryGetValue(referenceType), propertiesDict);
        }

        public String GetMarkerCustomString<T, DT>(T objectToString, ReferenceType referenceType,
            Dictionary<ObjectCustomStringProperty, Object> propertiesDict = null)
            where DT : IOpDataProvider, IOpData, new() where T : IOpDynamic, IOpObject<DT>, new()
        {
            if (MarkerCustomFormatStringDict == null)
            {
                MarkerCustomFormatStringDict = new Dictionary<ReferenceType, CustomFormatConfiguration>();
            }

            return GetObjectCustomString<T, DT>(objectToString, MarkerCustomFormatStringDict.TryGetValue(referenceType), propertiesDict);
        }

        /// <summary>
        /// Uses the object's own format or, failing that, its type's registered business-object
        /// format, and passes no property dictionary. On this path only DV and DT placeholders,
        /// plus CURR_DATE based on local time, can resolve, and no evaluation runs.
        /// </summary>
        public String GetObjectCustomString<T, DT>(
                T objectToString)
            where DT : IOpDataProvider, IOpData, new()
            where T : IOpDynamic, IOpObject<DT>, IReferenceType, new()
        {
            CustomFormatConfiguration format = GetCustomFormatString<T, DT>(objectToString);
            return GetObjectCustomString<T, DT>(objectToString, format, null);
        }

        /// <summary>
        /// Wraps a raw format string with Evaluate false, so the expression evaluator is never
        /// applied on this path.
        /// </summary>
        public String GetObjectCustomString<T, DT>(T objectToString, 
                        String format,
            Dictionary<ObjectCustomStringProperty, Object> propertiesDict = null)
            where DT : IOpDataProvider, IOpData, new()
            where T : IOpDynamic, IOpObject<DT>, new()
        {
            return GetObjectCustomString<T, DT>(objectToString, new CustomFormatConfiguration(format), propertiesDict);
        }

        private String GetObjectCustomString<T, DT>(
            T objectToString,
            CustomFormatConfiguration formatProperties,
            Dictionary<ObjectCustomStringProperty, Object> propertiesDict)
            where DT : IOpDataProvider, IOpData, new()
            where T : IOpDynamic, IOpObject<DT>, new()
        {
            // A missing configuration or an empty format yields null rather than an empty string.
            if (String.IsNullOrEmpty(formatProperties?.Format)) return null;

            String result = formatProperties.Format;

            // An absent property dictionary becomes an empty one, so every optional input read
            // below counts as missing.
            if (propertiesDict == null)
            {
                propertiesDict = new Dictionary<ObjectCustomStringProperty, Object>();
            }

            IDataProvider dataProvider = propertiesDict?.TryGetValue(ObjectCustomStringProperty.DataProvider) as IDataProvider;
            Dictionary<Int64, OpDataType> dataTypeDict = propertiesDict?.TryGetValue(ObjectCustomStringProperty.DataTypeDictionary) as Dictionary<Int64, OpDataType>;
            if (propertiesDict != null && propertiesDict.ContainsKey(ObjectCustomStringProperty.DecimalPointDot))
            {
                Convert.ToBoolean(propertiesDict.TryGetValue(ObjectCustomStringProperty.DecimalPointDot));
            }

            Object contextObjectList = propertiesDict?.TryGetValue(ObjectCustomStringProperty.ContextObjectList);
            IExpressionEvaluator expressionEvaluator = propertiesDict?.TryGetValue(ObjectCustomStringProperty.ExpressionEvaluator) as IExpressionEvaluator;

            // The matches come from the format as it stood before any replacement, while result is
            // rewritten once per match.
            foreach (Match m in Regex.Matches(result, MainRegex)) 
            {
                String type = String.Empty, key = String.Empty, p = String.Empty, s = String.Empty;
 
                if (m.Groups == null) continue;

                type = m.Groups[TypeIndex].Value;
                key = m.Groups[KeyIndex].Value;
                p = m.Groups[PrefixIndex].Value;
                s = m.Groups[SuffixIndex].Value;

                if (String.IsNullOrEmpty(key)) continue;

                // Value stays null whenever a lookup fails, which later replaces the placeholder
                // with an empty string.
                Object value = null;



                switch (type)
                {
                    // DV: the whole key names an entry in DynamicValues, and the stored object
                    // becomes the value whatever its type.
                    case "DV":
                        if (objectToString.DynamicValues == null) break;

                        value = objectToString.DynamicValues.TryGetValue(key);

                        Int64 idDataType = 0;
                        // A key of exactly three underscore-separated parts with a numeric middle
                        // part, such as X_42_Y, yields data type 42. Any other key ends the case
                        // here, with the dynamic value already set.
                        string[] keyArr = key.Split(new String[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                        if (keyArr == null || keyArr.Length != 3 || !Int64.TryParse(keyArr[1], out idDataType))
                        {
                            break;
                        }

                        // The provider is consulted only when the type dictionary is absent or
                        // yields nothing for this id.
                        if (dataTypeDict?.TryGetValue(idDataType) == null && dataProvider != null)
                        {
                            dataProvider.GetDataType(idDataType);
                        }
                        break;

                    // DT: the key is either a bare data type id, which means index 0, or id_index.
                    // Example: 1234 finds the item with IdDataType 1234 and Index 0, and 1234_2
                    // finds Index 2. With 1234_x the index becomes -1, and with abx_2 the id stays
                    // 0; both resolve to nothing.
                    case "DT":
                        Int64 idDataType2 = 0;
                        Int32 index = 0;

                        if (!Int64.TryParse(key, out idDataType2))
                        {
                            keyArr = key.Split(new String[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                            if (keyArr != null && keyArr.Length == 2)
                            {
                                Int64.TryParse(keyArr[0], out idDataType2);
                                if (!Int32.TryParse(keyArr[1], out index))
                                {
                                    index = -1;
                                }
                            }
                        }

                        if (idDataType2 <= 0 || index < 0) break;

                        // The first item matching both id and index supplies its raw Value, with
                        // no parsing.
                        IOpData data = objectToString.DataList.Find(d => d.IdDataType == idDataType2 && d.Index == index);
                        if (data == null) break;

                        value = data.Value;

                        if (dataTypeDict?.TryGetValue(idDataType2) == null && dataProvider != null)
                        {
                            dataProvider.GetDataType(idDataType2);
                        }
                        break;

                    // DTC: translates a data item's value through a context list. The key has
                    // three colon-separated parts, id[_index]:alias.KeyField:alias.ValueField.
                    // Example: 5_1:c.Id:c.Name takes the item with IdDataType 5 and Index 1, finds
                    // the first list element whose Id equals that item's Value, and yields that
                    // element's Name.
                    case "DTC":
                        if (contextObjectList == null) break;

                        String[] split = key.Split(new String[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                        if (split == null || split.Length != 3) break;
                        
                        Int64 idDataType3 = 0;
                        Int32 index3 = 0;

                        // A lone id means index 0, as in the DT case; more than two underscore
                        // parts end the case.
                        String[] dataType = split[0]?.Split(new String[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                        if (dataType == null || dataType.Length < 1 || dataType.Length > 2 ||
                            !Int64.TryParse(dataType[0], out idDataType3) ||
                            (dataType.Length != 1 && !Int32.TryParse(dataType[1], out index3)))
                        {
                            break;
                        }

                        // Only the segment after the first dot is used as the member name, so a
                        // part without a dot ends the case.
                        String keyFieldName = split[1]?.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries).Skip(1).FirstOrDefault();
                        String valueFieldName = split[2]?.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries).Skip(1).FirstOrDefault();
                        if (String.IsNullOrWhiteSpace(keyFieldName) || String.IsNullOrWhiteSpace(valueFieldName) || objectToString?.DataList == null) break;

                        IOpData dItem = objectToString.DataList.FirstOrDefault(x => x.IdDataType == idDataType3 && x.Index == index3);
                        if (dItem == null) break;

                        // The list has to implement ICollection and be non-empty, and the element
                        // type is taken from its first non-null element.
                        if (contextObjectList is ICollection genList && genList.Count > 0)
                        {
                            Type objType = genList.Cast<Object>().FirstOrDefault(x => x != null)?.GetType();

                            if (objType != null)
                            {
                                // Public instance properties are tried first, matched by name
                                // ignoring case. Fields are tried only when the key or the value
                                // property is missing.
                                PropertyInfo keyFieldPi = objType
                                    .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                    .FirstOrDefault(x => String.Equals(x.Name, keyFieldName, StringComparison.InvariantCultureIgnoreCase));

                                PropertyInfo valueFieldPi = objType
                                    .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                    .FirstOrDefault(x => String.Equals(x.Name, valueFieldName, StringComparison.InvariantCultureIgnoreCase));

                                if (keyFieldPi != null && valueFieldPi != null)
                                {
                                    // Object.Equals compares boxed values, so the key member and
                                    // the item's Value must also share a runtime type; an Int32
                                    // key never equals an Int64 value.
                                    Object contextObject = genList.Cast<Object>().FirstOrDefault(x => Object.Equals(keyFieldPi.GetValue(x, null), dItem.Value));
                                    // When no element matches, the value stays null and the field
                                    // lookup is skipped, because break leaves the switch.
                                    if (contextObject == null) break;
                                    value = valueFieldPi.GetValue(contextObject, null);
                                    break;
                                }

                                FieldInfo keyFieldFi = objType
                                    .GetFields(BindingFlags.Public | BindingFlags.Instance)
                                    .FirstOrDefault(x => String.Equals(x.Name, keyFieldName, StringComparison.InvariantCultureIgnoreCase));

                                FieldInfo valueFieldFi = objType
                                    .GetFields(BindingFlags.Public | BindingFlags.Instance)
                                    .FirstOrDefault(x => String.Equals(x.Name, valueFieldName, StringComparison.InvariantCultureIgnoreCase));

                                if (keyFieldFi != null && valueFieldFi != null)
                                {
                                    Object contextObject = genList.Cast<Object>().FirstOrDefault(x => Object.Equals(keyFieldFi.GetValue(x), dItem.Value));
                                    if (contextObject == null) break;
                                    value = valueFieldFi.GetValue(contextObject);
                                }
                            }
                        }
                        break;

                    // CURR_DATE: the key is UNIT_CONDITION_AMOUNT and shifts the current time,
                    // with LESS moving back and GREATER moving forward. Example: DAY_LESS_7 gives
                    // now minus seven days, and HOUR_GREATER_2 gives now plus two hours. The units
                    // are SECOND, MINUTE, HOUR, DAY, MONTH and YEAR, compared case-sensitively.
                    // Any other unit or condition leaves the value null.
                    case "CURR_DATE":
                        String[] currDateSplit = key.Split(new String[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                        if (currDateSplit == null || currDateSplit.Length != 3) break;

                        String calcUnit = currDateSplit[0];
                        String calcCondition = currDateSplit[1];
                        Int32 calValue = 0;
                        // The amount can only be digits, because the key pattern has no minus
                        // sign; a number too large for Int32 ends the case.
                        if (!Int32.TryParse(currDateSplit[2], out calValue)) break;

                        // The current time comes from the time zone converter when one is
                        // supplied, and from local DateTime.Now otherwise.
                        TimeZoneConverter timeZoneConverter = propertiesDict?.TryGetValue(ObjectCustomStringProperty.TimeZoneConverter) as TimeZoneConverter;

                        switch (calcUnit)
                        {
                            case "SECOND":
                                if (String.Equals(calcCondition, LessCondition))
                                {
                                    value = (timeZoneConverter != null ? timeZoneConverter.GetDateTimeNow() : DateTime.Now).AddSeconds(-calValue);
                                }
                                else if (String.Equals(calcCondition, GreaterCondition))
                                {
                                    value = (timeZoneConverter != null ? timeZoneConverter.GetDateTimeNow() : DateTime.Now).AddSeconds(calValue);
                                }

                                break;

                            case "MINUTE":
                                if (String.Equals(calcCondition, LessCondition))
                                {
                                    value = (timeZoneConverter != null ? timeZoneConverter.GetDateTimeNow() : DateTime.Now).AddMinutes(-calValue);
                                }
                                else if (String.Equals(calcCondition, GreaterCondition))
                                { 
                                    value = (timeZoneConverter != null ? timeZoneConverter.GetDateTimeNow() : DateTime.Now).AddMinutes(calValue);
                                }

                                break;

                            case "HOUR":
                                if (String.Equals(calcCondition, LessCondition))
                                {
                                    value = (timeZoneConverter != null ? timeZoneConverter.GetDateTimeNow() : DateTime.Now).AddHours(-calValue);
                                }
                                else if (String.Equals(calcCondition, GreaterCondition))
                                { 
                                    value = (timeZoneConverter != null ? timeZoneConverter.GetDateTimeNow() : DateTime.Now).AddHours(calValue);
                                }

                                break;

                            case "DAY":
                                if (String.Equals(calcCondition, LessCondition))
                                {
                                    value = (timeZoneConverter != null ? timeZoneConverter.GetDateTimeNow() : DateTime.Now).AddDays(-calValue);
                                }
                                else if (String.Equals(calcCondition, GreaterCondition))
                                { 
                                    value = (timeZoneConverter != null ? timeZoneConverter.GetDateTimeNow() : DateTime.Now).AddDays(calValue);
                                }

                                break;

                            case "MONTH":
                                if (String.Equals(calcCondition, LessCondition))
                                {
                                    value = (timeZoneConverter != null ? timeZoneConverter.GetDateTimeNow() : DateTime.Now).AddMonths(-calValue);
                                }
                                else if (String.Equals(calcCondition, GreaterCondition))
                                { 
                                    value = (timeZoneConverter != null ? timeZoneConverter.GetDateTimeNow() : DateTime.Now).AddMonths(calValue);
                                }

                                break;

                            case "YEAR":
                                if (String.Equals(calcCondition, LessCondition))
                                {
                                    value = (timeZoneConverter != null ? timeZoneConverter.GetDateTimeNow() : DateTime.Now).AddYears(-calValue);
                                }
                                else if (String.Equals(calcCondition, GreaterCondition))
                                { 
                                    value = (timeZoneConverter != null ? timeZoneConverter.GetDateTimeNow() : DateTime.Now).AddYears(calValue);
                                }

                                break;
                        }

                        break;
                }

                // Prefix and suffix are added only around a resolved value, so an unresolved
                // placeholder disappears completely.
                if (value != null)
                {
                    // A DateTime becomes text using the DateTimeFormat property when one is given.
                    // If formatting throws, the DateTime is kept and later printed by its default
                    // ToString.
                    if (value is DateTime)
                    {
                        var dateTimeFormat = propertiesDict?.TryGetValue(ObjectCustomStringProperty.DateTimeFormat) as String;
                        if (!String.IsNullOrWhiteSpace(dateTimeFormat))
                        {
                            try
                            {
                                String dateTimeStr = ((DateTime)value).ToString(dateTimeFormat);
                                if (!String.IsNullOrWhiteSpace(dateTimeStr))
                                {
                                    value = dateTimeStr;
                                }
                            }
                            catch
                            {
                                // do nothing
                            }
                        }
                    }

                    if (!String.IsNullOrEmpty(p))
                    {
                        // Concatenating with a string turns the value into text through its
                        // ToString.
                        value = p + value;
                    }

                    if (!String.IsNullOrEmpty(s))
                    {
                        value = value + s;
                    }
                }

                // String.Replace swaps every occurrence of the matched text. Identical
                // placeholders are therefore all filled from the first of them, and later
                // identical matches find nothing left to replace.
                result = result.Replace(m.Value, value == null ? "" : value.ToString());
            }

            // Evaluation runs only when the configuration asks for it and an evaluator was
            // supplied. If evaluation throws, the substituted but unevaluated string is returned.
            if (formatProperties?.Evaluate == true && expressionEvaluator != null)
            {
                try
                {
                    result = expressionEvaluator.Evaluate(result);
                }
                catch (Exception)
                {
                    return result;
                }
            }

            return result;
        }

        private CustomFormatConfiguration TryGetBusinessObjectCustomFormatString(ReferenceType referenceType)
        {
            return BusinessObjectCustomFormatStringDict.TryGetValue(referenceType);
        }

        private CustomFormatConfiguration TryGetMarkerCustomFormatString(ReferenceType referenceType)
        {
            return MarkerCustomFormatStringDict.TryGetValue(referenceType);
        }

        /// <summary>
        /// Follows the same precedence as GetCustomFormatString, accepting either an own format or
        /// a registered business-object format; marker formats are not considered.
        /// </summary>
        public bool HasCustomFormatString<T, DT>(T objectToString)
            where DT : IOpDataProvider, IOpData, new()
            where T : IOpDynamic, IOpObject<DT>, IReferenceType, new()
        {
            return (!String.IsNullOrEmpty(objectToString.CustomFormatString) ||
                    BusinessObjectCustomFormatStringContainsKey(objectToString.GetReferenceType()));
        }

        /// <summary>
        /// Lists one group value per placeholder in format, in order of appearance, with matchType
        /// (KEY, TYPE, PREFIX or SUFFIX) choosing the group. Optional groups that did not match add
        /// an empty string. Example: for {0:DT.1234}{1:DV.Speed} with KEY, the list is 1234 and
        /// Speed. Any other matchType, ORDINAL included, gives an empty list.
        /// </summary>
        public List<String> GetObjectCustomFormatStringMatch(String format, String matchType)
        {
            List<String> result = new List<String>();

            if (String.IsNullOrEmpty(format))
            {
                return result;
            }

            foreach (Match m in Regex.Matches(format, MainRegex))
            {
                if (m.Groups != null)
                {
                    if (String.Equals(matchType, KeyIndex))
                    {
                        result.Add(m.Groups[KeyIndex].Value);
                    }
                    else if (String.Equals(matchType, TypeIndex))
                    {
                        result.Add(m.Groups[TypeIndex].Value);
                    }
                    else if (String.Equals(matchType, PrefixIndex))
                    {
                        result.Add(m.Groups[PrefixIndex].Value);
                    }
                    else if (String.Equals(matchType, SuffixIndex))
                    {
                        result.Add(m.Groups[SuffixIndex].Value);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Empties both registries but keeps the same dictionary instances.
        /// </summary>
        public void Clear()
        {
            BusinessObjectCustomFormatStringDict?.Clear();
            MarkerCustomFormatStringDict?.Clear();
        }
    }
}
