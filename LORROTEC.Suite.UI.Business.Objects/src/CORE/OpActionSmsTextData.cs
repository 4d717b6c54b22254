/*
 * Wraps a DB_ACTION_SMS_TEXT_DATA row, an entry keyed by SMS text id, language and ArgNbr, that
 * carries a data type and an optional unit. Unlike the sibling wrappers, it tracks changes:
 * objects built by the default constructor start as New, converted rows start as Loaded, and
 * setting ArgNbr, IdDataType or IdUnit marks the object Modified. ConvertList wraps the rows and
 * can resolve Language, DataType and Unit in batched provider lookups, but it never fills the
 * ActionSmsText reference. Identity is the triple of text id, language id and argument number,
 * while hashing uses the text id alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
    public class OpActionSmsTextData : DB_ACTION_SMS_TEXT_DATA, IComparable, IEquatable<OpActionSmsTextData>, IOpChangeState
    {
        /// <summary>
        /// The IdActionSmsText and IdLanguage setters leave OpState untouched, unlike ArgNbr,
        /// IdDataType and IdUnit below, even though both ids take part in equality.
        /// </summary>
        [XmlIgnore]
        public Int64 IdActionSmsText { get { return ID_ACTION_SMS_TEXT; } set { ID_ACTION_SMS_TEXT = value; } }
        [XmlIgnore]
        public Int32 IdLanguage { get { return ID_LANGUAGE; } set { ID_LANGUAGE = value; } }
        [XmlIgnore]
        public Int32 ArgNbr { get { return ARG_NBR; } set { ARG_NBR = value; OpState = OpChangeState.Modified; } }
        [XmlIgnore]
        public Int64 IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; OpState = OpChangeState.Modified; } }
        [XmlIgnore]
        public Int32? IdUnit { get { return ID_UNIT; } set { ID_UNIT = value; OpState = OpChangeState.Modified; } }

        [DataMember]
        private OpActionSmsText _ActionSmsText;
        [DataMember]
        private OpLanguage _Language;
        [DataMember]
        private OpDataType _DataType;
        [DataMember]
        private OpUnit _Unit;

        [XmlIgnore]
        public OpActionSmsText ActionSmsText 
        {
            get { return _ActionSmsText; }
            // The navigation setters write the id fields directly rather than through the tracked
            // properties, so assigning a reference does not set OpState to Modified.
            set { _ActionSmsText = value; ID_ACTION_SMS_TEXT = value == null ? 0 : value.ID_ACTION_SMS_TEXT; } 
        }
        [XmlIgnore]
        public OpLanguage Language 
        {
            get { return _Language; }
            set { _Language = value; ID_LANGUAGE = value == null ? 0 : value.ID_LANGUAGE; } 
        }
        [XmlIgnore]
        public OpDataType DataType 
        {
            get { return _DataType; }
            // ID_DATA_TYPE is non-nullable here, so a null data type writes 0.
            set { _DataType = value; ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE; } 
        }
        [XmlIgnore]
        public OpUnit Unit 
        {
            get { return _Unit; }
            set { _Unit = value; ID_UNIT = value == null ? (Int32?)null : value.ID_UNIT; } 
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #region Ctors

        /// <summary>
        /// The clone constructor below sets Loaded instead. Because navigation loading bypasses the
        /// tracked setters, objects from ConvertList still read as Loaded after their references
        /// are filled.
        /// </summary>
        public OpActionSmsTextData() : base() { OpState = OpChangeState.New; }
        public OpActionSmsTextData(DB_ACTION_SMS_TEXT_DATA clone) : base(clone) { OpState = OpChangeState.Loaded; }

        #endregion

        public override string ToString()
        {
            // Only the text id appears in the output, so entries for different languages or
            // argument numbers print the same.
            return "ActionSmsTextData [" + IdActionSmsText + "]";
        }

        #region Convert

        public static List<OpActionSmsTextData> ConvertList(DB_ACTION_SMS_TEXT_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        public static List<OpActionSmsTextData> ConvertList(DB_ACTION_SMS_TEXT_DATA[] list, IDataProvider dataProvider, Boolean loadNavigationProperties)
        {
            // A null array throws on Length. An empty array gives an empty list, which the load
            // hooks skip.
            List<OpActionSmsTextData> result = new List<OpActionSmsTextData>(list.Length);
            foreach (DB_ACTION_SMS_TEXT_DATA item in list)
            {
                OpActionSmsTextData opItem = new OpActionSmsTextData(item);
                result.Add(opItem);
            }

            if (loadNavigationProperties)
            {
                OpActionSmsTextData.LoadNavigationProperties(ref result, dataProvider);
            }

            OpActionSmsTextData.LoadCustomData(ref result, dataProvider);

            return result;
        }


        #endregion

        #region Load Members

        public static void LoadNavigationProperties(ref List<OpActionSmsTextData> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {

                // Distinct language ids, so each language is fetched once however many rows share
                // it.
                Int32[] languageOrdinals = list.Select(l => l.ID_LANGUAGE).Distinct().ToArray();
                Dictionary<Int32, OpLanguage> languages = dataProvider.GetLanguage(languageOrdinals).ToDictionary(l => l.ID_LANGUAGE);

                // Every row has a data type here, so all rows contribute, unlike the nullable unit
                // ids below.
                Int64[] dataTypeOrdinals = list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray();
                Dictionary<Int64, OpDataType> dataTypes = dataProvider.GetDataType(dataTypeOrdinals).ToDictionary(l => l.ID_DATA_TYPE);

                Int32[] unitOrdinals = list.Where(l => l.ID_UNIT.HasValue).Select(l => l.ID_UNIT.Value).Distinct().ToArray();
                // ToDictionary throws if the provider returns two units with the same id; the
                // language and data type dictionaries above behave the same way.
                Dictionary<Int32, OpUnit> units = dataProvider.GetUnit(unitOrdinals).ToDictionary(l => l.ID_UNIT);

                foreach (var item in list)
                {
                    item.Language = languages.TryGetValue(item.ID_LANGUAGE);
                    // The data type is assigned for every row, because its id is never null.
                    item.DataType = dataTypes.TryGetValue(item.ID_DATA_TYPE);
                    // Rows with no unit id keep a null Unit.
                    if (item.ID_UNIT.HasValue) item.Unit = units.TryGetValue(item.ID_UNIT.Value);
                }
            }
        }

        private static void LoadCustomData(ref List<OpActionSmsTextData> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
            }
        }

        #endregion

        #region Sort Comparision

        public Int32 CompareTo(object obj)
        {
            if (obj is OpActionSmsTextData)
            {
                // ToString carries only the text id, so entries of one text compare as 0
                // regardless of language or argument. Ids also order as text, so "[12]" sorts
                // before "[3]".
                if (ToString() != null) return ToString().CompareTo((obj as OpActionSmsTextData).ToString());
                else return 0;
            }
            else return 0;
        }

        #endregion

        #region Equals, Operator ==, Operator !=, GetHashCode

        public Boolean Equals(OpActionSmsTextData other)
        {
            if (other == null) return false;

            // All three keys must match: rows with the same text and language but ArgNbr 1 and 2
            // are different entries.
            if (IdActionSmsText.Equals(other.IdActionSmsText))
                if (IdLanguage.Equals(other.IdLanguage))
                    if (ArgNbr.Equals(other.ArgNbr)) return true;
            return false;
        }

        public override Boolean Equals(Object obj)
        {
            // Any argument of another type, including null, goes to base.Equals.
            if (obj is OpActionSmsTextData) return IdActionSmsText == (obj as OpActionSmsTextData).IdActionSmsText && IdLanguage == (obj as OpActionSmsTextData).IdLanguage && ArgNbr == (obj as OpActionSmsTextData).ArgNbr; else return base.Equals(obj);
        }

        public static Boolean operator ==(OpActionSmsTextData left, OpActionSmsTextData right)
        {
            // A null left side is handled without calling Equals, so null == null is true and null
            // == x is false.
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static Boolean operator !=(OpActionSmsTextData left, OpActionSmsTextData right)
        {
            if (ReferenceEquals(left, null)) return !ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        public override Int32 GetHashCode()
        {
            // Only the text id is hashed, so equal objects still share a hash code, but entries of
            // one text in several languages or arguments fall into the same bucket.
            return IdActionSmsText.GetHashCode();
        }

        #endregion
    }
}
