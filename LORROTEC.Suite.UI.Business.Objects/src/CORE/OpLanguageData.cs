/*
 * Wraps one DB_LANGUAGE_DATA row, which holds a typed value for a language, keyed by data type and
 * index. The setters keep the underlying ID columns in step with the object references, and Index
 * and Value go through OpDataUtil. ConvertList fetches all referenced data types in one call,
 * attaches each one to its row, converts VALUE to the matching type, and marks a row Incorrect
 * when that conversion throws. Equality, hashing and sorting all rest on IdLanguageData alone.
 * Clone copies the fields and, when given a provider, runs the copy through ConvertList.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
//
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
//

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Date aditionale Limba
    /// </summary>
    [Serializable, DataContract()]
    public class OpLanguageData : DB_LANGUAGE_DATA, IComparable, IEquatable<OpLanguageData>, IOpData, IOpChangeState, IOpDataProvider
    {
        #region Shortcut
        /// <summary>
        /// Id alocat langa cheia primara din baza de date pentru DB_LANGUAGE_DATA
        /// </summary>
        public Int64 IdLanguageData
        {
            set { ID_LANGUAGE_DATA = value; }
            get { return ID_LANGUAGE_DATA; }
        }
        /// <summary>
        /// Id alocat pentru foreign key DB_LANGUAGE
        /// </summary>
        public Int32 IdLanguage
        {
            set { ID_LANGUAGE = value; }
            get { return ID_LANGUAGE; }
        }
        /// <summary>
        /// Id alocat pentru foreign key DB_DATA_TYPE
        /// </summary>
        public Int64 IdDataType
        {
            set { ID_DATA_TYPE = value; }
            get { return ID_DATA_TYPE; }
        }
        /// <summary>
        /// Indexul inregistrarii prin care putem avea chei compuse in DB_LANGUAGE_DATA
        /// </summary>
        public Int32 Index
        {
            // OpDataUtil.SetNewIndex gets the old index, the requested one and this record, and
            // its result is what gets stored.
            set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); }
            get { return INDEX_NBR; }
        }
        /// <summary>
        /// Valoarea inregistrarii in functie de tipul pe care il specificam
        /// </summary>
        public Object Value
        {
            // SetNewValue gets the current DataType, which is still null on a freshly built object
            // such as the one Clone fills.
            set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this, DataType); }
            get { return VALUE; }
        }
        #endregion

        #region Referinte
        /// <summary>
        /// Both reference fields are DataMembers, so the resolved objects are serialized along with
        /// the row.
        /// </summary>
        [DataMember]
        private OpLanguage _Language;
        [DataMember]
        private OpDataType _DataType;

        #region Language
        /// <summary>
        /// Referinta la entitatea OpLanguage
        /// </summary>
        public OpLanguage Language
        {
            get { return _Language; }
            // Setting Language also writes ID_LANGUAGE, and null resets it to 0. Setting
            // IdLanguage directly leaves _Language untouched, so the two can differ.
            set
            {
                _Language = value;
                ID_LANGUAGE = (value == null) ? 0 : value.ID_LANGUAGE;
            }
        }
        #endregion

        #region DataType
        public OpDataType DataType
        {
            get { return _DataType; }
            // Same rule for the data type: the reference sets ID_DATA_TYPE, and null sets it to 0.
            set
            {
                _DataType = value;
                ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Identificatorul pentru cheia primara a clasei
        /// </summary>
        public long IdData
        {
            // IdData is another name for IdLanguageData, so code working through IOpData can reach
            // the primary key.
            get { return IdLanguageData; }
            set { IdLanguageData = value; }
        }
        /// <summary>
        /// Pentru lucru cu date aditionale aici putem stoca referinta la obiectul care utilizeaza acest tip
        /// </summary>
        public Object ReferencedObject { get; set; }
        /// <summary>
        /// Starea obiectului
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        #region Constructori
        /// <summary>
        /// A new record starts in the New state.
        /// </summary>
        public OpLanguageData() : base()
        {
            OpState = OpChangeState.New;
        }
        /// <summary>
        /// A record built from a database row starts in the Loaded state.
        /// </summary>
        public OpLanguageData(DB_LANGUAGE_DATA clone) : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }
        #endregion

        /// <summary>
        /// This string is also the sort key used by CompareTo.
        /// </summary>
        public override string ToString()
        {
            return "LanguageData [" + IdLanguageData + "]";
        }

        #region Conversion methods
        /// <summary>
        /// Loads both navigation properties and custom data with the default transaction settings.
        /// </summary>
        public static List<OpLanguageData> ConvertList(DB_LANGUAGE_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        public static List<OpLanguageData> ConvertList(
            DB_LANGUAGE_DATA[] db_objects,
            IDataProvider dataProvider,
            bool loadNavigationProperties = true,
            bool loadCustomData = true,
            bool autoTransaction = false,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            var ret = new List<OpLanguageData>(db_objects.Length);
            // Distinct ids keep the request short. Rows with data types 7, 7 and 9 ask for [7, 9]
            // once, and the result is indexed by ID_DATA_TYPE.
            var DataTypeDict = dataProvider.GetDataType(db_objects.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(),
                                false, false, false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
            db_objects.ToList().ForEach(db_object =>
            {
                OpLanguageData languageData = new OpLanguageData(db_object);
                #region Conversion
                languageData.DataType = DataTypeDict.TryGetValue(languageData.ID_DATA_TYPE);
                // If CorrectValueType throws, the row keeps its raw VALUE and is marked Incorrect
                // rather than dropped, so the output keeps every input row in its order.
                try
                {
                    languageData.VALUE = OpDataUtil.CorrectValueType(languageData.DataType, languageData.VALUE);
                }
                catch
                {
                    languageData.OpState = OpChangeState.Incorrect;
                }
                #endregion
                ret.Add(languageData);
            });

            // Navigation properties are loaded before custom data, and both work on the same list
            // in place.
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpLanguageData> list, IDataProvider dataProvider,
            bool autoTransaction = false,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            // A null or empty list is left as it is.
            if (list != null && list.Count > 0)
            {
                foreach (OpLanguageData rec in list)
                {

                }
            }
        }

        private static void LoadCustomData(ref List<OpLanguageData> list, IDataProvider dataProvider,
            bool autoTransaction = false,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {

        }

        /// <summary>
        /// Only DataType is resolved here, with one provider call; Language is left unchanged.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            DataType = dataProvider.GetDataType(ID_DATA_TYPE);
        }
        #endregion

        #region Clone implementation
        /// <summary>
        /// The copy goes through the property setters, so Index and Value pass through OpDataUtil
        /// on an object that has no DataType yet.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpLanguageData clone = new OpLanguageData();
            clone.IdData = IdData;
            clone.IdLanguage = IdLanguage;
            clone.IdDataType = IdDataType;
            clone.Index = Index;
            clone.Value = Value;

            // ConvertList returns a new object, with DataType attached and Value converted, that
            // replaces the plain copy. That new object's state is Loaded or Incorrect.
            if (dataProvider != null)
                clone = ConvertList(new[] { clone }, dataProvider)[0];

            // Copying the source state afterwards overrides whatever state the constructor or
            // ConvertList set.
            clone.OpState = OpState;
            return clone;
        }
        #endregion

        #region IComparable members
        /// <summary>
        /// The strings are compared as text, not as numbers. Example: "LanguageData [10]" sorts
        /// before "LanguageData [9]" because '1' comes before '9'. A non-OpLanguageData argument
        /// gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpLanguageData)
            {
                if (ToString() != null)
                    return ToString().CompareTo((obj as OpLanguageData).ToString());
                else return 0;
            }
            else return 0;
        }

        /// <summary>
        /// Only the ids are compared, so two new records that both have id 0 count as equal.
        /// </summary>
        public bool Equals(OpLanguageData other)
        {
            if ((object)other == null)
                return false;

            return this.IdLanguageData.Equals(other.IdLanguageData);
        }

        /// <summary>
        /// An object of another type is handed to base.Equals.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj is OpLanguageData)
                return this.IdLanguageData == ((OpLanguageData)obj).IdLanguageData;
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// The casts to object keep the null checks from calling this operator again. Two nulls are
        /// equal.
        /// </summary>
        public static bool operator ==(OpLanguageData left, OpLanguageData right)
        {
            if ((object)left == null)
                return (object)right == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpLanguageData left, OpLanguageData right)
        {
            if ((object)left == null)
                return (object)right != null;
            return !left.Equals(right);
        }

        /// <summary>
        /// The hash uses the same id as Equals. Changing IdData while the record sits in a
        /// hash-based collection makes it unreachable there.
        /// </summary>
        public override int GetHashCode()
        {
            return IdLanguageData.GetHashCode();
        }
        #endregion
    }
}
