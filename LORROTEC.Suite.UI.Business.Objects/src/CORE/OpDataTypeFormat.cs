/*
 * Wraps a data-type format row with typed properties, a readable summary of its rules, and an
 * optional linked description and unique type. ConvertList builds these objects from raw rows.
 * When asked, it also fetches each row's description and unique type from the data provider, one
 * id at a time. Every linked-object setter writes the matching id column, so the object and its id
 * stay in step. GetDescription is also used by ToString and so by CompareTo; it prefers the linked
 * description text and otherwise builds a summary of the rule limits. GetPrecision picks a single
 * precision number from the limits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpDataTypeFormat : DB_DATA_TYPE_FORMAT, IComparable, IOpChangeState, IReferenceType, IOpDescription
    {
        /// <summary>
        /// Linked description filled by ConvertList; marked as a data member so it is serialized
        /// with the object by data contract.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;

        [DataMember]
        private OpUniqueType _UniqueType;

        [XmlIgnore]
        public Int32 IdDataTypeFormat
        {
            get { return ID_DATA_TYPE_FORMAT; }
            set { ID_DATA_TYPE_FORMAT = value; }
        }

        [XmlIgnore]
        public Int64? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }

        [XmlIgnore]
        public Int32? TextMinLength
        {
            get { return TEXT_MIN_LENGTH; }
            set { TEXT_MIN_LENGTH = value; }
        }

        [XmlIgnore]
        public Int32? TextMaxLength
        {
            get { return TEXT_MAX_LENGTH; }
            set { TEXT_MAX_LENGTH = value; }
        }

        [XmlIgnore]
        public Int32? NumberMinPrecision
        {
            get { return NUMBER_MIN_PRECISION; }
            set { NUMBER_MIN_PRECISION = value; }
        }

        [XmlIgnore]
        public Int32? NumberMaxPrecision
        {
            get { return NUMBER_MAX_PRECISION; }
            set { NUMBER_MAX_PRECISION = value; }
        }

        [XmlIgnore]
        public Int32? NumberMinScale
        {
            get { return NUMBER_MIN_SCALE; }
            set { NUMBER_MIN_SCALE = value; }
        }

        [XmlIgnore]
        public Int32? NumberMaxScale
        {
            get { return NUMBER_MAX_SCALE; }
            set { NUMBER_MAX_SCALE = value; }
        }

        [XmlIgnore]
        public Double? NumberMinValue
        {
            get { return NUMBER_MIN_VALUE; }
            set { NUMBER_MIN_VALUE = value; }
        }

        [XmlIgnore]
        public Double? NumberMaxValue
        {
            get { return NUMBER_MAX_VALUE; }
            set { NUMBER_MAX_VALUE = value; }
        }

        [XmlIgnore]
        public String DatetimeFormat
        {
            get { return DATETIME_FORMAT; }
            set { DATETIME_FORMAT = value; }
        }

        [XmlIgnore]
        public String RegularExpression
        {
            get { return REGULAR_EXPRESSION; }
            set { REGULAR_EXPRESSION = value; }
        }

        [XmlIgnore]
        public Boolean? IsRequired
        {
            get { return IS_REQUIRED; }
            set { IS_REQUIRED = value; }
        }

        [XmlIgnore]
        public Int32? IdUniqueType
        {
            get { return ID_UNIQUE_TYPE; }
            set { ID_UNIQUE_TYPE = value; }
        }

        public OpDescr Descr
        {
            get { return _Descr; }
            set
            {
                _Descr = value;
                // Assigning null also clears ID_DESCR, so setting the object alone is enough to
                // change or remove the stored link.
                ID_DESCR = (value == null) ? (Int64?)null : value.ID_DESCR;
            }
        }

        [XmlIgnore]
        public OpUniqueType UniqueType
        {
            get { return _UniqueType; }
            set
            {
                _UniqueType = value;
                // Same syncing as Descr: a null unique type also sets ID_UNIQUE_TYPE to null.
                ID_UNIQUE_TYPE = (value == null) ? (Int32?)null : value.ID_UNIQUE_TYPE;
            }
        }

        /// <summary>
        /// Change-tracking state required by IOpChangeState; nothing in this class sets it.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpDataTypeFormat() { }

        public OpDataTypeFormat(DB_DATA_TYPE_FORMAT clone)
            : base(clone) { }

        /// <summary>
        /// Returns the linked description text or the built summary, and CompareTo orders by this
        /// string.
        /// </summary>
        public override String ToString()
        {
            return GetDescription();
        }

        /// <summary>
        /// Shorthand that always loads the linked description and unique type, with the default
        /// transaction settings.
        /// </summary>
        public static List<OpDataTypeFormat> ConvertList(DB_DATA_TYPE_FORMAT[] list, IDataProvider dataProvider)
        {
            return OpDataTypeFormat.ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// The transaction and timeout arguments are passed unchanged to every provider call. A
        /// null list throws on list.Length before any row is processed.
        /// </summary>
        public static List<OpDataTypeFormat> ConvertList(DB_DATA_TYPE_FORMAT[] list, IDataProvider dataProvider, Boolean loadNavigationProperties, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpDataTypeFormat> retList = new List<OpDataTypeFormat>(list.Length);
            foreach (DB_DATA_TYPE_FORMAT dataTypeFormat in list)
            {
                OpDataTypeFormat opDataTypeFormat = new OpDataTypeFormat(dataTypeFormat);

                if (loadNavigationProperties)
                {
                    // Each row with an id makes its own provider call, so n rows can cost up to 2n
                    // round trips. If the provider returns nothing, FirstOrDefault gives null, and
                    // the Descr setter then also clears ID_DESCR on the new object.
                    if (dataTypeFormat.ID_DESCR.HasValue)
                    {
                        opDataTypeFormat.Descr = dataProvider.GetDescr(new[] { dataTypeFormat.ID_DESCR.Value }, false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();
                    }

                    if (dataTypeFormat.ID_UNIQUE_TYPE.HasValue)
                    {
                        opDataTypeFormat.UniqueType = dataProvider.GetUniqueType(new[] { dataTypeFormat.ID_UNIQUE_TYPE.Value }, false, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();
                    }
                }

                retList.Add(opDataTypeFormat);
            }
            // Runs once after all rows are built so it can see the whole list; its body here is
            // empty.
            LoadCustomData(ref retList, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return retList;
        }

        private static void LoadCustomData(ref List<OpDataTypeFormat> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        { }

        /// <summary>
        /// Orders by description text using string comparison. An object of any other type, or a
        /// null own text, counts as equal and returns 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDataTypeFormat)
            {
                return this.ToString() != null ? this.ToString().CompareTo((obj as OpDataTypeFormat).ToString()) : 0;
            }
            else return 0;
        }

        /// <summary>
        /// Max precision wins over min. With max 10 and min 4 the result is 10; with only min 4 it
        /// is 4; with neither, or with a null argument, it is null.
        /// </summary>
        public static int? GetPrecision(OpDataTypeFormat dataTypeFormat)
        {
            if (dataTypeFormat == null)
            {
                return null;
            }

            if (dataTypeFormat.NumberMaxPrecision != null)
            {
                return dataTypeFormat.NumberMaxPrecision.Value;
            }

            if (dataTypeFormat.NumberMinPrecision != null)
            {
                return dataTypeFormat.NumberMinPrecision.Value;
            }

            return null;
        }

        /// <summary>
        /// The numeric id is boxed as the key, GetReferenceValue returns the object itself, and
        /// GetReferenceType tags it as a data-type format.
        /// </summary>
        public object GetReferenceKey()
        {
            return IdDataTypeFormat;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.DataTypeFormat;
        }
        /// <summary>
        /// A linked description replaces the whole summary. Otherwise each group of limits adds a
        /// segment only when at least one of its values is set, with "?" standing for a missing
        /// bound and a trailing space after each segment. cultureInfo only picks the label
        /// translations; the numbers use their default ToString.
        /// </summary>
        public String GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            if (Descr != null)
            {
                return Descr.Description;
            }

            StringBuilder sb = new StringBuilder();
            // Example: TextMinLength 1 with TextMaxLength null gives the translated "Text" label
            // followed by " [1 - ?] ".
            if (this.TextMinLength != null || this.TextMaxLength != null)
            {

                sb.AppendFormat("{0} [{1} - {2}] ", Utils.GetTranslatedText("Text", cultureInfo, ResourcesText.Text)
                                                  , this.TextMinLength != null ? this.TextMinLength.Value.ToString() : "?"
                                                  , this.TextMaxLength != null ? this.TextMaxLength.Value.ToString() : "?");
            }

            // One set number limit is enough to print all three pairs, in the order values,
            // precision, scale, with each unset side shown as "?".
            if (this.NumberMinPrecision != null || this.NumberMinScale != null || this.NumberMinValue != null ||
                this.NumberMaxPrecision != null || this.NumberMaxScale != null || this.NumberMaxValue != null)
            {

                sb.AppendFormat("{0} [{1} - {2}] {3} [{4} - {5}] {6} [{7} - {8}] "
                                , Utils.GetTranslatedText("Number", cultureInfo, ResourcesText.Number)
                                , this.NumberMinValue != null ? this.NumberMinValue.Value.ToString() : "?"
                                , this.NumberMaxValue != null ? this.NumberMaxValue.Value.ToString() : "?"
                                , Utils.GetTranslatedText("Precision", cultureInfo, ResourcesText.Precision)
                                , this.NumberMinPrecision != null ? this.NumberMinPrecision.Value.ToString() : "?"
                                , this.NumberMaxPrecision != null ? this.NumberMaxPrecision.Value.ToString() : "?"
                                , Utils.GetTranslatedText("Scale", cultureInfo, ResourcesText.Scale)
                                , this.NumberMinScale != null ? this.NumberMinScale.Value.ToString() : "?"
                                , this.NumberMaxScale != null ? this.NumberMaxScale.Value.ToString() : "?");
            }

            // A format string that is empty or only whitespace is treated as absent, and the same
            // holds for the regular expression below.
            if (!String.IsNullOrWhiteSpace(this.DatetimeFormat))
            {
                sb.AppendFormat("{0} [{1}] "
                                , Utils.GetTranslatedText("DatetimeFormat", cultureInfo, ResourcesText.DatetimeFormat)
                                , this.DatetimeFormat);
            }
            if (!String.IsNullOrWhiteSpace(this.RegularExpression))
            {
                // The RegEx label is fixed text and is not translated.
                sb.AppendFormat("RegEx [{0}] ", this.RegularExpression);
            }

            if (this.IsRequired != null)
            {
                // The Boolean prints in its own string form, True or False.
                sb.AppendFormat("{0} [{1}] "
                                , Utils.GetTranslatedText("Required", cultureInfo, ResourcesText.Required)
                                , this.IsRequired.Value);
            }

            // If no segment was added, a translated missing-description text is returned instead
            // of an empty string.
            return sb.Length == 0 ? Utils.GetTranslatedText("DescriptionMissing", cultureInfo, ResourcesText.DescriptionMissing) : sb.ToString();
        }
    }
}
