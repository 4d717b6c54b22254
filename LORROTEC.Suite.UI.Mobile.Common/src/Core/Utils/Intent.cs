/*
 * Holds values keyed by FieldName in one dictionary, with a strict typed read, a lenient typed
 * read, add-or-replace writes and merging from another Intent. Typed reads either go through
 * GenericConverter or cast the stored object directly.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using System;
using System.Collections.Generic;


namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    /// <summary>
    /// This class can store variable with key name and value
    /// </summary>
    public class Intent
    {
        #region Variables
        // Store key value pairs
        private Dictionary<FieldName, object> ContentDict;
        #endregion

        #region Constructor
        public Intent()
        {
            ContentDict = new Dictionary<FieldName, object>();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Throws KeyNotFoundException when the key is absent; present values go through
        /// GenericConverter.Parse.
        /// </summary>
        public T GetValue<T>(FieldName fieldName)
        {
            if (ContentDict != null &&
                ContentDict.ContainsKey(fieldName))
                return GenericConverter.Parse<T>(ContentDict[fieldName]);
            throw new KeyNotFoundException();
        }

        public object TryGetValue(FieldName fieldName)
        {
            return ContentDict.TryGetValue(fieldName);
        }

        /// <summary>
        /// Returns default(T) when the key is absent or when the cast or conversion throws, e.g. a
        /// stored int read as string without the converter fails the cast and yields null.
        /// </summary>
        public T TryGetValue<T>(FieldName fieldName, bool useGenericConverter = false)
        {
            try
            {
                if (ContentDict != null &&
                    ContentDict.ContainsKey(fieldName))
                {
                    var objectValue = ContentDict[fieldName];
                    T parsedValue;

                    if (useGenericConverter)
                        parsedValue = GenericConverter.Parse<T>(objectValue);
                    else
                        parsedValue = (T)objectValue;

                    return parsedValue;
                }
                else
                    return default(T);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Adding an existing key replaces its value, so the last write wins.
        /// </summary>
        public void AddValue(FieldName fieldName, object value)
        {
            if (ContentDict == null)
                ContentDict = new Dictionary<FieldName, object>();

            if (ContentDict.ContainsKey(fieldName))
                ContentDict[fieldName] = value;
            else
                ContentDict.Add(fieldName, value);
        }
        /// <summary>
        /// secondIntent must not be null; its entries overwrite matching keys here and any other
        /// keys are added.
        /// </summary>
        public void AddIntent(Intent secondIntent, bool replaceIfExists = false)
        {
            if (ContentDict == null)
                ContentDict = new Dictionary<FieldName, object>();

            foreach (var keyValuePair in secondIntent.ContentDict)
            {
                if (ContentDict.ContainsKey(keyValuePair.Key))
                    ContentDict[keyValuePair.Key] = keyValuePair.Value;
                else
                    ContentDict.Add(keyValuePair.Key, keyValuePair.Value);
            }
        }

        public bool HasValue(FieldName fieldName)
        {
            if (ContentDict == null)
                return false;

            return ContentDict.ContainsKey(fieldName);
        }

        public void DeleteValue(FieldName fieldName)
        {
            if (ContentDict == null)
                ContentDict = new Dictionary<FieldName, object>();

            // Removing an absent key does nothing.
            if (ContentDict.ContainsKey(fieldName))
                ContentDict.Remove(fieldName);
        }

        //Clear all variables
        public void Clear()
        {
            // Keeps the same dictionary instance, so a key collection obtained earlier from
            // GetKeys is empty afterwards.
            if (ContentDict == null)
                ContentDict = new Dictionary<FieldName, object>();
            else
                ContentDict.Clear();
        }

        /// <summary>
        /// Get current keys
        /// </summary>
        public Dictionary<FieldName, object>.KeyCollection GetKeys()
        {
            // The returned collection is a live view of the keys rather than a copy, and changing
            // the intent while enumerating it throws.
            if (ContentDict == null)
                return null;
            else
                return ContentDict.Keys;
        }

        //Convert to string
        public override string ToString()
        {
            if (ContentDict == null || ContentDict.Count == 0)
                return "EMPTY";
            string str = string.Empty;
            // Every entry is followed by ", ", the last one included, and null values print as
            // <NULL>, e.g. A=1 and B=null give "A: 1, B: <NULL>, ".
            foreach(var keyVal in ContentDict)
            {
                str += $"{keyVal.Key}: {keyVal.Value ?? "<NULL>"}, ";
            }
            return str;
        }
        #endregion
    }
}
