/*
 * Wraps a work type class database row in a business object that links an optional description.
 * Objects sort by name and are equal when they share an IdWorkTypeClass. ConvertList copies each
 * row and can batch-load the descriptions through the data provider, while its custom-data step
 * has nothing to load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    public class OpWorkTypeClass : DB_WORK_TYPE_CLASS, IComparable, IEquatable<OpWorkTypeClass>
    {
        #region ctor
        public OpWorkTypeClass()
        {
        }

        public OpWorkTypeClass(DB_WORK_TYPE_CLASS clone)
            : base(clone)
        {
        }
        #endregion  
        #region public propeties
        public Int32 IdWorkTypeClass
        {
            get { return ID_WORK_TYPE_CLASS; }
            set { ID_WORK_TYPE_CLASS = value; }
        }

        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }

        private OpDescr _Descr;
        public OpDescr Descr
        {
            get { return _Descr; }
            // Keeps ID_DESCR in step with the assigned object; null clears it to null.
            set
            {
                _Descr = value;
                ID_DESCR = value == null ? default(long?) : value.ID_DESCR;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Returns NAME, which may be null; CompareTo checks for that.
        /// </summary>
        public override string ToString() =>
          this.NAME;

        /// <summary>
        /// Calls with only these two arguments bind here and request both loading steps.
        /// </summary>
        public static List<OpWorkTypeClass> ConvertList(DB_WORK_TYPE_CLASS[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Throws on a null array, because Length is read first; an empty array returns an empty
        /// list and the loaders do nothing.
        /// </summary>
        public static List<OpWorkTypeClass> ConvertList(DB_WORK_TYPE_CLASS[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var ret = new List<OpWorkTypeClass>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpWorkTypeClass(db_object)));

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpWorkTypeClass> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Requests the distinct description ids in one provider call and indexes the
                // result by id; ToDictionary throws if two returned records share an id.
                var descr_items = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);

                foreach (var item in list)
                {
                    // Rows without a description id keep Descr unset.
                    if (item.ID_DESCR.HasValue)
                        item.Descr = descr_items.TryGetValue(item.ID_DESCR.Value);
                }
            }
        }

        /// <summary>
        /// The body is empty, so the loadCustomData flag of ConvertList changes nothing for this
        /// type.
        /// </summary>
        private static void LoadCustomData(ref List<OpWorkTypeClass> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Sorts by NAME with the culture-sensitive string comparison, so Alpha comes before Beta.
        /// A non-OpWorkTypeClass argument or a null own name gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpWorkTypeClass)
            {
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpWorkTypeClass).ToString());
                else
                    return 0;
            }
            return 0;
        }

        #endregion

        #region IEquatable<OpWorkTypeClass> Members

        /// <summary>
        /// Equality rests on IdWorkTypeClass only. The other == null check runs through the
        /// overloaded operator and ends on its null branch.
        /// </summary>
        public bool Equals(OpWorkTypeClass other)
        {
            if (other == null)
                return false;
            else
                return this.IdWorkTypeClass.Equals(other.IdWorkTypeClass);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpWorkTypeClass)
                return this.IdWorkTypeClass == ((OpWorkTypeClass)obj).IdWorkTypeClass;
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// A null left operand is handled here, so Equals is never called on null.
        /// </summary>
        public static bool operator ==(OpWorkTypeClass left, OpWorkTypeClass right)
        {
            if (left is null)
                return right is null;

            return left.Equals(right);
        }

        public static bool operator !=(OpWorkTypeClass left, OpWorkTypeClass right)
        {
            if (left is null)
                return !(right is null);

            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal objects always give the same hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdWorkTypeClass.GetHashCode();
        }

        #endregion
    }
}
