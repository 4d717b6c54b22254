/*
 * Wraps a DB_ACTION_SMS_TEXT row as a business object holding an SMS text for one language, with
 * an optional data type, an optional transmission type and an incoming flag. ConvertList wraps the
 * rows and can resolve Language, DataType and TransmissionType through LoadNavigationProperties.
 * That method makes one batched provider lookup per reference type and assigns the results through
 * setters that keep the id columns in step. The class also serves as an IReferenceType keyed by
 * ID_ACTION_SMS_TEXT and as an IOpDescription. Its description, its ToString and its sort key are
 * all the raw SMS_TEXT, while equality and hashing rest on the id alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpActionSmsText : DB_ACTION_SMS_TEXT, IComparable, IEquatable<OpActionSmsText>, IReferenceType, IOpDescription, IOpChangeState
    {
        /// <summary>
        /// [XmlIgnore] keeps XML serialization from writing these renamed wrappers over the base
        /// row's columns.
        /// </summary>
        [XmlIgnore]
        public Int64 IdActionSmsText { get { return ID_ACTION_SMS_TEXT; } set { ID_ACTION_SMS_TEXT = value; } }
        [XmlIgnore]
        public Int32 IdLanguage { get { return ID_LANGUAGE; } set { ID_LANGUAGE = value; } }
        [XmlIgnore]
        public String SmsText { get { return SMS_TEXT; } set { SMS_TEXT = value; } }
        [XmlIgnore]
        public Int64? IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }
        [XmlIgnore]
        public Boolean IsIncoming { get { return IS_INCOMING; } set { IS_INCOMING = value; } }
        [XmlIgnore]
        public Int32? IdTransmissionType { get { return ID_TRANSMISSION_TYPE; } set { ID_TRANSMISSION_TYPE = value; } }

        /// <summary>
        /// The navigation references are serialized for data contracts through these private
        /// fields, while the public wrappers below are hidden from XML.
        /// </summary>
        [DataMember]
        private OpLanguage _Language;
        [DataMember]
        private OpDataType _DataType;
        [DataMember]
        private OpTransmissionType _TransmissionType;

        [XmlIgnore]
        public OpLanguage Language 
        {
            get { return _Language; }
            // A null language writes 0 into the non-nullable ID_LANGUAGE.
            set { _Language = value; ID_LANGUAGE = value == null ? 0 : value.ID_LANGUAGE; } 
        }
        [XmlIgnore]
        public OpDataType DataType 
        {
            get { return _DataType; }
            // A null data type sets the nullable ID_DATA_TYPE to null; TransmissionType below does
            // the same with ID_TRANSMISSION_TYPE.
            set { _DataType = value; ID_DATA_TYPE = value == null ? (Int64?)null : value.ID_DATA_TYPE; } 
        }
        [XmlIgnore]
        public OpTransmissionType TransmissionType 
        {
            get { return _TransmissionType; }
            set { _TransmissionType = value; ID_TRANSMISSION_TYPE = value == null ? (Int32?)null : value.ID_TRANSMISSION_TYPE; } 
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #region Ctors

        public OpActionSmsText() : base() { }
        public OpActionSmsText(DB_ACTION_SMS_TEXT clone) : base(clone) { }

        #endregion

        public override string ToString()
        {
            // The null culture has no effect because GetDescription ignores it, so the result is
            // SMS_TEXT, which may be null.
            return GetDescription(null);
        }

        #region Convert

        public static List<OpActionSmsText> ConvertList(DB_ACTION_SMS_TEXT[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        public static List<OpActionSmsText> ConvertList(DB_ACTION_SMS_TEXT[] list, IDataProvider dataProvider, Boolean loadNavigationProperties)
        {
            // A null array throws on Length. An empty array returns an empty list, which both load
            // hooks skip.
            List<OpActionSmsText> result = new List<OpActionSmsText>(list.Length);
            foreach (DB_ACTION_SMS_TEXT item in list)
            {
                OpActionSmsText opItem = new OpActionSmsText(item);
                result.Add(opItem);
            }

            if (loadNavigationProperties)
            {
                OpActionSmsText.LoadNavigationProperties(ref result, dataProvider);
            }

            OpActionSmsText.LoadCustomData(ref result, dataProvider);

            return result;
        }


        #endregion

        #region Load Members

        public static void LoadNavigationProperties(ref List<OpActionSmsText> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {

                // Every row has a language id, so all rows take part; duplicates are removed so
                // that each language is requested once.
                Int32[] languageOrdinals = list.Select(l => l.ID_LANGUAGE).Distinct().ToArray();
                Dictionary<Int32, OpLanguage> languages = dataProvider.GetLanguage(languageOrdinals).ToDictionary(l => l.ID_LANGUAGE);

                // Only rows that carry a data type id are queried, and transmission types below
                // are filtered the same way.
                Int64[] dataTypeOrdinals = list.Where(l => l.ID_DATA_TYPE.HasValue).Select(l => l.ID_DATA_TYPE.Value).Distinct().ToArray();
                // ToDictionary throws if the provider returns two data types with the same id.
                Dictionary<Int64, OpDataType> dataTypes = dataProvider.GetDataType(dataTypeOrdinals).ToDictionary(l => l.ID_DATA_TYPE);

                Int32[] transmissionTypeOrdinals = list.Where(l => l.ID_TRANSMISSION_TYPE.HasValue).Select(l => l.ID_TRANSMISSION_TYPE.Value).Distinct().ToArray();
                Dictionary<Int32, OpTransmissionType> transmissionTypes = dataProvider.GetTransmissionType(transmissionTypeOrdinals).ToDictionary(l => l.ID_TRANSMISSION_TYPE);

                foreach (var item in list)
                {
                    // Assigned through the property, so ID_LANGUAGE is rewritten from the loaded
                    // language.
                    item.Language = languages.TryGetValue(item.ID_LANGUAGE);
                    // Rows whose id is null skip the assignment and keep a null reference, for
                    // data type and transmission type alike.
                    if (item.ID_DATA_TYPE.HasValue) item.DataType = dataTypes.TryGetValue(item.ID_DATA_TYPE.Value);
                    if (item.ID_TRANSMISSION_TYPE.HasValue) item.TransmissionType = transmissionTypes.TryGetValue(item.ID_TRANSMISSION_TYPE.Value);
                }
            }
        }

        private static void LoadCustomData(ref List<OpActionSmsText> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
            }
        }

        #endregion

        #region Sort Comparision

        public Int32 CompareTo(object obj)
        {
            if (obj is OpActionSmsText)
            {
                // Orders by SMS_TEXT, so for example "Alarm" sorts before "Battery". Null text on
                // this side, or an argument of another type, gives 0.
                if (ToString() != null) return ToString().CompareTo((obj as OpActionSmsText).ToString());
                else return 0;
            }
            else return 0;
        }

        #endregion

        #region Equals, Operator ==, Operator !=, GetHashCode

        public Boolean Equals(OpActionSmsText other)
        {
            if (other == null) return false;

            if (IdActionSmsText.Equals(other.IdActionSmsText)) return true; else return false;
        }

        public override Boolean Equals(Object obj)
        {
            // Any argument of another type, including null, goes to base.Equals.
            if (obj is OpActionSmsText) return IdActionSmsText == (obj as OpActionSmsText).IdActionSmsText; else return base.Equals(obj);
        }

        public static Boolean operator ==(OpActionSmsText left, OpActionSmsText right)
        {
            // A null left side is handled without calling Equals, so null == null is true.
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static Boolean operator !=(OpActionSmsText left, OpActionSmsText right)
        {
            if (ReferenceEquals(left, null)) return !ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        public override Int32 GetHashCode()
        {
            // Hashes the same id Equals compares, so equal texts always share a hash code.
            return IdActionSmsText.GetHashCode();
        }

        #endregion

        #region IReferenceType

        /// <summary>
        /// The key is the boxed Int64 id, the same value Equals compares.
        /// </summary>
        public object GetReferenceKey()
        {
            return IdActionSmsText;
        }

        public object GetReferenceValue()
        {
            // The referenced value is the object itself.
            return this;
        }

        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType()
        {
            return LORROTEC.Suite.Common.Enums.ReferenceType.OpActionSmsText;
        }

        #endregion

        #region IOpDescription

        /// <summary>
        /// cultureInfo is ignored, so every culture gets the same SMS_TEXT.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            return SMS_TEXT;
        }

        #endregion
    }
}
