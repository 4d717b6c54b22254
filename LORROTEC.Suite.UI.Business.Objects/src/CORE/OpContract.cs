/*
 * Wraps a contract row in a business object that adds its distributor, its warranty contracts and
 * a list of custom data values. ConvertList is the entry point. It copies each row into an
 * OpContract, then optionally runs LoadNavigationProperties, which fetches distributors in one
 * batch and warranty contracts one contract at a time. It then runs LoadCustomData to attach data
 * rows of the provider's configured data types. The optional transaction flag, isolation level and
 * timeout are passed unchanged to every provider call. Equality and hashing rest on IdContract
 * alone, while sorting goes by the ToString display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using LORROTEC.Suite.Common;
using System.Data;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// The scalar properties read and write the inherited row fields directly, with no change
    /// tracking; OpState is held for callers but no code in this class updates it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpContract : DB_CONTRACT, IComparable, IEquatable<OpContract>, IOpChangeState
    {
        /// <summary>
        /// Cached distributor object; its id lives separately in ID_DISTRIBUTOR and stays in step
        /// only when assigned through the Distributor property.
        /// </summary>
        [DataMember]
        private OpDistributor _Distributor;

        [DataMember]
        private List<OpWarrantyContract> _WarrantyContract;

        public int IdContract
        {
            set { this.ID_CONTRACT = value; }
            get { return this.ID_CONTRACT; }
        }

        public String Name
        {
            set { this.NAME = value; }
            get { return this.NAME; }
        }

        public String Descr
        {
            set { this.DESCR = value; }
            get { return this.DESCR; }
        }

        public int IdDistributor
        {
            set { this.ID_DISTRIBUTOR = value; }
            get { return this.ID_DISTRIBUTOR; }
        }

        public DateTime StartDate
        {
            set { this.START_DATE = value; }
            get { return this.START_DATE; }
        }

        public DateTime? EndDate
        {
            set { this.END_DATE = value; }
            get { return this.END_DATE; }
        }


        public OpDistributor Distributor
        {
            // Assigning null stores distributor id 0; otherwise the id is copied from the object,
            // so the row field always follows the last assigned object.
            set
            {
                this._Distributor = value;
                this.ID_DISTRIBUTOR = value == null ? 0 : value.ID_DISTRIBUTOR;
            }
            get
            {
                return this._Distributor;
            }
        }

        public List<OpWarrantyContract> WarrantyContract
        {
            set { this._WarrantyContract = value; }
            get { return this._WarrantyContract; }
        }

        /// <summary>
        /// Filled by LoadCustomData; both constructors create it empty so rows can be added without
        /// a null check.
        /// </summary>
        [DataMember]
        public OpDataList<OpContractData> DataList { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpContract()
        {
            this.DataList = new OpDataList<OpContractData>();
        }

        public OpContract(DB_CONTRACT clone)
            : base(clone)
        {
            this.DataList = new OpDataList<OpContractData>();
        }

        /// <summary>
        /// Display text is the name followed by the distributor's text in parentheses, e.g. name
        /// "Basic" with a distributor whose text is "North" gives "Basic(North)"; without a
        /// distributor only the name remains.
        /// </summary>
        public override string ToString()
        {
            return NAME + (Distributor == null ? "" : "(" + Distributor.ToString() + ")");
        }

        /// <summary>
        /// Default overload loads navigation properties and uses the default transaction settings.
        /// </summary>
        public static List<OpContract> ConvertList(DB_CONTRACT[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }
        public static List<OpContract> ConvertList(DB_CONTRACT[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Preallocated to the input length; a null array throws here.
            List<OpContract> ret = new List<OpContract>(db_objects.Length);
            db_objects.ToList().ForEach(delegate(DB_CONTRACT db_object)
            {
                ret.Add(new OpContract(db_object));
            });

            // Custom data is loaded whether or not navigation properties were requested.
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpContract> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list makes no provider call at all.
            if (list != null && list.Count > 0)
            {
                // Distributors are fetched in one call for the distinct ids, e.g. contracts with
                // distributor ids 3, 3 and 5 request only 3 and 5, then are keyed by id for
                // lookup.
                Dictionary<int, OpDistributor> DistributorDic = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR);

                foreach (OpContract p in list)
                {
                    // Warranty contracts are queried once per contract, filtered by that
                    // contract's id alone.
                    p.WarrantyContract = dataProvider.GetWarrantyContractFilter(false, false, null, null, new int[] { p.ID_CONTRACT }, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                    // Going through the Distributor setter rewrites ID_DISTRIBUTOR from the found
                    // object, or to 0 if the lookup yields null.
                    p.Distributor = DistributorDic.TryGetValue(p.ID_DISTRIBUTOR);
                }
            }
        }

        private static void LoadCustomData(ref List<OpContract> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Does nothing when the provider has no list of custom data types or when that list is
            // empty.
            if (list != null && list.Count > 0 && dataProvider.IContractDataTypes != null)
            {
                List<int> ids_contract = list.Select(l => l.IdContract).ToList();

                if (dataProvider.IContractDataTypes.Count > 0)
                {
                    dataProvider.GetContractDataFilter(true, false, null, null, null, null, null, null, autoTransaction, transactionLevel, commandTimeout);
                    dataProvider.GetContractData(new long[] { 1L }, false, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();

                    // One call fetches the data rows of every contract in the list, limited to the
                    // configured data types.
                    List<OpContractData> dataList = dataProvider.GetContractDataFilter(true, false, null, ids_contract.ToArray(), dataProvider.IContractDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);

                    if (dataList != null && dataList.Count > 0)
                    {
                        // ToDictionary throws if two contracts in the list share an id.
                        Dictionary<int, OpContract> dic = list.ToDictionary(l => l.IdContract);

                        foreach (OpContractData cd in dataList)
                        {
                            // The indexer throws if a returned row names a contract that is not in
                            // the list.
                            dic[cd.IdContract].DataList.Add(cd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Orders by display text; any argument that is not an OpContract, including null, compares
        /// as equal (0).
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpContract)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpContract).ToString());
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Equality is by IdContract only, so two contracts that both hold id 0 count as equal
        /// whatever their names.
        /// </summary>
        public bool Equals(OpContract other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                return this.IdContract.Equals(other.IdContract);
            }
        }

        /// <summary>
        /// Arguments of other types fall back to the base class comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpContract)
            {
                return IdContract == ((OpContract)obj).IdContract;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// The casts to object keep this operator from calling itself; two nulls are equal, and a
        /// null on only one side is unequal.
        /// </summary>
        public static bool operator ==(OpContract left, OpContract right)
        {
            if (((object)left) == null)
            {
                return ((object)right) == null;
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpContract left, OpContract right)
        {
            if (((object)left) == null)
            {
                return ((object)right) != null;
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes only IdContract, matching Equals; changing the id of a contract used as a
        /// dictionary key or stored in a hash set makes it unfindable.
        /// </summary>
        public override int GetHashCode()
        {
            return IdContract.GetHashCode();
        }
    }
}
