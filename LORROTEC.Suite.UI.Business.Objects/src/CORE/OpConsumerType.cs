/*
 * Wraps a consumer type database row in a business object that carries navigation objects and a
 * list of typed extra values. ConvertList copies each row, then LoadNavigationProperties fills
 * Descr and Distributor from two batched provider calls. After that, LoadCustomData fetches the
 * extra data rows for all listed types in one query and distributes them into each item's
 * DataList. The DT_ properties read and write entries of that DataList by data type id, so they
 * only show loaded values after LoadCustomData has run. Equality uses the id, while sorting and
 * display use the name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Common;
using System.Globalization;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class OpConsumerType : DB_CONSUMER_TYPE, IComparable, IEquatable<OpConsumerType>, IOpChangeState, IReferenceType, IOpDescription
    {
        #region Properties

        /// <summary>
        /// XmlIgnore keeps these wrapper properties out of XML serialization; they read and write
        /// the inherited column fields.
        /// </summary>
        [XmlIgnore]
        public int IdConsumerType
        {
            get { return this.ID_CONSUMER_TYPE; }
            set { this.ID_CONSUMER_TYPE = value; }
        }

        [XmlIgnore]
        public String Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        [XmlIgnore]
        public Nullable<Int64> IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }

        [DataMember]
        private OpDescr _Descr;
        public OpDescr Descr
        {
            get { return _Descr; }
            // Assigning Descr rewrites ID_DESCR from the object, and null clears it.
            set { _Descr = value; ID_DESCR = value == null ? (Nullable<Int64>)null : value.ID_DESCR; }
        }

        [XmlIgnore]
        public Int32 IdDistributor
        {
            get { return ID_DISTRIBUTOR; }
            set { ID_DISTRIBUTOR = value; }
        }

        [DataMember]
        private OpDistributor _Distributor;
        public OpDistributor Distributor
        {
            get { return _Distributor; }
            // Assigning Distributor rewrites ID_DISTRIBUTOR; a null assignment stores 1 rather
            // than 0.
            set { _Distributor = value; ID_DISTRIBUTOR = value == null ? 1 : value.ID_DISTRIBUTOR; }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Holds the extra per-type values filled by LoadCustomData; both constructors create it,
        /// so the DT_ properties can call into it directly.
        /// </summary>
        [DataMember]
        public OpDataList<OpConsumerTypeData> DataList { get; set; }

        /// <summary>
        /// Each DT_ property reads and writes one DataList entry keyed by the id in its code. These
        /// four use nullable reads, so an absent entry can come back as null.
        /// </summary>
        [XmlIgnore] public Nullable<Int32> DT_CONSUMER_TYPE_OWED_REPAYMENT_PERCENTAGE { get { return DataList.TryGetNullableValue<Int32>(18101L); } set { DataList.SetValue(18101L, value); } }
        [XmlIgnore] public Nullable<Double> DT_CONSUMER_TYPE_EC_LIMIT { get { return DataList.TryGetNullableValue<Double>(18102L); } set { DataList.SetValue(18102L, value); } }
        [XmlIgnore] public Nullable<Int32> DT_CONSUMER_TYPE_EC_REPAYMENT_PERCENTAGE { get { return DataList.TryGetNullableValue<Int32>(18103L); } set { DataList.SetValue(18103L, value); } }
        [XmlIgnore] public Nullable<Boolean> DT_CONSUMER_TYPE_PREPAID_ENABLED { get { return DataList.TryGetNullableValue<Boolean>(18104L); } set { DataList.SetValue(18104L, value); } }
        /// <summary>
        /// The remaining DT_ properties use non-nullable types, so they cannot report a missing
        /// entry as null.
        /// </summary>
        [XmlIgnore]
        public Double DT_EMERGENCY_CREDIT_TOPUP_VALUE { get { return DataList.TryGetValue<Double>(101528L); } set { DataList.SetValue(101528L, value); } }
        [XmlIgnore]
        public Int32 DT_RECOMMENDED_TOPUP_DAYS { get { return DataList.TryGetValue<Int32>(101538L); } set { DataList.SetValue(101538L, value); } }
        [XmlIgnore]
        public Int32 DT_RECOMMENDED_TOPUP_BEFORE_EMPTY_DAYS { get { return DataList.TryGetValue<Int32>(101539L); } set { DataList.SetValue(101539L, value); } }
        [XmlIgnore]
        public Int32 DT_CONSUMPTION_DAILY_AVG_WEIGHT_PERCENT { get { return DataList.TryGetValue<Int32>(101534L); } set { DataList.SetValue(101534L, value); } }
        [XmlIgnore]
        public Double DT_CONSUMPTION_DAILY_MIN { get { return DataList.TryGetValue<Double>(101537L); } set { DataList.SetValue(101537L, value); } }
        [XmlIgnore]
        public Double DT_EMERGENCY_CREDIT_AVAILABLE_AT { get { return DataList.TryGetValue<Double>(102455L); } set { DataList.SetValue(102455L, value); } }
        /// <summary>
        /// Plain auto-properties that are not stored in DataList and not set by ConvertList; they
        /// are separate from DT_CONSUMPTION_DAILY_MIN and DT_RECOMMENDED_TOPUP_DAYS.
        /// </summary>
        public Nullable<Double> ConsumptionDailyMin { get; set; }
        public Int32 RecommendedTopupDays { get; set; }
        #endregion

        #region Constructors

        public OpConsumerType()
        {
            // DataList has to exist before LoadCustomData calls AddRange on it.
            this.DataList = new OpDataList<OpConsumerTypeData>();
        }

        public OpConsumerType(DB_CONSUMER_TYPE clone)
            :base(clone)
        {
            this.DataList = new OpDataList<OpConsumerTypeData>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Display text is NAME, reached through GetDescription.
        /// </summary>
        public override string ToString() { return GetDescription(); }

        public static List<OpConsumerType> ConvertList(DB_CONSUMER_TYPE[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true, true);
        }

        public static List<OpConsumerType> ConvertList(DB_CONSUMER_TYPE[] list, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpConsumerType> ret = new List<OpConsumerType>(list.Length);

            list.ToList().ForEach(delegate(DB_CONSUMER_TYPE db_item)
            {
                ret.Add(new OpConsumerType(db_item));
            });

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpConsumerType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Descriptions are requested in the provider's UserLanguage, with one call for the
                // distinct non-null ids.
                var dict_Descr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR != null).Select(l => (Int64)l.ID_DESCR).Distinct().ToArray(), false, dataProvider.UserLanguage ,autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);
                // Every item has a non-nullable distributor id, so all distinct ids are fetched in
                // one call; for example ids 1, 1, 4 become [1, 4].
                var dict_Distributor = dataProvider.GetDistributor((list.Select(t => t.IdDistributor).Distinct().ToArray()), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.IdDistributor);
                
                foreach (OpConsumerType consumerType in list)
                {
                    if (consumerType.ID_DESCR != null)
                        consumerType.Descr = dict_Descr.TryGetValue((Int64)consumerType.ID_DESCR);
                    
                    // Assigned for every item, and the setter writes the id back to
                    // ID_DISTRIBUTOR, so a null lookup result leaves the item with 1.
                    consumerType.Distributor = dict_Distributor.TryGetValue(consumerType.IdDistributor);
                }
            }
        }

        private static void LoadCustomData(ref List<OpConsumerType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Nothing is loaded unless the provider has a list of consumer-type data types to
            // request.
            if (list != null && list.Count > 0 && dataProvider.IConsumerTypeDataTypes != null)
            {
                List<int> ct_ids = list.Select(l => l.IdConsumerType).ToList();
                // One filtered query covers all listed consumer type ids and the provider's
                // configured data types.
                List<OpConsumerTypeData> consumerTypeData = dataProvider.GetConsumerTypeDataFilter(true, false, null, ct_ids.ToArray(),
                    dataProvider.IConsumerTypeDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);

                // Rows are split by IdConsumerType; for example, rows for types 3, 3, 8 give two
                // entries to type 3 and one to type 8. The full row list is scanned once for each
                // consumer type.
                if (consumerTypeData != null && consumerTypeData.Count > 0)
                    foreach (OpConsumerType consumerType in list)
                        consumerType.DataList.AddRange(consumerTypeData.Where(d => d.IdConsumerType == consumerType.IdConsumerType));
            }
        }

        #endregion

        #region Interfaces

        #region IComparable

        public int CompareTo(object obj)
        {
            // Sorts by name through ToString; other types and a null own name give 0.
            if (obj is OpConsumerType)
                return ToString() == null ? 0 : ToString().CompareTo((obj as OpConsumerType).ToString());
            else return 0;
        }

        #endregion

        #region IReferenceType

        /// <summary>
        /// The reference key is the boxed numeric id, and the reference value is the object itself.
        /// </summary>
        public Object GetReferenceKey()
        {
            return this.IdConsumerType;
        }

        public Object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.DT_CONSUMER_TYPE;
        }

        #endregion

        #region IOpDescription

        /// <summary>
        /// cultureInfo is ignored, so the description is NAME in every culture.
        /// </summary>
        public String GetDescription(CultureInfo cultureInfo = null)
        {
            return this.NAME;
        }

        #endregion

        #region IEquatable

        public bool Equals(OpConsumerType other)
        {
            if (other == null)
                return false;

            // Identity is the id alone; GetHashCode hashes the same value.
            return (this.IdConsumerType.Equals(other.IdConsumerType));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpConsumerType)
                return (this.IdConsumerType == (obj as OpConsumerType).IdConsumerType);

            return base.Equals(obj);
        }

        public static bool operator ==(OpConsumerType left, OpConsumerType right)
        {
            
            // The object cast gives a reference null check without re-entering this operator.
            if (((object)left) == null)
                return ((object)right) == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpConsumerType left, OpConsumerType right)
        {
            if (((object)left) == null)
                return ((object)right) != null;

            return !(left.Equals(right));
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only the id.
            return this.IdConsumerType.GetHashCode();
        }

        #endregion

        #endregion
    }
}
