/*
 * Wraps one DB_LANGUAGE row as a language entity with column shortcuts, a change state and a list
 * of attached OpLanguageData records. ConvertList turns database rows into OpLanguage objects
 * marked Loaded, then optionally runs navigation loading and custom data loading. Custom data
 * loading fetches the language data of every listed language in one provider call and hands each
 * record to its owner by IdLanguage. Sorting, ToString and the description all come from Name.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
//
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
//
using static LORROTEC.Suite.Common.Extensions;
//

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Entitatea Limba
    /// </summary>
    [Serializable, DataContract()]
    public class OpLanguage : DB_LANGUAGE, IComparable, IReferenceType, IOpDescription, IOpChangeState
    {
        #region Shortcut
        /// <summary>
        /// Each shortcut reads and writes the inherited column directly, so the property and the
        /// column always hold the same value.
        /// </summary>
        [XmlIgnore]
        public int IdLanguage
        {
            set { ID_LANGUAGE = value; }
            get { return ID_LANGUAGE; }
        }
        [XmlIgnore]
        public string Name
        {
            set { NAME = value; }
            get { return NAME; }
        }
        [XmlIgnore]
        public string CultureCode
        {
            set { CULTURE_CODE = value; }
            get { return CULTURE_CODE; }
        }
        [XmlIgnore]
        public int CultureLangid
        {
            set { CULTURE_LANGID = value; }
            get { return CULTURE_LANGID; }
        }
        #endregion

        /// <summary>
        /// Filled by LoadCustomData; it starts empty in both constructors, so records can be added
        /// without a null check.
        /// </summary>
        [DataMember]
        public OpDataList<OpLanguageData> DataList { get; set; }
        [DataMember]
        public OpChangeState OpState { get; set; }

        #region Constructori
        /// <summary>
        /// Used for entities not yet stored: the state is New.
        /// </summary>
        public OpLanguage() : base()
        {
            OpState = OpChangeState.New;
            DataList = new OpDataList<OpLanguageData>();
        }
        /// <summary>
        /// Used for rows read from the database: the state is Loaded.
        /// </summary>
        public OpLanguage(DB_LANGUAGE clone) : base(clone)
        {
            OpState = OpChangeState.Loaded;
            DataList = new OpDataList<OpLanguageData>();
        }
        #endregion

        public override string ToString()
        {
            return GetDescription();
        }

        #region Conversion methods
        /// <summary>
        /// Loads both navigation properties and custom data, with no automatic transaction,
        /// ReadUncommitted and a command timeout of 0.
        /// </summary>
        public static List<OpLanguage> ConvertList(DB_LANGUAGE[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true, true);
        }

        public static List<OpLanguage> ConvertList(
            DB_LANGUAGE[] db_objects,
            IDataProvider dataProvider,
            bool loadNavigationProperties = true,
            bool loadCustomData = true,
            bool autoTransaction = false,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            // db_objects must not be null, because its Length sizes the result list.
            var ret = new List<OpLanguage>(db_objects.Length);
            db_objects.ToList().ForEach(db_object =>
            {
                ret.Add(new OpLanguage(db_object));
            });

            // Navigation properties are loaded before custom data, and both work on the same list
            // in place.
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpLanguage> list, IDataProvider dataProvider,
            bool autoTransaction = false,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            // A null or empty list is left as it is.
            if (list != null && list.Count > 0)
            {
                foreach (OpLanguage rec in list)
                {
                }
            }
        }

        private static void LoadCustomData(ref List<OpLanguage> list, IDataProvider dataProvider,
            bool autoTransaction = false,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            // The step runs only when IsNotEmpty holds for the list and the provider has a set of
            // language data types to filter by.
            if (list.IsNotEmpty() && dataProvider.ILanguageDataTypes != null)
            {
                // All language ids go into one query, so one call serves the whole list.
                var idLanguageList = list.Select(l => l.IdLanguage).ToList();
                var dataList = dataProvider.GetLanguageDataFilter(true, false,
                    null,
                    idLanguageList.ToArray(),
                    dataProvider.ILanguageDataTypes.ToArray(),
                    null, null, null,
                    autoTransaction, transactionLevel, commandTimeout);

                #region Atasez tipurile la entitati
                if (dataList.IsNotEmpty())
                {
                    // ToDictionary throws ArgumentException if two languages in the list share an
                    // IdLanguage. Example: ids 1 and 2 with returned records (1,a), (2,b), (1,c)
                    // give language 1 the records a and c, and language 2 the record b.
                    var langDict = list.ToDictionary(l => l.IdLanguage);
                    foreach (OpLanguageData data in dataList)
                    {
                        langDict[data.IdLanguage].DataList.Add(data);
                    }
                }
                #endregion

                #region CARD_COLOR - Colectez valorile culorilor
                // Collects the value stored under data type 32501 for each language that has one.
                var list_idDataType = new List<long>();
                foreach (OpLanguage card in list)
                {
                    var colorHexa = card.DataList.TryGetNullableValue<long>(32501L);
                    if (colorHexa != null)
                        list_idDataType.Add(colorHexa.Value);
                }
                #endregion
            }
        }


        #endregion
        #region IComparable members
        /// <summary>
        /// Compares by ToString, which is Name. Example: "English" against "Romanian" gives a
        /// negative result. A non-OpLanguage argument or a null own Name gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpLanguage)
            {
                if (ToString() != null)
                    return ToString().CompareTo((obj as OpLanguage).ToString());
                else return 0;
            }
            else return 0;
        }
        #endregion

        #region IReferenceType members
        /// <summary>
        /// The reference key is IdLanguage, and the value is the entity itself.
        /// </summary>
        public object GetReferenceKey()
        {
            return IdLanguage;
        }
        public object GetReferenceValue()
        {
            return this;
        }
        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OpLanguage;
        }
        #endregion

        #region IOpDescription members
        /// <summary>
        /// cultureInfo is not used, so every culture gets the same Name.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            return Name;
        }
        #endregion
    }
}
