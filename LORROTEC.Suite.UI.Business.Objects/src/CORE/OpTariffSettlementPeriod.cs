/*
 * Wraps a tariff settlement period row, a tariff ID with start and end times, as a UI business
 * object. ConvertList wraps the rows, attaches each period's OpTariff with one provider call for
 * all distinct tariff IDs, and then runs LoadCustomData. The Tariff setter keeps ID_TARIFF in step
 * with the attached object. Equality, hashing and the operators compare the period ID only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using System.Runtime.Serialization;
using System.Data;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using LORROTEC.Suite.UI.Business.Objects.Util;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpTariffSettlementPeriod : DB_TARIFF_SETTLEMENT_PERIOD, IComparable, IEquatable<OpTariffSettlementPeriod>, IOpChangeState
    {
        /// <summary>
        /// Backing field for Tariff; assigning it through the setter also rewrites ID_TARIFF.
        /// </summary>
        [DataMember]
        private OpTariff _Tariff;

        #region Properties
        /// <summary>
        /// Gets or sets Id
        /// </summary>
        public int IdTariffSettlementPeriod
        {
            get { return this.ID_TARIFF_SETTLEMENT_PERIOD; }
            set { this.ID_TARIFF_SETTLEMENT_PERIOD = value; }
        }

        /// <summary>
        /// Gets or sets IdTariff
        /// </summary>
        public int IdTariff
        {
            get { return this.ID_TARIFF; }
            set { this.ID_TARIFF = value; }
        }

        /// <summary>
        /// Gets or sets StartTime
        /// </summary>
        public DateTime StartTime
        {
            get { return this.START_TIME; }
            set { this.START_TIME = value; }
        }

        /// <summary>
        /// Gets or sets EndTime
        /// </summary>
        public DateTime EndTime
        {
            get { return this.END_TIME; }
            set { this.END_TIME = value; }
        }

        /// <summary>
        /// Setting null gives ID_TARIFF 0, so clearing the tariff also clears the stored ID.
        /// </summary>
        public OpTariff Tariff
        {
            get
            {
                return _Tariff;
            }
            set
            {
                _Tariff = value;
                this.ID_TARIFF = value == null ? 0 : value.ID_TARIFF;
            }
        }

        /// <summary>
        /// Neither constructor assigns this, so it keeps its default value until set.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }


        #endregion
        #region Constructors

        public OpTariffSettlementPeriod()
            : base()
        {
        }

        /// <summary>
        /// Copies the row's columns through the base constructor; Tariff stays null until
        /// LoadNavigationProperties runs.
        /// </summary>
        public OpTariffSettlementPeriod(DB_TARIFF_SETTLEMENT_PERIOD clone)
            : base(clone)
        {
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Used by CompareTo, so the sort order follows this text.
        /// </summary>
        public override String ToString()
        {
            return "TariffSettlementPeriod [" + IdTariffSettlementPeriod.ToString() + "]";
        }

        /// <summary>
        /// Short form that loads both the tariffs and the custom data.
        /// </summary>
        public static List<OpTariffSettlementPeriod> ConvertList(DB_TARIFF_SETTLEMENT_PERIOD[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Reads db_objects.Length first, so a null array throws. An empty array returns an empty
        /// list without any provider call, because LoadNavigationProperties skips empty lists.
        /// </summary>
        public static List<OpTariffSettlementPeriod> ConvertList(DB_TARIFF_SETTLEMENT_PERIOD[] db_objects, IDataProvider dataProvider
            , bool loadNavigationProperties = true
            , bool loadCustomData = true
            , bool autoTransaction = false
            , System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted
            , int commandTimeout = 0
            )
        {
            List<OpTariffSettlementPeriod> ret = new List<OpTariffSettlementPeriod>(db_objects.Length);

            db_objects.ToList().ForEach(delegate (DB_TARIFF_SETTLEMENT_PERIOD db_object)
            {
                ret.Add(new OpTariffSettlementPeriod(db_object));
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

        public static void LoadNavigationProperties(ref List<OpTariffSettlementPeriod> list
            , IDataProvider dataProvider
            , bool autoTransaction = false
            , System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted
            , int commandTimeout = 0
            )
        {
            if (list != null && list.Count > 0)
            {
                // Each distinct tariff ID is requested once; ToDictionary throws if two returned
                // tariffs share an ID.
                Dictionary<int, OpTariff> dict = dataProvider.GetTariff(list.Select(l => l.ID_TARIFF).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_TARIFF);
                foreach (OpTariffSettlementPeriod loop in list)
                {
                    // Assigns through the Tariff setter, so a null lookup result resets ID_TARIFF
                    // to 0.
                    loop.Tariff = dict.TryGetValue(loop.ID_TARIFF);
                }
            }
        }

        private static void LoadCustomData(ref List<OpTariffSettlementPeriod> list
                , IDataProvider dataProvider
                , bool autoTransaction = false
                , System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted
                , int commandTimeout = 0
            )
        {
        }

        #region IComparable Members

        /// <summary>
        /// Orders by the text "TariffSettlementPeriod [id]", so ID 10 sorts before ID 9; objects of
        /// other types compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpTariffSettlementPeriod)
            {
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpTariffSettlementPeriod).ToString());
            }
            return 0;
        }

        #endregion

        #region IEquatable Membera

        /// <summary>
        /// Equal when the period IDs match; start time, end time and tariff are not compared.
        /// </summary>
        public bool Equals(OpTariffSettlementPeriod other)
        {
            if (other == null)
            {
                return false;
            }
            return this.IdTariffSettlementPeriod.Equals(other.IdTariffSettlementPeriod);
        }

        /// <summary>
        /// Compares the same ID as Equals(OpTariffSettlementPeriod); objects of other types fall
        /// back to base.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpTariffSettlementPeriod)
            {
                return this.IdTariffSettlementPeriod == (obj as OpTariffSettlementPeriod).IdTariffSettlementPeriod;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls are equal and a null never equals an object; the object casts keep this
        /// operator from calling itself.
        /// </summary>
        public static bool operator ==(OpTariffSettlementPeriod left, OpTariffSettlementPeriod right)
        {
            if ((object)left == null)
            {
                return ((object)right == null);
            }
            else
            {
                return left.Equals(right);
            }
        }

        public static bool operator !=(OpTariffSettlementPeriod left, OpTariffSettlementPeriod right)
        {
            if ((object)left == null)
            {
                return ((object)right != null);
            }
            else
            {
                return !left.Equals(right);
            }
        }

        /// <summary>
        /// Hashes the same ID that Equals compares, so equal periods share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdTariffSettlementPeriod.GetHashCode();
        }
        #endregion

        #endregion
    }
}
