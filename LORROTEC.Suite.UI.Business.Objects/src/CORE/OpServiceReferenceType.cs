/*
 * Wraps a service reference type database row with typed properties and an attached description
 * object. ConvertList turns raw rows into these objects. When asked, LoadNavigationProperties then
 * fetches every distinct description in one provider call and attaches it to each row, and
 * LoadCustomData runs last and does nothing. Equality and hashing go by the numeric id, while
 * ordering compares the Name text.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [DataContract]
    [Serializable]
    public class OpServiceReferenceType : DB_SERVICE_REFERENCE_TYPE, IComparable, IEquatable<OpServiceReferenceType>, IOpChangeState
    {
        [DataMember]
        private OpDescr _Descr;

        public int IdServiceReferenceType { get => ID_SERVICE_REFERENCE_TYPE; set => ID_SERVICE_REFERENCE_TYPE = value; }
        public string Name { get => NAME; set => NAME = value; }
        public long? IdDescr { get => ID_DESCR; set => ID_DESCR = value; }
        /// <summary>
        /// Setting the description also rewrites ID_DESCR from it, so a null object clears the id
        /// to null. The two stay in step only when written through this setter.
        /// </summary>
        public OpDescr Descr
        {
            get
            {
                return _Descr;
            }
            set
            {
                _Descr = value;
                ID_DESCR = value == null ? default(long?) : value.ID_DESCR;
            }
        }
        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpServiceReferenceType() { }

        public OpServiceReferenceType(DB_SERVICE_REFERENCE_TYPE clone) : base(clone) { }

        public override string ToString()
        {
            return NAME;
        }
        #region Load
        public static List<OpServiceReferenceType> ConvertList(DB_SERVICE_REFERENCE_TYPE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Builds one wrapper per row in array order, so the result has the same length and order
        /// as db_objects; a null array throws at its Length. The transaction, isolation and timeout
        /// values are only handed on to the loaders.
        /// </summary>
        public static List<OpServiceReferenceType> ConvertList(DB_SERVICE_REFERENCE_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpServiceReferenceType> ret = new List<OpServiceReferenceType>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpServiceReferenceType(db_object)); });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpServiceReferenceType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                #region Descr

                // Only rows with an id are queried, and Distinct keeps one copy of each id, so ten
                // rows sharing two descriptions cost one call for two ids. ToDictionary throws if
                // the provider returns two descriptions with the same id.
                var l_descr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray<long>(),
                            false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);
                foreach (OpServiceReferenceType l in list)
                {
                    // Rows without an id keep a null Descr. Assigning through the setter rewrites
                    // ID_DESCR from the fetched object, so if the lookup yields null the id
                    // becomes null too.
                    if (l.ID_DESCR.HasValue)
                    {
                        l.Descr = l_descr.TryGetValue(l.ID_DESCR.Value);
                    }
                }
                #endregion

            }
        }

        private static void LoadCustomData(ref List<OpServiceReferenceType> list, IDataProvider dataProvider, bool autoTransaction = false,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {

        }
        #endregion


        #region IComparable Members

        /// <summary>
        /// Orders by the text from ToString, which is Name. Returns 0 for objects of another type
        /// and when this Name is null; when only the other Name is null, string comparison puts
        /// this object after it.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpServiceReferenceType)
            {
                if (ToString() != null)
                {
                    var simpleObj = obj as OpServiceReferenceType;
                    return ToString().CompareTo(simpleObj.ToString());
                }
                return 0;
            }
            return 0;
        }
        #endregion

        #region IEquatable Members

        public bool Equals(OpServiceReferenceType other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                return this.IdServiceReferenceType.Equals(other.IdServiceReferenceType);
            }
        }

        /// <summary>
        /// Objects of this type are equal when their ids match, whatever their names; anything else
        /// falls to the base comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpServiceReferenceType)
            {
                return IdServiceReferenceType == ((OpServiceReferenceType)obj).IdServiceReferenceType;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// The null check comes first so a null left side never has Equals called on it; two nulls
        /// are equal.
        /// </summary>
        public static bool operator ==(OpServiceReferenceType left, OpServiceReferenceType right)
        {
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpServiceReferenceType left, OpServiceReferenceType right)
        {
            if (ReferenceEquals(left, null))
            {
                return !ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal objects land in the same bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdServiceReferenceType.GetHashCode();
        }
        #endregion
    }
}
