/*
 * Wraps a tariff database row as a UI business object whose extra settings are kept in DataList, a
 * list of typed data entries, rather than in columns. Most DT_ properties read or write one entry
 * by data type, and the computed prices combine several of them. ConvertList builds objects from
 * raw rows, attaches each tariff's distributor, and then attaches its data entries.
 * CreateTariffSchemes then splits those entries into three OpTariffScheme objects built over the
 * same DataList. Equality and the reference keys use IdTariff, while sorting and ToString use the
 * name.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Data.SqlTypes;
using System.Data;
using System.Globalization;
using LORROTEC.Suite.UI.Business.Objects.Util;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Represents a DB_TARIFF Entity
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpTariff : DB_TARIFF, IComparable, IEquatable<OpTariff>, IOpDynamic, IOpObject<OpTariffData>, IReferenceType, IOpDescription, IOpChangeState
    {
        /// <summary>
        /// Backing field for Distributor; the Distributor setter also overwrites IdDistributor
        /// whenever this field is assigned.
        /// </summary>
        [DataMember]
        private OpDistributor _Distributor;

        /// <summary>
        /// Both constructors create this empty, so a newly built tariff starts with an empty
        /// dictionary rather than null; the DynamicValues setter can still replace it.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        private Dictionary<string, object> dynamicValues;

        /// <summary>
        /// Assigned only by CreateTariffSchemes, so it stays null until that runs, for example when
        /// LoadCustomData finds no data entries for the whole batch.
        /// </summary>
        [DataMember]
        public List<OpTariffScheme> TariffOptions;

        #region Properties

        /// <summary>
        /// Get or sets Tariff ID
        /// </summary>
        public int IdTariff
        {
            get { return this.ID_TARIFF; }
            set { this.ID_TARIFF = value; }
        }

        /// <summary>
        /// Get or sets IdDistributor
        /// </summary>
        public int IdDistributor
        {
            get { return this.ID_DISTRIBUTOR; }
            set { this.ID_DISTRIBUTOR = value; }
        }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        public String Name
        {
            get { return this.NAME; }
            set { this.NAME = value; }
        }


        /// <summary>
        /// Gets or sets number of LocationGroup's that use this tariff
        /// </summary>
        public int LocationsCount { get; set; }

        /// <summary>
        /// Setting a distributor copies its ID into IdDistributor and setting null resets
        /// IdDistributor to 0, so the two stay in step only when changes go through this setter.
        /// </summary>
        public OpDistributor Distributor
        {
            get
            {
                return _Distributor;
            }
            set
            {
                _Distributor = value;
                this.IdDistributor = value != null ? value.IdDistributor : 0;
            }
        }

        /// <summary>
        /// New for objects built with the parameterless constructor, Loaded for objects built from
        /// a database row.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public OpChangeState OpState { get; set; }

        public string DT_CONSUMER_TAG_NO { get { return DataList.TryGetValue<string>(DataTypes.DT_CONSUMER_TAG_NO); } set { DataList.SetValue(DataTypes.DT_CONSUMER_TAG_NO, value); } }

        /// <summary>
        /// This data type may occur several times, unlike the single-value DT_ properties, so all
        /// its entries are collected in Index order into a new list; editing that list does not
        /// change DataList.
        /// </summary>
        public List<string> DT_TARIFF_BILLING_PLUGIN_PREPAID_FREQ_RECEIVED
        {
            get
            {
                return DataList.Where(dt => dt.IdDataType == DataTypes.DT_TARIFF_BILLING_PLUGIN_PREPAID_FREQ_RECEIVED)
                           .OrderBy(dt => dt.Index)
                           .Select(dt => dt.TryGetValue<string>())
                           .ToList();
            }
        }

        /// <summary>
        /// Same pattern as DT_TARIFF_BILLING_PLUGIN_PREPAID_FREQ_RECEIVED for a different data
        /// type, and also read-only.
        /// </summary>
        public List<string> DT_TARIFF_BILLING_PLUGIN_TOPUP_ACTION_FINISHED
        {
            get
            {
                return DataList.Where(dt => dt.IdDataType == DataTypes.DT_TARIFF_BILLING_PLUGIN_TOPUP_ACTION_FINISHED)
                           .OrderBy(dt => dt.Index)
                           .Select(dt => dt.TryGetValue<string>())
                           .ToList();
            }
        }

        /// <summary>
        /// Each of these properties maps to the single DataList entry of the named data type, read
        /// with TryGetValue and written with SetValue.
        /// </summary>
        public int DT_ID_PRODUCT_CODE { get { return DataList.TryGetValue<int>(DataTypes.DT_ID_PRODUCT_CODE); } set { DataList.SetValue(DataTypes.DT_ID_PRODUCT_CODE, value); } }
        public double DT_CALORIFIC_VALUE { get { return DataList.TryGetValue<double>(DataTypes.DT_CALORIFIC_VALUE); } set { DataList.SetValue(DataTypes.DT_CALORIFIC_VALUE, value); } }
        public double DT_STANDING_CHARGE { get { return DataList.TryGetValue<double>(DataTypes.DT_STANDING_CHARGE); } set { DataList.SetValue(DataTypes.DT_STANDING_CHARGE, value); } }
        public double DT_STANDING_CHARGE_VAT { get { return DataList.TryGetValue<double>(DataTypes.DT_STANDING_CHARGE_VAT); } set { DataList.SetValue(DataTypes.DT_STANDING_CHARGE_VAT, value); } }
        public double DT_CARBON_TAX { get { return DataList.TryGetValue<double>(DataTypes.DT_CARBON_TAX); } set { DataList.SetValue(DataTypes.DT_CARBON_TAX, value); } }
        public double DT_CARBON_TAX_VAT { get { return DataList.TryGetValue<double>(DataTypes.DT_CARBON_TAX_VAT); } set { DataList.SetValue(DataTypes.DT_CARBON_TAX_VAT, value); } }
        public double DT_PRODUCT_CHARGE { get { return DataList.TryGetValue<double>(DataTypes.DT_PRODUCT_CHARGE); } set { DataList.SetValue(DataTypes.DT_PRODUCT_CHARGE, value); } }
        public double DT_PRODUCT_CHARGE_VAT { get { return DataList.TryGetValue<double>(DataTypes.DT_PRODUCT_CHARGE_VAT); } set { DataList.SetValue(DataTypes.DT_PRODUCT_CHARGE_VAT, value); } }
        public string DT_NOTES { get { return DataList.TryGetValue<string>(DataTypes.DT_NOTES); } set { DataList.SetValue(DataTypes.DT_NOTES, value); } }
        public string DT_TARIFF_CODE { get { return DataList.TryGetValue<string>(DataTypes.DT_TARIFF_CODE); } set { DataList.SetValue(DataTypes.DT_TARIFF_CODE, value); } }
        public bool DT_TARIFF_IS_ACTIVE { get { return DataList.TryGetValue<bool>(DataTypes.DT_TARIFF_IS_ACTIVE); } set { DataList.SetValue(DataTypes.DT_TARIFF_IS_ACTIVE, value); } }
        public double DT_PRICE_PREPAID_VARIABLE { get { return DataList.TryGetValue<double>(DataTypes.DT_PRICE_PREPAID_VARIABLE); } set { DataList.SetValue(DataTypes.DT_PRICE_PREPAID_VARIABLE, value); } }
        public double DT_PRICE_POSTPAID_FIXED_DAILY { get { return DataList.TryGetValue<double>(DataTypes.DT_PRICE_POSTPAID_FIXED_DAILY); } set { DataList.SetValue(DataTypes.DT_PRICE_POSTPAID_FIXED_DAILY, value); } }

        public DateTime ActivationDate { get { return DataList.TryGetValue<DateTime>(DataTypes.DT_ACTIVATION_DATE); } set { DataList.SetValue(DataTypes.DT_ACTIVATION_DATE, value); } }

        /// <summary>
        /// Both charges get their percentage added: product charge 0.10 at 13.5 gives 0.10 × 1.135
        /// = 0.1135, carbon tax 0.02 at 13.5 gives 0.0227, and the result is 0.1362.
        /// </summary>
        public double EffectiveUnitPrice => DT_PRODUCT_CHARGE * (1 + DT_PRODUCT_CHARGE_VAT / 100.0) + DT_CARBON_TAX * (1 + DT_CARBON_TAX_VAT / 100.0);
        /// <summary>
        /// Scales EffectiveUnitPrice by DT_CALORIFIC_VALUE, so 0.1362 with a calorific value of 10
        /// gives 1.362.
        /// </summary>
        public double EffectiveUnitPriceSM => EffectiveUnitPrice * DT_CALORIFIC_VALUE;
        /// <summary>
        /// Standing charge with its percentage added, so 0.50 at 13.5 gives 0.50 × 1.135 = 0.5675.
        /// </summary>
        public double EffectiveStandingCharge => DT_STANDING_CHARGE * (1 + DT_STANDING_CHARGE_VAT / 100.0);
        /// <summary>
        /// A Name of "Standard" with IdTariff 7 gives "Standard - (7)".
        /// </summary>
        public string FriendlyName => $"{Name} - ({IdTariff})";
        #endregion

        #region Constructors

        /// <summary>
        /// A new, unsaved tariff starts with an empty DataList and no schemes.
        /// </summary>
        public OpTariff()
        {
            OpState = OpChangeState.New;
            DataList = new OpDataList<OpTariffData>();
            dynamicValues = new Dictionary<string, object>();
        }

        /// <summary>
        /// Copies the row's columns through the base constructor but none of its data entries;
        /// ConvertList fills DataList later through LoadCustomData.
        /// </summary>
        public OpTariff(DB_TARIFF clone) : base(clone)
        {
            OpState = OpChangeState.Loaded;
            DataList = new OpDataList<OpTariffData>();
            dynamicValues = new Dictionary<string, object>();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the tariff name through GetDescription, and CompareTo sorts by this text.
        /// </summary>
        public override String ToString()
        {
            return this.GetDescription();
        }

        /// <summary>
        /// Short form that loads both the distributors and the data entries.
        /// </summary>
        public static List<OpTariff> ConvertList(DB_TARIFF[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Reads db_objects.Length first, so a null array throws. Distributors are attached before
        /// the data entries, and each step makes one provider call for the whole list rather than
        /// one per tariff.
        /// </summary>
        public static List<OpTariff> ConvertList(DB_TARIFF[] db_objects, IDataProvider dataProvider
            , bool loadNavigationProperties = true
            , bool loadCustomData = true
            , bool autoTransaction = false
            , System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted
            , int commandTimeout = 0
            )
        {
            List<OpTariff> ret = new List<OpTariff>(db_objects.Length);

            db_objects.ToList().ForEach(delegate (DB_TARIFF db_object)
            {
                ret.Add(new OpTariff(db_object));
            });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            return ret;
        }

        private static void LoadCustomData(ref List<OpTariff> list
                , IDataProvider dataProvider
                , bool autoTransaction = false
                , System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted
                , int commandTimeout = 0
            )
        {
            // Skips loading when the list is empty or the provider has no ITariffDataTypes;
            // TariffOptions then stays null.
            if (list != null && list.Count > 0 && dataProvider.ITariffDataTypes != null)
            {
                List<int> tariffIds = list.Select(l => l.IdTariff).ToList();
                // One query covers every tariff in the batch and is limited to the data types in
                // ITariffDataTypes; the results are split per tariff below.
                List<OpTariffData> tariffData = dataProvider.GetTariffDataFilter(true, false, null, tariffIds.ToArray(),
                    dataProvider.ITariffDataTypes.ToArray());

                if (tariffData != null && tariffData.Count > 0)
                {
                    foreach (var loop in list)
                    {
                        // Each tariff receives only the entries whose IdTariff matches.
                        // CreateTariffSchemes must run after this, because each scheme is built
                        // from this DataList.
                        loop.DataList.AddRange(tariffData.Where(d => d.IdTariff == loop.IdTariff));
                        loop.CreateTariffSchemes();
                    }
                }
            }
        }

        public static void LoadNavigationProperties(ref List<OpTariff> list
            , IDataProvider dataProvider
            , bool autoTransaction = false
            , System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted
            , int commandTimeout = 0
            )
        {
            if (list != null && list.Count > 0)
            {
                // Each distinct distributor ID is requested once; ToDictionary throws if the
                // result holds two distributors with the same ID.
                Dictionary<int, OpDistributor> dict = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR);
                foreach (OpTariff loop in list)
                {
                    // Assigns through the Distributor setter, so a null lookup result sets
                    // IdDistributor to 0.
                    loop.Distributor = dict.TryGetValue(loop.ID_DISTRIBUTOR);
                }
            }
        }


        #region IComparable Members

        /// <summary>
        /// Orders by name text. It returns 0 when the name is null or obj is not an OpTariff, so
        /// such items compare as equal to anything.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpTariff)
            {
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpTariff).ToString());
            }
            return 0;
        }

        #endregion

        #region IEquatable Membera

        /// <summary>
        /// Two tariffs are equal when their IdTariff values match, whatever their names or data.
        /// </summary>
        public bool Equals(OpTariff other)
        {
            if (other == null)
            {
                return false;
            }
            return this.IdTariff.Equals(other.IdTariff);
        }

        /// <summary>
        /// Builds exactly three schemes with OrderNo 0 to 2, each over this tariff's DataList and
        /// tagged with its IdTariff; any earlier TariffOptions list is replaced.
        /// </summary>
        public void CreateTariffSchemes()
        {
            TariffOptions = new List<OpTariffScheme>();
            for (int i = 0; i < 3; i++)
            {
                var scheme = new OpTariffScheme(this.DataList, i);
                scheme.IdTariff = this.IdTariff;
                scheme.OrderNo = i;
                TariffOptions.Add(scheme);
            }
        }
        #endregion

        #region IOpObject Members


        /// <summary>
        /// Identifies the tariff by IdTariff, as GetReferenceKey and IdObject also do.
        /// </summary>
        [XmlIgnore]
        public object Key
        {
            get { return this.IdTariff; }
        }

        #endregion

        #region IOpDynamic Interface members

        [XmlIgnore]
        public Dictionary<string, object> DynamicValues
        {
            get
            {
                return dynamicValues;
            }
            set
            {
                dynamicValues = value;
            }
        }



        #endregion

        #region IUiEntity Members

        [XmlIgnore]
        public object Owner
        {
            get { return this; }
        }

        /// <summary>
        /// The setter uses Convert.ToInt32, so null yields 0 and a non-numeric string throws
        /// FormatException.
        /// </summary>
        [XmlIgnore]
        public object IdObject
        {
            get
            {
                return this.IdTariff;
            }
            set
            {
                this.IdTariff = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Holds all typed entries of this tariff; the DT_ properties, the price calculations and
        /// the OpTariffScheme objects read from it.
        /// </summary>
        [DataMember]
        public OpDataList<OpTariffData> DataList
        {
            get;
            set;
        }

        public string CustomFormatString
        {
            get;
            set;
        }
        #endregion

        #region IReferenceType Members

        public object GetReferenceKey()
        {
            return this.IdTariff;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.eTariff;
        }

        #endregion

        #region IOpDescription Members

        /// <summary>
        /// Ignores cultureInfo and returns NAME as stored, which may be null.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            return NAME;
        }

        #endregion
        #endregion
    }
}
